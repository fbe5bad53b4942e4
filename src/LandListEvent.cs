/*
 * Forwards land actions from the game to the Android activity captured in Awake. updateLandList
 * turns zero-based positions into one-based ids and routes each action code to a Java method call.
 * Each call is wrapped in try/catch that only logs the failure. After a video unlock succeeds, a
 * broadcast delayed by one frame lets every land refresh.
 */
using System.Collections;
using UnityEngine;
using LitJson;
using UnityEngine.UI;

public class LandListEvent : MonoBehaviour
{

	AndroidJavaObject mainActivity;


	void Awake()
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		mainActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
	}


	public void onClickTest()
	{
	}

	/**同步土地数据 
	 * (1解锁地块 / 种植种子)
	 * (3收获果实)
	 * (4种植 带虫子时间)
	 * (5看视频清除虫子)
	 * (-2加速)
	 */
	public void updateLandList(int action, int id, int time)
	{
		// Action 4 is sent with type 2. Action 3 also updates the order view using the zero-based
		// id. Unknown codes, including 2, do nothing.
		switch (action)
		{
			case 1: syncServiceData(id + 1, 1, time);break;
			case 3:syncServiceData(id + 1, 3, time);
				GameObject.Find("OrderView").GetComponent<OrderControl>().editHomeList(id);
				break;
			case 4:syncServiceData(id + 1, 2, time);break;
			case 5:lookAdCleanWorm(id + 1);break;
			case -2:syncServiceAccelerateData(id + 1); break;
			default: break;
		}
	}


	/**解锁地块，收获水果，种植种子 同步服务器数据
	 **/
	private void syncServiceData(int id, int type, int time)
	{
		try
		{
			
			Debug.Log("同步解锁地块/种植种子/收获果实ID" + id + "TYPE" +type);
			mainActivity.Call("getUnlockLandNew", id, type,time);
		}
		catch (System.Exception exc)
		{
			Debug.Log("getUnlockLand ERROR" + exc.Message);
		}
	}


	private void syncServiceAccelerateData(int id)
	{
		try
		{
			Debug.Log("使用加速剂ID"+id);
			mainActivity.Call("getUseAcceleratorsSync", id);
		}
		catch (System.Exception exc)
		{
			Debug.Log("getUseAcceleratorsSync ERROR" + exc.Message);
		}
	}

	private void lookAdCleanWorm(int id)
	{
		try
		{
			// Converts back to the zero-based position under which saveKillWormIsShowAd stored the
			// decision.
			bool isAd = LandListDataControl.GetIns().getKillWormIsShowAd(id - 1);
			mainActivity.Call("lookAdVideoCleanWorm",id, isAd);
		}
		catch (System.Exception exc)
		{
			Debug.Log("lookAdVideoCleanWorm ERROR" + exc.Message);
		}
	}

	public void lookAdVideoUnlockLand()
	{
		try
		{
			mainActivity.Call("lookAdVideoUnLockLand");
		}
		catch (System.Exception exc)
		{
			Debug.Log("lookAdVideoUnlockLand ERROR" + exc.Message);
		}
	}

	//视频解锁地块成功
	public void lookAdVideoUnLockLandSuccess()
	{
		StartCoroutine(syncUI());
	}

	/// <summary>
	/// Waits one frame, then sends setUnLockLand to every object under this root. Objects without
	/// that method are skipped.
	/// </summary>
	IEnumerator syncUI()
	{
		yield return null;
		transform.root.BroadcastMessage("setUnLockLand", SendMessageOptions.DontRequireReceiver);
	}

}
