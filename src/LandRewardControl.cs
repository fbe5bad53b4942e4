/*
 * Handles a tap on a ripe land. When position is set, it records the land, plays the sound, logs
 * an analytics event and asks LandDataControl to harvest. On success it raises its local fruit
 * count, shows both fruit effects, advances the guide and reports action 3, which also updates the
 * order view.
 */
using UnityEngine;

public class LandRewardControl : MonoBehaviour
{

    public int position = -1;

    public GameObject getFruit;
    public GameObject getFruit2;

    public LandDataControl mLandData;
    
    /// <summary>
    /// Cached from the land entity by updateFruitNum and raised by one per successful harvest. The
    /// next updateFruitNum replaces it with the entity's value.
    /// </summary>
    int fruitNum;

    public int getFruitNum {
        get { return fruitNum; }
    }

    private FarmControl landFarm;

    private void Awake() {
        landFarm = GameObject.Find("Form_land")?.GetComponent<FarmControl> ();
        
    }

    private void Start()
    {
        updateFruitNum();
    }

    public void updateFruitNum()
    {
        if (position != -1)
        {
            fruitNum = mLandData.getMyLandEntity.fruitNum;
        }
    }

    public void onClickRewardFruit()
    {
        if (position != -1)
        {
            landFarm.setOnclickLandId = position;

            GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playBtnAudio();
            GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("click_reward_farm_id_"+ (position+1), "收获农作物id_" + (position+1));
            
            if (mLandData.setRewardFruitData(position))
            {
                fruitNum++;
                getFruit.SetActive(true);
                getFruit2.SetActive(true);
                //第一次收获成功，显示引导
                GameObject.Find("guideParent").GetComponent<UserGuide>().setStep3();

                GameObject.Find("Form_land")?.GetComponent<LandListEvent> ().updateLandList(3,position,0);
            }
            else
            {

                Debug.Log("收获水果失败");
                
            }
            
        }
    }
}
