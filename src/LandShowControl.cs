/*
 * Shows exactly one of five land panels according to the land status. The entity is read from the
 * sibling LandDataControl, or passed in directly through updateLand2. Panels are toggled through
 * their CanvasGroup alpha, interactable and blocksRaycasts rather than deactivated, so every panel
 * needs a CanvasGroup and hidden panels stay active. For status 2 the child Fruit_Time timer is
 * also started from the entity.
 */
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
        // Both components must be fetched before the first updateLand, which reads mLandData.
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


    /// <summary>
    /// Status 0 shows UnLockLand, 1 LockLandUnPlant, 2 LockLandPlant, 3 LockLandPlantReward and 4
    /// WaitLockLand. Any other value, including the -1 used for a missing entity, logs and falls
    /// back to the status 0 layout. en is only read for status 2.
    /// </summary>
    public void landType(int type, LandEntity en)
    {
        switch (type)
        {
            case 0:
                showLand(UnLockLand);
                dismissLand(WaitLockLand);
                dismissLand(LockLandPlant);
                dismissLand(LockLandUnPlant);
                dismissLand(LockLandPlantReward);
                break;
            case 1:
                showLand(LockLandUnPlant);
                dismissLand(WaitLockLand);
                dismissLand(LockLandPlant);
                dismissLand(UnLockLand);
                dismissLand(LockLandPlantReward);
                break;
            case 2:
                showLand(LockLandPlant);
                dismissLand(LockLandPlantReward);
                dismissLand(WaitLockLand);
                dismissLand(UnLockLand);
                dismissLand(LockLandUnPlant);
                // Without a Fruit_Time child the panels still switch, but no countdown starts.
                if (time != null)
                {
                    time.initTime(en);
                }
                
                break;
            case 3:
                showLand(LockLandPlantReward);
                dismissLand(LockLandPlant);
                dismissLand(WaitLockLand);
                dismissLand(UnLockLand);
                dismissLand(LockLandUnPlant);
                break;
            case 4:
                showLand(WaitLockLand);
                dismissLand(UnLockLand);
                dismissLand(LockLandPlant);
                dismissLand(LockLandUnPlant);
                dismissLand(LockLandPlantReward);
                break;
            default:
                Debug.Log("没有地块数据");
                showLand(UnLockLand);
                dismissLand(WaitLockLand);
                dismissLand(LockLandPlant);
                dismissLand(LockLandUnPlant);
                dismissLand(LockLandPlantReward);
                break;
        }
    }

    void showLand(GameObject obj)
    {
        // m_CanvasGroup only holds the group of the panel currently being changed.
        m_CanvasGroup = obj.GetComponent<CanvasGroup>();
        // 设为以下值时，显示
        m_CanvasGroup.alpha = 1;
        m_CanvasGroup.interactable = true;
        m_CanvasGroup.blocksRaycasts = true;
    }

    void dismissLand(GameObject obj)
    {
        m_CanvasGroup = obj.GetComponent<CanvasGroup>();
        // 设为以下值时，隐藏
        m_CanvasGroup.alpha = 0;
        m_CanvasGroup.interactable = false;
        m_CanvasGroup.blocksRaycasts = false;
    }
}
