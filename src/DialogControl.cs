/*
 * Shows and hides modal panels under one shared `dialog` root object: each show method activates
 * `dialog` plus one child panel, fills that panel's Text fields and often reports an analytics
 * event through UnityToAndroid.onEventUtil on the GameManager object, and the matching close
 * method deactivates both. Several flows go through the Android activity fetched in Awake and fall
 * back to a Unity panel, or only log, when the Java call throws. The public properties keep the
 * seed, price, video count and land id of the latest request, so that Seed_Not_Enouth and
 * UnLockGoods can read them when their panels become active. The methods in the final region
 * handle the result of the cloud-speed check that showCloudSpeedDialog starts.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class DialogControl : MonoBehaviour, GameListenerHelper.IDialogListener
{

    /// <summary>
    /// Remaining cloud-speed uses, set from outside through CloudSpeedNum; showCloudSpeedDialog
    /// proceeds only while it is above zero, and the value is passed on to the Android cloud
    /// dialog.
    /// </summary>
    private int cloudSpeedNum;
    public int CloudSpeedNum {
        get {
            return cloudSpeedNum;
        }
        set {
            cloudSpeedNum = value;
        }
    }

    private int seedId;

    public int SeedId {
        get {
            return seedId;
        }
        set {
            seedId = value;
        }
    }

    /// <summary>
    /// Passed through from showSeedNotEnough; -1 there means nothing is shown, and Seed_Not_Enouth
    /// blanks its count text whenever this is negative.
    /// </summary>
    private int seedVideoNum;

    public int SeedVideoNum {
        get {
            return seedVideoNum;
        }
        set {
            seedVideoNum = value;
        }
    }

    private int seedBuyPrice;

    public int SeedBuyPrice {
        get {
            return seedBuyPrice;
        }
        set {
            seedBuyPrice = value;
        }
    }

    /// <summary>
    /// Land id of the latest unlock panel, read by UnLockGoods when it is enabled.
    /// </summary>
    private int unLockLandId;

    public int UnLockLandId {
        get {
            return unLockLandId;
        }
        set {
            unLockLandId = value;
        }
    }

    public GameObject dialog;

    public GameObject get_coin;

    public GameObject jiasu;

    public GameObject jiesuodikuai;

    public GameObject coin_not_enough;

    public GameObject use_speed_water;

    public GameObject cloud_speed;

    public GameObject homeWare;

    public GameObject seed_not_enough;

    public GameObject seed_not_enough2;

    public GameObject order_success;

    public GameObject order_fail;

    public GameObject orderReceiveDialog;

    public GameObject redPackPlan;

    public GameObject goodsUnlockSprit;
    
    public GameObject seedNoSprite;

    public Text cloudSpeedNumTv;

    public Text videoBuySeedPriceTv;

    public Text videoBuySeedNumTv;

    public Text jiasujiNumTv;

    public Text jiasuNumTv;

    public Text orderRedPackMoneyTv;

    public Text orderRedPackMoneyBtnTv;

    public GameObject get_box;

    public Text boxnum;

    public Text jiasuGetNumtv;

    public Text jiasuGetNumBtntv;

    public GameObject ordergoods;

    public GameObject closeImg;

    public Text shouhuotv;

    public Text duihuantv;
    /// <summary>
    /// Receives every Java call; showCloudSpeedDialog checks it for null, while the other callers
    /// rely on their catch blocks.
    /// </summary>
    AndroidJavaObject mainActivity;

    void OnGUI()
    {
    }

    // Use this for initialization
    void Awake()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        mainActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");

        // Passing -1 skips the analytics event and sets the land id to 1, which triggers neither
        // guide step; the close that follows leaves the root and the unlock panel hidden with
        // unLockLandId already at 1.
        showJieSuoDiKuai(-1);
        closeJieSuoDiKuai();
    }


    /// <summary>
    /// 展示抽红包计划
    /// </summary>
    public void showRedPackPlan() {
        dialog.SetActive(true);
        redPackPlan.SetActive(true);
        GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("show_chaihongbao_dialog", "展示拆红包弹窗");
    }

    /// <summary>
    /// 关闭抽红包计划
    /// </summary>
    public void closeRedPackPlan() {
        dialog.SetActive(false);
        redPackPlan.SetActive(false);
    }

    /// <summary>
    /// 展示免费领障碍清理
    /// </summary>
    public void showGetCoin()
    {
        dialog.SetActive(true);
        get_coin.SetActive(true);
    }

    /// <summary>
    /// 关闭免费领障碍清理
    /// </summary>
    public void closeGetCoin()
    {
        dialog.SetActive(false);
        get_coin.SetActive(false);
    }

    /// <summary>
    /// 展示免费加速剂弹窗
    /// </summary>
    public void showGetJiasu(int getnum,int num)
    {
        dialog.SetActive(true);
        jiasu.SetActive(true);
        // For example, getnum 3 shows "+3", and num is the remaining video count placed in the
        // reset notice.
        jiasuGetNumtv.text = "+" + getnum;
        jiasuNumTv.text = "每天晚上0点重置视频次数 (剩余" + num + "次)";
        GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("show_free_get_accelerometer_dialog", "免费获得加速剂弹窗");
    }

    /// <summary>
    /// 关闭免费加速剂弹窗
    /// </summary>
    public void closeGetJiasu()
    {
        dialog.SetActive(false);
        jiasu.SetActive(false);
    }

    /// <summary>
    /// 展示解锁地块
    /// </summary>
    public void showJieSuoDiKuai(int id)
    {
        // -1 is the sentinel that Awake uses; every other id is reported with the id appended to
        // the event name.
        if (id != -1)
        {
            GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("show_unLock_farm_id_" + id, "解锁地块id_" + id);
        }
        else {
            id = 1;
        }

        unLockLandId = id;
        dialog.SetActive(true);
        jiesuodikuai.SetActive(true);

        // Lands 2 and 4 drive the user guide: opening land 2 calls setStep5(true), and land 4
        // calls setStep7(false).
        if (id == 2)
        {
            GameObject.Find("guideParent").GetComponent<UserGuide>().setStep5(true);
        }

        if (id == 4) {
            GameObject.Find("guideParent").GetComponent<UserGuide>().setStep7(false);
        }


    }

    /// <summary>
    /// 关闭解锁地块
    /// </summary>
    public void closeJieSuoDiKuai()
    {
        dialog.SetActive(false);
        jiesuodikuai.SetActive(false);
    }

    /// <summary>
    /// 展示金币不足
    /// </summary>
    public void showCoinNotEnough()
    {
        dialog.SetActive(true);
        coin_not_enough.SetActive(true);
    }

    /// <summary>
    /// 关闭金币不足
    /// </summary>
    public void closeCoinNotEnough()
    {
        dialog.SetActive(false);
        coin_not_enough.SetActive(false);
    }

    /// <summary>
    /// Both jump variants close the panel first and then hand off to a different UnityToAndroid
    /// handler.
    /// </summary>
    public void closeCoinNotEnoughJump() {
        dialog.SetActive(false);
        coin_not_enough.SetActive(false);
        GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onClickEveryDayWelfare();
    }

    public void closeCoinJumpToTask() {
        dialog.SetActive(false);
        coin_not_enough.SetActive(false);
        GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onClickGetCoin();
    }


    /// <summary>
    /// The fields are stored before any check, so the properties hold the latest request even when
    /// num is -1 and nothing is shown; otherwise the Java dialog is tried first, and the Unity
    /// panel with its receive button appears only if that call throws.
    /// </summary>
    public void showSeedNotEnough(int id,int buyPrice,int num)
    {
        //获取种子
        seedId = id;
        //获取种子購買價格
        seedBuyPrice = buyPrice;
        seedVideoNum = num;
        if (num != -1)
        {

            GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("show_Insufficient_seeds_dialog", "没有种子弹窗");

            try
            {
                mainActivity.Call("seedNotEnoughDialog", id, buyPrice, num);
            }
            catch (System.Exception e)
            {
                Debug.Log("seedNotEnoughDialog ERROR" + e.Message);
                dialog.SetActive(true);
                seedBtnReceive.gameObject.SetActive(true);
                seed_not_enough.SetActive(true);
            }
        }
        

    }

    //关闭免费种子弹窗
    public void closeSeedNotEnough()
    {
        // Hides both seed panels, because either one may be the visible one.
        dialog.SetActive(false);
        seed_not_enough.SetActive(false);
        seed_not_enough2.SetActive(false);
    }

    /// <summary>
    /// 展示使用加速剂弹窗
    /// </summary>
    public void showUseSpeedWater(int num)
    {
        dialog.SetActive(true);
        use_speed_water.SetActive(true);
        this.jiasujiNumTv.text = "已拥有 <color=#FF9128>"+num+"</color>";
    }

    /// <summary>
    /// 关闭使用加速剂弹窗
    /// </summary>
    public void closeUseSpeedWater()
    {
        dialog.SetActive(false);
        use_speed_water.SetActive(false);
    }

    /// <summary>
    /// 展示云朵加速
    /// </summary>
    public void showCloudSpeedDialog()
    {
        // The button sound, the click event and setStep6 happen before the checks below, so they
        // also fire when the request is refused.
        GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playBtnAudio();

        int cloudTime = GameObject.Find("TitleView").GetComponent<TitleControl>().CloudSpeedTime;
        GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("click_cloud_speed_up", "云朵加速入口点击");
        Debug.Log(cloudSpeedNum + "cloudSpeedNum"+ cloudTime + "time");
        GameObject.Find("guideParent").GetComponent<UserGuide>().setStep6(true);
        // Proceeds only when uses remain and the cloud timer has run out: 2 uses with time 0 calls
        // checkCloud, 0 uses shows the used-up toast whatever the time is, and 2 uses with time 30
        // shows the wait toast.
        if (cloudSpeedNum > 0 && cloudTime <= 0)
        {
            if (mainActivity!=null)
            {
                try {
                    // A thrown call or a null activity both end in onError, which shows a toast
                    // and returns without opening a panel.
                    mainActivity.Call("checkCloud", new GameListenerHelper.ICallBackListener(this));
                }
                catch (System.Exception e) {
                    onError("CloudError");
                    Debug.Log("checkCloud ERROR" + e.Message);
                    return;
                }
                
            }
            else
            {
                onError("CloudError");
                return;
            }           
            
        }
        else
        {
            if (cloudSpeedNum <= 0)
            {
                GameObject.FindGameObjectWithTag("toast").GetComponent<ToastManager>().CreatToast("云朵加速已用完，明天再用吧~");
            }
            else
            {
                if (cloudTime > 0)
                {
                    GameObject.FindGameObjectWithTag("toast").GetComponent<ToastManager>().CreatToast("稍等片刻，云朵马上就来~");

                }
            }
        }

    }

    /// <summary>
    /// 关闭云朵加速
    /// </summary>
    public void closeCloudSpeedDialog()
    {
        dialog.SetActive(false);
        cloud_speed.SetActive(false);
    }

    /// <summary>
    /// 展示仓库buy
    /// </summary>
    public void showHomeWareDialog()
    {
         // There is no Unity fallback here; a failed call is only logged, and the homeWare panel
         // is not activated by this method.
         try
        {
            mainActivity.Call("showWareHouseDialog");
        }
        catch (System.Exception e)
        {
            Debug.Log("showHomeWareDialog ERROR" + e.Message);
        }


    }

    /// <summary>
    /// 关闭仓库
    /// </summary>
    public void closeHomeWareDialog()
    {
        // Only homeWare is hidden; the shared dialog root is left as it is.
        homeWare.SetActive(false);
    }

    public void showOrderSuccess(int id, int ownNum, string cashStr)
    {
        dialog.SetActive(true);
        order_success.SetActive(true);
        // The id and cash string are kept for duihuanclick, which forwards them after the panel
        // has closed.
        orderId = id;
        cash = cashStr;
        Debug.Log("id" + id + "ownNum" + ownNum + cashStr);
        duihuantv.text = "可兑换 <color=#E85740>"+cashStr+"元</color> 微信红包";

        // Ids 1 to 9 each pick their own crop wording; any other id falls back to the same text as
        // id 1.
        switch (id)
        {
            case 1:
                shouhuotv.text = "已收获 <color=#E85740>"+ ownNum + "</color> 棵白菜";
                break;
            case 2:
                shouhuotv.text = "已收获 <color=#E85740>" + ownNum + "</color> 个番茄";
                break;
            case 3:
                shouhuotv.text = "已收获 <color=#E85740>" + ownNum + "</color> 个南瓜";
                break;
            case 4:
                shouhuotv.text = "已收获 <color=#E85740>" + ownNum + "</color> 个萝卜";
                break;
            case 5:
                shouhuotv.text = "已收获 <color=#E85740>" + ownNum + "</color> 个玉米";
                break;
            case 6:
                shouhuotv.text = "已收获 <color=#E85740>" + ownNum + "</color> 个茄子";
                break;
            case 7:
                shouhuotv.text = "已收获 <color=#E85740>" + ownNum + "</color> 个西瓜";
                break;
            case 8:
                shouhuotv.text = "已收获 <color=#E85740>" + ownNum + "</color> 个葡萄";
                break;
            case 9:
                shouhuotv.text = "已收获 <color=#E85740>" + ownNum + "</color> 个草莓";
                break;
            default:
                shouhuotv.text = "已收获 <color=#E85740>" + ownNum + "</color> 棵白菜";
                break;
        }

        // The close button stays hidden while the guide is showing.
        closeImg.SetActive(!LandListDataControl.GetIns().getIsShowGuide);

        ordergoods.GetComponent<WareItem>().setFruitType(id);

    }

    public void duihuanclick(){
        // Closing first also reloads the order list through OrderControl.getOrderData, and only
        // then is the exchange forwarded with the stored id and cash.
        closeOrderSuccess();
        GameObject.Find("GameManager").GetComponent<UnityToAndroid>().duihuanclick(orderId, cash);
            }

    public void closeOrderSuccess() {
        dialog.SetActive(false);
        order_success.SetActive(false);
        GameObject.Find("OrderView").GetComponent<OrderControl>().getOrderData();
    }

    public void showOrderFailDialog() {
        dialog.SetActive(true);
        order_fail.SetActive(true);
    }

    public void closeOrderFailDailog() {
        dialog.SetActive(false);
        order_fail.SetActive(false);
    }

    public void showOrderReceiveDialog(int money) {
        // The level is captured when the dialog opens, so the close event and the level-1 withdraw
        // step use the same level even if the stored level changes in the meantime.
        tempOrderLevel = LandListDataControl.GetIns().getOrderLevel;
        // A money value of -1 skips the reward sound, the event and the receiveMoney update, and
        // the label then shows 0.
        if (money != -1)
        {
            GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playgetRewardAudio();
            receiveMoney = money;
            GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("show_reward_redPack_" + tempOrderLevel, "获得红包" + tempOrderLevel);

        }
        dialog.SetActive(true);
        orderReceiveDialog.SetActive(true);
        if (money == -1)
        {
            money = 0;
        }
            orderRedPackMoneyTv.text = money + "<size=50>元</size>";

        // Level 1 gets different button text, and closing at that level also calls
        // onClickWithDraw(1).
        if (tempOrderLevel == 1)
        {
            orderRedPackMoneyBtnTv.text = "前往提现";
        }
        else {
            orderRedPackMoneyBtnTv.text = "开心收下";
        }

        GameObject.Find("TitleView").GetComponent<TitleControl>().getHomeInfo();
    }

    public void closeOrderReceiveDailog() {
        dialog.SetActive(false);
        orderReceiveDialog.SetActive(false);
        // The event name carries the captured level; for example, level 2 gives
        // "click_withdraw_redPack_2".
        GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("click_withdraw_redPack_"+ tempOrderLevel, "获得红包" + tempOrderLevel+"级");
        if (tempOrderLevel == 1)
        {
            GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onClickWithDraw(1);
        }
    }
    public void showGetBox() {
        dialog.SetActive(true);
        get_box.SetActive(true);
        // The remaining box count comes from TitleControl each time the panel opens.
        int num = GameObject.Find("TitleView").GetComponent<TitleControl>().getBoxNum;
        boxnum.text = "每天晚上0点重置视频次数 (剩余"+ num + "次)";
        GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("show_flyBox_dialog", "飞行宝箱弹窗");
    }

    public void closeGetBox() {
        dialog.SetActive(false);
        get_box.SetActive(false);
    }

    [SerializeField]
    public Text shareRedPackCoin;

    [SerializeField]

    public Button seedBtnReceive;

    public Text orderSuccessTitle;
    private int tempOrderLevel;
    private int orderId;
    private string cash;

    private int receiveMoney;


    /// <summary>
    /// 安卓调用
    /// </summary>
    #region
    public void onGetCheckCloudListResult(GuideEntity bean)
    {
        // Status 0 asks Android to show its cloud dialog with the current cloud time and the
        // remaining uses; any other status shows the no-land toast.
        if (bean.status == 0)
        {

            mainActivity.Call("showCloudDialog", LandListDataControl.GetIns().getCloudTime(), cloudSpeedNum);
        }
        else
        {
            GameObject.FindGameObjectWithTag("toast").GetComponent<ToastManager>().CreatToast("没有土地可以加速，先去种植吧～");
        }


    }

    public void onError(string message)
    {
        // Uses the same toast text as a nonzero status, whatever the message is.
        GameObject.FindGameObjectWithTag("toast").GetComponent<ToastManager>().CreatToast("没有土地可以加速，先去种植吧～");
    }

    #endregion
}
