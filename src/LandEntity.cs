/*
 * Serializable record for one plot or order entry, filled from JSON; the plot controllers read id,
 * name (matched against a plot's tag), status, countDownSecond, unlockPrice, cloudSecond and
 * acceleratorsSecond.
 */
using UnityEngine;

[System.Serializable]
public class LandEntity 
{
    public int id;
    public string name;
    public int unlockPrice;
    public int seedPrice;
    public int profit;
    public int second;
    public int countDownSecond;
    /// <summary>
    /// Status values as the plot controllers read them: 0 default, 1 water, 2 growing, 3 harvest, 4
    /// locked; any other value takes the default case.
    /// </summary>
    public int status;
    public int seedNum; //种子数量
    public int ownNum; //当前数量 农作物数量
    public int targetNum;
    public string imgUrl; //种子或农作物的图片地址

    public int cloudSecond; //加速了的时间
    public int acceleratorsSecond; //加速剂了的时间
    public int guideStatus;
    public LandConfigList[] growList;
    
    public int fruitNum; //当前农作物数量
    public int acceleratorsNum;//加速剂数量

    public int targetVideoNum;//目标视频数量
    public int currentVideoNum;//当前视频数量
    public int stopSecond;
    public int coins;//收获的钱
    public int totalSecond;
    public string coinsStr;
}
