using UnityEngine;
/// <summary>
/// 新手状态
/// </summary>
[System.Serializable]
public class GuideEntity
{
    public int status;
}
