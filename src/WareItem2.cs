/*
 * Shows a land-type sprite with goods and coin counts. Each time the object is enabled, it reads
 * the fruit id and coin count from a LandAnimation on this object or a parent and applies them.
 * Awake builds ColorDic first, and OnEnable depends on it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WareItem2 : MonoBehaviour
{
    [Serializable]
    public struct SeedSprite
    {
        public SeedType seedType;
        public Sprite seedsprite;
    }

    public SeedSprite[] Sprites;


    /// <summary>
    /// Numbering starts at 0, unlike the LAND values in WareItem.SeedType, so numbers from the two
    /// enums do not match.
    /// </summary>
    public enum SeedType
    {
        LAND_BAI_CAI = 0,
        LAND_FAN_QIE = 1,
        LAND_NAN_GUA = 2,
        LAND_LUO_BO = 3,
        LAND_YU_MI = 4,
        LAND_QIE_ZI = 5,
        LAND_XI_GUA = 6,
        LAND_PU_TAO = 7,
        LAND_CAO_MEI = 8,
    }

    /// <summary>
    /// 颜色字典
    /// </summary>
    public Dictionary<SeedType, Sprite> ColorDic;



    //种子ID
    public SeedType Spriteflower;
    public SpriteRenderer spriteCompent;
    public Text getGoodsNum;
    public Text getCoinNum;

    void Awake()
    {

        //初始化字典
        ColorDic = new Dictionary<SeedType, Sprite>();
        for (int i = 0; i < Sprites.Length; i++)
        {
            // When a type appears twice, the first registered sprite is kept.
            if (!ColorDic.ContainsKey(Sprites[i].seedType))
            {
                ColorDic.Add(Sprites[i].seedType, Sprites[i].seedsprite);
            }
        }
    }


    public void setFruitType(int id)
    {
        SeedType ty;
        // Ids 1 to 9 map to values 0 to 8, and anything else falls back to LAND_BAI_CAI.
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


        // When no sprite is registered for the type, only Spriteflower changes.
        if (ColorDic.ContainsKey(ty))
        {
            //如果字典存在这个key 那么我们就获取图片并替换
            spriteCompent.sprite = ColorDic[ty];
        }
    }


    public void setGoodsData(int coinNum)
    {
        // The goods count is always shown as 1, and the coin count as its decimal text.
        getGoodsNum.GetComponent<Text>().text = "1";
        getCoinNum.GetComponent<Text>().text = "" + coinNum;

    }

    void OnEnable()
    {
        Debug.Log("设置1");
        // Unity runs Awake before OnEnable, so ColorDic exists here; GetComponentInParent also
        // searches this object, and if no LandAnimation is found these calls throw
        // NullReferenceException.
        setFruitType(this.GetComponentInParent<LandAnimation>().getTempFruitId);
        Debug.Log("设置2");
        setGoodsData(this.GetComponentInParent<LandAnimation>().getTempCoinNum);
        Debug.Log("设置3");
    }





}
