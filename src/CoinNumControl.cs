/*
 * A plain singleton from GetIns that holds the player's counters: coins, video counts, fruit and
 * bottles. Only coin changes go through a setter that raises OnVariableChange with the new value,
 * so other counters change silently; for example, LandDataControl raises the fruit total directly.
 */
using UnityEngine;

/// <summary>
/// 金币、视频次数、果实和加速剂数量
/// </summary>
public class CoinNumControl
{
    private static CoinNumControl instance;

    public delegate void OnVariableChangeDelegate(int newVal);
    /// <summary>
    /// 金币数量变化时回调新的数量
    /// </summary>
    public event OnVariableChangeDelegate OnVariableChange;

    private int myCoin;
    private int remainRewardNum;
    private int subSeedVideoNum;
    private int subAcceleratorsVideoNum;
    private int acceleratorsVideoBottleNum;
    private int myAllFruit;
    private int myWaterBottle;

    public static CoinNumControl GetIns()
    {
        if (instance == null)
        {
            instance = new CoinNumControl();
        }
        return instance;
    }

    public int getMyCoin
    {
        get { return myCoin; }
        // Every write raises the event, even when the value does not change.
        set
        {
            myCoin = value;
            if (OnVariableChange != null)
            {
                OnVariableChange(myCoin);
            }
        }
    }

    public int getRemainRewardNum
    {
        get { return remainRewardNum; }
        set { remainRewardNum = value; }
    }

    public int getSubSeedVideoNum
    {
        get { return subSeedVideoNum; }
        set { subSeedVideoNum = value; }
    }

    public int getSubAcceleratorsVideoNum
    {
        get { return subAcceleratorsVideoNum; }
        set { subAcceleratorsVideoNum = value; }
    }

    public int getAcceleratorsVideoBottleNum
    {
        get { return acceleratorsVideoBottleNum; }
        set { acceleratorsVideoBottleNum = value; }
    }

    public int getMyAllFruit
    {
        get { return myAllFruit; }
        set { myAllFruit = value; }
    }

    public int getMyWaterBottle
    {
        get { return myWaterBottle; }
        set { myWaterBottle = value; }
    }

    /// <summary>
    /// 支付金币
    /// </summary>
    public void payMyCoin(int num)
    {
        // It goes through the setter so that listeners hear of the payment; there is no lower
        // bound, so 50 minus 80 gives -30.
        getMyCoin = myCoin - num;
    }

    /// <summary>
    /// 看视频领种子，次数减一
    /// </summary>
    public void lookSeedsVideoNUm()
    {
        // It writes the field directly, raises no event and can go below zero.
        subSeedVideoNum--;
    }
}
