/*
 * Runs the newcomer guide by switching guide objects on and off. Steps 0 to 3 form a chain within
 * one session. That chain is gated by LandListDataControl's getIsShowGuide flag and the local
 * isShow flag, so it runs at most once. setStep4 clears the global flag and moves on to the step 5
 * tip. Steps 5 to 7 are one-off tips whose state is kept in PlayerPrefs: -1 (key missing) means
 * not yet dismissed, 1 means dismissed, and 0 for step 7 means put off until step 6 has been
 * dismissed.
 */
using UnityEngine;

public class UserGuide : MonoBehaviour
{
    /// <summary>
    /// 指导页显示key
    /// </summary>
    private string guide5Key = "GUIDE_FIVE";
    private string guide6Key = "GUIDE_SIX";
    private string guide7Key = "GUIDE_SEVEN";

    public GameObject guideBg;
    public GameObject guideHand;

    public GameObject guideUpHand;

    ///show 控制页面
    /// <summary>
    /// 指导页设置1
    /// </summary>
    public GameObject step1;
    /// <summary>
    /// 指导页设置2
    /// </summary>
    public GameObject step2;
    /// <summary>
    /// 指导页设置3
    /// </summary>
    public GameObject step3;
    /// <summary>
    /// 指导页设置4
    /// </summary>
    public GameObject step4;
    /// <summary>
    /// 指导页设置5
    /// </summary>
    public GameObject step5;
    /// <summary>
    /// 指导页设置6
    /// </summary>
    public GameObject step6;
    /// <summary>
    /// 指导页设置7
    /// </summary>
    public GameObject step7;

    /// <summary>
    /// 是否显示
    /// </summary>
    private bool isShow = false;

    // Use this for initialization
    void Start()
    {
        setStep0();
    }

    /// <summary>
    ///新手指引-点击首充引导
    /// </summary>
    public void setStep0()
    {
        // When the guide is off, the in-session chain is blocked and only the step 5 tip is
        // offered.
        if (!LandListDataControl.GetIns().getIsShowGuide)
        {
            isShow = true;
            setStep5(false);
            return;
        }
        if (isShow) return;
        guideBg.SetActive(true);
        guideHand.SetActive(true);
        step1.SetActive(true);

        guideUpHand.SetActive(false);
        step2.SetActive(false);
        step3.SetActive(false);
        step4.SetActive(false);
    }

    /// <summary>
    ///新手指引-点击种植工具引导
    /// </summary>
    public void setStep1()
    {
        if (!LandListDataControl.GetIns().getIsShowGuide) return;
        if (isShow) return;
        step1.SetActive(false);
        step2.SetActive(true);
        step3.SetActive(false);
        step4.SetActive(false);
    }
    /// <summary>
    ///新手指引-点击种植工具种子
    /// </summary>
    public void setStep2()
    {
        if (!LandListDataControl.GetIns().getIsShowGuide) return;
        if (isShow) return;
        step1.SetActive(false);
        step2.SetActive(false);
        step3.SetActive(true);
        step4.SetActive(false);
    }

    /// <summary>
    /// 新手指引-播种引导
    /// </summary>
    public void setStep3()
    {
        if (!LandListDataControl.GetIns().getIsShowGuide) return;
        if (isShow) return;
        // Set before anything else so that later setStep0 to setStep3 calls cannot bring the
        // earlier steps back.
        isShow = true;
        guideBg.SetActive(false);
        step1.SetActive(false);
        step2.SetActive(false);
        step3.SetActive(false);

        guideHand.SetActive(false);
        guideUpHand.SetActive(true);
        step4.SetActive(true);
        GameObject.Find("GameManager").GetComponent<UnityToAndroid>().guideOverPlayPlyBox();
    }

    /// <summary>
    ///隐藏新手指引
    /// </summary>
    public void setStep4()
    {
        step1.SetActive(false);
        step2.SetActive(false);
        step3.SetActive(false);
        guideUpHand.SetActive(false);
        step4.SetActive(false);
        // Clearing the global flag makes later setStep1 to setStep3 calls return at once.
        LandListDataControl.GetIns().getIsShowGuide = false;

        ///设置跳转到5步骤，因为后面步骤没有新手引导值
        setStep5(false);
    }

    /// <summary>
    /// step5 提示把拔取的水果放往集市
    /// </summary>
    /// <param name="isSetKey">是否设置缓存key</param>
    public void setStep5(bool isSetKey)
    {
        if (isSetKey)
        {
            PlayerPrefs.SetInt(guide5Key, 1);
            step5.SetActive(false);
        }
        else
        {
            // On a first run the key is missing, so -1 is returned and the tip is shown.
            if (PlayerPrefs.GetInt(guide5Key, -1) == -1)
            {
                step5.SetActive(true);//显示未设置则显示
            }
        }
    }

    /// <summary>
    /// step6 提示可以把鸽子送去异世界了
    /// </summary>
    /// <param name="isSetKey">是否设置缓存key</param>
    public void setStep6(bool isSetKey)
    {
        if (isSetKey)
        {
            PlayerPrefs.SetInt(guide6Key, 1);
            step6.SetActive(false);

            // If step 7 was put off with a 0, it is offered right away now that step 6 is
            // dismissed. setStep7(false) then sees guide6Key set and guide7Key at 0, and shows
            // step 7.
            if (PlayerPrefs.GetInt(guide7Key, -1) == 0)
            {
                setStep7(false);
            }
        }
        else
        {
            // The step 6 tip is held back while the step 4 guide object is still visible.
            if (!step4.activeSelf && PlayerPrefs.GetInt(guide6Key, -1) == -1)
            {
                step6.SetActive(true);////显示未设置则显示
            }
        }
    }

    /// <summary>
    /// step7 提示玩家需要看广告送鸽子
    /// </summary>
    /// <param name="isSetKey">是否设置缓存key</param>
    public void setStep7(bool isSetKey)
    {
        if (isSetKey)
        {
            PlayerPrefs.SetInt(guide7Key, 1);
            step7.SetActive(false);
        }
        else
        {
            if (PlayerPrefs.GetInt(guide7Key, -1) == -1)
            {
                // Step 7 is shown only after step 6 is dismissed. Otherwise 0 is stored so that
                // dismissing step 6 can bring step 7 up later.
                if (PlayerPrefs.GetInt(guide6Key, -1) != -1)
                {
                    step7.SetActive(true);//显示未设置且完成第6步时则显示
                }
                else
                {
                    //如果未完成第六步则设置过指导第七步
                    PlayerPrefs.SetInt(guide7Key, 0);
                }
            }
            else
            {
                // Covers a call made after step 7 was put off: once step 6 is dismissed and the
                // key is still 0, the tip is shown.
                if (PlayerPrefs.GetInt(guide6Key, -1) != -1 && PlayerPrefs.GetInt(guide7Key, -1) == 0)
                {
                    step7.SetActive(true);
                }
            }
        }
    }
}
