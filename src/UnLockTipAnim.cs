using DG.Tweening;
using UnityEngine;

public class UnLockTipAnim : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    }
}
