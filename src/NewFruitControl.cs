/*
 * Drives one farm plot from server data and turns taps on it into FarmControl requests. updateLand
 * accepts a LandEntity only when its name equals this object's tag, waits one frame, and then
 * updateLandData maps the status to a land sprite, crop visibility, a float board and clickType,
 * all through FruitCodeType. clickType is the state the tap handlers read later. setFruitTime
 * keeps one real-time countdown per plot, and when it reaches zero the plot asks FarmControl for a
 * fresh land list. The water and harvest animations find their plot by matching goodsName[id − 1]
 * against the tag, run for 1.4 seconds and then also reload the list.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/**
  * 作物
  */
public class NewFruitControl : MonoBehaviour
{

    /// <summary>
    /// Unlock sign: hidden at every status change and shown again only for status 4.
    /// </summary>
    public Image paiziImg;
    /// <summary>
    /// Optional guide timer. Every use checks it for null, and it is shown only while the
    /// PlayerPrefs key isFirstPlant is 0.
    /// </summary>
    public Text guideTimeTv;
    public Text unLockPriceTv;
    public Text unLockNameTv;
    public Text onClickViewTv;
    public GameObject floatCodeObj;

    /// <summary>
    /// Id of the last LandEntity applied; it is sent to FarmControl and built into analytics event
    /// names.
    /// </summary>
    private int fruit_id;
    /// <summary>
    /// Pending tap action: -1 none, 1 unlock, 2 plant, 3 harvest, 4 accelerator. updateLandData and
    /// setFloatCode write it; both click handlers read it.
    /// </summary>
    private int clickType = -1;


    /// <summary>
    /// The index is the land id minus 1, so id 3 picks the third name, which must equal the plot's
    /// tag. An id outside 1 to 9 makes showLandWater and showGetGoods throw.
    /// </summary>
    private string[] goodsName = { "白菜", "番茄", "南瓜", "萝卜", "玉米", "茄子", "西瓜", "葡萄", "草莓" };

    /// <summary>
    /// Last status fully applied. Starting at -1 makes the first update always run the whole
    /// switch.
    /// </summary>
    private int tempLandStatus = -1;


    /// <summary>
    /// Acts only when an action is pending and FruitCodeType reports its float as shown; otherwise
    /// it just requests a new land list. An accelerator tap returns right after forwarding. Plant
    /// and harvest taps log an event first. Every pending type other than 1 is forwarded as
    /// (fruit_id, clickType).
    /// </summary>
    public void onClickLanType() {
        GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playBtnAudio();

        if (clickType != -1 && GetComponent<FruitCodeType>().getIsShow)
        {
                    Debug.Log("clickType" + clickType + "fruit_id" + fruit_id);

            // Handled and returned here so the generic forward below does not send it a second
            // time.
            if(clickType == 4) { //加速剂
                GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("click_accelerometer_farm_"+ fruit_id, "使用加速剂" + fruit_id);
                GameObject.Find("Form_land").GetComponent<FarmControl>().onClickUnlockLand(fruit_id, 4);
                return;
                }

                if(clickType == 2) { //种植
                   GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("click_plant_farm_id_" + fruit_id, "种植农作物id_" + fruit_id);
                }

                if (clickType == 3)
                {//收获
                    GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("click_reward_farm_id_" + fruit_id, "收获农作物id_" + fruit_id);
                }



            // Unlock (1) reaches this point and makes no call; onClickUnlockLandType handles it.
            if (clickType != 1)
            {//不是解锁土地
                GameObject.Find("Form_land").GetComponent<FarmControl>().onClickUnlockLand(fruit_id, clickType);
                return;
            }
        }
        else
        {//刷新ui
            // Nothing is actionable, so the only effect is reloading the land list.
            GameObject.Find("Form_land").GetComponent<FarmControl>().getLandList();
        }
    }
    //解锁土地
    public void onClickUnlockLandType()
    {
        // Unlock button handler. Whenever any action is pending, it forwards the fixed type 1 for
        // fruit_id rather than clickType; with nothing pending it reloads the land list.
        GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playBtnAudio();
        if (clickType != -1)
        {

            Debug.Log("clickType" + clickType + "fruit_id" + fruit_id);
           //解锁土地
            GameObject.Find("Form_land").GetComponent<FarmControl>().onClickUnlockLand(fruit_id, 1);
            return;
            
        }
        //刷新ui
        GameObject.Find("Form_land").GetComponent<FarmControl>().getLandList();

    }
    /// <summary>
    /// Failure callback that only logs; no plot state changes.
    /// </summary>
    public void updateError() {
        Debug.Log("更新土地失败");
    }

