/*
 * Sets the CanvasScaler to scale against the manager's default resolution and, outside wide mode,
 * switches between width and height matching on each resize event.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(CanvasScaler))]
public class AdaptationCanvas : AdaptationBase
{
    private CanvasScaler canvasScaler;

    protected override void Awake()
    {
        base.Awake();
        // OnScreenResize is not called here, so matching stays on width (0) from Init until the
        // first resize event.
        Init();
    }

    private void Init()
    {
        canvasScaler = GetComponent<CanvasScaler>();
        canvasScaler.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
        canvasScaler.referenceResolution = new Vector2(AdaptationManager.Instance.defaultWidth, AdaptationManager.Instance.defaultHeight);
        canvasScaler.screenMatchMode = CanvasScaler.ScreenMatchMode.MatchWidthOrHeight;
        canvasScaler.matchWidthOrHeight = 0;
    }

    protected override void OnScreenResize()
    {
        if (!AdaptationManager.Instance.wideMode)
        {
            // A ratio above the default matches height (1) and any other ratio matches width (0);
            // in wide mode the last value is kept.
            if (AdaptationManager.Instance.actualRatio > AdaptationManager.Instance.defaultRatio)
            {
                canvasScaler.matchWidthOrHeight = 1;
            }
            else
            {
                canvasScaler.matchWidthOrHeight = 0;
            }
        }
    }
}
