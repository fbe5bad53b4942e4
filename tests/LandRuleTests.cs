/*
 * Checks the rule methods of the land controllers directly. Tests set LandEntity fields or feed
 * JSON, call a method, and compare its return value and the changed fields. They also check the
 * shared totals kept in CoinNumControl and the flags kept in PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class LandRuleTests
{
    [Fact]
    public void LandDataControl_rules_on_each_status()
    {
        Game.start(d => d["getListLandNew"]["rate"] = 0);
        LandDataControl land = Game.get<LandDataControl>("Form_land/玉米");
        LandEntity entity = land.getMyLandEntity;
        // The table runs through status 0 to 4. Planting succeeds only on 1, reward only on 3, ad
        // unlock only on 4, and buying a seed on 1 to 3. Status is reset before each call because
        // a successful call moves it, for example planting moves 1 to 2.
        for (int status = 0; status <= 4; status++)
        {
            entity.status = status;
            entity.seedNum = 1;
            Assert.Equal(status == 1, land.setPlantFruitData(4));
            entity.status = status;
            Assert.Equal(status == 3, land.setRewardFruitData(4));
            entity.status = status;
            Assert.Equal(status == 4, land.setAdVideoLockLandData(4));
            entity.status = status;
            Assert.Equal(status >= 1 && status <= 3, land.buySeed(4));
        }
        // With no seed, planting fails even on status 1. With one seed it gives status 2, seedNum
        // 0 and a 600-second countdown.
        entity.status = 1;
        entity.seedNum = 0;
        Assert.False(land.setPlantFruitData(4));
        entity.seedNum = 1;
        Assert.True(land.setPlantFruitData(4));
        Assert.Equal((2, 0, 600), (entity.status, entity.seedNum, entity.countDownSecond));
        Assert.Equal(0, land.setCreatWormTime());

        // Rewarding a ripe land returns it to status 1 with fruitNum 2, and the fruit total
        // becomes 10. After 0.1 s the unplanted overlay is fully visible.
        entity.status = 3;
        Assert.True(land.setRewardFruitData(4));
        Assert.Equal((1, 2, 10), (entity.status, entity.fruitNum, CoinNumControl.GetIns().getMyAllFruit));
        Game.run(0.1f);
        Assert.Equal(1f, Game.alpha("玉米/LockLandUnPlant"));
    }

    [Fact]
    public void Growth_countdown_ripens_the_land()
    {
        // Land 2 gets a 2-second countdown. After 2 s of play it is status 3 (ripe), with the
        // reward overlay and the JINBI float sprite.
        Game.start(d => Game.land(d, 2)["countDownSecond"] = 2);
        Game.run(2);
        Assert.Equal(3, Game.landData(2).status);
        Assert.Equal(1f, Game.alpha("南瓜/LockLandPlantReward"));
        Assert.Equal("JINBI", Game.sprite("南瓜/floatCodeSpriteCompent"));
    }

    [Fact]
    public void FarmControl_answers_to_unlock_accelerator_buy_and_video_seed()
    {
        Game.start(d =>
        {
            d["getHomeInfo"]["coins"] = 3;
            d["getHomeInfo"]["subSeedVideoNum"] = 0;
        });
        FarmControl farm = Game.get<FarmControl>("Form_land");
        DialogControl dialog = Game.get<DialogControl>("dialog");
        // Each unlock status code has its own outcome. Status 2 opens coin_not_enough. Status 3
        // passes id, needCoin and videoNum to seedNotEnoughDialog. Status 1 with type 1 opens the
        // unlock dialog and refreshes home info, and type 2 also refreshes home info.
        farm.onUnLockLandSuccess(new StatusEntity { status = 2 });
        Assert.True(Game.shown("dialog/coin_not_enough"));
        dialog.closeCoinNotEnough();
        Game.log();
        farm.onUnLockLandSuccess(new StatusEntity { status = 3, id = 2, needCoin = 10, videoNum = 1 });
        Assert.Contains("activity: seedNotEnoughDialog(2, 10, 1)", Game.log());
        farm.onUnLockLandSuccess(new StatusEntity { status = 1, type = 1, id = 2 });
        Game.run(0.1f);
        Assert.True(Game.shown("dialog/jiesuodikuai"));
        Assert.Equal("恭喜解锁番茄", Game.text("dialog/jiesuodikuai/unLockDesc"));
        Assert.Contains("activity: getHomeInfo()", Game.log());
        farm.onUnLockLandSuccess(new StatusEntity { status = 1, type = 2, id = 2 });
        Assert.Contains("activity: getHomeInfo()", Game.log());
        dialog.closeJieSuoDiKuai();
        // For id 10 the dialog still opens, but isSuccess stays false and the description keeps
        // the text from the earlier unlock.
        farm.onUnLockLandSuccess(new StatusEntity { status = 1, type = 1, id = 10 });
        Game.run(0.1f);
        Assert.False(Game.get<UnLockShw>("dialog/jiesuodikuai").isSuccess);
        Assert.Equal("恭喜解锁番茄", Game.text("dialog/jiesuodikuai/unLockDesc"));
        dialog.closeJieSuoDiKuai();

        // Status 0 opens the accelerator dialog. It shows awardNum as "+3" and num as the
        // remaining video count.
        farm.onUseAcceleratorSuccess(new StatusEntity { status = 0, awardNum = 3, num = 2 });
        Assert.True(Game.shown("dialog/jiasu"));
        Assert.Equal("+3", Game.text("dialog/jiasuGetNumtv"));
        Assert.Equal("每天晚上0点重置视频次数 (剩余2次)", Game.text("dialog/jiasuNumTv"));
        dialog.closeGetJiasu();

        // With 3 coins, buying a seed opens coin_not_enough, leaves land 0 at 3 seeds and sends no
        // getBuySeed request.
        Game.tap("Form_land onBuySeed");
        Assert.True(Game.shown("dialog/coin_not_enough"));
        Assert.Equal(3, Game.landData(0).seedNum);
        Assert.DoesNotContain("getBuySeed", Game.log());

        // subSeedVideoNum 0 produces the out-of-videos toast, and no video request is made.
        Game.tap("Form_land onVideoSeedReceive");
        string log = Game.log();
        Assert.Contains("toast/toastItem(Clone)/text: text = 视频次数已用完，明天再来吧~", log);
        Assert.DoesNotContain("getVideoSeedReceiveNew", log);
    }

    [Fact]
    public void saveLandListJson_keeps_the_guide_flag_guide_five_and_fruit_total()
    {
        // saveLandListJson sums fruitNum over lands, 4 + 3 = 7. It takes 2 water bottles from
        // acceleratorsNum. guideStatus 0 sets the show-guide flag and leaves GUIDE_FIVE unset.
        Game.reset();
        LandListDataControl lands = LandListDataControl.GetIns();
        Assert.True(lands.saveLandListJson("{\"landList\":[{\"id\":1,\"guideStatus\":0,\"fruitNum\":4,\"acceleratorsNum\":2},{\"id\":2,\"status\":4,\"fruitNum\":3}]}"));
        Assert.True(lands.getIsShowGuide);
        Assert.False(PlayerPrefs.HasKey("GUIDE_FIVE"));
        Assert.Equal(7, CoinNumControl.GetIns().getMyAllFruit);
        Assert.Equal(2, CoinNumControl.GetIns().getMyWaterBottle);

        // With guideStatus 1, GUIDE_FIVE is stored as 1. The fruit total drops to 0 because no
        // land carries fruitNum.
        string guideDone = "{\"landList\":[{\"id\":1,\"guideStatus\":1},{\"id\":2,\"status\":1}]}";
        lands.saveLandListJson(guideDone);
        Assert.True(lands.getIsShowGuide);
        Assert.Equal(1, PlayerPrefs.GetInt("GUIDE_FIVE"));
        Assert.Equal(0, CoinNumControl.GetIns().getMyAllFruit);
        // Once cleared by hand, the guide flag stays false when the same JSON is saved again.
        lands.getIsShowGuide = false;
        lands.saveLandListJson(guideDone);
        Assert.False(lands.getIsShowGuide);
    }

    [Fact]
    public void Worms_wait_for_the_safe_fruit_count_and_the_stop_count()
    {
        Game.reset();
        LandListDataControl lands = LandListDataControl.GetIns();
        // rate 100 and configNum 6 are set with videoRate 0. With 5 fruits no worm is created, and
        // at 6 one is.
        lands.saveLandListJson("{\"landList\":[{\"id\":1,\"fruitNum\":5}],\"rate\":100,\"configNum\":6,\"stopConfigNum\":1,\"videoRate\":0}");
        Assert.False(lands.isCreatWorm(0));
        CoinNumControl.GetIns().getMyAllFruit = 6;
        Assert.True(lands.isCreatWorm(0));
        // The IS_AD_KILL_WORM0 key is absent after the first worm and set to 1 after the second.
        // With videoRate 0, killing a worm shows no ad.
        Assert.False(PlayerPrefs.HasKey("IS_AD_KILL_WORM0"));
        Assert.True(lands.isCreatWorm(0));
        Assert.Equal(1, PlayerPrefs.GetInt("IS_AD_KILL_WORM0"));
        Assert.False(lands.getKillWormIsShowAd(0));
    }
}