    public void updateLand(LandEntity land)
    {

        // Every plot may receive every land; only the plot whose tag equals land.name applies it
        // and caches it in tempLandData.
        if (land.name == transform.tag)//是否是原本的地
        {
            tempLandData = land;
            StartCoroutine(updateLandDataOnUi(land));
    
        }
    }

    private IEnumerator updateLandDataOnUi(LandEntity land) {
        // Defers the UI update by one frame.
        yield return null;
        // Once isFirstPlant is nonzero, the plot's local z is reset to 0 and the guide timer is
        // hidden.
        if (PlayerPrefs.GetInt("isFirstPlant", 0) != 0)
        {
            Vector3 tempObjPos = transform.localPosition;
            tempObjPos.z = 0f;
            transform.localPosition = tempObjPos;
                if(guideTimeTv != null) {
                guideTimeTv.gameObject.SetActive(false);
                }
        }

         updateLandData(land);
    }
        //更新地 的状态
        void updateLandData(LandEntity land) {

        // The fly-clock seconds are cached first, so they stay current even when the status has
        // not changed.
        jiasujiTimeSecond = land.acceleratorsSecond;
        cloudTimeSecond = land.cloudSecond;

        fruit_id = land.id;

        // Same status as last time: only a growing plot (2) restarts its timer with the new
        // countdown. Other statuses keep their sprites and running timer, and the full rebuild
        // below is skipped.
        if (land.status == tempLandStatus)
        {
            if (land.status == 2)
            {//生长状态时
            setFruitTime(land.countDownSecond);
            }


                return;
        }
        

        // Cancels a pending accelerator-board restore so it cannot reapply the board after the
        // status has changed.
        if(jiasujiTimeControl != null) {
            StopCoroutine(jiasujiTimeControl);
        }
        tempLandStatus = land.status;
        Debug.Log(land.status + "name" + land.name);
        if(paiziImg.gameObject.activeSelf){
            paiziImg.gameObject.SetActive(false);
        }
        //0默认   1浇水   2生长状态，  3开始收获
        switch (land.status)
        {
            // Each case sets land sprite, crop visibility, float board and clickType. Status 0 and
            // unknown values give land 0, no crop, no board and no action.
            case 0://默认
                setLandType(0);
                setLandFruitType(land.id, false);
                setFloatCode(-2, 0, -1);
                clickType = -1;
                break;
            case 1://浇水
                setLandType(1);
                setLandFruitType(land.id, false);
                // Float type 0 shows the board numbered by the land id, and clickType 2 makes a
                // tap plant.
                setFloatCode(0, land.id,2);
                clickType = 2;
                break;
            // Growing: land 2, crop shown, board 10, and a tap uses an accelerator.
            case 2://生长状态
                setLandType(2);
                setLandFruitType(land.id, true);
                setFloatCode(1, land.id,4);
                clickType = 4;
                break;
            // Ready: same land and crop as growing, but board 11, and a tap harvests.
            case 3://开始收获
                setLandType(2);
                setLandFruitType(land.id, true);
                setFloatCode(2, land.id,3);
     
                clickType = 3;
                break;
            // Locked: the sign shows the name and unlockPrice. setFloatCode(-2, …) hides the float
            // without touching clickType, so clickType is set to 1 here.
            case 4://开始解锁
                if (!paiziImg.gameObject.activeSelf)
                {
                    paiziImg.gameObject.SetActive(true);
                }
                setLandType(0);
                setLandFruitType(land.id, false);
                setFloatCode(-2, 0, 1);
                unLockNameTv.text = "解锁" + land.name;
                unLockPriceTv.text = land.unlockPrice.ToString();
                clickType = 1;
                break;
            default:
                setLandType(0);
                setLandFruitType(land.id, false);
                setFloatCode(-2, 0,-1);
                clickType = -1;
                Debug.Log("default"+clickType);
                break;

        }
        // Runs on every status change; a countDownSecond of 0 or less clears the timer.
        setFruitTime(land.countDownSecond);
    }


