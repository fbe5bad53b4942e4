/// <summary>
/// 添加拼图
/// </summary>
[System.Serializable]
public class AddCardEntity
{
    public int cardIndex;
    public int totalCards;
}
