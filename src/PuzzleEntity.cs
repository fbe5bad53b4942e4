using UnityEngine;

/// <summary>
/// 主页拼图实体类
/// </summary>
[System.Serializable]
public class PuzzleEntity {

    public int totalCards;
}