    //设置土地
    public void setLandType(int type)
    {
        // Passes the land sprite choice to FruitCodeType on the same GameObject.
        Debug.Log(transform.tag + "设置土地" + type);
        GetComponent<FruitCodeType>().setLandType(type);

    }
    //设置农作物
    public void setLandFruitType(int type, bool isShow)
    {
        // Sets the crop by land id and toggles its visibility through FruitCodeType.
        Debug.Log(transform.tag + "设置农作物" + type + "isShow" + isShow);
        GetComponent<FruitCodeType>().setFruitType(type);
        GetComponent<FruitCodeType>().setFruitShow(isShow);
    }

    //设置浮板
    public void setFloatCode(int type, int id,int clickTypes)
    {
        // Type -2 hides the board and returns before clickType is touched. Type 0 shows board id,
        // 1 shows board 10, and 2 shows board 11. Any other type keeps the current board but still
        // shows it and sets clickType.
        Debug.Log("setFloatCodeid" + clickTypes);
        if(type == -2) {
            GetComponent<FruitCodeType>().setFloatShow(false);
            return;
        }
        clickType = clickTypes;
        if (type == 0)
        {
            GetComponent<FruitCodeType>().setFloatCodeType(id);
        }
        else if (type == 1)
        {
            GetComponent<FruitCodeType>().setFloatCodeType(10);
        }
        else if (type == 2)
        {
            GetComponent<FruitCodeType>().setFloatCodeType(11);
        }


        GetComponent<FruitCodeType>().setFloatShow(true);

    }



    //设置倒计时
    Coroutine fruitTimeControl;
    public Text fruit_timeTv;
    public SpriteRenderer timeSpriteCompent;
    public void setFruitTime(int second)
    {
        // Keeps one countdown per plot: the previous coroutine is stopped before a new one starts.
        if (fruitTimeControl != null)
        {
            StopCoroutine(fruitTimeControl);
        }
        // Zero or negative seconds clear the text, make the time sprite fully transparent, hide
        // the guide timer and start no coroutine.
        if (second <= 0)
        {
            fruit_timeTv.text = "";
            timeSpriteCompent.color = new Color(1f, 1f, 1f, 0f);
                if (fruitTimeControl != null)
            {
                StopCoroutine(fruitTimeControl);
            }
                if(guideTimeTv != null) {
                    guideTimeTv.gameObject.SetActive(false);
                }
            return;

        }
        // Makes the time sprite partly visible. For example, second = 125 shows
        // UnityUtil.getCountdown(125) at once, and the coroutine ticks down from there.
        timeSpriteCompent.color = new Color(1f, 1f, 1f, 180f / 255f);
        fruit_timeTv.text = UnityUtil.getCountdown(second);
        fruitTimeControl = StartCoroutine(fruitCountDown(second));
    }

