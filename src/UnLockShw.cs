using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Seed-unlock notice. setSeedTypeData only records the request, and the next Update applies the
/// sprite and text.
/// </summary>
public class UnLockShw : MonoBehaviour
{
    [Serializable]
    public struct SeedSprite
    {
        public UnLockShw.SeedType seedType;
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

    public UnLockShw.SeedSprite[] Sprites;

    public Dictionary<UnLockShw.SeedType, Sprite> ColorDic;

    public UnLockShw.SeedType Spriteflower;

    public SpriteRenderer spriteCompent;

    public Text unLockDesc;

    private string[] goodsName = new string[]{"白菜","番茄","南瓜","萝卜","玉米","茄子","西瓜","葡萄","草莓"};

    public int goodsId;
    public bool isSuccess;

    private void Awake()
    {
        this.ColorDic = new Dictionary<UnLockShw.SeedType, Sprite>();
        // The first sprite listed for each seed type wins, and later duplicates are ignored.
        for (int i = 0; i < this.Sprites.Length; i++)
        {
            if (!this.ColorDic.ContainsKey(this.Sprites[i].seedType))
            {
                this.ColorDic.Add(this.Sprites[i].seedType, this.Sprites[i].seedsprite);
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
    /// If this is called several times in one frame, only the last id is shown.
    /// </summary>
    public void setSeedTypeData(int id)
    {   
        goodsId = id;
        isSuccess = true;
    }

    public void setSeedType(int id)
    {
        UnLockShw.SeedType seedType;
        // Ids 1 to 9 map in order to the enum values. Any other id falls back to BAI_CAI.
        switch (id)
        {
            case 1:
                seedType = UnLockShw.SeedType.BAI_CAI;
                break;
            case 2:
                seedType = UnLockShw.SeedType.FAN_QIE;
                break;
            case 3:
                seedType = UnLockShw.SeedType.NAN_GUA;
                break;
            case 4:
                seedType = UnLockShw.SeedType.LUO_BO;
                break;
            case 5:
                seedType = UnLockShw.SeedType.YU_MI;
                break;
            case 6:
                seedType = UnLockShw.SeedType.QIE_ZI;
                break;
            case 7:
                seedType = UnLockShw.SeedType.XI_GUA;
                break;
            case 8:
                seedType = UnLockShw.SeedType.PU_TAO;
                break;
            case 9:
                seedType = UnLockShw.SeedType.CAO_MEI;
                break;
            default:
                seedType = UnLockShw.SeedType.BAI_CAI;
                break;
        }

        this.Spriteflower = seedType;
        // When no sprite is registered for the type, neither the sprite nor the text changes.
        if (this.ColorDic.ContainsKey(seedType))
        {
            this.spriteCompent.sprite = this.ColorDic[seedType];

            // goodsName follows the same id order, so id 1 reads index 0. For ids outside 1 to 9
            // the fallback sprite shows but the text is left unchanged.
            if(id>=1 && id<=goodsName.Length)
                this.unLockDesc.text = "恭喜解锁"+goodsName[id-1];
        }
    }
}
