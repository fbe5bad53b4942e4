/*
 * Bridges UI buttons to the Android host activity. Most click handlers play the button sound
 * through MusicPlayerControl on the Music_Background object, send an analytics event through
 * onEventUtil, and call a named method on the activity. Exceptions are logged instead of rethrown.
 * It also loops the flying box: play the start clip, wait for its length, play the stop clip, then
 * schedule the next flight three seconds later. Puzzle card requests pass a listener to the
 * activity, and the results arrive in onAddCardResult, onGetCardListResult or onError, which
 * update the card count label.
 */
using System;
using System.Collections;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using static GameListenerHelper;

public class UnityToAndroid : MonoBehaviour, IAddCardListener
{
    private AndroidJavaObject mainActivity;

    public AnimationClip startFlyBoxAnimation;

    public AnimationClip stopFlyBoxAnimation;

    /// <summary>
    /// Id from the latest getCard call, passed to FarmControl.getPuzzleCode when the add-card
    /// result arrives.
    /// </summary>
    private int sid;

    public Text tv_puzzle_num;

    /// <summary>
    /// Handle of the running flyBox coroutine, stopped by stopflyBox.
    /// </summary>
    private Coroutine flyPlay;

    private void Awake()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        mainActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
    }

    void Start()
    {
        // Stops the screen from sleeping while this object's scene runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        guideOverPlayPlyBox();
        getCardList();
    }

    void Update()
    {
    }

    public void guideOverPlayPlyBox()
    {
        // The flying box loop starts three seconds later only when the guide is not showing;
        // otherwise nothing is scheduled here.
        if (LandListDataControl.GetIns().getIsShowGuide == false)
        {
            Invoke("playFly", 3.0f);
        }
    }

    public void onclickHeadImg()
    {
        try
        {
            // The event is sent before the sound and the native call, so it is reported even if
            // either of those throws.
            onEventUtil("click_setting", "设置入口点击");
            GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playBtnAudio();
            mainActivity.Call("onclickHead");
        }
        catch (Exception e)
        {
            Debug.Log("onclickHeadImg ERROR" + e.Message);
        }
    }

    public void onClickGotoXiaoMan()
    {
        try
        {
            GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playBtnAudio();
            mainActivity.Call("gotoXiaoManActivity");
        }
        catch (Exception e)
        {
            Debug.Log("gotoXiaoManActivity ERROR" + e.Message);
        }
    }

    public void onClickWithDraw(int type)
    {
        try
        {
            GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playBtnAudio();
            // The type is passed unchanged to the activity's withdraw page call.
            mainActivity.Call("gotoWithdrawPage", type);
        }
        catch (Exception e)
        {
            Debug.Log("onClickWithDraw ERROR" + e.Message);
        }
    }

    public void onClickRanklist()
    {
        try
        {
            GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playBtnAudio();
            mainActivity.Call("ranklistClick");
        }
        catch (Exception e)
        {
            Debug.Log("onClickRanklist ERROR" + e.Message);
        }
    }

    public void onClickEveryDayWelfare()
    {
        try
        {
            onEventUtil("click_welfare", "福利入口点击");
            GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playBtnAudio();
            mainActivity.Call("oneveryDayWelfareClick");
        }
        catch (Exception e)
        {
            Debug.Log("onClickEveryDayWelfare ERROR" + e.Message);
        }
    }

    public void onClickPuzzle()
    {
        // Here the event is sent outside the try block; onEventUtil catches its own exceptions.
        onEventUtil("click_pintu", "拼图入口点击");
        try
        {
            GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playBtnAudio();
            mainActivity.Call("onPuzzleClick");
        }
        catch (Exception e)
        {
            Debug.Log("onClickPuzzle ERROR" + e.Message);
        }
    }

    public void onClickMonopoly()
    {
        onEventUtil("clickMonopoly", "大富翁入口点击");
        try
        {
            GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playBtnAudio();
            mainActivity.Call("onMonopolyClick");
        }
        catch (Exception e)
        {
            Debug.Log("onMonopolyClick ERROR" + e.Message);
        }
    }

    public void onClickClockInMakeMoney()
    {
        try
        {
            onEventUtil("click_attendance", "打卡入口点击");
            GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playBtnAudio();
            mainActivity.Call("clockInMakeMoney");
        }
        catch (Exception e)
        {
            Debug.Log("onClickClockInMakeMoney ERROR" + e.Message);
        }
    }

    public void onClickCashExchange()
    {
        onEventUtil("click_duihuan_cash", "兑换现金入口点击");
        // The guide step runs outside the try block, so an exception from it is not caught and the
        // native call is skipped.
        GameObject.Find("guideParent").GetComponent<UserGuide>().setStep4();
        try
        {
            GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playBtnAudio();
            mainActivity.Call("cashExchange");
        }
        catch (Exception e)
        {
            Debug.Log("onClickCashExchange ERROR" + e.Message);
        }
    }

    public void onClickShowOrderList()
    {
        try
        {
            GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playBtnAudio();
            mainActivity.Call("jumpOrderDialog");
        }
        catch (Exception e)
        {
            Debug.Log("onClickClockInMakeMoney ERROR" + e.Message);
        }
    }

    public void onClickLuckyTurntable()
    {
        onEventUtil("click_lucky_turntable", "转盘入口点击");
        try
        {
            GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playBtnAudio();
            mainActivity.Call("luckyTurntable");
        }
        catch (Exception e)
        {
            Debug.Log("onLuckyTurntable ERROR" + e.Message);
        }
    }

    public void onClickGetSpeedWater()
    {
        onEventUtil("click_jiasu_task", "领加速剂任务点击");
        try
        {
            GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playBtnAudio();
            mainActivity.Call("getSpeedWater");
        }
        catch (Exception e)
        {
            Debug.Log("onClickGetSpeedWater ERROR" + e.Message);
        }
    }

    public void onClickGetCoin()
    {
        onEventUtil("click_renwu", "金币任务入口点击");
        try
        {
            // Marks guide step 7 before the sound and the native call.
            GameObject.Find("guideParent").GetComponent<UserGuide>().setStep7(true);
            GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playBtnAudio();
            mainActivity.Call("getCoin");
        }
        catch (Exception e)
        {
            Debug.Log("onClickGetCoin ERROR" + e.Message);
        }
    }

    public void openFlyBox()
    {
        onEventUtil("click_flyBox", "飞行宝箱入口点击");
        GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playBtnAudio();
        // Stopping the box also schedules its next flight three seconds later, even while the box
        // dialog is open.
        stopflyBox();
        GameObject.Find("dialog").GetComponent<DialogControl>().showGetBox();
    }

    public void onclickAdFlyBox()
    {
        GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playBtnAudio();
        // The video path runs only while TitleControl reports box plays left. At 0 a toast says
        // the video count is used up for today.
        if (GameObject.Find("TitleView").GetComponent<TitleControl>().getBoxNum > 0)
        {
            // The box dialog closes before the native ad call is made.
            GameObject.Find("dialog").GetComponent<DialogControl>().closeGetBox();
            try
            {
                onEventUtil("click_flyBox_video_btn", "飞行宝箱视频");
                mainActivity.Call("adFlyBox");
            }
            catch (Exception e)
            {
                Debug.Log("onFlyBox ERROR" + e.Message);
            }
        }
        else
        {
            GameObject.FindGameObjectWithTag("toast").GetComponent<ToastManager>().CreatToast("视频次数已用完，明天再来吧~");
        }
    }

    public void onClickAdRedPackPlan()
    {
        GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playBtnAudio();
        try
        {
            onEventUtil("click_chaihongbao", "点击拆红包");
            mainActivity.Call("adRedPackPlan");
        }
        catch (Exception e)
        {
            Debug.Log("onClickAdRedPackPlan ERROR" + e.Message);
        }
    }

    /// <summary>
    /// Called by name through Invoke, from guideOverPlayPlyBox and stopflyBox.
    /// </summary>
    private void playFly()
    {
        flyPlay = StartCoroutine(flyBox());
    }

    /// <summary>
    /// Plays the start clip if fly_box has an Animator and waits for the clip's length in scaled
    /// time. Then it calls stopflyBox, which schedules playFly again, so the cycle repeats.
    /// </summary>
    public IEnumerator flyBox()
    {
        Animator anim = GameObject.Find("fly_box").GetComponent<Animator>();
        if (anim != null)
        {
            anim.Play(startFlyBoxAnimation.name);
        }
        yield return new WaitForSeconds(startFlyBoxAnimation.length);
        stopflyBox();
    }

    public void stopflyBox()
    {
        if (flyPlay != null)
        {
            // Cancels a flight in progress, so openFlyBox can interrupt the box midway.
            StopCoroutine(flyPlay);
        }
        Animator anim = GameObject.Find("fly_box").GetComponent<Animator>();
        if (anim != null)
        {
            anim.Play(stopFlyBoxAnimation.name);
        }
        // Each call queues one more playFly three seconds later.
        Invoke("playFly", 3.0f);
    }

    /// <summary>
    /// Sends a key and a readable label to the activity's GameEvent method. Any failure, including
    /// a null mainActivity, is only logged.
    /// </summary>
    public void onEventUtil(string key, string value)
    {
        try
        {
            mainActivity.Call("GameEvent", key, value);
        }
        catch (Exception e)
        {
            Debug.Log("onEventUtil ERROR" + e.Message);
        }
    }

    public void getCard(int id)
    {
        // Stored before the native call so that onAddCardResult can use it when the answer comes
        // back.
        sid = id;
        try
        {
            // When the activity was not obtained, the request is skipped without a log.
            if (mainActivity != null)
            {
                mainActivity.Call("addCard", new ICallBackListener(this));
            }
        }
        catch (Exception e)
        {
            Debug.Log("addCard" + e.Message);
        }
    }

    public void getCardList()
    {
        try
        {
            if (mainActivity != null)
            {
                mainActivity.Call("getCardList", new ICallBackListener(this));
            }
        }
        catch (Exception e)
        {
            Debug.Log("getCardList" + e.Message);
        }
    }

    public void onAddCardResult(AddCardEntity entity)
    {
        Debug.Log("碎片结果" + entity.cardIndex);
        // A positive cardIndex unlocks the piece for sid, but only outside the guide. The total
        // count label updates in every case.
        if (entity.cardIndex > 0 && LandListDataControl.GetIns().getIsShowGuide == false)
        {
            GameObject.Find("Form_land").GetComponent<FarmControl>().getPuzzleCode(sid);
        }
        tv_puzzle_num.text = entity.totalCards.ToString();
    }

    public void onGetCardListResult(PuzzleEntity puzzle)
    {
        tv_puzzle_num.text = puzzle.totalCards.ToString();
    }

    public void onError(string message)
    {
        Debug.Log(message);
    }

    public void duihuanclick(int id, string cashstr)
    {
        // The event key embeds the id; for example, id 3 gives click_keduihuan_3.
        onEventUtil("click_keduihuan_" + id, id + "满了可兑换现金弹窗点击");
        try
        {
            if (mainActivity != null)
            {
                // The id and cashstr are forwarded unchanged to the activity's duihuan method.
                mainActivity.Call("duihuan", id, cashstr);
            }

        }
        catch (Exception e)
        {
            Debug.Log("duihuan" + e.Message);
        }
    }
}
