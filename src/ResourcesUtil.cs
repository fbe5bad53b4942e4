/*
 * Maps item indices to Resources paths and display names through fixed arrays behind one lazily
 * created instance; the nine-entry arrays share one item order, so the same index selects the same
 * item in each.
 */
using UnityEngine;

public class ResourcesUtil
{
	private static ResourcesUtil instance;

	/// <summary>
	/// Creates the instance on the first call and returns that same object on every later call.
	/// </summary>
	public static ResourcesUtil getRes()
	{
		if (instance == null)
		{
			instance = new ResourcesUtil();
		}
		return instance;
	}

	/// <summary>
	/// The index is zero-based, and outside 0 to 8 this getter and the next three throw
	/// IndexOutOfRangeException.
	/// </summary>
	public string getFruitRes(int index)
	{
		return fruitPath[index];
	}

	public string getSeedRes(int index)
	{
		return fruit_SeedPath[index];
	}

	public string getUnLandRes(int index)
	{
		return unLockLandPath[index];
	}

	public string getName(int index)
	{
		return goodsName[index];
	}
	public string getLandRes(int index)
	{
		// An index at or past the end falls back to entry 0, so getLandRes(5) returns the first
		// land path, while a negative index still throws.
		if (index >= landPath.Length)
		{
			index = 0;
		}
		return landPath[index];
	}

	public string getChengshuRes(int index)
	{
		if (index >= fruit_ChengshuPath.Length)
		{
			index = 0;
		}
		return fruit_ChengshuPath[index];
	}
	/// <summary>
	/// Returns the same path as seed entry 8.
	/// </summary>
	public string getJiasujiRes()
	{
		return "Seed/caomei_seed";
	}
	public string getCoinRes()
	{
		return "Seed/BigCoin";
	}

	/// <summary>
	/// The display names follow the same order as the path arrays below.
	/// </summary>
	string[] goodsName = new string[9] { "白菜", "番茄", "南瓜", "萝卜", "玉米", "茄子", "西瓜", "葡萄", "草莓" };
	string[] fruitPath = new string[9] {
		"LandFruit/baicai_fruit",
		"LandFruit/fanqiei_fruit",
		"LandFruit/nangua_fruit",
		"LandFruit/luobo_fruit",
		"LandFruit/yumi_fruit",
		"LandFruit/qiezi_fruit",
		"LandFruit/xigua_fruit",
		"LandFruit/putao_fruit",
		"LandFruit/caomei_fruit"
	};
	string[] unLockLandPath = new string[9] {
		"JieSuoLand/baicai_land",
		"JieSuoLand/fanqie_land",
		"JieSuoLand/nangua_land",
		"JieSuoLand/luobo_land",
		"JieSuoLand/yumi_land",
		"JieSuoLand/qie_zi_land",
		"JieSuoLand/xigua_land",
		"JieSuoLand/putao_land",
		"JieSuoLand/caomei_land"
	};
	string[] fruit_ChengshuPath = new string[9] {
		"Chengshu/baicai_chengshu",
		"Chengshu/xihongshi_chengshu",
		"Chengshu/nangua_chengshu",
		"Chengshu/luobo_chengshu",
		"Chengshu/yumi_chengshu",
		"Chengshu/qiezi_chengshu",
		"Chengshu/xigua_chengshu",
		"Chengshu/putao_chengshu",
		"Chengshu/caomei_chengshu"
	};
    string[] fruit_SeedPath = new string[9] {
		"Seed/baicai_seed",
		"Seed/fanqie_seed",
		"Seed/nangua_seed",
		"Seed/luobo_seed",
		"Seed/yumi_seed",
		"Seed/qiezi_seed",
		"Seed/xigua_seed",
		"Seed/putao_seed",
		"Seed/caomei_seed"
	};
	string[] landPath = new string[3]
	{
		"Land/landGreed",
		"Land/landUnLand",
		"Land/landYellow"
	};
}
