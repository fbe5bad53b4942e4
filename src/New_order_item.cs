/*
 * Order-list item component whose update and enable methods both have empty bodies.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class New_order_item : MonoBehaviour
{
    public void updateOrderItem(LandEntity order) { }


    private void OnEnable()
    {
    }
}
