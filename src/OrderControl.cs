/*
 * Fetches the order list from the Android host activity, renders up to four orders into preset
 * slot objects, and tracks progress locally as fruits are delivered. Requests go out through
 * mainActivity.Call with an ICallBackListener wrapping this object, and results come back through
 * onGetOrderListResult and onOrderReceiveResult. Each result starts UpdateOrderList, which names
 * entries order_1 to order_4 so that each Order_item slot accepts only the entry matching its tag.
 * editHomeList works on the cached homeListEntity, so it does nothing until a first list result
 * has arrived.
 */
using static GameListenerHelper;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OrderControl : MonoBehaviour, IOrderListener {
    /// <summary>
    /// 新人提现key
    /// </summary>
    private string dialogOpenKey = "NewPersionWithDraw";
    public Text orderLevelTv;
    public Text getMoneyBtnTv;
    public Text orderFailTitleTv;
    private string[] orderTag = { "order_1", "order_2", "order_3", "order_4" };
    private float[] wareItemX = { -170, -55,60,170};
    private float[] wareItemY = { 20, 20, 20, 20 };
    private float[] orderListItemY = { 150, -50, 50, -150 };
    public GameObject orderGrid;
    public GameObject order_item;
    public GameObject order_List_GridDialog;
    public GameObject order_List_itemDialog;
    public Image[] orderItemFruits;
    public Image[] orderItemProGreen;
    public Image[] orderItemProRed;
    public Text[] orderItemDesc;
    
    public GameObject[] orderListGame;
    private bool isUpdateSuccess;
    private HomeListEntity homeListEntity;
    private AndroidJavaObject mainActivity;
    private int orderLevelNum;
    private int orderMoneyNum;
    private HomeOrderEntity[] orderList;
    //0订单1兑换手机
    private int type = 1;
    /// <summary>
    /// Caches the Unity player's current activity; every later bridge call in this class goes
    /// through it.
    /// </summary>
    void Awake()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        mainActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
    }
    void Start () {
        getOrderData();
    }
	void Update () {
    }
    /// <summary>
    /// 提交订单
    /// </summary>
    public void onClickOrderDialog() {
        orderLevelNum = LandListDataControl.GetIns().getOrderLevel;
        // With type at 1, only an analytics event keyed by the current order level is sent; level
        // 3, for example, gives show_complete_order_level_3. Any exception, such as a missing
        // GameManager, is logged and swallowed.
        try {
            if (type == 1) {
                GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("show_complete_order_level_" + orderLevelNum,"完成"+ orderLevelNum + "级订单");
            } else {
                GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onClickShowOrderList();
            }
            
        } catch (System.Exception e) {
            Debug.Log("onClickOrderDialog Error" + e.Message);
        }
    }
    /// <summary>
    /// 获取订单数据
    /// </summary>
    public void getOrderData() {
        try {
            // The host answers later through onGetOrderListResult or onError on the listener.
            mainActivity.Call("getOrderData", new ICallBackListener(this));
        } catch (System.Exception e) {
            Debug.Log("getOrderData ERROR" + e.Message);
        }
    }
    /// <summary>
    /// 领取订单奖励
    /// </summary>
    public void getReceiveOrder() {
        // The level is read before the request so the event names the level being claimed; the
        // reward arrives through onOrderReceiveResult.
        orderLevelNum = LandListDataControl.GetIns().getOrderLevel;
        try {
            mainActivity.Call("getOrderReceive", new ICallBackListener(this));
            GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("click_receive_reward_order_level_" + orderLevelNum, "领取" + orderLevelNum + "级订单");
        } catch (System.Exception e) {
            Debug.Log("getOrderReceive ERROR" + e.Message);
        }
    }

    public HomeOrderEntity[] getOrderItem {
        get { return orderList; }
    }
    public void onGetOrderListResult(HomeListEntity order) {
        homeListEntity = order;
        StartCoroutine(UpdateOrderList(homeListEntity.homeList));
    }

    public void onError(string message) {
    }

    public void onOrderReceiveResult(StatusEntity order) {
        // The list is refetched so the claimed order's progress reloads, then the success dialog
        // is swapped for one showing the awarded cash.
        getOrderData();
        GameObject.Find("dialog").GetComponent<DialogControl>().closeOrderSuccess();
        GameObject.Find("dialog").GetComponent<DialogControl>().showOrderReceiveDialog(order.awardCash);
        GameObject.Find("TitleView").GetComponent<TitleControl>().getHomeInfo();
        Debug.Log("领取订单成功" + order.awardCash);
    }
    /// <summary>
    /// Waits one frame, then fills min(order.Length, 4) slots: two orders fill slots 0 and 1, and
    /// six orders fill only the first four. Slot i must be tagged order_(i+1). A null array leaves
    /// every slot unchanged.
    /// </summary>
    IEnumerator UpdateOrderList(HomeOrderEntity[] order) {
        yield return null;
        Debug.Log("size" + (order != null ? order.Length : 0) + "");
        if (order != null) {
            if (order.Length < orderTag.Length) {
                for (int i = 0; i < order.Length; i++) {
                    order[i].name = orderTag[i];
                    orderListGame[i].GetComponent<Order_item>().setOrderItemShow();
                    orderListGame[i].GetComponent<Order_item>().updateOrderItem(order[i]);
                }
            } else {
                for (int i = 0; i < orderTag.Length; i++) {
                    order[i].name = orderTag[i];
                    orderListGame[i].GetComponent<Order_item>().setOrderItemShow();
                    orderListGame[i].GetComponent<Order_item>().updateOrderItem(order[i]);
                }
            }
        }
    }
    /// <summary>
    /// ids is zero-based while order ids start at 1, so ids 2 matches id 3. orderList shares the
    /// cached array, so the increment lasts until the next fetch. The first order to reach its
    /// target fires an event, opens the success dialog and sets the PlayerPrefs key, so that dialog
    /// appears at most once per saved preferences.
    /// </summary>
    public void editHomeList(int ids) {
        if (homeListEntity != null) {
            int id = ids + 1;
            orderList = homeListEntity.homeList;
            
            for (int i = 0; i < orderList.Length; i++) {
                Debug.Log("editHomeList id" + id);
                if (orderList[i].id == id) {
                    orderList[i].ownNum += 1;
                    StartCoroutine(UpdateOrderList(orderList));
                    if (PlayerPrefs.GetInt(dialogOpenKey,-1) == -1 && orderList[i].ownNum >= orderList[i].targetNum) {
                        onEventUtil("show_keduihuan_dialog_" + id, id + "满了可兑换现金弹窗曝光");
                        GameObject.Find("dialog").GetComponent<DialogControl>().showOrderSuccess(id, orderList[i].ownNum, orderList[i].cashStr);
                        PlayerPrefs.SetInt(dialogOpenKey, 1);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Failures of the host's GameEvent call are only logged.
    /// </summary>
    public void onEventUtil(string key,string value) {
        try {
            mainActivity.Call("GameEvent", key,value);
        } catch (System.Exception e) {
            Debug.Log("onEventUtil ERROR" + e.Message);
        }
    }
}
