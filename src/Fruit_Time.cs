/*
 * Shows a land's growth countdown and lowers it once per real-time second in a coroutine. When it
 * reaches zero, it marks the land ripe (status 3) and refreshes the land through the
 * LandDataControl above it.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 生长倒计时
/// </summary>
public class Fruit_Time : MonoBehaviour
{
    public Text fruitTimeTv;

    private LandEntity land;

    private Coroutine timeControl;

    public void initTime(LandEntity entity)
    {
        land = entity;
        if (timeControl != null)
        {
            // Stopping the old coroutine keeps a single countdown per object when initTime is
            // called again.
            StopCoroutine(timeControl);
        }
        fruitTimeTv.text = UnityUtil.getCountdown(land.countDownSecond);
        timeControl = StartCoroutine(fruitCountDown());
    }

    IEnumerator fruitCountDown()
    {
        while (land.countDownSecond > 0)
        {
            yield return new WaitForSecondsRealtime(1f);
            if (land.countDownSecond > 0)
            {
                land.countDownSecond--;
            }
            fruitTimeTv.text = UnityUtil.getCountdown(land.countDownSecond);
        }
        //成熟
        timeControl = null;
        land.status = 3;
        GetComponentInParent<LandDataControl>().updateMyLand();
    }

    /// <summary>
    /// 看视频得到加速剂，减少倒计时
    /// </summary>
    public void onVideoBottle()
    {
        if (land != null)
        {
            // The countdown is clamped at 0, e.g. 100 minus 300 gives 0; the running loop then
            // ends after its next wait.
            land.countDownSecond -= land.acceleratorsSecond;
            if (land.countDownSecond < 0)
            {
                land.countDownSecond = 0;
            }
            fruitTimeTv.text = UnityUtil.getCountdown(land.countDownSecond);
        }
    }
}
