/*
 * Shows the unlock hint and scales it toward 1.1 in an endless 0.5-second loop.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// 土地可以解锁的提示动画
/// </summary>
public class LandAnimationControl : MonoBehaviour
{
    public GameObject unLockTipObj;

    public void playUnLockTipAnim()
    {
        unLockTipObj.SetActive(true);
        unLockTipObj.transform.DOScale(1.1f, 0.5f).SetLoops(-1).SetEase(Ease.Linear);
    }
}
