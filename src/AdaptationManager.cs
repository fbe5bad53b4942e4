/*
 * Creates one AdaptationManager on first access, on an object kept across scene loads, and
 * compares the screen size with the last one seen on each Update, raising onScreenResize when the
 * size differs. The stored size starts at 0x0, so the first Update on a nonzero screen also raises
 * the event.
 */
using System;
using UnityEngine;

/// <summary>
/// 屏幕适配，屏幕尺寸变化时通知
/// </summary>
public class AdaptationManager : MonoBehaviour
{
    private static AdaptationManager instance;

    public static AdaptationManager Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject obj = new GameObject("AdaptationManager");
                DontDestroyOnLoad(obj);
                instance = obj.AddComponent<AdaptationManager>();
            }
            return instance;
        }
    }

    public event Action onScreenResize;

    public bool wideMode;

    /// <summary>
    /// 设计分辨率
    /// </summary>
    public float defaultWidth = 1080;
    public float defaultHeight = 1920;

    private int screenWidth;
    private int screenHeight;

    /// <summary>
    /// For example, 1080x2340 gives about 0.46, against a defaultRatio of 1080/1920 = 0.5625.
    /// </summary>
    public float actualRatio
    {
        get { return (float)Screen.width / Screen.height; }
    }

    public float defaultRatio
    {
        get { return defaultWidth / defaultHeight; }
    }

    void Update()
    {
        if (screenWidth != Screen.width || screenHeight != Screen.height)
        {
            screenWidth = Screen.width;
            screenHeight = Screen.height;
            if (onScreenResize != null)
            {
                onScreenResize();
            }
        }
    }
}
