/*
 * Picks which sprite a SpriteRenderer shows, using a SeedType-to-Sprite table that Awake builds
 * from the Sprites array filled in the Inspector. setSeedType maps numeric ids to seed entries,
 * and two other setters pick fixed entries. Every setter reads ColorDic, so Awake must run before
 * any of them. The id and type pair is stored separately and only handed back by the getters,
 * without changing the sprite.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Float_codeControl : MonoBehaviour
{
    //设置果实编号图片
    public SeedSprite[] Sprites;
    public Dictionary<SeedType, Sprite> ColorDic;

    public SpriteRenderer spriteCompent;

    //设置果实ID
    private int ids;
    //设置果实类型
    private int types;

    void Awake()
    {
        ColorDic = new Dictionary<SeedType, Sprite>();
        for (int i = 0; i < Sprites.Length; i++)
        {
            // If two array entries share a seedType, the first one wins and later duplicates are
            // ignored.
            if (!ColorDic.ContainsKey(Sprites[i].seedType))
            {
                ColorDic.Add(Sprites[i].seedType, Sprites[i].seedsprite);
            }
        }
    }

    /// <summary>
    /// 设置果实id
    /// </summary>
    /// <param name="id"></param>
    public void setSeedType(int id)
    {
        SeedType type;
        // Ids 1 to 9 map in order to the nine seed entries. Any other value, including 0 and
        // negatives, falls back to BAI_CAI, so id 12 shows the same sprite as id 1.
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
            default:
                type = SeedType.BAI_CAI;
                break;
        }

        // If no sprite was assigned for the chosen type, the renderer keeps whatever sprite it
        // already had.
        if (ColorDic.ContainsKey(type))
        {
            spriteCompent.sprite = ColorDic[type];
        }
    }

    /// <summary>
    /// 设置果实为加速机类型图片
    /// </summary>
    public void setJiasujiType()
    {
        SeedType type = SeedType.JIASUJI;
        if (ColorDic.ContainsKey(type))
        {
            spriteCompent.sprite = ColorDic[type];
        }
    }

    /// <summary>
    /// 设置果实未成熟收获金币
    /// </summary>
    public void setCoinType()
    {
        SeedType type = SeedType.JINBI;
        if (ColorDic.ContainsKey(type))
        {
            spriteCompent.sprite = ColorDic[type];
        }
    }

    /// <summary>
    /// 设置果实ID
    /// </summary>
    /// <param name="id"></param>
    /// <param name="type"></param>
    public void setFruitIdAndType(int id,int type)
    {
        // These values are only stored for getFritId and getFritType, and nothing here uses them
        // to choose a sprite.
        ids = id;
        types = type;
    }

    /// <summary>
    /// 获取设置果实ID
    /// </summary>
    public int getFritId()
    {
        return ids;
    }

    /// <summary>
    /// 获取果实类型
    /// </summary>
    public int getFritType()
    {
        return types;
    }



    /// <summary>
    /// Values are used only as dictionary keys in this class, so their order matters only to how
    /// Unity serializes the Inspector field.
    /// </summary>
    public enum SeedType
    {
        BAI_CAI, FAN_QIE, NAN_GUA, LUO_BO, YU_MI,
        QIE_ZI, XI_GUA, PU_TAO, CAO_MEI, JIASUJI, JINBI
    }

    /// <summary>
    /// Serializable lets Unity show and save the Sprites array in the Inspector.
    /// </summary>
    [System.Serializable]
    public struct SeedSprite
    {
        public SeedType seedType;
        public Sprite seedsprite;
    }
}