    /// <summary>
    /// Counts in unscaled real time. Trace for second = 2: after 1 s it shows 1, after 2 s it shows
    /// 0, and after 3 s it takes the zero branch, clears the display and reloads the land list. The
    /// reload therefore comes one second after the display reaches 0.
    /// </summary>
    IEnumerator fruitCountDown(int second)
    {
        int fruitTime = second;
        while (fruitTime >=0)
        {
            yield return new WaitForSecondsRealtime(1f);

            if (fruitTime <= 0)
            {
                fruit_timeTv.text = "";
                    if(guideTimeTv != null) {
                        guideTimeTv.gameObject.SetActive(false);
                    }

                timeSpriteCompent.color = new Color(1f, 1f, 1f, 0f);

                // fruitTime stays 0 in this branch, so stopping its own handle is what ends the
                // loop; the lines after it still run before the next yield.
                StopCoroutine(fruitTimeControl);
                fruitTimeControl = null;
                //刷新Ui
                GameObject.Find("Form_land").GetComponent<FarmControl>().getLandList();
            }
            else
            {
            fruit_timeTv.text = UnityUtil.getCountdown(--fruitTime);

                    if(guideTimeTv != null) {
                        // The guide countdown copies the plot's timer only while isFirstPlant is
                        // 0; after that it is hidden.
                        if(PlayerPrefs.GetInt("isFirstPlant",0) == 0) {
                            if (guideTimeTv != null)
                            {
                                guideTimeTv.gameObject.SetActive(true);
                            }
                          guideTimeTv.text = UnityUtil.getCountdown(fruitTime); 
                        }else {
                            guideTimeTv.gameObject.SetActive(false);
                        }
                  
                    }
            }

        }
    }
    //开始浇水动画  加速剂动画
    Coroutine jiasujiTimeControl;
    /// <summary>
    /// tag is a land id. The matching plot, if it is not already animating, hides its float and
    /// plays the water animation. isPlayJiasujiAnim blocks re-entry until the animation coroutine
    /// clears it.
    /// </summary>
    public void showLandWater(int tag)
    {
  
        if (goodsName[tag - 1].Equals(transform.tag) && !isPlayJiasujiAnim)
        {
            isPlayJiasujiAnim = true;
            GetComponent<FruitCodeType>().setFloatShow(false);
            acceleratedWaterControl = StartCoroutine(showAcceleratedWaterAnimation());
        }
    }
    //开始收获
    public void showGetGoods(StatusEntity tag)
    {
        // Uses the same id-to-tag match as showLandWater. It hides float and crop, plays the
        // reward sound and starts the harvest animation with needCoin; an exception at that step
        // is logged and swallowed.
        Debug.Log("收获1  ：" + tag.needCoin);
        if (goodsName[tag.id - 1].Equals(transform.tag) && !isPlayGetGoodsAnim)
        {
            isPlayGetGoodsAnim = true;
            // Stops an earlier harvest coroutine on this plot before starting another.
            if (getFruitAnimControl != null)
            {
                StopCoroutine(getFruitAnimControl);
            }
            Debug.Log("收获2  ：" + tag.needCoin);
            GetComponent<FruitCodeType>().setFloatShow(false);
            Debug.Log("收获3  ：" + tag.needCoin);
            GetComponent<FruitCodeType>().setFruitShow(false);
            try
            {
                Debug.Log("收获4  ：" + tag.needCoin);
                GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playgetRewardAudio();
                getFruitAnimControl = StartCoroutine(showGetFruitAnimation(tag.needCoin));

            }
            catch (Exception e) {
                Debug.Log("收获错误"+e.Message);
            }

        }


    }

    public GameObject flyClock;
    /// <summary>
    /// Copied from land.acceleratorsSecond on each update; showClockTime(1) uses it.
    /// </summary>
    private int jiasujiTimeSecond;
    public GameObject acceleratedWaterParentObj;
    public GameObject getGoodsParentObj;
    public GameObject acceleratedWaterObj;
    public GameObject getGoodsObj;
    private Coroutine acceleratedWaterControl;
    private GameObject acceleratedWater;

