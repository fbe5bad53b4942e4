/*
 * Plays the farm plots through taps and checks overlays, sprites, labels and the activity calls
 * each action sends. Plots are addressed by crop name. The landData index is zero-based, and the
 * activity id is one higher: 白菜 is land 0 / id 1, 番茄 1 / 2, 南瓜 2 / 3, 萝卜 3 / 4, and 玉米 is land 4.
 * Default data gives one plot in each state.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LandTests
{
    [Fact]
    public void J4_each_land_shows_its_state_and_follows_a_sync()
    {
        // In the default data, 玉米 is unlocked, and 白菜 is unplanted on gold land. 番茄 waits for
        // unlock at price 5, 南瓜 is growing with 89 s left, and 萝卜 is ripe.
        Game.start();
        Assert.Contains("Form_land/玉米/LockLandUnPlant: alpha = 0", Game.log());
        Assert.Equal(1f, Game.alpha("白菜/LockLandUnPlant"));
        Assert.Equal("LAND_GOLD", Game.sprite("白菜/landTypeObj"));
        Assert.Equal("BAI_CAI", Game.sprite("白菜/floatCodeSpriteCompent"));
        Assert.Equal(1f, Game.alpha("番茄/WaitLockLand"));
        Assert.True(Game.shown("番茄/paiziImg"));
        Assert.Equal("解锁番茄", Game.text("番茄/unLockNameTv"));
        Assert.Equal("5", Game.text("番茄/unLockPriceTv"));
        Assert.Equal(1f, Game.alpha("南瓜/LockLandPlant"));
        Assert.Equal("00:01:29", Game.text("南瓜/LockLandPlant/fruitTimeTv"));
        Assert.Equal("JIA_SU_JI", Game.sprite("南瓜/floatCodeSpriteCompent"));
        Assert.Equal(1f, Game.alpha("萝卜/LockLandPlantReward"));
        Assert.Equal("JINBI", Game.sprite("萝卜/floatCodeSpriteCompent"));
        Assert.Equal(1f, Game.alpha("玉米/UnLockLand"));
        Assert.Equal(0f, Game.alpha("玉米/LockLandUnPlant"));

        // Replace rewrites every "status":0 in the canned land list to 3. A resume event then
        // makes the farm refetch with getListLandNew(2) and show 玉米 as ripe.
        Game.write("getListLandNew", System.IO.File.ReadAllText(System.IO.Path.Combine(Game.folder, "getListLandNew.json")).Replace("\"status\":0", "\"status\":3"));
        Game.tap("Form_land OnApplicationPause false");
        Game.run(1);
        Assert.Contains("activity: getListLandNew(2)", Game.log());
        Assert.Equal(1f, Game.alpha("玉米/LockLandPlantReward"));
        Assert.Equal("LAND_YELLOW", Game.sprite("草莓/landTypeObj"));

        // A land error shows the update-failure message.
        Game.tap("Form_land onError LandError");
        Assert.Contains("更新土地失败", Game.log());
    }

    [Fact]
    public void J5_harvest_through_the_activity_plays_the_harvest_then_refreshes()
    {
        Game.start();
        Game.log();
        // Tapping the ripe 萝卜 sends getUnlockLand(4, 3): id 4 and status 3. The harvest animation
        // plays only on that plot and hides after 1.6 s in total. Home info and orders are then
        // fetched again.
        Game.tap("Form_land/萝卜 onClickLanType");
        Assert.Contains("activity: getUnlockLand(4, 3)", Game.log());
        Game.run(0.2f);
        Assert.True(Game.shown("萝卜/showPlayGetGoods"));
        Assert.Equal("LAND_LUO_BO", Game.sprite("萝卜/showPlayGetGoods/spriteCompent"));
        Assert.Equal("10", Game.text("萝卜/showPlayGetGoods/getCoinNum"));
        Assert.False(Game.shown("白菜/showPlayGetGoods"));
        Game.run(1.4f);
        Assert.False(Game.shown("萝卜/showPlayGetGoods"));
        string log = Game.log();
        Assert.Contains("activity: getHomeInfo()", log);
        Assert.Contains("activity: getOrderData()", log);
    }

    [Fact]
    public void J6_accelerator_waters_the_growing_land_then_flies_the_clock()
    {
        // With the guide done, tapping the growing 南瓜 uses an accelerator. The watering plays only
        // there, then a clock flies showing -10 minutes.
        Game.start(d => d["getGuide"]["status"] = 1);
        Game.tap("Form_land/南瓜 onClickLanType");
        Assert.Contains("activity: getUseAccelerators(3)", Game.log());
        Game.run(0.2f);
        Assert.True(Game.shown("南瓜/showPlayWater"));
        Assert.False(Game.shown("白菜/showPlayWater"));
        Game.run(1.4f);
        Assert.False(Game.shown("南瓜/showPlayWater"));
        Assert.Contains("南瓜/flyClock(Clone)/timeTv: text = -10<color=#FFFFFF>分钟</color>", Game.log());
    }

    [Fact]
    public void J7_plant_harvest_and_unlock_change_the_land_and_sync_the_activity()
    {
        // Planting 白菜 moves it to status 2 and uses one seed, 3 down to 2. It syncs with
        // getUnlockLandNew(1, 2, …) and shows a 60-second countdown.
        Game.start(d => d["getHomeInfo"]["coins"] = 3);
        Game.log();
        Game.tap("Form_land/白菜/LockLandUnPlant onClickPlantFruit");
        Assert.Equal(2, Game.landData(0).status);
        Assert.Equal(2, Game.landData(0).seedNum);
        Assert.Contains("activity: getUnlockLandNew(1, 2, ", Game.log());
        Game.run(0.1f);
        Assert.Equal(1f, Game.alpha("白菜/LockLandPlant"));
        Assert.Equal("00:01:00", Game.text("白菜/LockLandPlant/fruitTimeTv"));

        // Harvesting 萝卜 returns it to status 1 with 3 fruits and syncs (4, 3, 0). The order at
        // index 1 then owns 3.
        Game.tap("Form_land/萝卜/LockLandPlantReward onClickRewardFruit");
        Assert.Equal(1, Game.landData(3).status);
        Assert.Equal(3, Game.landData(3).fruitNum);
        Assert.Contains("activity: getUnlockLandNew(4, 3, 0)", Game.log());
        Assert.Equal(3, Game.get<OrderControl>("OrderView").getOrderItem[1].ownNum);

        // The unlock price is red because 3 coins are below the price of 5. Unlocking still sets
        // status 1, syncs (2, 1, 0) and opens the unlock dialog.
        Assert.Equal(Color.red, Game.get<Text>("番茄/WaitLockLand/unLockPriceTv").color);
        Game.tap("Form_land/番茄/WaitLockLand onClickUnLockPlant");
        Assert.Equal(1, Game.landData(1).status);
        Assert.Contains("activity: getUnlockLandNew(2, 1, 0)", Game.log());
        Assert.True(Game.shown("dialog/jiesuodikuai"));

        // 番茄 has no seed, so planting asks the activity for seedNotEnoughDialog(2, 10, 3).
        Game.tap("Form_land/番茄/LockLandUnPlant onClickPlantFruit");
        Assert.Contains("activity: seedNotEnoughDialog(2, 10, 3)", Game.log());

        // updateNextLand 3 puts land 4 into status 4. Its unlock tap then asks for an ad video,
        // and 0.2 s later the land is status 1.
        Game.tap("Form_land updateNextLand 3");
        Assert.Equal(4, Game.landData(4).status);
        Game.tap("Form_land/玉米/WaitLockLand onClickUnLockPlant");
        Assert.Contains("activity: lookAdVideoUnLockLand()", Game.log());
        Game.run(0.2f);
        Assert.Equal(1, Game.landData(4).status);

        // Both updateLandList calls in this class pass 2 as the second argument, and the resulting
        // activity calls carry id 3.
        Game.tap("Form_land updateLandList -2 2 0");
        Assert.Contains("activity: getUseAcceleratorsSync(3)", Game.log());
    }

    [Fact]
    public void J8_buying_a_seed_for_the_tapped_land_pays_coins_and_syncs_its_worm_time()
    {
        // Land 1 is set unplanted, and getUnlockLand answers status 3, so tapping 番茄 opens the
        // seed dialog. The 茄子 price is red from the start.
        Game.start(d =>
        {
            d["getListLandNew"]["rate"] = 100;
            d["getUnlockLand"]["status"] = 3;
            Game.land(d, 1)["status"] = 1;
        });
        Assert.Contains("Form_land/茄子/WaitLockLand/unLockPriceTv: color = RGBA(1, 0, 0, 1)", Game.log());
        Game.tap("Form_land/番茄 onClickLanType");
        Assert.Contains("activity: seedNotEnoughDialog(2, 10, 2)", Game.log());
        // Buying a seed for the tapped land gives it 1 seed and takes 10 coins, 120 to 110, and
        // logs getBuySeed(2, 60). With 110 coins the 玉米 price turns white, while 茄子 stays red.
        Game.tap("Form_land onBuySeed");
        Assert.Equal(1, Game.landData(1).seedNum);
        Assert.Equal(110, CoinNumControl.GetIns().getMyCoin);
        Assert.Contains("activity: getBuySeed(2, 60)", Game.log());
        Assert.Equal(Color.white, Game.get<Text>("玉米/WaitLockLand/unLockPriceTv").color);
        Assert.Equal(Color.red, Game.get<Text>("茄子/WaitLockLand/unLockPriceTv").color);
    }

    [Fact]
    public void J9_a_seed_by_video_adds_a_seed_to_the_tapped_land_after_the_video()
    {
        // Same setup with rate 0. The video seed is sent as (2, 0), and after 0.1 s land 1 has 1
        // seed. The video count is then 2, and the land syncs (2, 2, 0).
        Game.start(d =>
        {
            d["getListLandNew"]["rate"] = 0;
            d["getUnlockLand"]["status"] = 3;
            Game.land(d, 1)["status"] = 1;
        });
        Game.tap("Form_land/番茄 onClickLanType");
        Game.log();
        Game.tap("Form_land onVideoSeedReceive");
        Assert.Contains("activity: getVideoSeedReceiveNew(2, 0)", Game.log());
        Game.run(0.1f);
        Assert.Equal(1, Game.landData(1).seedNum);
        Assert.Equal(2, CoinNumControl.GetIns().getSubSeedVideoNum);
        Assert.Contains("activity: getUnlockLandNew(2, 2, 0)", Game.log());
    }

    [Fact]
    public void J10_an_accelerator_by_video_shortens_the_tapped_land_s_countdown_down_to_zero()
    {
        // Status 0 from getUseAccelerators opens the accelerator dialog. A video accelerator cuts
        // 10 s, from 89 s to 79 s, and the bottle count reads 6.
        Game.start(d => d["getUseAccelerators"]["status"] = 0);
        Game.tap("Form_land/南瓜 onClickLanType");
        Assert.True(Game.shown("dialog/jiasu"));
        Game.tap("Form_land onVideoAcceleratorReceive");
        Assert.Contains("activity: getVideoAcceleratorsReceive(3)", Game.log());
        Assert.Equal("00:01:19", Game.text("南瓜/LockLandPlant/fruitTimeTv"));
        Assert.Equal(6, CoinNumControl.GetIns().getMyWaterBottle);

        // With 4 s left, cutting 10 s clamps the countdown at 0 instead of going to -6. The land
        // ripens about 1 s later, and no negative value is logged.
        Game.landData(2).countDownSecond = 4;
        Game.tap("Form_land onVideoAcceleratorReceive");
        Assert.Equal("00:00:00", Game.text("南瓜/LockLandPlant/fruitTimeTv"));
        Game.run(1.1f);
        Assert.Equal(3, Game.landData(2).status);
        Assert.DoesNotContain("-1", Game.log());

        // With no accelerator videos left, the tap ends in the out-of-videos toast.
        CoinNumControl.GetIns().getSubAcceleratorsVideoNum = 0;
        Game.tap("Form_land onVideoAcceleratorReceive");
        Game.run(0.1f);
        Assert.Contains("toast/toastItem(Clone)/text: text = 视频次数已用完，明天再来吧~", Game.log());
    }

    [Fact]
    public void J26_worm_chance_follows_the_land_list_and_asks_the_activity_to_clean()
    {
        // rate 100, videoRate 100, configNum 8 and stopConfigNum 0 make land 2 create a worm whose
        // removal needs an ad.
        Game.start(d =>
        {
            d["getListLandNew"]["rate"] = 100;
            d["getListLandNew"]["videoRate"] = 100;
            d["getListLandNew"]["stopConfigNum"] = 0;
            d["getListLandNew"]["configNum"] = 8;
        });
        LandListDataControl lands = LandListDataControl.GetIns();
        Assert.True(lands.isCreatWorm(2));
        Assert.True(lands.getKillWormIsShowAd(2));
        // With no land tapped, buying a seed targets land id 1 and logs 30. Planting then carries
        // 30 as the third sync argument.
        Game.tap("Form_land onBuySeed");
        Assert.Contains("activity: getBuySeed(1, 30)", Game.log());
        Game.tap("Form_land/白菜/LockLandUnPlant onClickPlantFruit");
        Assert.Contains("activity: getUnlockLandNew(1, 2, 30)", Game.log());
        Game.tap("Form_land updateLandList 5 2 0");
        Assert.Contains("activity: lookAdVideoCleanWorm(3, True)", Game.log());
    }
}
