/*
 * On Start, loads the fruit sprite at ResourcesUtil index 3 into itemImg and sets the image's
 * colour.
 */
using UnityEngine;
using UnityEngine.UI;

public class WareHouseItem : MonoBehaviour
{
    public Image itemImg;//水果

    void Start()
    {
        itemImg.overrideSprite = Resources.Load(ResourcesUtil.getRes().getFruitRes(3), typeof(Sprite)) as Sprite;
        itemImg.color = new Color(1, 1, 1, 255);
    }
}
