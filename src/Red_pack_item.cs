/*
 * Drives one red-pack entry's countdown label and click, reading its data from the RedPackControl
 * on the RedPackList object. The entry's position comes from the object's tag parsed as a number,
 * so tag 3 reads element 3.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Red_pack_item : MonoBehaviour {
    public Text red_pack_timeTv;
    private LandEntity[] redPackItem;
    private int index;
    private int redPackTime;
    Coroutine redPackTimeControl;
    void OnEnable() {
        redPackItem = GameObject.Find("RedPackList").GetComponent<RedPackControl>().getRedPackItem;
        // At least ten entries are needed, otherwise no timer starts. A tag that does not parse
        // leaves index at 0.
        if (redPackItem != null && redPackItem.Length >= 10) {
            try {
                int.TryParse(transform.tag, out index);
            } catch (System.Exception e) {
                Debug.Log("红包Item" + e.Message);
                index = 0;
            }
            redPackTime = 0;
            setRedPackTime(redPackItem[index].countDownSecond);
        }
    }
    void OnDisable() {
        if (redPackTimeControl != null) {
            StopCoroutine(redPackTimeControl);
        }
    }
    /// <summary>
    /// The click is forwarded only when the local countdown has finished, passing the entry's id
    /// and coin string.
    /// </summary>
    public void onClickRedPackItem() {
        if (redPackTime <= 0 && redPackItem != null) {
            GameObject.Find("RedPackList").GetComponent<RedPackControl>().onClickRedPackReceive(redPackItem[index].id, redPackItem[index].coinsStr);
        } else {
            Debug.Log("红包还在倒计时");
        }
    }
    public void setRedPackTime(int second) {
        if (redPackTimeControl != null) {
            StopCoroutine(redPackTimeControl);
        }
        if (second <= 0) {
            red_pack_timeTv.text = "拆开";
            return;
        }
        red_pack_timeTv.text = UnityUtil.getCountdown(second);
        redPackTimeControl = StartCoroutine(redPackCountDown(second));
    }
    /// <summary>
    /// Counts down in real seconds. At zero it shows the open label and holds redPackTime at 0 so
    /// that a click goes through.
    /// </summary>
    private IEnumerator redPackCountDown(int second) {
        redPackTime = second;
        while (redPackTime >= 0) {
            yield return new WaitForSecondsRealtime(1f);
            if (redPackTime <= 0) {
                redPackTime = 0;
                red_pack_timeTv.text = "拆开";
                StopCoroutine(redPackTimeControl);
                if (redPackTimeControl != null) {
                    redPackTimeControl = null;
                }
            } else {
                redPackTime = redPackTime - 1;
                red_pack_timeTv.text = UnityUtil.getCountdown(redPackTime);
            }
        }
    }
}
