/*
 * Switches the watering and harvest animation child objects of a land tile on and off. Before
 * turning on the harvest node, showPlayGetGoodsAnim stores the fruit id and coin count so code
 * running on that node can read them through getTempFruitId and getTempCoinNum.
 */
using UnityEngine;

public class LandAnimation : MonoBehaviour
{
    /// <summary>
    /// 浇水动画节点
    /// </summary>
    public GameObject showPlayWater;
    /// <summary>
    /// 收获动画节点
    /// </summary>
    public GameObject showPlayGetGoods;

    /// <summary>
    /// 是否采摘成功 采摘成功也就是提交任务成功 提交任务在 收获动画中播放了
    /// </summary>
    private bool isGetGoodsSuccess;

    /// <summary>
    /// 临时保存果子ID
    /// </summary>
    public int tempFruitID;
    /// <summary>
    /// 临时保存金币个数
    /// </summary>
    public int tempCoinNum;

    public void showPlayWaterAnim()
    {
        // The activeSelf checks make repeated show or close calls do nothing.
        if (!showPlayWater.activeSelf)
        {
            showPlayWater.SetActive(true);
        }
    }

    public void closePlayWaterAnim()
    {
        if (showPlayWater.activeSelf)
        {
            showPlayWater.SetActive(false);
        }
    }

    /// <summary>
    /// 返回临时保存果子ID
    /// </summary>
    public int getTempFruitId
    {
        get
        {
            return tempFruitID;
        }
    }
    /// <summary>
    /// 返回临时保存金币个数
    /// </summary>
    public int getTempCoinNum
    {
        get
        {
            return tempCoinNum;
        }
    }

    void Update()
    {

    }

    public void showPlayGetGoodsAnim(int fruitId,int coinNum)
    {
        Debug.Log("收获动画1  ："+fruitId);
        // The values are stored before the node is activated, so anything that runs when the node
        // is enabled already sees the new id and coin count.
        tempFruitID = fruitId;
        tempCoinNum = coinNum;
        Debug.Log("收获动画2  ：" + coinNum);
        // Here there is no activeSelf check. A second call while the node is active only
        // overwrites the stored values.
        showPlayGetGoods.SetActive(true);
    }

    public void closePlayGetGoodsAnim()
    {
        if (showPlayGetGoods.activeSelf)
        {
            showPlayGetGoods.SetActive(false);
        }
    }
}
