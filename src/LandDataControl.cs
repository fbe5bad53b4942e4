/*
 * One per land, found by position. It fetches its LandEntity from LandListDataControl lazily and
 * keeps it until updateMyLandData fetches it again. Each set method checks the land's status,
 * changes the entity and reports success; only the harvest refreshes the display itself.
 */
using UnityEngine;

/// <summary>
/// 土地数据控制类，每块地一个 (position 0-8)
/// 状态：0未解锁 4可解锁 1已解锁未种植 2生长中 3成熟
/// </summary>
public class LandDataControl : MonoBehaviour
{
    public int position = -1;

    private LandEntity myLandEntity;

    void Start()
    {
        updateMyLand();
    }

    public LandEntity getMyLandEntity
    {
        get
        {
            // position has to be set before the first access, which at the latest is Start.
            if (myLandEntity == null)
            {
                myLandEntity = LandListDataControl.GetIns().getLandData(position);
            }
            return myLandEntity;
        }
    }

    /// <summary>
    /// 刷新土地显示
    /// </summary>
    public void updateMyLand()
    {
        GetComponent<LandShowControl>().updateLand();
        GetComponent<NewFruitControl>().updateLand(getMyLandEntity);
    }

    /// <summary>
    /// 同步土地列表后重新读取数据
    /// </summary>
    public void updateMyLandData(bool isUpdate)
    {
        myLandEntity = LandListDataControl.GetIns().getLandData(position);
        updateMyLand();
    }

    /// <summary>
    /// 种植：已解锁未种植且有种子
    /// </summary>
    public bool setPlantFruitData(int position)
    {
        LandEntity land = getMyLandEntity;
        // A land with status 1 and 2 seeds is left with 1 seed, status 2 and a full countdown of
        // land.second.
        if (land.status != 1 || land.seedNum <= 0)
        {
            return false;
        }
        land.seedNum--;
        land.status = 2;
        land.countDownSecond = land.second;
        return true;
    }

    /// <summary>
    /// 收获：成熟的地
    /// </summary>
    public bool setRewardFruitData(int position)
    {
        LandEntity land = getMyLandEntity;
        if (land.status != 3)
        {
            return false;
        }
        land.fruitNum++;
        CoinNumControl.GetIns().getMyAllFruit++;
        land.status = 1;
        updateMyLand();
        return true;
    }

    /// <summary>
    /// 解锁：可解锁的地
    /// </summary>
    public bool setAdVideoLockLandData(int position)
    {
        LandEntity land = getMyLandEntity;
        if (land.status != 4)
        {
            return false;
        }
        land.status = 1;
        return true;
    }

    /// <summary>
    /// 买种子：已解锁的地
    /// </summary>
    public bool buySeed(int position)
    {
        LandEntity land = getMyLandEntity;
        // Statuses 1, 2 and 3 are accepted; 0 and 4 are refused.
        if (land.status < 1 || land.status > 3)
        {
            return false;
        }
        land.seedNum++;
        return true;
    }

    /// <summary>
    /// 虫子出现的时间(秒)，没有虫子为0
    /// </summary>
    public int setCreatWormTime()
    {
        if (LandListDataControl.GetIns().isCreatWorm(position))
        {
            // For example, second 600 and a rate of 0.5 give a worm at 300 seconds.
            return (int)(getMyLandEntity.second * LandListDataControl.GetIns().getTimeRate);
        }
        return 0;
    }
}
