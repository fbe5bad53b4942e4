/*
 * Drives the home screen's title bar. On Start it asks the Android activity for home data through
 * a callback listener, and the answer arrives in onHomeResult, which waits one frame and then
 * copies counts into CoinNumControl, DialogControl and its own fields before filling the labels.
 * It also keeps the background music and its on and off icons in step with the saved music flag,
 * where 0 means on. Each frame it switches the red-pack badges from the remaining reward count. It
 * runs a one-second countdown coroutine for the cloud speed-up time.
 */
using DG.Tweening;
using LitJson;
using System;
using UnityEngine;
using UnityEngine.UI;
using static GameListenerHelper;

public class TitleControl : MonoBehaviour, IHomeListener
{
    private int acceleratorsNum;
    private int boxNum;
    private int bottomRedPackNum;
    public RawImage image;
    public Text coinNumTv;
    public Text subClockNumTv;
    public Text cloudSpeedTimeTv;
    public Text lotteryTv;
    public Image timeBg;
    public GameObject redPackNumOBJ;
    public GameObject redPackNumOBJOK;
    public Image musicOpenImg;
    public Image musicCloseImg;
    public GameObject musicPlayer;
    private AndroidJavaObject mainActivity;
    private String moneyValue;
    private String coinValue;
    private String subClockValue;
    private Boolean isLoadSuccess;
    /// <summary>
    /// Remaining cloud speed-up seconds, decremented by timeController and shown through
    /// UnityUtil.getCountdown.
    /// </summary>
    private int cloudTime;
    private HomeInfoEntity tempHomeInfo;
    /// <summary>
    /// Handle of the running countdown coroutine, kept so that a later home refresh can stop it.
    /// </summary>
    private Coroutine timeControl;

    public int AcceleratordNum
    {
        get => acceleratorsNum;
        set => acceleratorsNum = value;
    }

    public int getBoxNum
    {
        get => boxNum;
        set => boxNum = value;
    }

    /// <summary>
    /// Read-only; only updateHomeData sets it, from home.plantBoxNum.
    /// </summary>
    public int getBottomRedPackNum
    {
        get => bottomRedPackNum;
    }

