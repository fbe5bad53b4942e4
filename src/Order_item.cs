/*
 * Displays one order slot: a fruit sprite, an own/target count, a price in yuan and progress bars.
 * A slot starts hidden in Awake. It only accepts data passed to updateOrderItem whose name equals
 * the object's tag, and OrderControl sets those names to order_1 through order_4. setSeedType and
 * setOrderNum do the drawing, while setOrderDialogListNum fills a separate set of dialog fields.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Order_item : MonoBehaviour {
    [System.Serializable]
    public struct SeedSprite {
        public SeedType seedType;
        public Sprite seedsprite;
    }
    public enum SeedType {
        BAI_CAI = 0,
        FAN_QIE = 1,
        NAN_GUA = 2,
        LUO_BO = 3,
        YU_MI = 4,
        QIE_ZI = 5,
        XI_GUA = 6,
        PU_TAO = 7,
        CAO_MEI = 8
    }
    public SeedSprite[] Sprites;
    public Dictionary<SeedType, Sprite> ColorDic;
    public SeedType Spriteflower;
    public SpriteRenderer spriteCompent;
    public Text orderNumTv;
    public Text orderprice;
    public Text orderunit;
    public Image orderProGreed;
    public Image orderProRed;
    public Image orderProGray;
    //弹窗
    public Text orderNameDialogTv;
    public Text orderNumDialogTv;
    public Image orderProDialogGreed;
    /// <summary>
    /// Builds the type-to-sprite lookup from the inspector array; if a seedType repeats, the first
    /// sprite wins. The slot is then hidden until data arrives.
    /// </summary>
    private void Awake() {
        ColorDic = new Dictionary<SeedType, Sprite>();
        for (int i = 0; i < Sprites.Length; i++) {
            if (!ColorDic.ContainsKey(Sprites[i].seedType)) {
                ColorDic.Add(Sprites[i].seedType, Sprites[i].seedsprite);
            }
        }
        setOrderItemDissmiss();
    }
    void OnEnable() {
    }
    public void updateOrderItem(HomeOrderEntity order) {
        if (order.name == transform.tag) {
            Debug.Log("OnEnable" + transform.tag);
            setSeedType(order.id);
            setOrderNum(order.ownNum, order.targetNum);
            setprice(order.cashStr);
        }
    }
    /// <summary>
    /// 订单消失
    /// </summary>
    public void setOrderItemDissmiss()
    {
        // Alpha 0 hides the fruit sprite without deactivating the object, so later updates still
        // reach it.
        spriteCompent.color = new Color(1f, 1f, 1f, 0);
        orderNumTv.text = "";
        orderProGray.fillAmount = 0;
        orderProGreed.fillAmount = 0;
        orderProRed.fillAmount = 0;

    }
    public void setOrderItemShow()
    {
        spriteCompent.color = new Color(1f, 1f, 1f, 255);
    }
    public void setprice(string cashStr) {
        orderprice.text = cashStr;
        orderunit.text = "元";
    }
    /// <summary>
    /// Order ids 1 to 9 map to enum values 0 to 8; id 7, for example, gives XI_GUA. Any other id
    /// falls back to BAI_CAI. The sprite stays as it was when the lookup has no entry for the type.
    /// </summary>
    public void setSeedType(int id) {
        SeedType toFlowerType;
        switch (id) {
            case 1:
                toFlowerType = SeedType.BAI_CAI;
                break;
            case 2:
                toFlowerType = SeedType.FAN_QIE;
                break;
            case 3:
                toFlowerType = SeedType.NAN_GUA;
                break;
            case 4:
                toFlowerType = SeedType.LUO_BO;
                break;
            case 5:
                toFlowerType = SeedType.YU_MI;
                break;
            case 6:
                toFlowerType = SeedType.QIE_ZI;
                break;
            case 7:
                toFlowerType = SeedType.XI_GUA;
                break;
            case 8:
                toFlowerType = SeedType.PU_TAO;
                break;
            case 9:
                toFlowerType = SeedType.CAO_MEI;
                break;
            default:
                toFlowerType = SeedType.BAI_CAI;
                break;
        }
        Spriteflower = toFlowerType;
        if (ColorDic.ContainsKey(toFlowerType)) {
            spriteCompent.sprite = ColorDic[toFlowerType];
        }
    }
    /// <summary>
    /// A met target shows a full green bar and plain text. Otherwise the red bar fills by the
    /// ratio, so 3 of 10 gives 0.3, and the count is tinted. With a non-negative ownNum, a
    /// targetNum of 0 takes the first branch, so the division never sees it.
    /// </summary>
    public void setOrderNum(int ownNum, int targetNum) {
        if (ownNum >= targetNum) {
            orderNumTv.text = ownNum + "/" + targetNum;
            orderProGreed.gameObject.SetActive(true);
            orderProRed.gameObject.SetActive(false);
            orderProGray.fillAmount = 1;
            orderProGreed.fillAmount = 1;
            orderProRed.fillAmount = 0;
        } else {
            orderNumTv.text = ("<color=#AF774F>" + ownNum) +"</color><color=#AF774F>/"+ targetNum + "</color>";
            orderProGreed.gameObject.SetActive(false);
            orderProRed.gameObject.SetActive(true);
            orderProGray.fillAmount = 1;
            orderProGreed.fillAmount = 0;
            orderProRed.fillAmount = (float)ownNum / targetNum;
        }
    }
    public void setOrderDialogListNum(int ownNum, int targetNum, string name) {
        orderNameDialogTv.text = name;
        orderNumDialogTv.text = ownNum + "/" + targetNum;
        // The float cast keeps the ratio fractional; integer division would give 0 for 3 of 10.
        orderProDialogGreed.fillAmount = (float)ownNum / targetNum;
    }
}
