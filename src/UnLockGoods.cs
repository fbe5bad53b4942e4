/*
 * When enabled, passes DialogControl's UnLockLandId to the UnLockShw component on the same object
 * and only logs any failure.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;



public class UnLockGoods : MonoBehaviour
{

   
    private void OnEnable()
    {
        try
        {
            GetComponent<UnLockShw>().setSeedTypeData(GameObject.Find("dialog").GetComponent<DialogControl>().UnLockLandId);
        }
        catch (System.Exception e) {
            Debug.Log("解锁地块弹窗Error" + e.Message);
        }
    }
}
