/*
 * Keeps one shared copy of the farm's land configuration. A JSON document is parsed into up to
 * nine LandEntity slots plus worm, ad and timing settings, and the raw text is persisted in
 * PlayerPrefs. saveLandListJson is the single method that fills this state. getLandData and
 * getCloudTime call it lazily whenever their slot is still empty, using the embedded default JSON
 * or the last JSON passed in. The parse also pushes the total fruit count and the first land's
 * accelerator count into CoinNumControl, and may raise the guide flag. isCreatWorm and the worm-ad
 * methods use the parsed rates with a twenty-slot random draw and store a per-land ad decision in
 * PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class LandListDataControl
{
    string LAND_LIST_DATA_JSON = "LandListDataJson";

    /// <summary>
    /// Nine crop names in the same order as ids 1 to 9 of the embedded land JSON.
    /// </summary>
    string[] landNameList = {"白菜", "番茄", "南瓜", "萝卜", "玉米", "茄子","西瓜", "葡萄", "草莓"};
    string backUp = "{\"landList\":[{\"id\":1,\"name\":\"白菜\",\"unlockPrice\":0,\"seedPrice\":5,\"profit\":7,\"second\":60,\"countDownSecond\":0,\"status\":3,\"seedNum\":0,\"cloudSecond\":10,\"acceleratorsSecond\":5,\"guideStatus\":0,\"growList\":[{\"start\":1,\"countdown\":60},{\"start\":31,\"countdown\":120},{\"start\":41,\"countdown\":300},{\"start\":46,\"countdown\":480},{\"start\":51,\"countdown\":600},{\"start\":71,\"countdown\":720},{\"start\":81,\"countdown\":900},{\"start\":91,\"countdown\":1200},{\"start\":96,\"countdown\":1800}],\"fruitNum\":45,\"acceleratorsNum\":0},{\"id\":2,\"name\":\"番茄\",\"unlockPrice\":5,\"seedPrice\":10,\"profit\":15,\"second\":120,\"countDownSecond\":0,\"status\":1,\"seedNum\":0,\"cloudSecond\":10,\"acceleratorsSecond\":5,\"guideStatus\":0,\"growList\":[{\"start\":1,\"countdown\":120},{\"start\":31,\"countdown\":240},{\"start\":41,\"countdown\":360},{\"start\":46,\"countdown\":480},{\"start\":51,\"countdown\":600},{\"start\":71,\"countdown\":900},{\"start\":81,\"countdown\":1200},{\"start\":91,\"countdown\":1200},{\"start\":96,\"countdown\":1800}],\"fruitNum\":47,\"acceleratorsNum\":0},{\"id\":3,\"name\":\"南瓜\",\"unlockPrice\":10,\"seedPrice\":20,\"profit\":32,\"second\":240,\"countDownSecond\":0,\"status\":1,\"seedNum\":0,\"cloudSecond\":10,\"acceleratorsSecond\":5,\"guideStatus\":0,\"growList\":[{\"start\":1,\"countdown\":240},{\"start\":31,\"countdown\":360},{\"start\":41,\"countdown\":480},{\"start\":46,\"countdown\":600},{\"start\":51,\"countdown\":600},{\"start\":71,\"countdown\":720},{\"start\":81,\"countdown\":900},{\"start\":91,\"countdown\":1200},{\"start\":96,\"countdown\":1800}],\"fruitNum\":38,\"acceleratorsNum\":0},{\"id\":4,\"name\":\"萝卜\",\"unlockPrice\":50,\"seedPrice\":30,\"profit\":51,\"second\":480,\"countDownSecond\":0,\"status\":3,\"seedNum\":0,\"cloudSecond\":10,\"acceleratorsSecond\":5,\"guideStatus\":0,\"growList\":[{\"start\":1,\"countdown\":480},{\"start\":31,\"countdown\":480},{\"start\":41,\"countdown\":600},{\"start\":46,\"countdown\":600},{\"start\":51,\"countdown\":720},{\"start\":71,\"countdown\":900},{\"start\":81,\"countdown\":1200},{\"start\":91,\"countdown\":1500},{\"start\":96,\"countdown\":1800}],\"fruitNum\":34,\"acceleratorsNum\":0},{\"id\":5,\"name\":\"玉米\",\"unlockPrice\":100,\"seedPrice\":50,\"profit\":90,\"second\":600,\"countDownSecond\":0,\"status\":3,\"seedNum\":0,\"cloudSecond\":10,\"acceleratorsSecond\":5,\"guideStatus\":0,\"growList\":[{\"start\":1,\"countdown\":600},{\"start\":31,\"countdown\":720},{\"start\":41,\"countdown\":900},{\"start\":46,\"countdown\":1200},{\"start\":51,\"countdown\":1500},{\"start\":71,\"countdown\":1800},{\"start\":81,\"countdown\":2700},{\"start\":91,\"countdown\":3600},{\"start\":96,\"countdown\":7200}],\"fruitNum\":38,\"acceleratorsNum\":0},{\"id\":6,\"name\":\"茄子\",\"unlockPrice\":200,\"seedPrice\":80,\"profit\":144,\"second\":720,\"countDownSecond\":0,\"status\":3,\"seedNum\":0,\"cloudSecond\":10,\"acceleratorsSecond\":5,\"guideStatus\":0,\"growList\":[{\"start\":1,\"countdown\":720},{\"start\":31,\"countdown\":900},{\"start\":41,\"countdown\":1200},{\"start\":46,\"countdown\":1500},{\"start\":51,\"countdown\":1800},{\"start\":71,\"countdown\":2400},{\"start\":81,\"countdown\":3600},{\"start\":91,\"countdown\":7200},{\"start\":96,\"countdown\":10800}],\"fruitNum\":32,\"acceleratorsNum\":0},{\"id\":7,\"name\":\"西瓜\",\"unlockPrice\":300,\"seedPrice\":100,\"profit\":180,\"second\":900,\"countDownSecond\":0,\"status\":3,\"seedNum\":0,\"cloudSecond\":10,\"acceleratorsSecond\":5,\"guideStatus\":0,\"growList\":[{\"start\":1,\"countdown\":900},{\"start\":31,\"countdown\":1200},{\"start\":41,\"countdown\":1500},{\"start\":46,\"countdown\":1800},{\"start\":51,\"countdown\":2400},{\"start\":71,\"countdown\":3600},{\"start\":81,\"countdown\":5400},{\"start\":91,\"countdown\":7200},{\"start\":96,\"countdown\":10800}],\"fruitNum\":20,\"acceleratorsNum\":0},{\"id\":8,\"name\":\"葡萄\",\"unlockPrice\":500,\"seedPrice\":200,\"profit\":360,\"second\":1200,\"countDownSecond\":0,\"status\":3,\"seedNum\":0,\"cloudSecond\":10,\"acceleratorsSecond\":5,\"guideStatus\":0,\"growList\":[{\"start\":1,\"countdown\":1200},{\"start\":31,\"countdown\":1500},{\"start\":41,\"countdown\":1800},{\"start\":46,\"countdown\":2400},{\"start\":51,\"countdown\":3600},{\"start\":71,\"countdown\":5400},{\"start\":81,\"countdown\":7200},{\"start\":91,\"countdown\":10800},{\"start\":96,\"countdown\":14400}],\"fruitNum\":18,\"acceleratorsNum\":0},{\"id\":9,\"name\":\"草莓\",\"unlockPrice\":1000,\"seedPrice\":300,\"profit\":540,\"second\":1500,\"countDownSecond\":0,\"status\":3,\"seedNum\":0,\"cloudSecond\":10,\"acceleratorsSecond\":5,\"guideStatus\":0,\"growList\":[{\"start\":1,\"countdown\":1500},{\"start\":31,\"countdown\":1800},{\"start\":41,\"countdown\":2400},{\"start\":46,\"countdown\":3600},{\"start\":51,\"countdown\":5400},{\"start\":71,\"countdown\":7200},{\"start\":81,\"countdown\":10800},{\"start\":91,\"countdown\":14400},{\"start\":96,\"countdown\":21600}],\"fruitNum\":16,\"acceleratorsNum\":0}]}";
    /// <summary>
    /// Default land JSON. saveLandListJson overwrites this field with every JSON it receives, so
    /// once real data has arrived the getters' lazy fallback reparses the most recent text rather
    /// than this literal. In this default, land id 1 has status 1, id 2 has status 4 and ids 3 to 9
    /// have status 0.
    /// </summary>
    string landListJson = "{\"landList\":[{\"id\":1,\"name\":\"白菜\",\"unlockPrice\":0,\"seedPrice\":5,\"profit\":7,\"second\":60,\"countDownSecond\":0,\"status\":1,\"seedNum\":3,\"cloudSecond\":10,\"acceleratorsSecond\":10,\"guideStatus\":0,\"growList\":[{\"start\":1,\"countdown\":60},{\"start\":31,\"countdown\":120},{\"start\":41,\"countdown\":300},{\"start\":46,\"countdown\":480},{\"start\":51,\"countdown\":600},{\"start\":71,\"countdown\":720},{\"start\":81,\"countdown\":840},{\"start\":91,\"countdown\":960},{\"start\":96,\"countdown\":1200},{\"start\":141,\"countdown\":1800},{\"start\":146,\"countdown\":2400}],\"fruitNum\":0,\"acceleratorsNum\":5},{\"id\":2,\"name\":\"番茄\",\"unlockPrice\":5,\"seedPrice\":10,\"profit\":15,\"second\":120,\"countDownSecond\":0,\"status\":4,\"seedNum\":3,\"cloudSecond\":10,\"acceleratorsSecond\":10,\"guideStatus\":0,\"growList\":[{\"start\":1,\"countdown\":120},{\"start\":31,\"countdown\":240},{\"start\":41,\"countdown\":360},{\"start\":46,\"countdown\":480},{\"start\":51,\"countdown\":600},{\"start\":71,\"countdown\":720},{\"start\":81,\"countdown\":900},{\"start\":91,\"countdown\":1080},{\"start\":96,\"countdown\":1200},{\"start\":141,\"countdown\":2400},{\"start\":146,\"countdown\":3600}],\"fruitNum\":0,\"acceleratorsNum\":5},{\"id\":3,\"name\":\"南瓜\",\"unlockPrice\":10,\"seedPrice\":20,\"profit\":32,\"second\":240,\"countDownSecond\":0,\"status\":0,\"seedNum\":0,\"cloudSecond\":10,\"acceleratorsSecond\":10,\"guideStatus\":0,\"growList\":[{\"start\":1,\"countdown\":240},{\"start\":31,\"countdown\":360},{\"start\":41,\"countdown\":480},{\"start\":46,\"countdown\":600},{\"start\":51,\"countdown\":600},{\"start\":71,\"countdown\":720},{\"start\":81,\"countdown\":900},{\"start\":91,\"countdown\":1200},{\"start\":96,\"countdown\":1500},{\"start\":141,\"countdown\":1800},{\"start\":146,\"countdown\":2400}],\"fruitNum\":0,\"acceleratorsNum\":5},{\"id\":4,\"name\":\"萝卜\",\"unlockPrice\":50,\"seedPrice\":30,\"profit\":51,\"second\":480,\"countDownSecond\":0,\"status\":0,\"seedNum\":0,\"cloudSecond\":10,\"acceleratorsSecond\":10,\"guideStatus\":0,\"growList\":[{\"start\":1,\"countdown\":480},{\"start\":31,\"countdown\":480},{\"start\":41,\"countdown\":600},{\"start\":46,\"countdown\":600},{\"start\":51,\"countdown\":600},{\"start\":71,\"countdown\":900},{\"start\":81,\"countdown\":1200},{\"start\":91,\"countdown\":1500},{\"start\":96,\"countdown\":1500},{\"start\":141,\"countdown\":1800},{\"start\":146,\"countdown\":2400}],\"fruitNum\":0,\"acceleratorsNum\":5},{\"id\":5,\"name\":\"玉米\",\"unlockPrice\":100,\"seedPrice\":50,\"profit\":90,\"second\":600,\"countDownSecond\":0,\"status\":0,\"seedNum\":0,\"cloudSecond\":10,\"acceleratorsSecond\":10,\"guideStatus\":0,\"growList\":[{\"start\":1,\"countdown\":600},{\"start\":31,\"countdown\":720},{\"start\":41,\"countdown\":900},{\"start\":46,\"countdown\":1200},{\"start\":51,\"countdown\":1500},{\"start\":71,\"countdown\":1800},{\"start\":81,\"countdown\":2400},{\"start\":91,\"countdown\":3000},{\"start\":96,\"countdown\":4500},{\"start\":141,\"countdown\":4500},{\"start\":146,\"countdown\":4500}],\"fruitNum\":0,\"acceleratorsNum\":5},{\"id\":6,\"name\":\"茄子\",\"unlockPrice\":200,\"seedPrice\":80,\"profit\":144,\"second\":720,\"countDownSecond\":0,\"status\":0,\"seedNum\":0,\"cloudSecond\":10,\"acceleratorsSecond\":10,\"guideStatus\":0,\"growList\":[{\"start\":1,\"countdown\":720},{\"start\":31,\"countdown\":900},{\"start\":41,\"countdown\":1200},{\"start\":46,\"countdown\":1500},{\"start\":51,\"countdown\":1800},{\"start\":71,\"countdown\":2100},{\"start\":81,\"countdown\":2700},{\"start\":91,\"countdown\":3600},{\"start\":96,\"countdown\":5400},{\"start\":141,\"countdown\":5400},{\"start\":146,\"countdown\":5400}],\"fruitNum\":0,\"acceleratorsNum\":5},{\"id\":7,\"name\":\"西瓜\",\"unlockPrice\":300,\"seedPrice\":100,\"profit\":180,\"second\":900,\"countDownSecond\":0,\"status\":0,\"seedNum\":0,\"cloudSecond\":10,\"acceleratorsSecond\":10,\"guideStatus\":0,\"growList\":[{\"start\":1,\"countdown\":900},{\"start\":31,\"countdown\":1200},{\"start\":41,\"countdown\":1500},{\"start\":46,\"countdown\":1800},{\"start\":51,\"countdown\":2100},{\"start\":71,\"countdown\":2400},{\"start\":81,\"countdown\":3000},{\"start\":91,\"countdown\":3600},{\"start\":96,\"countdown\":7200},{\"start\":141,\"countdown\":7200},{\"start\":146,\"countdown\":7200}],\"fruitNum\":0,\"acceleratorsNum\":5},{\"id\":8,\"name\":\"葡萄\",\"unlockPrice\":500,\"seedPrice\":200,\"profit\":360,\"second\":1200,\"countDownSecond\":0,\"status\":0,\"seedNum\":0,\"cloudSecond\":10,\"acceleratorsSecond\":10,\"guideStatus\":0,\"growList\":[{\"start\":1,\"countdown\":1200},{\"start\":31,\"countdown\":1500},{\"start\":41,\"countdown\":1800},{\"start\":46,\"countdown\":2100},{\"start\":51,\"countdown\":2400},{\"start\":71,\"countdown\":2700},{\"start\":81,\"countdown\":3600},{\"start\":91,\"countdown\":4500},{\"start\":96,\"countdown\":7200},{\"start\":141,\"countdown\":7200},{\"start\":146,\"countdown\":7200}],\"fruitNum\":0,\"acceleratorsNum\":5},{\"id\":9,\"name\":\"草莓\",\"unlockPrice\":1000,\"seedPrice\":300,\"profit\":540,\"second\":1500,\"countDownSecond\":0,\"status\":0,\"seedNum\":0,\"cloudSecond\":10,\"acceleratorsSecond\":10,\"guideStatus\":0,\"growList\":[{\"start\":1,\"countdown\":1500},{\"start\":31,\"countdown\":1800},{\"start\":41,\"countdown\":2100},{\"start\":46,\"countdown\":2400},{\"start\":51,\"countdown\":2700},{\"start\":71,\"countdown\":3600},{\"start\":81,\"countdown\":4500},{\"start\":91,\"countdown\":5400},{\"start\":96,\"countdown\":7200},{\"start\":141,\"countdown\":7200},{\"start\":146,\"countdown\":7200}],\"fruitNum\":0,\"acceleratorsNum\":5}]}";
        
    /// <summary>
    /// Nine slots indexed by zero-based land position. A slot stays null until a parsed JSON
    /// supplies that entry, and a null slot triggers the lazy parse in the getters.
    /// </summary>
    LandEntity[] landDataList = new LandEntity[9];

    private bool isShowGuide;
    /// <summary>
    /// wormRate and videoAdRate are percentages that isHitProbability reads in steps of five, so a
    /// value below 5 never hits.
    /// </summary>
    private int wormRate;
    private int videoAdRate;
    /// <summary>
    /// Minimum total fruit count before isCreatWorm rolls for a worm at all.
    /// </summary>
    private int safetyFruitNum;
    private float mTimeRate;
    /// <summary>
    /// mStopWormNum is the worm count past which each new worm also triggers an ad roll.
    /// mCurrentWormNum is raised in memory by isCreatWorm and reset by the next parse.
    /// </summary>
    private int mStopWormNum;
    private int mCurrentWormNum;
    private int orderLevel;
    private static LandListDataControl instance;

    /// <summary>
    /// Creates the instance on first call. Every caller then shares the same land slots, rates and
    /// worm counter.
    /// </summary>
    public static LandListDataControl GetIns()
    {
        if (instance == null)
        {
            instance = new LandListDataControl();
        }

        return instance;
    }

    private string xiaoManGifPath;

    public string getGifPath()
    {
        return xiaoManGifPath;
    }

    public void setGifPath(string path)
    {
        xiaoManGifPath = path;
        Debug.Log("GIF" + xiaoManGifPath);
    }

    /// <summary>
    /// Parses json, copies its settings and lands into this instance, pushes derived totals into
    /// CoinNumControl and stores the raw text under LAND_LIST_DATA_JSON. The return value only
    /// reports whether that key exists, so it is true after any earlier successful save even when
    /// this json parsed to null. The JSON must hold at least one land, because the first land is
    /// read unconditionally, and no more than nine, the size of landDataList.
    /// </summary>
    public bool saveLandListJson(string json)
    {
        // Stored before parsing, so if a slot stays empty the getters' fallback retries this same
        // text.
        landListJson = json;
        LandListEntity manageBean = JsonUtility.FromJson<LandListEntity>(json);

        if (manageBean != null)
        {
            this.wormRate = manageBean.rate;
            this.videoAdRate = manageBean.videoRate;
            this.safetyFruitNum = manageBean.configNum;
            this.mTimeRate = manageBean.timeRate;
            this.mStopWormNum = manageBean.stopConfigNum;
            this.mCurrentWormNum = manageBean.currentWormNum;
            this.orderLevel = manageBean.orderLevel;

            // A null path keeps the previous value, so a JSON without this field does not clear a
            // path set through setGifPath.
            if (manageBean.xiaoManPath != null)
            {
                xiaoManGifPath = manageBean.xiaoManPath;
            }
            Debug.Log("初始化");
            
            // Total across all lands. For example, lands holding 4, 0 and 6 fruit give 10, which
            // becomes CoinNumControl's fruit total.
            int currentAllFruit = 0;

            for (int i = 0; i < manageBean.landList.Length; i++)
            {
                // Slot i takes entry i, so list order rather than each entry's id decides the
                // position. Slots beyond the list length keep their old entities.
                landDataList[i] = manageBean.landList[i];

                currentAllFruit += manageBean.landList[i].fruitNum;
                
                // Land id 2 in any status other than 4 sets GUIDE_FIVE. In the default JSON that
                // land has status 4, so the key is left alone. Nothing here ever clears it.
                if (manageBean.landList[i].id == 2 && manageBean.landList[i].status != 4)
                {
                    //如果已经种下番茄则关闭引导
                    PlayerPrefs.SetInt("GUIDE_FIVE", 1);
                }
            }

            CoinNumControl.GetIns().getMyAllFruit = currentAllFruit;
            // The accelerator count comes from the first land only; other lands' acceleratorsNum
            // values are not read.
            CoinNumControl.GetIns().getMyWaterBottle = manageBean.landList[0].acceleratorsNum;

            // The flag can only be raised here. Once it is true this block is skipped, and the
            // inner else runs only while it is already false. A first land with guideStatus 0
            // turns it on.
            if (!getIsShowGuide)
            {
                if (landDataList[0] != null)
                {   
                    if (landDataList[0].guideStatus == 0)
                    {
                        getIsShowGuide = true;
                
                    }else
                    {
                        getIsShowGuide = false;
                    }
                }
            }

            // Persisted only when parsing produced an object.
            PlayerPrefs.SetString(LAND_LIST_DATA_JSON, json);
        }


        return PlayerPrefs.HasKey(LAND_LIST_DATA_JSON);

    }

    /// <summary>
    /// position must be 0 to 8. An empty slot causes the current landListJson to be parsed once.
    /// The result can still be null when that JSON has fewer than position + 1 entries.
    /// </summary>
    public LandEntity getLandData(int position)
    {
        if (landDataList[position] == null)
        {
            saveLandListJson(landListJson);
        }
        return landDataList[position];
    }

    /// <summary>
    /// The cloud duration comes from the first land only. The method returns 10 when even a fresh
    /// parse leaves that slot empty.
    /// </summary>
    public int getCloudTime()
    {
        if (landDataList[0] == null)
        {
            saveLandListJson(landListJson);
        }

        if (landDataList[0] == null)
        {
            return 10;
        }
        
        return landDataList[0].cloudSecond;
    }

    /// <summary>
    /// saveLandListJson only raises this flag; other code can set it either way through this
    /// setter.
    /// </summary>
    public bool getIsShowGuide
    {
        get { return isShowGuide; }
        set { isShowGuide = value; }
    }

    public float getTimeRate
    {
        get { return mTimeRate; }
    }

    public int getOrderLevel
    {
        get { return orderLevel; }
    }

    /// <summary>
    /// Rolls for a worm only once the player's total fruit reaches safetyFruitNum; below that it
    /// returns false. Each hit increments mCurrentWormNum, and once that count exceeds mStopWormNum
    /// every further hit also rolls the ad decision for this land. Example: with mStopWormNum 3 and
    /// mCurrentWormNum 3, a hit raises the count to 4 and calls saveKillWormIsShowAd(position).
    /// </summary>
    public bool isCreatWorm(int position)
    {
        bool isWorm = false;

        if (CoinNumControl.GetIns().getMyAllFruit >= safetyFruitNum)
        {
            isWorm = isHitProbability(wormRate);
        }
        if (isWorm == true)
        {
            mCurrentWormNum++;
            if (mCurrentWormNum > mStopWormNum)
            {
                saveKillWormIsShowAd(position);
            }
        }
        return isWorm;

    }
    
    
    /// <summary>
    /// Turns a percentage into a draw over twenty equally likely slots, the first probabilityNum /
    /// 5 of which are true. For 30, six slots are true, a 30% chance. For 37, integer division
    /// gives seven slots, 35%. Zero or negative values never hit and 100 always hits. Values of 105
    /// or more need more than twenty slots, so the fill loop throws.
    /// </summary>
    private bool isHitProbability(int probabilityNum)
    {
        int trueNum = probabilityNum / 5;
        bool[] temp_Arr = new bool[20];
        for (int i = 0; i < trueNum; i++)
            temp_Arr[i] = true;
        // Random.Range with int arguments excludes the upper bound, so the index is 0 to 19.
        return temp_Arr[Random.Range(0, temp_Arr.Length)];
    }


    /// <summary>
    /// Stores the ad decision under IS_AD_KILL_WORM plus the zero-based position: 0 when the
    /// videoAdRate roll hits, 1 otherwise.
    /// </summary>
    public void saveKillWormIsShowAd(int position)
    {
        bool isShowAd = isHitProbability(videoAdRate);
        if (isShowAd)
        {
            PlayerPrefs.SetInt("IS_AD_KILL_WORM" + position, 0);
        }else
        {
            PlayerPrefs.SetInt("IS_AD_KILL_WORM" + position, 1);
        }
    }

    /// <summary>
    /// Reads the flag written by saveKillWormIsShowAd. A land with no stored decision defaults to
    /// 1, so the answer is false until a roll has stored 0.
    /// </summary>
    public bool getKillWormIsShowAd(int position)
    {
        return PlayerPrefs.GetInt("IS_AD_KILL_WORM" + position, 1) == 0;
        
    }
    

}
