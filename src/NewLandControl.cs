/*
 * Lighter plot controller for a LandEntity. updateLand accepts data only when land.name equals the
 * tag, maps the status to a land sprite and clickType, and shows the unlock sign for status 4.
 * onClickLanType forwards the pending action to FarmControl.onClickUnlockLand and then clears it,
 * so each update allows one forwarded tap. setLandFruitType has an empty body and setFloatCode
 * only logs, so this class shows no crops or float boards.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewLandControl : MonoBehaviour
{

    private int fruit_id;
    public Image paiziImg;
    public Text unLockPriceTv;
    public Text unLockNameTv;
    public Text onClickViewTv;
    public GameObject floatCodeObj;

    [SerializeField]
    public Image landType;
    [SerializeField]
    public Image fruitType;

    private GameObject tempFloatCode;

    /// <summary>
    /// Same coding as the fruit plot: -1 none, 1 unlock, 2 plant, 3 harvest, 4 accelerator.
    /// </summary>
    private int clickType = -1;

    public void updateLand(LandEntity land)
    {
        Debug.Log("2222222");
        // Only the plot whose tag equals land.name applies the data.
        if (land.name == transform.tag)//是否是原本的地
        {
            fruit_id = land.id;
            Debug.Log(land.status + "name" + land.name);
  
            // The sign is hidden first; only status 4 turns it back on.
            paiziImg.gameObject.SetActive(false);
            //0默认   1浇水   2生长状态，  3开始收获
            switch (land.status)
            {
                // The crop index is passed as id − 1 here, whereas NewFruitControl passes the id
                // itself.
                case 0://默认
                    setLandType(0);
                    setLandFruitType(land.id - 1, false);
                    setFloatCode(-2, 0);
                    clickType = -1;
                    break;
                case 1://浇水
                    setLandType(1);
                    setLandFruitType(land.id - 1, false);
                    setFloatCode(0, land.id);
                    clickType = 2;
                    break;
                case 2://生长状态
                    setLandType(2);
                    setLandFruitType(land.id - 1, true);
                    setFloatCode(1, land.id);
                    clickType = 4;
                    break;
                case 3://开始收获
                    setLandType(2);
                    setLandFruitType(land.id - 1, true);
                    setFloatCode(2, land.id);
                    clickType = 3;
                    break;
                // Locked: the sign shows the name and unlockPrice, and a tap will request unlock
                // (1).
                case 4://开始解锁
                    paiziImg.gameObject.SetActive(true);
                    setLandType(0);
                    setLandFruitType(land.id - 1, false);
                    setFloatCode(-2, 0);
                    unLockNameTv.text = "解锁" + land.name;
                    unLockPriceTv.text = land.unlockPrice.ToString();

                    clickType = 1;
                    break;
                default:
                    setLandType(0);
                    setLandFruitType(land.id - 1, false);
                    setFloatCode(-2, 0);
                    clickType = -1;
                    Debug.Log("default" + clickType);
                    break;

            }
            Debug.Log(transform.tag + "clickType" + clickType);

        }
    }

    public void onClickLanType()
    {
        Debug.Log(fruit_id + "clickType" + clickType);
        if (clickType != -1)
        {

            // Both branches make the same call; type 4 is just written out on its own.
            if (clickType == 4)//加速剂
            {
                GameObject.Find("Form_land").GetComponent<FarmControl>().onClickUnlockLand(fruit_id, 4);
            }
            else
            {
                GameObject.Find("Form_land").GetComponent<FarmControl>().onClickUnlockLand(fruit_id, clickType);
            }
            // Cleared after forwarding, so further taps do nothing until the next updateLand sets
            // an action.
            clickType = -1;
        }
    }

    //设置土地
    public void setLandType(int type)
    {

        Debug.Log(transform.tag + "设置土地" + type + "path" + ResourcesUtil.getRes().getLandRes(type));
        // Errors while resolving or loading the sprite are logged with the tag, and the current
        // image stays.
        try
        {
            // The path comes from ResourcesUtil for the given land type. A missing resource makes
            // Resources.Load return null, so the cast gives null rather than throwing.
            landType.overrideSprite = Resources.Load(ResourcesUtil.getRes().getLandRes(type), typeof(Sprite)) as Sprite;
        }
        catch (System.Exception e)
        {
            Debug.Log(transform.tag + "设置土地Error" + e.Message);
        }
    }
    //设置农作物
    public void setLandFruitType(int type, bool isShow)
    {
      
    }

    //设置浮板
    public void setFloatCode(int type, int id)
    {
        // Only logs; no board is created or shown.
        Debug.Log("setFloatCodeid" + id);
    }
}
