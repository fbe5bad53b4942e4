/*
 * Shows a ripe fruit sprite chosen by numeric id, using the same lookup pattern as the seed and
 * order slot components but with its own LAND_-prefixed enum.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RipeFruit : MonoBehaviour {
    [System.Serializable]
    public struct RipeFruitSprite {
        public SeedType seedType;
        public Sprite fruitsprite;
    }
    public enum SeedType {
        LAND_BAI_CAI = 0,
        LAND_FAN_QIE = 1,
        LAND_NAN_GUA = 2,
        LAND_LUO_BO = 3,
        LAND_YU_MI = 4,
        LAND_QIE_ZI = 5,
        LAND_XI_GUA = 6,
        LAND_PU_TAO = 7,
        LAND_CAO_MEI = 8
    }
    public RipeFruitSprite[] Sprites;
    public Dictionary<SeedType, Sprite> ColorDic;
    public SeedType Spriteflower;
    public SpriteRenderer spriteCompent;
    /// <summary>
    /// Builds the lookup from the inspector array. A repeated seedType keeps its first sprite, and
    /// a type with no entry leaves the renderer's sprite unchanged in setFruitType.
    /// </summary>
    private void Awake() {
        ColorDic = new Dictionary<SeedType, Sprite>();
        for (int i = 0; i < Sprites.Length; i++) {
            if (!ColorDic.ContainsKey(Sprites[i].seedType)) {
                ColorDic.Add(Sprites[i].seedType, Sprites[i].fruitsprite);
            }
        }
    }
    /// <summary>
    /// Ids 1 to 9 map to enum values 0 to 8; id 2, for example, gives LAND_FAN_QIE. Any other id,
    /// including 0, falls back to LAND_BAI_CAI.
    /// </summary>
    public void setFruitType(int id) {
        SeedType toFlowerType;
        switch (id) {
            case 1:
                toFlowerType = SeedType.LAND_BAI_CAI;
                break;
            case 2:
                toFlowerType = SeedType.LAND_FAN_QIE;
                break;
            case 3:
                toFlowerType = SeedType.LAND_NAN_GUA;
                break;
            case 4:
                toFlowerType = SeedType.LAND_LUO_BO;
                break;
            case 5:
                toFlowerType = SeedType.LAND_YU_MI;
                break;
            case 6:
                toFlowerType = SeedType.LAND_QIE_ZI;
                break;
            case 7:
                toFlowerType = SeedType.LAND_XI_GUA;
                break;
            case 8:
                toFlowerType = SeedType.LAND_PU_TAO;
                break;
            case 9:
                toFlowerType = SeedType.LAND_CAO_MEI;
                break;
            default:
                toFlowerType = SeedType.LAND_BAI_CAI;
                break;
        }
        Spriteflower = toFlowerType;
        if (ColorDic.ContainsKey(toFlowerType)) {
            spriteCompent.sprite = ColorDic[toFlowerType];
        }
    }
}
