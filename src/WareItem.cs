/*
 * Shows one item as a sprite picked by SeedType, along with count texts. Awake builds ColorDic
 * from the inspector's Sprites array, so it must run before setSeedType, setFruitType or
 * setJsjType. Each of those maps an id to an enum value, stores it in Spriteflower and swaps the
 * renderer's sprite when ColorDic has an entry for it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class WareItem : MonoBehaviour
{
    /// <summary>
    /// Serializable so that the inspector can fill Sprites with pairs of a type and its sprite.
    /// </summary>
    [Serializable]
    public struct SeedSprite
    {
        public SeedType seedType;
        public Sprite seedsprite;
    }

    public SeedSprite[] Sprites;


    /// <summary>
    /// Values 0 to 8 are the seeds, 9 to 17 are the LAND versions in the same order, and 18 is
    /// JIA_SU_JI.
    /// </summary>
    public enum SeedType
    {
        BAI_CAI = 0,
        FAN_QIE = 1,
        NAN_GUA = 2,
        LUO_BO = 3,
        YU_MI = 4,
        QIE_ZI = 5,
        XI_GUA = 6,
        PU_TAO = 7,
        CAO_MEI = 8,

        LAND_BAI_CAI = 9,
        LAND_FAN_QIE = 10,
        LAND_NAN_GUA = 11,
        LAND_LUO_BO = 12,
        LAND_YU_MI = 13,
        LAND_QIE_ZI = 14,
        LAND_XI_GUA = 15,
        LAND_PU_TAO = 16,
        LAND_CAO_MEI = 17,

        JIA_SU_JI = 18,
    }

    /// <summary>
    /// 颜色字典
    /// </summary>
    public Dictionary<SeedType, Sprite> ColorDic;



    //种子ID
    public SeedType Spriteflower;
    public SpriteRenderer spriteCompent;
    public Text wareNumTv;
    public Text getGoodsNum;
    public Text getCoinNum;

    void Awake()
    {

        //初始化字典
        ColorDic = new Dictionary<SeedType, Sprite>();
        for (int i = 0; i < Sprites.Length; i++)
        {
            // When a type appears twice, the first sprite is kept and later ones are skipped
            // instead of making Add throw.
            if (!ColorDic.ContainsKey(Sprites[i].seedType))
            {
                ColorDic.Add(Sprites[i].seedType, Sprites[i].seedsprite);
            }
        }
    }

    /// <summary>
    /// 设置种子类型 
    /// </summary>
    public void setSeedType(int id)
    {
        SeedType ty;
        // Ids 1 to 9 map to values 0 to 8, and any other id, including 0, falls back to BAI_CAI.
        switch (id)
        {
            case 1:
                ty = SeedType.BAI_CAI;
                break;
            case 2:
                ty = SeedType.FAN_QIE;
                break;
            case 3:
                ty = SeedType.NAN_GUA;
                break;
            case 4:
                ty = SeedType.LUO_BO;
                break;
            case 5:
                ty = SeedType.YU_MI;
                break;
            case 6:
                ty = SeedType.QIE_ZI;
                break;
            case 7:
                ty = SeedType.XI_GUA;
                break;
            case 8:
                ty = SeedType.PU_TAO;
                break;
            case 9:
                ty = SeedType.CAO_MEI;
                break;
            default:
                ty = SeedType.BAI_CAI;
                break;
        }
        //设置参数
        Spriteflower = ty;


        // Spriteflower changes even when no sprite is registered for the type, and in that case
        // the renderer keeps its previous sprite.
        if (ColorDic.ContainsKey(ty))
        {
            //如果字典存在这个key 那么我们就获取图片并替换
            spriteCompent.sprite = ColorDic[ty];
        }
    }

    public void setFruitType(int id)
    {
        SeedType ty;
        // Uses the same one-based mapping onto the LAND values 9 to 17, so id 3 gives LAND_NAN_GUA
        // (11), and any unknown id gives LAND_BAI_CAI.
        switch (id)
        {
            case 1:
                ty = SeedType.LAND_BAI_CAI;
                break;
            case 2:
                ty = SeedType.LAND_FAN_QIE;
                break;
            case 3:
                ty = SeedType.LAND_NAN_GUA;
                break;
            case 4:
                ty = SeedType.LAND_LUO_BO;
                break;
            case 5:
                ty = SeedType.LAND_YU_MI;
                break;
            case 6:
                ty = SeedType.LAND_QIE_ZI;
                break;
            case 7:
                ty = SeedType.LAND_XI_GUA;
                break;
            case 8:
                ty = SeedType.LAND_PU_TAO;
                break;
            case 9:
                ty = SeedType.LAND_CAO_MEI;
                break;
            default:
                ty = SeedType.LAND_BAI_CAI;
                break;
        }

        //设置参数
        Spriteflower = ty;


        if (ColorDic.ContainsKey(ty))
        {
            //如果字典存在这个key 那么我们就获取图片并替换
            spriteCompent.sprite = ColorDic[ty];
        }
    }

    public void setJsjType(int id)
    {
        // The type is fixed to JIA_SU_JI whatever id is passed.
        SeedType ty = SeedType.JIA_SU_JI;
        //设置参数
        Spriteflower = ty;


        if (ColorDic.ContainsKey(ty))
        {
            //如果字典存在这个key 那么我们就获取图片并替换
            spriteCompent.sprite = ColorDic[ty];
        }
    }

    public void setWareNum(int num)
    {
        // The count is shown as plain decimal text, so 12 is shown as "12".
        wareNumTv.text = "" + num;
    }

    public void setGoodsNum(string nums)
    {
        getGoodsNum.text = nums;
    }

    public void setGoodsData(int coinNum)
    {
       

    }

    void OnEnable()
    {
       
    }






}
