/*
 * Lazily created shared instance holding click state. gameClick starts true, farm taps check it,
 * and the Android result callbacks set it back to true.
 */
using UnityEngine;

public class GameClickControl {
   public int seedId; // 种子id，和篱笆id相同
    public int seedNum; // 准确种子位置

    private static GameClickControl instance;
    public static GameClickControl GetGameClick() {
        if (instance == null) {
            instance = new GameClickControl();
        }
        return instance;
    }

   public bool gameClick = true;
}
