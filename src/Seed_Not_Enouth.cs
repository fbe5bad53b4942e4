/*
 * Fills the seed panel from the DialogControl on the object named "dialog" once per activation:
 * OnEnable raises a flag, and the next Update copies the price, the remaining video count and the
 * seed sprite, then lowers the flag.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Seed_Not_Enouth : MonoBehaviour
{

    public Text videoBuySeedPriceTv;

    public Text videoBuySeedNumTv;

    public GameObject seedNoSprite;

    bool isShowDialogSuccess;

    private void OnEnable() {
        isShowDialogSuccess = true;
    }

    // Update is called once per frame
    void Update()
    {


        if (isShowDialogSuccess) {
            videoBuySeedPriceTv.text = GameObject.Find("dialog").GetComponent<DialogControl>().SeedBuyPrice.ToString();
            // The count text is optional; a negative SeedVideoNum blanks it, while the number
            // shown comes from CoinNumControl.
            if (videoBuySeedNumTv != null) { 
                if (GameObject.Find("dialog").GetComponent<DialogControl>().SeedVideoNum >= 0)
                {
                    videoBuySeedNumTv.text = "每天晚上0点重置视频次数 (剩余"+ CoinNumControl.GetIns().getSubSeedVideoNum + "次)";
                }
                else
                {
                    videoBuySeedNumTv.text = "";
                }
            }
            try {
                seedNoSprite.GetComponent<WareItem>().setSeedType(GameObject.Find("dialog").GetComponent<DialogControl>().SeedId);
            }
            catch(System.Exception e){
                Debug.Log("种子不足弹窗Error" + e.Message);
                GameObject.Find("dialog").GetComponent<DialogControl>().closeSeedNotEnough();
            }
            // Lowering the flag means the fields are written once per activation, not on every
            // frame.
            isShowDialogSuccess = false;
        }       
    }
}
