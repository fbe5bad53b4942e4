/*
 * Drives the sprites of one land tile: a fruit-number marker, the land background, and a float
 * badge made of a background and a code image. Awake builds ColorDic from the Inspector-filled
 * Sprites array, with the first entry winning for any duplicate type. Each set method maps an
 * integer to a SeedType key and swaps the target renderer's sprite, leaving it unchanged when no
 * sprite exists for that key. Show and hide work by changing colour alpha rather than deactivating
 * objects. setFloatShow also records the visible state, which callers read through getIsShow.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FruitCodeType : MonoBehaviour
{
    //设置果实编号图片
    public SeedSprite[] Sprites;
    public Dictionary<SeedType, Sprite> ColorDic;

    //设置果实编号展示
    public SpriteRenderer fruitTypeObj;
    //设置土地类型显示
    public SpriteRenderer landTypeObj;

    //浮标图片
    public SpriteRenderer floatBgSpriteCompent;
    public SpriteRenderer floatCodeSpriteCompent;


    //是否已经显示果实type，设置果实编号需要判断这个
    private bool isShowType;

    void Awake()
    {
        ColorDic = new Dictionary<SeedType, Sprite>();
        for (int i = 0; i < Sprites.Length; i++)
        {
            // Skipping duplicate keys keeps Dictionary.Add from throwing when two entries share a
            // type.
            if (!ColorDic.ContainsKey(Sprites[i].seedType))
            {
                ColorDic.Add(Sprites[i].seedType, Sprites[i].seedsprite);
            }
        }
    }

    //设置果实提示显示
    public void setFruitShow(bool isShow)
    {
        // Visibility is done through alpha, so the renderer stays active and keeps its sprite
        // while hidden.
        if (isShow)
        {
            fruitTypeObj.color = new Color(1, 1, 1, 255);
        }
        else
        {
            fruitTypeObj.color = new Color(1, 1, 1, 0);
        }
    }

    /// <summary>
    /// 设置果实编号id
    /// </summary>
    /// <param name="id"></param>
    public void setFruitType(int id)
    {
        SeedType type;
        // Ids 1 to 9 pick the LAND_ variant of each seed. Any other id falls back to LAND_BAI_CAI,
        // so id 0 shows the same marker as id 1.
        switch (id)
        {
            case 1:
                type = SeedType.LAND_BAI_CAI;
                break;
            case 2:
                type = SeedType.LAND_FAN_QIE;
                break;
            case 3:
                type = SeedType.LAND_NAN_GUA;
                break;
            case 4:
                type = SeedType.LAND_LUO_BO;
                break;
            case 5:
                type = SeedType.LAND_YU_MI;
                break;
            case 6:
                type = SeedType.LAND_QIE_ZI;
                break;
            case 7:
                type = SeedType.LAND_XI_GUA;
                break;
            case 8:
                type = SeedType.LAND_PU_TAO;
                break;
            case 9:
                type = SeedType.LAND_CAO_MEI;
                break;
            default:
                type = SeedType.LAND_BAI_CAI;
                break;
        }

        if (ColorDic.ContainsKey(type))
        {
            fruitTypeObj.sprite = ColorDic[type];
        }
    }

    /// <summary>
    /// 设置土地类型
    /// </summary>
    /// <param name="id"></param>
    public void setLandType(int id)
    {
        SeedType type;
        // Land ids are 0-based here: 0 is green, 1 is gold and 2 is yellow, and anything else
        // falls back to green. The enum lists LAND_YELLOW before LAND_GOLD, but lookup is by key,
        // so that order has no effect.
        switch (id)
        {
            case 0:
                type = SeedType.LAND_GREEN;
                break;
            case 1:
                type = SeedType.LAND_GOLD;
                break;
            case 2:
                type = SeedType.LAND_YELLOW;
                break;
            default:
                type = SeedType.LAND_GREEN;
                break;
        }

        if (ColorDic.ContainsKey(type))
        {
            landTypeObj.sprite = ColorDic[type];
        }
    }

    /// <summary>
    /// 设置浮标编号
    /// </summary>
    /// <param name="id"></param>
    public void setFloatCodeType(int id)
    {
        SeedType type;
        // Ids 1 to 9 pick the plain seed entries, 10 picks JIA_SU_JI and 11 picks JINBI. Any other
        // id falls back to BAI_CAI, so id 11 shows the JINBI sprite while id 12 shows the BAI_CAI
        // one.
        switch (id)
        {
            case 1:
                type = SeedType.BAI_CAI;
                break;
            case 2:
                type = SeedType.FAN_QIE;
                break;
            case 3:
                type = SeedType.NAN_GUA;
                break;
            case 4:
                type = SeedType.LUO_BO;
                break;
            case 5:
                type = SeedType.YU_MI;
                break;
            case 6:
                type = SeedType.QIE_ZI;
                break;
            case 7:
                type = SeedType.XI_GUA;
                break;
            case 8:
                type = SeedType.PU_TAO;
                break;
            case 9:
                type = SeedType.CAO_MEI;
                break;
            case 10:
                type = SeedType.JIA_SU_JI;
                break;
            case 11:
                type = SeedType.JINBI;
                break;
            default:
                type = SeedType.BAI_CAI;
                break;
        }

        if (ColorDic.ContainsKey(type))
        {
            floatCodeSpriteCompent.sprite = ColorDic[type];
        }
    }

    /// <summary>
    /// 设置浮标提示显示
    /// </summary>
    /// <param name="isShow"></param>
    public void setFloatShow(bool isShow)
    {
        // The flag is stored first and then both badge renderers get the same alpha, so the
        // background and the code always show or hide together.
        isShowType = isShow;
        if (isShow)
        {
            floatBgSpriteCompent.color = new Color(1, 1, 1, 255);
            floatCodeSpriteCompent.color = new Color(1, 1, 1, 255);
        }
        else
        {
            floatBgSpriteCompent.color = new Color(1, 1, 1, 0);
            floatCodeSpriteCompent.color = new Color(1, 1, 1, 0);
        }
    }

    /// <summary>
    /// The setter changes only the flag and not the colours, so a value set here can differ from
    /// what is actually shown.
    /// </summary>
    public bool getIsShow
    {
        get
        {
            return isShowType;
        }
        set
        {
            isShowType = value;
        }
    }

    /// <summary>
    /// One enum covers the seed badges, the LAND_ markers and the land backgrounds, so a single
    /// Sprites array and dictionary serve all three renderers.
    /// </summary>
    public enum SeedType
    {
        BAI_CAI, FAN_QIE, NAN_GUA, LUO_BO, YU_MI,
        QIE_ZI, XI_GUA, PU_TAO, CAO_MEI, LAND_BAI_CAI,
        LAND_FAN_QIE, LAND_NAN_GUA, LAND_LUO_BO, LAND_YU_MI,
        LAND_QIE_ZI, LAND_XI_GUA, LAND_PU_TAO, LAND_CAO_MEI, LAND_GREEN, LAND_YELLOW,
        LAND_GOLD, JIA_SU_JI, JINBI
    }

    /// <summary>
    /// Serializable lets the Sprites array be edited in the Inspector as type and sprite pairs.
    /// </summary>
    [System.Serializable]
    public struct SeedSprite
    {
        public SeedType seedType;
        public Sprite seedsprite;
    }
}
