using UnityEngine;
using UnityEngine.UI;

public class LandShowControl : MonoBehaviour
{
    public GameObject UnLockLand;
    public GameObject WaitLockLand;
    public GameObject LockLandPlant;
    public GameObject LockLandPlantReward;
    public GameObject LockLandUnPlant;

    CanvasGroup m_CanvasGroup;

    Fruit_Time time;

    LandDataControl mLandData;

    LandEntity entity;

    void Start()
    {
        time = GetComponentInChildren<Fruit_Time>();
        mLandData = GetComponent<LandDataControl>();

        updateLand();
    }

    public void updateLand()
    {
        entity = mLandData.getMyLandEntity;
        if (entity != null)
        {
            landType(entity.status, entity);
        }
        else
        {
            landType(-1, null);
        }
    }

    public void updateLand2(LandEntity bean)
    {
        entity = bean;
        if (entity != null)
        {
            landType(entity.status, entity);
        }
        else
        {
            landType(-1, null);
        }
    }


    public void landType(int type, LandEntity en)
    {
        switch (type)
        {
            case 0:
                showLand(UnLockLand);
                dissmissLand(WaitLockLand);
                dissmissLand(LockLandPlant);
                dissmissLand(LockLandUnPlant);
                dissmissLand(LockLandPlantReward);
                break;
            case 1:
                showLand(LockLandUnPlant);
                dissmissLand(WaitLockLand);
                dissmissLand(LockLandPlant);
                dissmissLand(UnLockLand);
                dissmissLand(LockLandPlantReward);
                break;
            case 2:
                showLand(LockLandPlant);
                dissmissLand(LockLandPlantReward);
                dissmissLand(WaitLockLand);
                dissmissLand(UnLockLand);
                dissmissLand(LockLandUnPlant);
                if (time != null)
                {
                    time.initTime(en);
                }
                
                break;
            case 3:
                showLand(LockLandPlantReward);
                dissmissLand(LockLandPlant);
                dissmissLand(WaitLockLand);
                dissmissLand(UnLockLand);
                dissmissLand(LockLandUnPlant);
                break;
            case 4:
                showLand(WaitLockLand);
                dissmissLand(UnLockLand);
                dissmissLand(LockLandPlant);
                dissmissLand(LockLandUnPlant);
                dissmissLand(LockLandPlantReward);
                break;
            default:
                Debug.Log("没有地块数据");
                showLand(UnLockLand);
                dissmissLand(WaitLockLand);
                dissmissLand(LockLandPlant);
                dissmissLand(LockLandUnPlant);
                dissmissLand(LockLandPlantReward);
                break;
        }
    }

    void showLand(GameObject obj)
    {
        m_CanvasGroup = obj.GetComponent<CanvasGroup>();
        // 设为以下值时，显示
        m_CanvasGroup.alpha = 1;
        m_CanvasGroup.interactable = true;
        m_CanvasGroup.blocksRaycasts = true;
    }

    void dissmissLand(GameObject obj)
    {
        m_CanvasGroup = obj.GetComponent<CanvasGroup>();
        // 设为以下值时，隐藏
        m_CanvasGroup.alpha = 0;
        m_CanvasGroup.interactable = false;
        m_CanvasGroup.blocksRaycasts = false;
    }
}
