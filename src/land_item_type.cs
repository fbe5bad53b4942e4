/*
 * Sets a UI image's override sprite to a land sprite loaded from Resources through
 * ResourcesUtil.getLandRes.
 */
using UnityEngine;
using UnityEngine.UI;

public class land_item_type : MonoBehaviour
{
    public Image landType;

    public void setLandType(int type)
    {
        // Types 1 to 3 map to land resource indices 0 to 2. Any other type, including 0, falls
        // back to index 0, the same as type 1.
        switch (type)
        {
            case 1:
                landType.overrideSprite = Resources.Load(ResourcesUtil.getRes().getLandRes(0), typeof(Sprite)) as Sprite;
                break;
            case 2:
                landType.overrideSprite = Resources.Load(ResourcesUtil.getRes().getLandRes(1), typeof(Sprite)) as Sprite;
                break;
            case 3:
                landType.overrideSprite = Resources.Load(ResourcesUtil.getRes().getLandRes(2), typeof(Sprite)) as Sprite;
                break;
            default:
                landType.overrideSprite = Resources.Load(ResourcesUtil.getRes().getLandRes(0), typeof(Sprite)) as Sprite;
                break;
        }
    }
}
