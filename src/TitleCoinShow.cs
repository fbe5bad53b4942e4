/*
 * Copies the current coin count into a text label every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class TitleCoinShow : MonoBehaviour
{
    public Text coinNumTv;

    void Start()
    {
    }

    void Update()
    {
        coinNumTv.text = CoinNumControl.GetIns().getMyCoin.ToString();
    }
}
