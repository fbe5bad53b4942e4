/*
 * Sets a UI image to a seed, Jiasuji or coin sprite, loaded from Resources through paths supplied
 * by ResourcesUtil, and then resizes the image to that sprite's native size.
 */
using UnityEngine;
using UnityEngine.UI;

public class float_code : MonoBehaviour
{
    public Image floatImg;

    /// <summary>
    /// 设置采摘时 水果的表情
    /// </summary>
    /// <param name="type">0：水果，1：加速机，其他：金币</param>
    /// <param name="id">水果id</param>
    public void setFloatImage(int type,int id)
    {
        // Type 0 loads a seed sprite and type 1 the Jiasuji sprite. Every other type loads the
        // coin sprite.
        if (type == 0)
        {
            // Fruit ids are 1-based here, so id 1 loads seed resource index 0.
            floatImg.overrideSprite = Resources.Load(ResourcesUtil.getRes().getSeedRes(id - 1), typeof(Sprite)) as Sprite;
        }
        else if (type == 1)
        {
            floatImg.overrideSprite = Resources.Load(ResourcesUtil.getRes().getJiasujiRes(), typeof(Sprite)) as Sprite;
        }
        else
        {
            floatImg.overrideSprite = Resources.Load(ResourcesUtil.getRes().getCoinRes(), typeof(Sprite)) as Sprite;
        }

        floatImg.SetNativeSize();
    }
}
