using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Red_pack_item : MonoBehaviour {
    public Text red_pack_timeTv;
    private LandEntity[] redPackItem;
    private int index;
    private int coinTime;
    Coroutine fruitTimeControl;
    void OnEnable() {
        redPackItem = GameObject.Find("RedPackList").GetComponent<RedPackControl>().getRedPackItem;
        if (redPackItem != null && redPackItem.Length >= 10) {
            try {
                int.TryParse(transform.tag, out index);
            } catch (System.Exception e) {
                Debug.Log("红包Item" + e.Message);
                index = 0;
            }
            coinTime = 0;
            setRedPackTime(redPackItem[index].countDownSecond);
        }
    }
    void OnDisable() {
        if (fruitTimeControl != null) {
            StopCoroutine(fruitTimeControl);
        }
    }
    public void onClickRedPackItem() {
        if (coinTime <= 0 && redPackItem != null) {
            GameObject.Find("RedPackList").GetComponent<RedPackControl>().onClickRedPackReceive(redPackItem[index].id, redPackItem[index].coinsStr);
        } else {
            Debug.Log("红包还在倒计时");
        }
    }
    public void setRedPackTime(int second) {
        if (fruitTimeControl != null) {
            StopCoroutine(fruitTimeControl);
        }
        if (second <= 0) {
            red_pack_timeTv.text = "拆开";
            return;
        }
        red_pack_timeTv.text = UnityUtil.getCountdown(second);
        fruitTimeControl = StartCoroutine(fruitCountDown(second));
    }
    private IEnumerator fruitCountDown(int second) {
        coinTime = second;
        while (coinTime >= 0) {
            yield return new WaitForSecondsRealtime(1f);
            if (coinTime <= 0) {
                coinTime = 0;
                red_pack_timeTv.text = "拆开";
                StopCoroutine(fruitTimeControl);
                if (fruitTimeControl != null) {
                    fruitTimeControl = null;
                }
            } else {
                coinTime = coinTime - 1;
                red_pack_timeTv.text = UnityUtil.getCountdown(coinTime);
            }
        }
    }
}
