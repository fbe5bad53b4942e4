/*
 * Shows a label made of a minus sign, the given number and a white unit suffix, then slides this
 * object to a fixed local point over one second and destroys it. startMove fills the text and
 * calls MoveToScore. MoveToScore turns off any Animator so it cannot overwrite the position, stops
 * a move already running, and starts the Move coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Clock_Fly : MonoBehaviour
{

    public Text timeTv;

    /// <summary>
    /// Holds the running Move coroutine so that a second MoveToScore call can stop it before
    /// starting a new one.
    /// </summary>
    private IEnumerator MoveAnimation;

    public void startMove(int time)
    {
        timeTv.text = "-" + time + "<color=#FFFFFF>分钟</color>";
        MoveToScore(0f, 110f, 1f);
    }

    public void MoveToScore(float X, float Y, float fillTime)
    {
        Animator anim = GetComponent<Animator>();
        if (anim != null)
        {
            anim.enabled = false;
        }
        if (MoveAnimation != null)
        {
            StopCoroutine(MoveAnimation);
        }

        MoveAnimation = Move(X, Y, fillTime);
        StartCoroutine(MoveAnimation);

    }
    private IEnumerator Move(float newx, float newy, float fillTime)
    {
        // 为了知道什么须要做什么，这里要给它一个起点和终点。

        Vector3 startPos = transform.localPosition;
        Vector3 endPos = new Vector3(newx, newy, -20);
        for (float t = 0; t <= fillTime; t += Time.deltaTime)
        {
            // Lerps from the position captured at the start, so the path stays straight even if
            // the object is moved elsewhere during the animation.
            transform.localPosition = Vector3.Lerp(startPos, endPos, t / fillTime);
            yield return 0;
        }
        // The loop steps by frame time and can stop just short of fillTime, so the end point is
        // set exactly before the object is destroyed.
        transform.localPosition = endPos;

        Destroy(transform.gameObject);//销毁当前摧毁物体

    }
}
