/*
 * Shows the remaining reward count with a 次 suffix, refreshed on enable and on every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class RedPackNum : MonoBehaviour {
    public Text textNumTv;
    void OnEnable() {
        textNumTv.text = CoinNumControl.GetIns().getRemainRewardNum + "次";
    }
    void Update() {
        textNumTv.text = CoinNumControl.GetIns().getRemainRewardNum + "次";
    }
}
