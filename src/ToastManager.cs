/*
 * Clones the toastItem template at this object's position, parents the clone here and gives the
 * text to its ToastHandler.
 */
using UnityEngine;

/// <summary>
/// 提示框
/// </summary>
public class ToastManager : MonoBehaviour
{
    public GameObject toastItem;

    public void CreatToast(string str)
    {
        GameObject toast = Instantiate(toastItem, transform.position, Quaternion.identity);
        toast.transform.SetParent(transform);
        toast.GetComponent<ToastHandler>().InitToast(str, delegate
        {
            Debug.Log("toast " + str);
        });
    }
}
