/*
 * Downloads an image in a coroutine with WWW and sets it as the RawImage's texture only when no
 * error is reported; the request is disposed either way.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 加载网络图片
/// </summary>
public class LoadImageHelper : MonoBehaviour
{
    public void LoadImage(RawImage image, string url)
    {
        StartCoroutine(loadImage(image, url));
    }

    IEnumerator loadImage(RawImage image, string url)
    {
        WWW www = new WWW(url);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            image.texture = www.texture;
        }
        www.Dispose();
    }
}
