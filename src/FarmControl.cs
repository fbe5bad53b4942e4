/*
 * Drives the farm plot screen. Taps on plots, the cloud speed-up button and the video reward
 * buttons are forwarded as calls on the Android activity. Results come back through a
 * GameListenerHelper.ICallBackListener proxy into the IFarmListener methods here. A tapped plot is
 * kept as a 0-based index in onClickLandId, while the Java side is given 1-based ids. Most taps
 * are ignored unless GameClickControl's shared gameClick flag is true, and the Java result
 * callbacks set that flag back to true. Results are shown by reloading home info through
 * TitleControl, by opening dialogs on the "dialog" object, or by broadcasting messages to child
 * objects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 我的菜地控制类
/// </summary>
public class FarmControl : MonoBehaviour,GameListenerHelper.IFarmListener {
  public GameObject cloudSpeedImgBtn;
  public GameObject cloudSpeedAnim;
  public GameObject cloudAnimObj;
  public GameObject[] landObjList;
  public Text cloudTimeTv;
  private bool isBackGround = false;
  /// <summary>
  /// Handle to the current Android activity, fetched once in Awake. Every Java call in this class
  /// goes through it, so Awake must run before any of them.
  /// </summary>
  private AndroidJavaObject mainActivity;
  private string[] landName = { "白菜", "番茄", "南瓜", "萝卜", "玉米", "茄子", "西瓜", "葡萄", "草莓" }; 

  /// <summary>
/// 唤起拼图页面
/// </summary>
  public GameObject floatpuzzle;

  private void Awake() {
    // UnityPlayer.currentActivity is the activity hosting the Unity player. All later Call
    // invocations are made on this object.
    AndroidJavaClass jcActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
    mainActivity = jcActivity.GetStatic<AndroidJavaObject>("currentActivity");
  }

  /// <summary>
  /// 当前点击农田id（买种子/看视频广告用）0-8
  /// </summary>
  private int onClickLandId;

  /// <summary>
  /// Write-only setter that lets other scripts choose the plot before a purchase or video flow.
  /// </summary>
  public int setOnclickLandId {
    set {
      onClickLandId = value;
    }
  }

  public GameObject landParent;

  public GameObject landItem;

  void Start() {
    // Asks Java for the guide state, reloads home info, and then shows the cloud speed-up
    // reduction as 减 + minutes + 分钟, using the minutes from LandListDataControl.
    getGuide();
    getLandList();
    cloudTimeTv.text = "减" + LandListDataControl.GetIns().getCloudTime() + "分钟";
  }

  // 请求新手引导
  void getGuide() {
    try {
      // The answer reaches onGuideSuccess through the proxy's onGetGuideSuccess, or reaches
      // onError on failure. A thrown Java call is only logged.
      if (mainActivity != null) {
        mainActivity.Call(
            "getGuide",
            new GameListenerHelper.ICallBackListener(this)
        );
      }
    } catch (System.Exception e) {
      Debug.Log("getGuide ERROR" + e.Message);
    }
  }

  public void getLandList() {
    // The object is looked up by name on every call. The refresh itself is
    // TitleControl.getHomeInfo, so each land list refresh in this class is a full home info
    // reload.
    GameObject titleView = GameObject.Find("TitleView");
    titleView.GetComponent<TitleControl>().getHomeInfo();
  }

  /// <summary>
  /// 点击云朵加速按钮id=1 调用云朵加速
  /// </summary>
  public void onClickCloudSpeed() {
    // The tap is ignored while gameClick is false. The proxy's onCloudSpeedSuccess sets the flag
    // back to true once the answer arrives.
    if (GameClickControl.GetGameClick().gameClick) {
      try {
        GameObject GameManager = GameObject.Find("GameManager");
          // The analytics event is sent before the Java request, so it is logged even if
          // getCloudSpeed then throws.
          GameManager.GetComponent<UnityToAndroid>().onEventUtil("click_cloud_speed_up_video_btn", "云朵加速视频点击");
        mainActivity.Call (
            "getCloudSpeed",
            new GameListenerHelper.ICallBackListener (this)
        );
      } catch (System.Exception e) {
        Debug.Log ("getCloudSpeed ERROR" + e.Message);
      }

    }
  }
/// <summary>
/// 解锁地块或种植种子和收取果实
/// </summary>
/// <param name="id"></param>
/// <param name="type"></param>
  public void onClickUnlockLand(int id,int type) {
    Debug.Log("解锁地块/种植种子/收获果实 id" + id+"type"+type);
    // This index is stored before the gameClick check, so an ignored tap still changes the
    // selected plot. For example, id 1 gives index 0.
    onClickLandId = id - 1;

    if (GameClickControl.GetGameClick().gameClick) {
      // Type 4 is the accelerator path. Every other type goes to getUnlockLand, whose answer
      // reaches onUnLockLandSuccess.
      if (type == 4) {
          onClickAcceleratedWater (id);
      } else {
        try {
          mainActivity.Call (
              "getUnlockLand",
              new GameListenerHelper.ICallBackListener (this),
                id,
              type
          );
        } catch (System.Exception e) {
          Debug.Log ("getUnlockLand ERROR" + e.Message);
        }
      }
    }
  }

   // 收取果实时需要的
  void onClickAcceleratedWater(int id) {
    if (GameClickControl.GetGameClick ().gameClick) {
      try {
        // The id stays 1-based as received, and the answer is delivered to onUseAcceleratorSuccess
        // through the proxy.
        mainActivity.Call (
          "getUseAccelerators",
            new GameListenerHelper.ICallBackListener(this),
            id
        );
      }
      catch (System.Exception e) {
        Debug.Log ("getUseAccelerators ERROR"+e.Message);
      }
    }
  }

  // 使用加速剂确定，界面消失
  public void onClickUseAcceleratedWater () {
    if (GameClickControl.GetGameClick().gameClick) {
      // This only closes the use-accelerator dialog; no Java call is made.
      GameObject dialog = GameObject.Find("dialog");
      dialog.GetComponent<DialogControl>().closeUseSpeedWater();
    }
  }


  /// <summary>
  /// 购买种子
  /// </summary>
  public void onBuySeed() {
    // The seed-shortage dialog is closed before any check, so it closes even when the purchase is
    // refused. Unlike the other tap handlers, this one does not check gameClick.
    GameObject dialog = GameObject.Find("dialog");
    dialog.GetComponent<DialogControl>().closeSeedNotEnough();

    try {
      // Guards against the -1 that onClickUnlockLand produces from id 0.
      if (onClickLandId >= 0) {
        LandDataControl landData = landObjList[onClickLandId].GetComponent<LandDataControl>();
        //判断金币是否足够
        if (CoinNumControl.GetIns().getMyCoin < landData.getMyLandEntity.seedPrice) {
          Debug.Log("购买种子 金币不足");
          GameObject d = GameObject.Find("dialog");
          d.GetComponent<DialogControl>().showCoinNotEnough();
          return;
        }
        else if (landData.buySeed(onClickLandId)) {
          int creatTime = landData.setCreatWormTime();
          try {
            // No listener proxy is passed here, and the purchase is completed locally below.
            // Because of the inner catch, coin payment and the redraw still go ahead if this Java
            // call throws.
            mainActivity.Call(
              "getBuySeed",
              onClickLandId+1,
                creatTime
            );
          }
          catch (System.Exception e) {
            Debug.Log ("getBuySeed ERROR"+e.Message);
          }
          Debug.Log("购买种子 正常 刷新");

        CoinNumControl.GetIns().payMyCoin(landData.getMyLandEntity.seedPrice);
          landData.updateMyLand();
        }
      }
    }
    catch (System.Exception e) {
      Debug.Log ("getBuySeed ERROR"+e.Message);
    }
  }

   public void onVideoSeedReceive() {
    if (GameClickControl.GetGameClick().gameClick) {
      GameObject dialog = GameObject.Find("dialog");
      dialog.GetComponent<DialogControl>().closeSeedNotEnough();
        GameObject GameManager = GameObject.Find("GameManager");
          GameManager.GetComponent<UnityToAndroid>().onEventUtil("click_Insufficient_seeds_video_btn", "免费领取种子视频");
      // The remaining video count is checked only after the dialog has closed and the analytics
      // event has been sent, so both happen even when the limit toast is shown.
      if (CoinNumControl.GetIns().getSubSeedVideoNum <= 0) {
        GameObject toast = GameObject.FindGameObjectWithTag("toast");
        toast.GetComponent<ToastManager>().CreatToast("视频次数已用完，明天再来吧~");
        return;
      }
      if (onClickLandId >= 0) {
        LandDataControl landData = landObjList[onClickLandId].GetComponent<LandDataControl>();
        int creatTime = landData.setCreatWormTime();
        try {
          // No proxy is passed with this request. onVideoSeedReceiveSuccess is the method here
          // that applies a seed to a plot.
          mainActivity.Call (
            "getVideoSeedReceiveNew",
            onClickLandId+1,
            creatTime
          );
        }
        catch (System.Exception e) {
          Debug.Log ("getVideoSeedReceive ERROR"+e.Message);
        }
      }
    }
  }

  // 播放完视频播发成功回调
  public void onVideoSeedReceiveSuccess(string onClickId) {
    // The plot index arrives as a string, and int.Parse throws on non-numeric text.
    // lookSeedsVideoNUm runs before buySeed, so it runs even when buySeed returns false.
    CoinNumControl.GetIns().lookSeedsVideoNUm();
    int landId = int.Parse(onClickId);
    LandDataControl landData = landObjList[landId].GetComponent<LandDataControl>();
    if (landData.buySeed(onClickLandId)) {
      Debug.Log("看视频获取种子成功 刷新");
      landData.updateMyLand();
      GetComponent<LandListEvent>().updateLandList(4,onClickLandId,0); //刷新仓库有种子的个数
    }
  }

  // 看视频得到加速剂
  public void onVideoAcceleratorReceive() {
    if (GameClickControl.GetGameClick().gameClick) {
      GameObject dialog = GameObject.Find("dialog");
      dialog.GetComponent<DialogControl>().closeGetJiasu();
        GameObject GameManager = GameObject.Find("GameManager");
          GameManager.GetComponent<UnityToAndroid>().onEventUtil("click_free_get_accelerometer_video_btn", "免费领取加速剂视频");
      if (CoinNumControl.GetIns().getSubAcceleratorsVideoNum <= 0) {
        GameObject toast = GameObject.FindGameObjectWithTag("toast");
        toast.GetComponent<ToastManager>().CreatToast("视频次数已用完，明天再来吧~");
        return;
      }
      try {
        // Unlike the seed video request, this one passes the proxy, so the answer reaches
        // onVideoAcceleratorsResult. The plot id is sent 1-based.
        mainActivity.Call (
          "getVideoAcceleratorsReceive",
          new GameListenerHelper.ICallBackListener(this),
            onClickLandId+1
        );
      }
      catch (System.Exception e) {
        Debug.Log ("getVideoAcceleratorsReceive ERROR"+e.Message);
      }
    }
  }
  
  // 赋值 前一块地
  public void updateNextLand(int position) {
    Debug.Log("解锁下一块地" + position);

    // position < 8 keeps position + 1 at most 8. For example, position 2 reads landObjList[3], and
    // only a plot whose status is 0 is moved to status 4 and redrawn.
    if (position < 8 && landObjList[position] != null) {
      LandDataControl landData = landObjList[position+1].GetComponent<LandDataControl>();
      if (landData.getMyLandEntity.status == 0) {
        Debug.Log("解锁下一块地成功");

        landData.getMyLandEntity.status = 4; // 第一次显示，购买种子界面
        landData.updateMyLand();
      }
    }
  }


  void Update () {
  }



  /// <summary>
  /// 初始化菜地列表
  /// </summary>
  /// <param name="landList"></param>
  public void onInitFarmResult (LandEntity[] landList) {
    Debug.Log("onInitFarmResult"+landList.Length);
  }

  /// <summary>
  /// 云朵加速成功
  /// </summary>
  /// <param name="status"></param>
  public void onSpeedUpSuccess(StatusEntity status) {
    Debug.Log("onCloudSpeedSuccess6");

    Debug.Log("onCloudSpeedSuccess7");

    // The status argument is not read. A success always closes the speed-up dialog and restarts
    // the animation.
    GameObject dialog = GameObject.Find("dialog");
    dialog.GetComponent<DialogControl>().closeCloudSpeedDialog(); // 关闭加速提示

    Debug.Log("onCloudSpeedSuccess8");

    Debug.Log("onCloudSpeedSuccess9");



    // A run started by this method is stopped before a new one starts, so this handle never drives
    // two runs at once.
    if (flyCloudControl != null) {
            Debug.Log("onCloudSpeedSuccess10");

      StopCoroutine(flyCloudControl);
    }

            Debug.Log("onCloudSpeedSuccess11");

    flyCloudControl = StartCoroutine(showCloudSpeedAnimation());
  }
  /// <summary>
  /// Starts the same animation without storing its handle, so onSpeedUpSuccess cannot stop this
  /// run.
  /// </summary>
  public void showCloudSpeedAnim () {
    StartCoroutine(showCloudSpeedAnimation());
  }

  /// <summary>
  /// Handle of the last animation started by onSpeedUpSuccess; it is null until the first success.
  /// </summary>
  private Coroutine flyCloudControl ;

  private GameObject flyCloud;



  /// <summary>
  /// 解锁地块
  /// </summary>
  /// <param name="bean"></param>
  public void onUnLockLandSuccess(StatusEntity bean) {
    // Status 2 and status 3 open shortage dialogs, and status 1 acts on bean.type. The status 1
    // check is a separate if, but a single status value can match only one branch.
    if (bean.status==2) {
      Debug.Log("解锁 金币不足");
      GameObject d = GameObject.Find("dialog");
      d.GetComponent<DialogControl>().showCoinNotEnough();

      // 金币 种子不足不足
    }else if (bean.status==3) {
      Debug.Log("解锁 种子不足");
      GameObject d = GameObject.Find("dialog");
      d.GetComponent<DialogControl>().showSeedNotEnough(bean.id, bean.needCoin, bean.videoNum);

      // 种子不足
    }if (bean.status==1) {
      Debug.Log("解锁 正常" + bean.type);
      // Type 1 shows the unlock dialog for bean.id and then refreshes. Type 2 only refreshes. Type
      // 3 broadcasts showGetGoods with the bean to this object and its children. Any other type
      // does nothing.
      switch (bean.type) {
        case 1:
          GameObject dialog = GameObject.Find("dialog");
          dialog.GetComponent<DialogControl>().showJieSuoDiKuai(bean.id);
          getLandList();
          break;
        case 2:
          getLandList();
          break;
        case 3:
          transform.BroadcastMessage("showGetGoods", bean, SendMessageOptions.DontRequireReceiver);
          break;
      }
       // 解锁获得 更新 列表
    }
  }

  /// <summary>
  /// 使用加速剂
  /// </summary>
  /// <param name="bean"></param>
  public void onUseAcceleratorSuccess(StatusEntity bean) {
    // Status 0 opens the get-accelerator dialog with awardNum and num. Status 1 broadcasts
    // showLandWater with the plot id. Other values are ignored.
    if (bean.status ==0) {
      Debug.Log("加速剂 不足");
      GameObject dialog = GameObject.Find("dialog");
      dialog.GetComponent<DialogControl>().showGetJiasu(bean.awardNum, bean.num);
      
      //看视频
    }else if (bean.status == 1) {
      Debug.Log("解锁 正常" );
      transform.BroadcastMessage("showLandWater", bean.id, SendMessageOptions.DontRequireReceiver);
    }
  }


  /// <summary>
  /// 购买种子
  /// </summary>
  public void onBuySeedResult(StatusEntity bean) {
    // Status 0 opens the coin dialog and status 1 reloads home info. The reload after the ifs runs
    // for every status, so status 1 reloads twice.
    if (bean.status ==0) {
      Debug.Log("购买种子 金币不足");
      GameObject d = GameObject.Find("dialog");
      d.GetComponent<DialogControl>().showCoinNotEnough();

      // 金币 种子不足不足
    }else if (bean.status == 1) {
      Debug.Log("购买种子 正常 刷新title");
      GameObject titleView = GameObject.Find("TitleView");
      titleView.GetComponent<TitleControl>().getHomeInfo();
    }

    // 刷新农田地块数据
    getLandList();
  }

  /// <summary>
  /// 看视频获取种子
  /// </summary>
  /// <param name="status"></param>
  public void onVideoSeedResult(StatusEntity status) {
    // 刷新农田地块数据
    getLandList();
  }

  /// <summary>
  /// 看视频获取加速剂
  /// </summary>
  /// <param name="status"></param>
  public void onVideoAcceleratorsResult(StatusEntity status) {
    Debug.Log ("看视频获取加速剂成功");
    // status.id is 1-based, so id 3 targets landObjList[2] and a value of 0 or less skips the
    // plot. The bottle count is overwritten with acceleratorsNum in either case.
    if (status.id > 0) {
      landObjList[status.id-1].GetComponent<LandDataControl>().GetComponentInChildren<Fruit_Time>().onVideoBottle();
    }
    CoinNumControl.GetIns().getMyWaterBottle = status.acceleratorsNum;
  }



  /// <summary>
  /// 全局错误
  /// </summary>
  /// <param name="message"></param>
  public void onError(string message) {
    // Only the exact text LandError broadcasts updateError. Every error closes the cloud speed
    // dialog, which is how a failed speed-up clears its prompt.
    if (message == "LandError") {
      transform.BroadcastMessage("updateError", SendMessageOptions.DontRequireReceiver);
    }
    Debug.Log("Farm Error" + message);
    
    GameObject dialog = GameObject.Find("dialog");
    dialog.GetComponent<DialogControl>().closeCloudSpeedDialog(); // 关闭加速提示
  }

  IEnumerator showCloudSpeedAnimation () {
    // Waits one frame, shows the cloud animation and waits 2 seconds. It then broadcasts
    // showCloudSpeedFlyTime from the scene root to the whole hierarchy and reloads home info.
    // cloudAnimObj is not hidden again here.
    yield return null;

    cloudAnimObj.SetActive(true);
    yield return new WaitForSeconds(2f); 
    Debug.Log("onCloudSpeedSuccess18");
    transform.root.BroadcastMessage("showCloudSpeedFlyTime", SendMessageOptions.DontRequireReceiver);//添加判断云朵飞到哪里
    Debug.Log("onCloudSpeedSuccess20");

    getLandList();
  }

/// <summary>
/// 切换后台
/// </summary>
  private void OnApplicationPause (bool focus) {
    // Unity passes true when the app is paused. On resume, home info is reloaded and
    // getListLandNew is requested with argument 2.
    isBackGround = focus;
    if (focus) {
      Debug.Log("进入后台");
    } else {
    getLandList();
      updateSyncLandList();
      Debug.Log("进入前台");
    }
  }

  /// <summary>
  /// 更新菜地
  /// </summary>
  private void updateSyncLandList() {
    try {
      // Any exception from this call is swallowed, with nothing logged.
      mainActivity.Call (
          "getListLandNew",
          2
      );
    } catch {

    }
  }

  public void sycnLandListSuccess(string json) {
    
    // updateMyLandData is broadcast only when LandListDataControl accepts and stores the JSON, and
    // the broadcast waits one frame inside syncLandList.
    if (LandListDataControl.GetIns().saveLandListJson(json)) {
      StartCoroutine(syncLandList());
    }
  }

  IEnumerator syncLandList() {
    yield return null;
     transform.BroadcastMessage("updateMyLandData", true, SendMessageOptions.DontRequireReceiver);
  }

  /// <summary>
  /// 点击拼图
  /// </summary>
  public void getPuzzleCode(int position) {
    // position is not read. The float puzzle object is activated one frame later by the coroutine.
    Debug.Log("播放获得碎片");
    StartCoroutine(playGetPuzzleAnim());
  }


  IEnumerator playGetPuzzleAnim () {
    yield return null;
    Debug.Log("调用播放获得碎片");

    floatpuzzle.SetActive(true);  // 被动触发动画
  }



  public void onGuideSuccess(GuideEntity guide) {
    // guide.status is kept in PlayerPrefs under isFirstPlant. Status 1 also calls
    // guideOverPlayPlyBox on GameManager.
    PlayerPrefs.SetInt("isFirstPlant", guide.status);
    if (guide.status == 1) {
      GameObject.Find("GameManager").GetComponent<UnityToAndroid>().guideOverPlayPlyBox();
    }
  }
}
