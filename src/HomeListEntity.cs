/// <summary>
/// Serializable wrapper holding an array of HomeOrderEntity records.
/// </summary>
[System.Serializable]
public class HomeListEntity
{
    public HomeOrderEntity[] homeList;
}
