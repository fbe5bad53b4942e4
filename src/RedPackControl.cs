/*
 * Keeps the red-pack button's badge and countdown in step with the list held by the Android host.
 * Start and each finished countdown request the list through onGetRedPackList. onRedPackListResult
 * stores the list, counts ready entries, finds the shortest wait and sets isUpdate, so that Update
 * redraws on a following frame. When entries are ready, the badge shows their count; otherwise the
 * label counts down to the nearest one, and reaching zero requests the list again. The button
 * toggles the list panel, whose items read getRedPackItem and call back into
 * onClickRedPackReceive.
 */
using static GameListenerHelper;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RedPackControl : MonoBehaviour, IRedPackListener {
    public GameObject redpackListObj;
    public GameObject redpackNumImg;
    public Text redPackNumTv;
    public Text redPackTimeTv;
    private LandEntity[] redPack;
    private AndroidJavaObject mainActivity;
    private bool isUpdate;
    private int minTime;
    private int redPackNum;
    private int redPackTime;
    Coroutine redPackTimeControl;
    public LandEntity[] getRedPackItem {
        get { return redPack; }
    }
    void Awake() {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        mainActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
    }
    void Start () {
        redPackListDataUpdate();
    }
	/// <summary>
	/// The flag is consumed once per result. A positive count cancels any running countdown because
	/// the badge replaces the timer.
	/// </summary>
	void Update () {
        if (isUpdate) {
            isUpdate = false;
            if (redPackNum > 0) {
                if (redPackTimeControl != null) {
                    StopCoroutine(redPackTimeControl);
                }
                redPackTimeTv.text = "";
                redpackNumImg.SetActive(true);
                redPackNumTv.text = redPackNum + "";
            } else{
                redPackNumTv.text = redPackNum + "";
                redpackNumImg.SetActive(false);
                setRedPackTime(minTime);
            }
        }
    }
    /// <summary>
    /// 红包列表显示
    /// </summary>
    public void onClickRedPack() {
        if (redpackListObj.activeSelf) {
            GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("click_redpack_dissmiss", "点击红包列表消失");
            redpackListObj.SetActive(false);
        } else {
            GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("click_redpack_show", "点击红包列表展示");
            redPackListData();
        }
    }
    /// <summary>
    /// 获取红包
    /// </summary>
    public void onClickRedPackReceive(int redPackId, string redPackMoneyNum) {
        // The list is hidden before the host is asked to open the chosen pack; the amount is
        // passed as the entry's string.
        GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("click_redpack_item_" + redPackId, "红包点击" + redPackId);
        try {
            if(redpackListObj.activeSelf) {
                redpackListObj.SetActive(false);
            }
           
            mainActivity.Call("onRedPackReceive", redPackId, redPackMoneyNum);
        } catch (System.Exception e) {
            Debug.Log("onClickRedPack ERROR" + e.Message);
        }
    }
    /// <summary>
    /// 更新红包数量
    /// </summary>
    public void redPackListDataUpdate() {
        try {
            mainActivity.Call("onGetRedPackList", new ICallBackListener(this));
        } catch (System.Exception e) {
            Debug.Log("onClickRedPack ERROR" + e.Message);
        }
    }
    /// <summary>
    /// 红包列表
    /// </summary>
    void redPackListData() {
        try {
            mainActivity.Call("onGetRedPackList", new ICallBackListener(this));
        } catch (System.Exception e) {
            LandListEntity redPackList = JsonUtility.FromJson<LandListEntity>("{\"redPackList\":[{\"coins\":2,\"coinsStr\":\"0.02\",\"countDownSecond\":10,\"id\":1,\"totalSecond\":120},{\"coins\":3,\"coinsStr\":\"0.03\",\"countDownSecond\":289,\"id\":2,\"totalSecond\":300},{\"coins\":5,\"coinsStr\":\"0.05\",\"countDownSecond\":438,\"id\":3,\"totalSecond\":600},{\"coins\":8,\"coinsStr\":\"0.08\",\"countDownSecond\":388,\"id\":4,\"totalSecond\":1200},{\"coins\":10,\"coinsStr\":\"0.1\",\"countDownSecond\":978,\"id\":5,\"totalSecond\":1800},{\"coins\":20,\"coinsStr\":\"0.2\",\"countDownSecond\":2773,\"id\":6,\"totalSecond\":3600},{\"coins\":30,\"coinsStr\":\"0.3\",\"countDownSecond\":4566,\"id\":7,\"totalSecond\":5400},{\"coins\":40,\"coinsStr\":\"0.4\",\"countDownSecond\":6360,\"id\":8,\"totalSecond\":7200},{\"coins\":60,\"coinsStr\":\"0.6\",\"countDownSecond\":9953,\"id\":9,\"totalSecond\":10800},{\"coins\":100,\"coinsStr\":\"1\",\"countDownSecond\":20747,\"id\":10,\"totalSecond\":21600}]}");
            onRedPackListResult(redPackList.redPackList);
            Debug.Log("onClickRedPack ERROR" + e.Message);
        }
        redpackListObj.SetActive(true);
    }
    public void onRedPackListResult(LandEntity[] redPackList) {
        redPack = redPackList;
        // 100000 is the starting ceiling for the shortest wait; an empty list keeps it, and a
        // 100000-second countdown starts. Waits of 10 and 289 give a minimum of 10 and a ready
        // count of 0. Entries at 0 or below count as ready.
        minTime = 100000;
        redPackNum = 0;
        for (int i=0;i< redPack.Length;i++) {
            if (redPack[i].countDownSecond < minTime) {
                minTime = redPack[i].countDownSecond;
            }
            if(redPack[i].countDownSecond<= 0) {
                redPackNum++;
            }
        }
        Debug.Log("onRedPackListSuccess"+13);
        isUpdate = true;
    }

    public void onError(string message) {
    }

    /// <summary>
    /// Replaces any running countdown; a non-positive wait just clears the label.
    /// </summary>
    private void setRedPackTime(int second) {

        if (redPackTimeControl != null) {
            StopCoroutine(redPackTimeControl);
        }
        if (second <= 0) {
            redPackTimeTv.text = "";
            return;
        }
        redPackTimeTv.text = UnityUtil.getCountdown(second);
        redPackTimeControl = StartCoroutine(redPackCountDown(second));
    }

    /// <summary>
    /// Ticks once per real second, so timeScale does not stall it. From 3 the label shows 2, 1 and
    /// 0, then on the next tick it clears and refetches the list, which starts the next cycle.
    /// </summary>
    private IEnumerator redPackCountDown(int second) {
        redPackTime = second;
        while (redPackTime >= 0) {
            yield return new WaitForSecondsRealtime(1f);
            if (redPackTime <= 0) {
                redPackTimeTv.text = "";
                StopCoroutine(redPackTimeControl);
                if (redPackTimeControl != null) {
                    redPackTimeControl = null;
                }
                redPackListDataUpdate();
            } else {
                redPackTime = redPackTime - 1;
                redPackTimeTv.text = UnityUtil.getCountdown(redPackTime);
            }
        }
        
    }
}
