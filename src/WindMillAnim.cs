/*
 * Uses DOTween to spin this object forever about its local z axis, one linear full turn every four
 * seconds.
 */
using DG.Tweening;
using UnityEngine;

public class WindMillAnim : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {
        this.transform.DOLocalRotate(new Vector3(0f, 0f,360f), 4f, RotateMode.FastBeyond360)
                    .SetLoops(-1)
                    .SetEase(Ease.Linear);
    }

}
