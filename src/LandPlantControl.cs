/*
 * Handles a tap on an empty land. When position is set, it records the land in FarmControl, plays
 * the button sound, logs an analytics event and asks LandDataControl to plant. A successful plant
 * gets a worm time, refreshes the land, advances the guide and reports action 4 with that time. A
 * failed one opens the seed-shortage dialog.
 */
using UnityEngine;

public class LandPlantControl : MonoBehaviour
{

    /// <summary>
    /// -1 means no land is assigned, and taps are then ignored.
    /// </summary>
    public int position = -1;

    private LandListEvent landEvent;

    private FarmControl landFarm;

    public LandDataControl mLandData;
    
    private void Awake()
    {
        landEvent = GameObject.Find("Form_land")?.GetComponent<LandListEvent> ();
        landFarm = GameObject.Find("Form_land")?.GetComponent<FarmControl> ();

    }

    public void onClickPlantFruit()
    {
        if (position != -1)
        {
            landFarm.setOnclickLandId = position;

            GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playBtnAudio();
            GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("click_plant_farm_id_"+ (position+1), "种植农作物id_" + (position+1));
            if (mLandData.setPlantFruitData(position))
            {
                // The worm time is taken before updateMyLand and passed on as the third argument
                // of action 4.
                int time = mLandData.setCreatWormTime();
                mLandData.updateMyLand();
                //第一次种植成功关闭引导
                GameObject.Find("guideParent").GetComponent<UserGuide>().setStep1();
                if (position == 2)
                {
                    GameObject.Find("guideParent").GetComponent<UserGuide>().setStep6(false);
                }

                landEvent.updateLandList(4, position, time);

            }
            else
            {

                Debug.Log("种植水果失败 种子不足");
                GameObject.Find("dialog").GetComponent<DialogControl>().showSeedNotEnough(position+1,mLandData.getMyLandEntity.seedPrice,CoinNumControl.GetIns().getSubSeedVideoNum);
            }

        }
    }
}
