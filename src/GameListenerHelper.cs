//Android Java方法监听函数
using UnityEngine;
using LitJson;

/// <summary>
/// Holds the callback proxy that Java calls and the listener interfaces it forwards to. On success,
/// each callback parses the result JSON into an entity for one listener; on failure, it passes the
/// raw result string to that listener's onError.
/// </summary>
public class GameListenerHelper {
  /// <summary>
  /// Fully qualified name of the Java interface the proxy implements. Java code receives these
  /// proxies as that interface.
  /// </summary>
  private static string basePack = "com.ym.game.IUnitySendMessageCallback";

  /// <summary>
  /// AndroidJavaProxy routes each Java interface call to the C# method of the same name. The
  /// private methods below must therefore keep the Java method names and their (bool, string)
  /// parameters. Each constructor fills only the field for its argument's interface, and the other
  /// fields stay null, so Java may only invoke callbacks for that interface.
  /// </summary>
  public class ICallBackListener : AndroidJavaProxy {

    private readonly  IHomeListener titleListener;
    private readonly  IFarmListener farmListener;
    private readonly IHomeWareListener wareListener;
    private readonly IOrderListener orderListener;
    private readonly IRedPackListener redpackListener;
    private readonly IDialogListener dialogListener;
    private readonly IAddCardListener addCardListener;
    /// <summary>
    /// The argument's compile-time type picks the constructor. For example, new
    /// ICallBackListener(this) inside FarmControl sets farmListener.
    /// </summary>
    public ICallBackListener(IAddCardListener listener):base(basePack) {
      addCardListener = listener;
    }
    public ICallBackListener(IHomeListener listener):base(basePack) {
      titleListener = listener;
    }
    public ICallBackListener(IFarmListener listener):base(basePack) {
      farmListener = listener;
    }

    public ICallBackListener(IHomeWareListener listener):base(basePack) {
      wareListener = listener;
    }

    public ICallBackListener(IOrderListener listener):base(basePack) {
      orderListener = listener;
    }

    public ICallBackListener(IRedPackListener listener):base(basePack) {
      redpackListener = listener;
    }
    public ICallBackListener(IDialogListener listener):base(basePack) {
      dialogListener = listener;
    }

    //获取主页数据结果回调
    void onHomeSuccess(bool isSuccess, string result) {
          if (isSuccess) {
              HomeInfoEntity home = JsonUtility.FromJson<HomeInfoEntity>(result);
              titleListener.onHomeResult(home);
          } else {
              titleListener.onError(result);
          }
              // This reset runs after either branch returns, so taps are re-enabled whether the
              // request succeeded or failed.
              GameClickControl.GetGameClick().gameClick = true;
    }


    //获取看视频种子和碎片结果回调
    void onGetCardList(bool isSuccess, string result) {
        // The card callbacks, like the warehouse, red pack and check cloud callbacks, do not touch
        // gameClick.
        if (isSuccess) {
            PuzzleEntity puzzle = JsonUtility.FromJson<PuzzleEntity>(result);
            addCardListener.onGetCardListResult(puzzle);
        } else {
            addCardListener.onError(result);
        }
    }

//    获取看视频碎片结果回调
     void onAddCardSuccess(bool isSuccess, string result) {
       if (isSuccess) {
           AddCardEntity resultValue = JsonUtility.FromJson<AddCardEntity>(result);
           addCardListener.onAddCardResult(resultValue);
       } else {
           addCardListener.onError(result);
       }
    }

    void onGetGuideSuccess (bool isSuccess, string result) {
        if (isSuccess) {
              GuideEntity guide = JsonUtility.FromJson<GuideEntity>(result);
              farmListener.onGuideSuccess(guide);
          } else {
              farmListener.onError(result);
          }
              GameClickControl.GetGameClick().gameClick = true;
    }

    // 云朵加速成功回调
    void onCloudSpeedSuccess (bool isSuccess, string result) {
        Debug.Log("onCloudSpeedSuccess1" + isSuccess + "result" + result);
        if (isSuccess) {
          Debug.Log("onCloudSpeedSuccess2");

              // The cloud speed status is parsed with Unity's JsonUtility, while the other
              // StatusEntity callbacks use LitJson's JsonMapper.
              StatusEntity status = JsonUtility.FromJson<StatusEntity>(result);
              Debug.Log("onCloudSpeedSuccess3");

              farmListener.onSpeedUpSuccess(status);
          } else {
              Debug.Log("onCloudSpeedSuccess5");
              farmListener.onError(result);
          }
              GameClickControl.GetGameClick().gameClick = true;
    }

    // 初始化农田地块回调
    void onFarmLandListSuccess (bool isSuccess, string result) {
        if (isSuccess) {
              // Only the landList array of the parsed wrapper reaches the listener, and
              // FarmControl.onInitFarmResult just logs its length.
              LandListEntity landList = JsonMapper.ToObject<LandListEntity>(new JsonReader(result));
              farmListener.onInitFarmResult(landList.landList);
          } else {
              farmListener.onError(result);
          }
              GameClickControl.GetGameClick().gameClick = true;
    }

    // 解锁返回
    void onLandUnLockSuccess (bool isSuccess, string result) {
        if (isSuccess) {
              StatusEntity status = JsonMapper.ToObject<StatusEntity>(new JsonReader(result));
              farmListener.onUnLockLandSuccess(status);
          } else {
              farmListener.onError(result);
          }
              GameClickControl.GetGameClick().gameClick = true;
    }

    // 使用加速剂
    void onUseAcceleratorsSuccess (bool isSuccess, string result) {
        if (isSuccess) {
              StatusEntity status = JsonMapper.ToObject<StatusEntity>(new JsonReader(result));
              farmListener.onUseAcceleratorSuccess(status);
          } else {
              farmListener.onError(result);
          }
              GameClickControl.GetGameClick().gameClick = true;
    }

