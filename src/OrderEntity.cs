/// <summary>
/// 农场订单json
/// </summary>
[System.Serializable]
public class OrderEntity
{
    public int id;
    public int ownNum;
    public int targetNum;
    /// <summary>
    /// Held as text; nothing in this class loads or checks it.
    /// </summary>
    public string imgUrl;
}
