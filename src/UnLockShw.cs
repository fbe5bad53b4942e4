/*
 * Shows the unlock picture and caption for a seed. Awake builds a lookup from the Sprites array
 * and keeps only the first sprite listed for each seed type. Callers pass an id to
 * setSeedTypeData, which only stores it and raises a flag. The next Update applies it through
 * setSeedType, which maps the id to a seed type, sets the sprite and writes the caption.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class UnLockShw : MonoBehaviour
{
    [Serializable]
    public struct SeedSprite
    {
        public SeedType seedType;
        public Sprite seedsprite;
    }

    public enum SeedType
    {
        BAI_CAI,
        FAN_QIE,
        NAN_GUA,
        LUO_BO,
        YU_MI,
        QIE_ZI,
        XI_GUA,
        PU_TAO,
        CAO_MEI
    }

    public SeedSprite[] Sprites;

    /// <summary>
    /// Filled in Awake. When a seed type has no entry, setSeedType leaves both the sprite and the
    /// text as they were.
    /// </summary>
    public Dictionary<SeedType, Sprite> ColorDic;

    public SeedType Spriteflower;

    public SpriteRenderer spriteCompent;

    public Text unLockDesc;

    /// <summary>
    /// Display names indexed by id minus one; their order must match the id mapping in setSeedType.
    /// </summary>
    private string[] goodsName = new string[]{"白菜","番茄","南瓜","萝卜","玉米","茄子","西瓜","葡萄","草莓"};

    public int goodsId;
    public bool isSuccess;

    private void Awake()
    {
        ColorDic = new Dictionary<SeedType, Sprite>();
        for (int i = 0; i < Sprites.Length; i++)
        {
            if (!ColorDic.ContainsKey(Sprites[i].seedType))
            {
                ColorDic.Add(Sprites[i].seedType, Sprites[i].seedsprite);
            }
        }
    }

    private void Update()
    {
        if (isSuccess)
        {
            setSeedType(goodsId);
            isSuccess = false;
        }
    }

    /// <summary>
    /// Only records the request, which is applied in the following Update. If two calls land before
    /// the next frame, only the last id is shown.
    /// </summary>
    public void setSeedTypeData(int id)
    {   
        goodsId = id;
        isSuccess = true;
    }

    public void setSeedType(int id)
    {
        SeedType seedType;
        switch (id)
        {
            case 1:
                seedType = SeedType.BAI_CAI;
                break;
            case 2:
                seedType = SeedType.FAN_QIE;
                break;
            case 3:
                seedType = SeedType.NAN_GUA;
                break;
            case 4:
                seedType = SeedType.LUO_BO;
                break;
            case 5:
                seedType = SeedType.YU_MI;
                break;
            case 6:
                seedType = SeedType.QIE_ZI;
                break;
            case 7:
                seedType = SeedType.XI_GUA;
                break;
            case 8:
                seedType = SeedType.PU_TAO;
                break;
            case 9:
                seedType = SeedType.CAO_MEI;
                break;
            // Any id outside 1 to 9, such as 0, falls back to the first seed type.
            default:
                seedType = SeedType.BAI_CAI;
                break;
        }

        Spriteflower = seedType;
        if (ColorDic.ContainsKey(seedType))
        {
            spriteCompent.sprite = ColorDic[seedType];

            // goodsName follows the same id order, so id 1 reads index 0. For ids outside 1 to 9
            // the fallback sprite shows but the text is left unchanged.
            if(id>=1 && id<=goodsName.Length)
                unLockDesc.text = "恭喜解锁"+goodsName[id-1];
        }
    }
}
