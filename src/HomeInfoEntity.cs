/// <summary>
/// Serializable set of home-screen counters plus one image URL; coins and cents are kept as two
/// separate integer fields rather than as one decimal amount.
/// </summary>
[System.Serializable]
public class HomeInfoEntity
{

    public int coins;// 欧元
    public int ore;
    public int cents;//欧分
    public int subClockNum;
    public int cloudSecond;
    public int cloudNum;
    public int boxNum;
    public int acceleratorsNum;
    public string imgUrl;
    public int plantBoxNum;
    public int currentClockNum;
    public int maxClockNum;
    public int subAcceleratorsVideoNum;
    public int subSeedVideoNum;

    public int acceleratorsVideoNum;
    public int lotteryNum;
}
