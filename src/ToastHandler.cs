/*
 * Shows a toast's text, then fades its image and text out and removes the toast object.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class ToastHandler : MonoBehaviour
{
    public Image image;
    public Text text;

    public int moveY;

    public void InitToast(string str, Action callback)
    {
        text.text = str;
        FadeOut(callback);
    }

    public void FadeOut(Action callback)
    {
        // Both fades wait one second and then last one second. When the image fade completes it
        // runs the callback, which must not be null, and then destroys the toast.
        Tweener tweener = image.DOFade(0f, 1f).OnComplete(delegate
        {
            callback();
            Destroy(gameObject);
        });
        text.DOFade(0f, 1f).SetDelay(1f);
        tweener.SetDelay(1f);

    }

    public void Move(float speed, int targetPos)
    {
    }
}
