/*
 * Sets the attached camera's orthographic size from the screen ratio in Awake and on every resize
 * event, and keeps a copy in cameraSize for getCameraSize to return.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Camera))]
public class AdaptationCamera2D : AdaptationBase
{
    public float width = 10;
    public float height = 10;

    private Camera camera;
    private float cameraSize;

    protected override void Awake()
    {
        base.Awake();
        camera = GetComponent<Camera>();
        // This runs after camera is assigned because OnScreenResize writes to it, and it sets the
        // first size without waiting for a resize event.
        OnScreenResize();
    }

    public float getCameraSize
    {
        get
        {
            return cameraSize;
        }
    }

    protected override void OnScreenResize()
    {
        if (!AdaptationManager.Instance.wideMode)
        {
            // Non-wide mode reads both ratios from the manager; for example, width 10, actualRatio
            // 0.5 and defaultRatio 0.6 give 10 / 0.5 / 2 = 10.
            if (AdaptationManager.Instance.actualRatio < AdaptationManager.Instance.defaultRatio)
            {
                camera.orthographicSize = width / AdaptationManager.Instance.actualRatio / 2;
                cameraSize = camera.orthographicSize;
            }
            else
            {
                // The actualRatio terms cancel to width / defaultRatio / 2, so from the default
                // ratio upward the size stays fixed, for example 10 / 0.6 / 2 ≈ 8.33.
                camera.orthographicSize = width * (AdaptationManager.Instance.actualRatio / AdaptationManager.Instance.defaultRatio) / AdaptationManager.Instance.actualRatio / 2;
                cameraSize = camera.orthographicSize;
            }
        }
        else
        {
            // Wide mode takes height over width from the screen itself; at 1080 by 1920 pixels
            // that is about 1.778, so with defaultRatio 1 the size is 10 * 1.778 / 2 ≈ 8.89, while
            // lower ratios keep width / 2.
            float ratio = (float)Screen.height / Screen.width;
            if (ratio < AdaptationManager.Instance.defaultRatio)
            {
                camera.orthographicSize = width / 2;
                cameraSize = camera.orthographicSize;
            }
            else
            {
                camera.orthographicSize = width * (ratio / AdaptationManager.Instance.defaultRatio) / 2;
                cameraSize = camera.orthographicSize;
            }
        }
    }
}
