/*
 * Serializable land-list response with three LandEntity arrays (farmOrderDataList, landList,
 * redPackList) plus status, order and worm fields; LoadIngGame's built-in JSON fills only
 * landList.
 */
using UnityEngine;
[System.Serializable]
public class LandListEntity
{
    public LandEntity[] farmOrderDataList;
    public LandEntity[] landList;
    public LandEntity[] redPackList;
    public int status;
    public int orderLevel; //订单等级
    public int awardCash; //订单奖励金额

    public int rate; //虫子概率
    public int configNum; //虫子
    public float timeRate;//时间概率
    public int videoRate; //视频概率
    public int stopConfigNum;
    public int currentWormNum;
    public string xiaoManPath ;

}
