/*
 * Runs a subclass's OnScreenResize on each AdaptationManager resize event, subscribing in Awake
 * and unsubscribing in OnDestroy, so overrides must call the base methods.
 */
using UnityEngine;

public abstract class AdaptationBase : MonoBehaviour {
    protected abstract void OnScreenResize();

    protected virtual void Awake()
    {
        AdaptationManager.Instance.onScreenResize += OnScreenResize;
    }

    protected virtual void OnDestroy()
    {
        AdaptationManager.Instance.onScreenResize -= OnScreenResize;
    }
}
