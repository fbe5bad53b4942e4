/*
 * Runs the unlock button of one locked land slot. Awake finds the list and farm components on the
 * Form_land object. Start subscribes to coin changes, builds the label text and colours the price.
 * A click records this slot on FarmControl, plays a button sound, and then either asks
 * LandListEvent for an ad-video unlock or unlocks directly through setUnLockLand. After a direct
 * unlock succeeds, the list, the land data and a dialog are updated. While position is -1, Start
 * skips its label setup and the click does nothing.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class LandUnLockControl : MonoBehaviour
{
    /// <summary>
    /// -1 means no slot is assigned. Slots are 0-based, and the UI text and event name show
    /// position + 1.
    /// </summary>
    public int position = -1;//土地下标
    public Text unLockPriceTv;
    public Text unLockNameTv;
    public Image videoIconImg;

    private LandListEvent landEvent;
    private FarmControl landFarm;
    public LandDataControl mLandData;

    public LandAnimationControl landAnim;

    void Awake()
    {
        // If no object named Form_land exists, the ?. operator leaves these fields null.
        landEvent = GameObject.Find("Form_land")?.GetComponent<LandListEvent>();
        landFarm = GameObject.Find("Form_land")?.GetComponent<FarmControl>();
    }

    void Start()
    {
        // The price colour then follows every coin-count change for as long as this component
        // lives.
        CoinNumControl.GetIns().OnVariableChange += coinChange;   //事件相应 金币数量变化

        if (position != -1)
        {
            // Land that needs video views keeps the video icon, and its name starts on a new line.
            // Other land hides the icon and shows the name on one line.
            if (mLandData.getMyLandEntity.targetVideoNum > 0)
            {
                unLockNameTv.text = Environment.NewLine + "解锁" + mLandData.getMyLandEntity.name;
            }
            else
            {
                videoIconImg.gameObject.SetActive(false);
                unLockNameTv.text = "解锁" + mLandData.getMyLandEntity.name;
            }
            // Called once with the current coin count so the price is coloured before any change
            // event arrives.
            coinChange(CoinNumControl.GetIns().getMyCoin);
        }
        landAnim.playUnLockTipAnim();//提示该土地可以解锁动画
    }

    void coinChange(int num)
    {
        ///金币数量变化时相应 金币不足时价格显示红色
        int price = mLandData.getMyLandEntity.unlockPrice;
        unLockPriceTv.text = price.ToString();
        // For example, with a price of 500, a balance of 300 shows red and a balance of 500 shows
        // white.
        unLockPriceTv.color = num < price ? Color.red : Color.white;
    }

    /// <summary>
    /// 点击解锁土地按钮
    /// </summary>
    public void onClickUnLockPlant()
    {
        if (position != -1)
        {
            landFarm.setOnclickLandId = position;//设置点击的土地编号

            GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playBtnAudio();

            if (mLandData.getMyLandEntity.targetVideoNum > 0)
            {//区域解锁土地
                // In this branch the unlock is handed to LandListEvent, and setUnLockLand is not
                // called here.
                landEvent.lookAdVideoUnlockLand();//调用广告接口看广告解锁区域土地 
            }
            else
            {//解锁土地
                setUnLockLand();
            }

            //埋点
            GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("unlock_" + (position + 1), "点击解锁土地_" + (position + 1));
        }
    }

    ///设置解锁土地数据-看广告解锁区域土地
    public void setUnLockLand()
    {
        // Only when setAdVideoLockLandData returns true are the list, the land data and the unlock
        // dialog updated. On false, only a log line is written.
        if (mLandData.setAdVideoLockLandData(position))
        {
            Debug.Log("解锁成功" + position);
            landEvent.updateLandList(1, position, 0);
            mLandData.updateMyLand();//更新种植区数据
                                     //显示解锁弹框
            GameObject.Find("dialog").GetComponent<DialogControl>().showJieSuoDiKuai(position + 1);
        }
        else
        {
            Debug.Log("解锁失败" + position);
        }
    }
}