    private void Awake()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        // Every native call in this class goes through this activity object, so it must be set
        // before Start calls getHomeInfo.
        mainActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        initSound();
    }

    void Start()
    {
        getHomeInfo();
    }

    /// <summary>
    /// A music flag of 0 plays the music source and shows the open icon; any other value pauses it
    /// and shows the closed icon.
    /// </summary>
    private void initSound()
    {
        if (SaveData.GetIns().isOpenMusic() == 0)
        {
            musicPlayer.GetComponent<AudioSource>().Play();
            musicCloseImg.gameObject.SetActive(false);
            musicOpenImg.gameObject.SetActive(true);
        }
        else
        {
            musicPlayer.GetComponent<AudioSource>().Pause();
            musicCloseImg.gameObject.SetActive(true);
            musicOpenImg.gameObject.SetActive(false);
        }
    }

    void Update()
    {
        // Polled every frame. While rewards remain, the count badge shows and the OK badge hides;
        // at 0 or less it is the reverse. The activeSelf checks skip SetActive calls that would
        // change nothing.
        if (CoinNumControl.GetIns().getRemainRewardNum > 0)
        {
            if (!redPackNumOBJ.activeSelf)
            {
                redPackNumOBJ.SetActive(true);
            }
            if (redPackNumOBJOK.activeSelf)
            {
                redPackNumOBJOK.SetActive(false);
            }
        }
        else
        {
            if (redPackNumOBJ.activeSelf)
            {
                redPackNumOBJ.SetActive(false);
            }
            if (!redPackNumOBJOK.activeSelf)
            {
                redPackNumOBJOK.SetActive(true);
            }
        }
    }

    /// <summary>
    /// The UI calls this with 0 to turn sound on or any other value to turn it off. It sends an
    /// analytics event through UnityToAndroid and then stores the value, which initSound and
    /// MusicPlayerControl read later.
    /// </summary>
    public void onClickMusic(int isOpen)
    {
        if (isOpen == 0)
        {
            musicPlayer.GetComponent<AudioSource>().Play();
            musicCloseImg.gameObject.SetActive(false);
            musicOpenImg.gameObject.SetActive(true);
            GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("sound_on","开声音按钮点击");
        }
        else
        {
            musicPlayer.GetComponent<AudioSource>().Pause();
            musicCloseImg.gameObject.SetActive(true);
            musicOpenImg.gameObject.SetActive(false);
            GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("sound_off", "关声音按钮点击");
        }
        SaveData.GetIns().setMusicTag(isOpen);
    }

    public void getHomeInfo()
    {
        try
        {
            // The listener wraps this object, whose onHomeResult and onError handle the activity's
            // answer.
            mainActivity.Call("getHomeInfo", new ICallBackListener(this));
        }
        catch (Exception e)
        {
            Debug.Log("getTitleData ERROR" + e.Message);
        }
    }

    public void onHomeResult(HomeInfoEntity home)
    {
        // The update runs in a coroutine that yields one frame before it touches any UI.
        StartCoroutine(updateHomeData(home));
    }

    private System.Collections.IEnumerator updateHomeData(HomeInfoEntity home)
    {
        yield return null;

        CoinNumControl.GetIns().getSubAcceleratorsVideoNum = home.subAcceleratorsVideoNum;
        CoinNumControl.GetIns().getAcceleratorsVideoBottleNum = home.acceleratorsVideoNum;
        CoinNumControl.GetIns().getSubSeedVideoNum = home.subSeedVideoNum;
        // plantBoxNum feeds both the shared remaining reward count, which Update turns into the
        // badge state, and the local bottomRedPackNum.
        CoinNumControl.GetIns().getRemainRewardNum = home.plantBoxNum;
        bottomRedPackNum = home.plantBoxNum;

        Debug.Log("首页加速剂次数" + home.acceleratorsNum);
        acceleratorsNum = home.acceleratorsNum;

        boxNum = home.boxNum;

        Debug.Log("coin_num" + home.coins);
        CoinNumControl.GetIns().getMyCoin = home.coins;
        coinValue = home.coins.ToString();

        Debug.Log("moneyNum" + home.cents);
        // Cents are shown as a currency amount: 250 becomes "2.5" and 100 becomes "1".
        moneyValue = (home.cents / 100f).ToString();

        Debug.Log("subClockNum" + home.subClockNum);
        // Zero or fewer remaining check-ins show the done text; otherwise a value such as 3 is
        // shown as short by 3 times.
        if (home.subClockNum <= 0)
        {
            subClockValue = "已打卡";
        }
        else
        {
            subClockValue = "差" + home.subClockNum + "次";
        }

        coinNumTv.text = coinValue;
        lotteryTv.text = home.lotteryNum.ToString();
        subClockNumTv.text = subClockValue;

        Debug.Log("cloudNum" + home.cloudNum);
        GameObject.Find("dialog").GetComponent<DialogControl>().CloudSpeedNum = home.cloudNum;
        // Stop the previous countdown first, so a repeated refresh never leaves two timers
        // decrementing cloudTime.
        if (timeControl != null)
        {
            StopCoroutine(timeControl);
        }
        // A cloudSecond of 0 or less hides the timer background and starts no new countdown.
        cloudTime = home.cloudSecond;
        if (home.cloudSecond > 0)
        {
            cloudSpeedTimeTv.text = UnityUtil.getCountdown(cloudTime);
            timeBg.gameObject.SetActive(true);
            timeControl = StartCoroutine(timeController());
        }
        else
        {
            timeBg.gameObject.SetActive(false);
        }

        if (home.imgUrl != null)
        {
            // Falls back to a RawImage on this object when none is assigned.
            if (null == image)
            {
                image = GetComponent<RawImage>();
            }
            try
            {
                // A LoadImageHelper component is added to this object to load the URL into the
                // image.
                gameObject.AddComponent<LoadImageHelper>().LoadImage(image, home.imgUrl);
            }
            catch
            {
                Debug.Log("LoadImage ERROR");
            }
        }
    }

    /// <summary>
    /// Setting this changes the running countdown, because every tick reads cloudTime.
    /// </summary>
    public int CloudSpeedTime
    {
        get => cloudTime;

        set => cloudTime = value;
    }

    /// <summary>
    /// Runs on real time, so Time.timeScale does not affect it. Starting from 3, the label shows 2,
    /// 1 and 0 on successive seconds; the next tick finds 0, hides the background and stops this
    /// coroutine.
    /// </summary>
    private System.Collections.IEnumerator timeController()
    {
        while (cloudTime >= 0)
        {
            yield return new WaitForSecondsRealtime(1);
            if (cloudTime <= 0)
            {
                timeBg.gameObject.SetActive(false);
                StopCoroutine(timeControl);
            }
            else
            {
                cloudTime--;
            }
            cloudSpeedTimeTv.text = UnityUtil.getCountdown(cloudTime);
        }
    }

    /// <summary>
    /// On failure only the coin and check-in labels reset to "0"; every other value keeps its
    /// previous state.
    /// </summary>
    public void onError(string message)
    {
        coinNumTv.text = "0";
        subClockNumTv.text = "0";
    }
}
