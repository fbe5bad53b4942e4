/// <summary>
/// 仓库黑市订单
/// </summary>
[System.Serializable]
public class HomeOrderEntity
{
    public int id;
    public int ownNum;
    public int targetNum;
    public string name;
    public string imgUrl;
    /// <summary>
    /// Held as a string, so the shown code does no arithmetic on this amount.
    /// </summary>
    public string cashStr;
}
