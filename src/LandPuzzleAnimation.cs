/*
 * Plays a fly-away effect each time the object is enabled. It grows to 1.2 over half a second,
 * then spins img through five 0.1-second turns while moving to targetObj and shrinking to 0.8.
 * Finally it resets its local position and deactivates. Scale is not reset, so later runs grow
 * from 0.8.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class LandPuzzleAnimation : MonoBehaviour
{
    
    public GameObject targetObj;
    public GameObject img;

    void Start()
    {
    }

    void OnEnable()
    {
        transform.DOScale(1.2f, 0.5f).OnComplete(dissmissAnimation).SetEase(Ease.Linear);
    }
    
    void dissmissAnimation()
    {
        Debug.Log("碎片放大完成");
        img.transform.DOLocalRotate(new Vector3(0, 0, 360f), 0.1f, RotateMode.FastBeyond360).SetLoops(5).SetEase(Ease.Linear);
        transform.DOMove(targetObj.transform.position, 0.5f).SetEase(Ease.Linear);
        transform.DOScale(0.8f, 0.5f).OnComplete(dissmissAnimation2).SetEase(Ease.Linear);
    }

    void dissmissAnimation2()
    {
        Debug.Log("碎片放大完成2");
        
        // Completes the spin before disabling, so img ends at a full turn.
        img.transform.DOKill(true);

        transform.localPosition = new Vector3(0, 0, 0);
        transform.gameObject.SetActive(false);
    }
}