    /// <summary>
    /// Set when the animation starts and cleared by its coroutine after 1.4 s.
    /// </summary>
    private bool isPlayGetGoodsAnim;
    private bool isPlayJiasujiAnim;
    /// <summary>
    /// Copied from land.cloudSecond on each update; showClockTime uses it for any type other than
    /// 1.
    /// </summary>
    private int cloudTimeSecond;
    /// <summary>
    /// Plays the water animation for 1.4 s of scaled time. It then restarts the 5 s board-restore
    /// timer, clears the guard, shows the accelerator clock when isFirstPlant is 1, and reloads the
    /// land list.
    /// </summary>
    IEnumerator showAcceleratedWaterAnimation()
    {

        GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playColudWaterAudio();
        GetComponent<LandAnimation>().showPlayWaterAnim();

        yield return new WaitForSeconds(1.4f);

        GetComponent<LandAnimation>().closePlayWaterAnim();
        //刷新土地
        if (jiasujiTimeControl != null)
        {
            StopCoroutine(jiasujiTimeControl);
        }
        jiasujiTimeControl = StartCoroutine(jiasujiCountDown());
        isPlayJiasujiAnim = false;


        // GetInt without a default returns 0 for a missing key, so no clock shows before the flag
        // is set.
        if(PlayerPrefs.GetInt("isFirstPlant") == 1) {
            showClockTime(1);
        }

        GameObject.Find("Form_land").GetComponent<FarmControl>().getLandList();
    }


    private GameObject getGoodsSpr;
    /// <summary>
    /// Plays the harvest animation with fruit_id and coinNum for 1.4 s, clears the guard, and then
    /// reloads both the land list and the order data.
    /// </summary>
    IEnumerator showGetFruitAnimation(int coinNum)
    {
        Debug.Log("收获5  ：" + coinNum);
        GetComponent<LandAnimation>().showPlayGetGoodsAnim(fruit_id,coinNum);
        Debug.Log("收获6  ：" + coinNum);
        yield return new WaitForSeconds(1.4f);
        Debug.Log("收获7  ：" + coinNum);
        GetComponent<LandAnimation>().closePlayGetGoodsAnim();
        Debug.Log("收获8  ：" + coinNum);
        isPlayGetGoodsAnim = false;
        //刷新土地
        GameObject.Find("Form_land").GetComponent<FarmControl>().getLandList();

        GameObject.Find("OrderView").GetComponent<OrderControl>().getOrderData();
    }
    Coroutine getFruitAnimControl;



    //加速剂倒计时
    IEnumerator jiasujiCountDown()
    {

       // Waits 5 s of real time, then restores the accelerator board that showLandWater hid, but
       // only if the last applied status is still growing.
       yield return new WaitForSecondsRealtime(5);
        if(tempLandStatus == 2) { //只有生长状态下
            setFloatCode(1, fruit_id, 4);
        }
    }

    //云朵加速
    public void showCloudSpeedFlyTime()
    {
        // The cloud speed-up shows the cloud seconds, subject to the growing-status check in
        // showClockTime.
        showClockTime(2);
    }

    /// <summary>
    /// Type 1 uses the accelerator seconds without checking status; any other type uses the cloud
    /// seconds, and only while the status is 2. A value of 0 spawns nothing. Otherwise a flyClock
    /// is parented to this plot and started with that many seconds.
    /// </summary>
    public void showClockTime(int type)
    {
        if (type == 1)
        {
            if (jiasujiTimeSecond > 0)
            {
                Vector3 pos = new Vector3(0, 0, -20);
                GameObject obj = GameObject.Instantiate(flyClock, pos, Quaternion.identity);
                obj.transform.SetParent(transform);
                // SetParent keeps the world position by default, so the local position is set
                // again to place the clock relative to the plot.
                obj.transform.localPosition = pos;
                obj.GetComponent<Clock_Fly>().startMove(jiasujiTimeSecond);
            }
        }
        else
        {
            if (tempLandStatus == 2 && cloudTimeSecond > 0)
            {
                Vector3 pos = new Vector3(0, 0, -20);
                GameObject obj = GameObject.Instantiate(flyClock, pos, Quaternion.identity);
                obj.transform.SetParent(transform);
                obj.transform.localPosition = pos;
                obj.GetComponent<Clock_Fly>().startMove(cloudTimeSecond);
            }
        }
    }


    private LandEntity tempLandData;
}
