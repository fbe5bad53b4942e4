/*
 * Serializable status reply. NewFruitControl.showGetGoods uses id to pick the plot and needCoin as
 * the harvest coin count.
 */
using UnityEngine;
[System.Serializable]
public class StatusEntity
{
    public int id;
    public int status;
    public int num;
    public int cloudSecond;
    public int awardCash;//订单奖励金额

    public int type;
    public int needCoin;
    public int videoNum;
    public int awardNum;

    public int acceleratorsNum; //加速剂数量
}
