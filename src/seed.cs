/*
 * Shows a seed sprite chosen by numeric id, with the same id-to-enum mapping and first-entry-wins
 * lookup as Order_item.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class seed : MonoBehaviour {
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
    /// <summary>
    /// Fills the lookup from the inspector array; duplicate seedType entries after the first are
    /// ignored.
    /// </summary>
    private void Awake() {
        ColorDic = new Dictionary<SeedType, Sprite>();
        for (int i = 0; i < Sprites.Length; i++) {
            if (!ColorDic.ContainsKey(Sprites[i].seedType)) {
                ColorDic.Add(Sprites[i].seedType, Sprites[i].seedsprite);
            }
        }
    }
    /// <summary>
    /// Ids 1 to 9 become enum values 0 to 8; id 9, for example, gives CAO_MEI. Any other id falls
    /// back to BAI_CAI. Spriteflower records the chosen type even when no sprite exists for it, in
    /// which case the renderer keeps its current sprite.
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
}