    // 购买种子
    void onBuySeedSuccess (bool isSuccess, string result) {
        if (isSuccess) {
              StatusEntity status = JsonMapper.ToObject<StatusEntity>(new JsonReader(result));
              farmListener.onBuySeedResult(status);
          } else {
              farmListener.onError(result);
          }
              GameClickControl.GetGameClick().gameClick = true;
    }

     // 仓库列表
    void onHomeWareListSuccess (bool isSuccess, string result) {
        if (isSuccess) {
              // The warehouse reply reuses the LandListEntity wrapper and forwards its landList.
              LandListEntity wareList = JsonMapper.ToObject<LandListEntity>(new JsonReader(result));
              wareListener.onHomeWareListResult(wareList.landList);
          } else {
              wareListener.onError(result);
          }
    }

     // 获取订单列表，兑换时刷新
    void onOrderListSuccess (bool isSuccess, string result) {
        if (isSuccess) {
              // Order list and order receive results both reset gameClick after delivery.
              HomeListEntity order = JsonMapper.ToObject<HomeListEntity>(new JsonReader(result));
              orderListener.onGetOrderListResult(order);
          } else {
              orderListener.onError(result);
          }
              GameClickControl.GetGameClick().gameClick = true;
    }

     // 领取成功
    void onOrderReceiveSuccess (bool isSuccess, string result) {
        if (isSuccess) {
              StatusEntity order = JsonMapper.ToObject<StatusEntity>(new JsonReader(result));
              orderListener.onOrderReceiveResult(order);
          } else {
              orderListener.onError(result);
          }
              GameClickControl.GetGameClick().gameClick = true;
    }

    // 看视频得到种子
    void onIncrVideoSeedSuccess (bool isSuccess, string result) {
        if (isSuccess) {
              StatusEntity status = JsonMapper.ToObject<StatusEntity>(new JsonReader(result));
              farmListener.onVideoSeedResult(status);
          } else {
              farmListener.onError(result);
          }
              GameClickControl.GetGameClick().gameClick = true;
    }

    // 看视频得到加速剂水
    void onIncrVideoAcceleratorsSuccess (bool isSuccess, string result) {
        if (isSuccess) {
              StatusEntity status = JsonMapper.ToObject<StatusEntity>(new JsonReader(result));
              farmListener.onVideoAcceleratorsResult(status);
          } else {
              farmListener.onError(result);
          }
              GameClickControl.GetGameClick().gameClick = true;
    }

    // 奖品墙数据数据
    void onRedPackListSuccess (bool isSuccess, string result) {
        Debug.Log("onRedPackListSuccess1" + isSuccess + "result" + result);
        
        if (isSuccess) {
              Debug.Log("onRedPackListSuccess2");
              JsonReader reader = new JsonReader(result);
              Debug.Log("onRedPackListSuccess3");

              // Same wrapper type as the land list, but here its redPackList field is the one
              // forwarded.
              LandListEntity wareList = JsonMapper.ToObject<LandListEntity>(reader);
              Debug.Log("onRedPackListSuccess4");

              redpackListener.onRedPackListResult(wareList.redPackList);
              Debug.Log("onRedPackListSuccess5");
          } else {
              redpackListener.onError(result);
          }
    }


    // 获取新手任务数据回调
    void onGetCheckCloud(bool isSuccess, string result) {
      if (isSuccess) {
        // The result goes to dialogListener, which only the IDialogListener constructor sets.
        GuideEntity bean = JsonUtility.FromJson<GuideEntity>(result);
        dialogListener.onGetCheckCloudListResult(bean);
      } else {
        dialogListener.onError(result);
      }
    }

  }

  /// <summary>
  /// Receives the results of onGetCardList and onAddCardSuccess.
  /// </summary>
  public interface IAddCardListener {
    void onGetCardListResult(PuzzleEntity puzzle);
    void onAddCardResult(AddCardEntity entity);
    void onError(string message);
  }

  /// <summary>
  /// Receives the result of onGetCheckCloud.
  /// </summary>
  public interface IDialogListener {
    void onGetCheckCloudListResult(GuideEntity bean);
    void onError(string message);
  }

  /// <summary>
  /// Implemented by FarmControl. Each farm callback delivers its parsed result to one method here
  /// and its failure text to onError.
  /// </summary>
  public interface IFarmListener {
    void onInitFarmResult(LandEntity[] landList);
    void onSpeedUpSuccess(StatusEntity status);
    void onUnLockLandSuccess(StatusEntity status);
    void onUseAcceleratorSuccess(StatusEntity status);
    void onBuySeedResult(StatusEntity status);
    void onVideoSeedResult(StatusEntity status);
    void onVideoAcceleratorsResult(StatusEntity status);
    void onError(string message);
    void onGuideSuccess(GuideEntity guide);

  }


  /// <summary>
  /// Receives parsed home info from onHomeSuccess.
  /// </summary>
  public interface IHomeListener {
    void onHomeResult(HomeInfoEntity home);
    void onError(string message);
  }

  /// <summary>
  /// Receives onHomeWareListSuccess results, as HomeWareControl does.
  /// </summary>
  public interface IHomeWareListener {
    void onHomeWareListResult(LandEntity[] landList);
    void onError(string message);
  }

 public interface IOrderListener {
    void onGetOrderListResult(HomeListEntity order);
    void onOrderReceiveResult(StatusEntity order);
    void onError(string message);
  }

  /// <summary>
  /// Receives the redPackList array from onRedPackListSuccess.
  /// </summary>
  public interface IRedPackListener {
    void onRedPackListResult(LandEntity[] order);
    void onError(string message);
  }

}
