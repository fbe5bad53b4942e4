/*
 * xUnit tests that drive DialogControl and ToastManager through the Game helper. Each test starts
 * the game on a data set it may edit first, triggers dialogs by taps or direct calls, and advances
 * simulated time with Game.run. It then checks shown texts, sprite names, visibility and the
 * printed log. Game.log returns only what was printed since its previous call and clears it, so a
 * bare Game.log() call throws away earlier output before the step under test.
 */
using System;
using UnityEngine;
using Xunit;

public class DialogTests
{
    [Fact]
    public void J11_cloud_speed_up_checks_then_flies_clocks_over_growing_lands()
    {
        // The edit sets cloudSecond to zero in the getHomeInfo answer before the game starts, and
        // the test then expects the cloud label to offer ten minutes off.
        Game.start(d => d["getHomeInfo"]["cloudSecond"] = 0);
        Assert.Equal("减10分钟", Game.text("Form_land/cloudTimeTv"));
        Game.tap("dialog showCloudSpeedDialog");
        // The logged call shows that the dialog hands the activity the minutes (10) and a second
        // figure of 3.
        Assert.Contains("activity: showCloudDialog(10, 3)", Game.log());
        Game.tap("Form_land onClickCloudSpeed");
        // Two tenths of a second after confirming, the cloud animation must be up, and two more
        // seconds let the clocks fly and finish.
        Game.run(0.2f);
        Assert.True(Game.shown("Form_land/cloudAnimObj"));
        Game.run(2);
        string log = Game.log();
        // Only the pumpkin land gets a flying clock reading -10 minutes and the cabbage land gets
        // none; the home info is then fetched again.
        Assert.Contains("南瓜/flyClock(Clone)/timeTv: text = -10<color=#FFFFFF>分钟</color>", log);
        Assert.DoesNotContain("白菜/flyClock", log);
        Assert.Contains("activity: getHomeInfo()", log);
    }

    [Fact]
    public void showCloudSpeedDialog_answers_cooldown_no_land_and_no_uses()
    {
        // Status 1 from checkCloud makes the first tap answer with the wait-a-moment message
        // instead of starting the speed-up.
        Game.start(d => d["checkCloud"]["status"] = 1);
        Game.tap("dialog showCloudSpeedDialog");
        Assert.Contains("text = 稍等片刻，云朵马上就来~", Game.log());
        // After four seconds the same tap is expected to give the no-land message instead.
        Game.run(4);
        Game.tap("dialog showCloudSpeedDialog");
        Assert.Contains("text = 没有土地可以加速，先去种植吧～", Game.log());
        // With no uses left, the out-of-uses message appears and no checkCloud call is logged, so
        // the count is tested before the activity is asked.
        Game.get<DialogControl>("dialog").CloudSpeedNum = 0;
        Game.tap("dialog showCloudSpeedDialog");
        string log = Game.log();
        Assert.Contains("text = 云朵加速已用完，明天再用吧~", log);
        Assert.DoesNotContain("checkCloud", log);
    }

    [Fact]
    public void J13_order_dialogs_show_the_crop_the_cash_and_the_level()
    {
        Game.start();
        DialogControl dialog = Game.get<DialogControl>("dialog");
        // Crop id 4 picks the fourth crop, the radish, which gives its name in the text and
        // LAND_LUO_BO as the sprite; 10 is the harvested count and "1" the cash shown as 1元.
        dialog.showOrderSuccess(4, 10, "1");
        Assert.True(Game.shown("dialog/order_success"));
        Assert.Equal("已收获 <color=#E85740>10</color> 个萝卜", Game.text("dialog/shouhuotv"));
        Assert.Equal("可兑换 <color=#E85740>1元</color> 微信红包", Game.text("dialog/duihuantv"));
        Assert.Equal("LAND_LUO_BO", Game.sprite("dialog/ordergoods/spriteCompent"));
        // At the default order level the close image stays hidden; the next test shows it
        // appearing with orderLevel 2.
        Assert.False(Game.shown("dialog/closeImg"));
        // Clears the log so that the next check sees only what the exchange tap printed.
        Game.log();
        Game.tap("dialog duihuanclick");
        Assert.False(Game.shown("dialog/order_success"));
        // The exchange tap hides the panel and passes crop id 4 and 1 to the activity.
        Assert.Contains("activity: duihuan(4, 1)", Game.log());

        // An amount of 2 shows as 2元 with a go-to-withdraw button, and closing then opens the
        // withdraw page through the activity.
        Game.tap("dialog showOrderReceiveDialog 2");
        Assert.True(Game.shown("dialog/orderReceiveDialog"));
        Assert.Equal("2<size=50>元</size>", Game.text("dialog/orderRedPackMoneyTv"));
        Assert.Equal("前往提现", Game.text("dialog/orderRedPackMoneyBtnTv"));
        Game.tap("dialog closeOrderReceiveDailog");
        Assert.False(Game.shown("dialog/orderReceiveDialog"));
        Assert.Contains("activity: gotoWithdrawPage(1)", Game.log());

        Game.tap("dialog showOrderFailDialog");
        Assert.True(Game.shown("dialog/order_fail"));
        Game.tap("dialog closeOrderFailDailog");
        Assert.False(Game.shown("dialog/order_fail"));
    }

    [Fact]
    public void Order_dialog_texts_for_each_crop_and_above_level_one()
    {
        Game.start(d =>
        {
            // Order level 2 and guideStatus 1 on the first land are the settings under which the
            // close image is expected to show.
            d["getListLandNew"]["orderLevel"] = 2;
            Game.land(d, 0)["guideStatus"] = 1;
        });
        DialogControl dialog = Game.get<DialogControl>("dialog");
        string[] crops = { "棵白菜", "个番茄", "个南瓜", "个萝卜", "个玉米", "个茄子", "个西瓜", "个葡萄", "个草莓" };
        // Ids 1 to 9 take crops[id - 1], while 0 and 10 are expected to fall back to cabbage; for
        // example, id 10 gives 棵白菜 with its own measure word.
        for (int id = 0; id <= 10; id++)
        {
            dialog.showOrderSuccess(id, 3, "0.5");
            Assert.Equal("已收获 <color=#E85740>3</color> " + crops[id >= 1 && id <= 9 ? id - 1 : 0], Game.text("dialog/shouhuotv"));
        }
        Assert.True(Game.shown("dialog/closeImg"));

        Game.log();
        // An amount of -1 is expected to show as 0 with the keep-it button. Closing then logs
        // click_withdraw_redPack_2, without the reward event or the withdraw page.
        Game.tap("dialog showOrderReceiveDialog -1");
        Assert.Equal("0<size=50>元</size>", Game.text("dialog/orderRedPackMoneyTv"));
        Assert.Equal("开心收下", Game.text("dialog/orderRedPackMoneyBtnTv"));
        Game.tap("dialog closeOrderReceiveDailog");
        string log = Game.log();
        Assert.DoesNotContain("show_reward_redPack", log);
        Assert.Contains("click_withdraw_redPack_2", log);
        Assert.DoesNotContain("gotoWithdrawPage", log);
    }

    [Fact]
    public void J20_dialog_panels_show_and_hide_with_the_backdrop()
    {
        // Without an activity each panel is drawn by the game itself, unlike the next test, where
        // showSeedNotEnough is handed to the activity.
        Game.start(activity: false);
        DialogControl dialog = Game.get<DialogControl>("dialog");
        // Each entry pairs an opener, its closer and the panel name; the shared backdrop dialog_bg
        // must appear and go with every panel.
        var pairs = new (Action show, Action close, string panel)[]
        {
            (dialog.showGetCoin, dialog.closeGetCoin, "get_coin"),
            (() => dialog.showGetJiasu(3, 2), dialog.closeGetJiasu, "jiasu"),
            (() => dialog.showUseSpeedWater(5), dialog.closeUseSpeedWater, "use_speed_water"),
            (dialog.showCoinNotEnough, dialog.closeCoinNotEnough, "coin_not_enough"),
            (() => dialog.showSeedNotEnough(3, 20, 2), dialog.closeSeedNotEnough, "seed_not_enough"),
            (dialog.showGetBox, dialog.closeGetBox, "get_box"),
        };
        foreach (var (show, close, panel) in pairs)
        {
            show();
            Game.run(0.1f);
            Assert.True(Game.shown("dialog/" + panel) && Game.shown("dialog/dialog_bg"), panel);
            if (panel == "seed_not_enough")
            {
                // Seed id 3 gives the pumpkin sprite and a price of 20, and the remaining-videos
                // line is expected to read 0 here.
                Assert.Equal("20", Game.text("dialog/videoBuySeedPriceTv"));
                Assert.Equal("每天晚上0点重置视频次数 (剩余0次)", Game.text("dialog/videoBuySeedNumTv"));
                Assert.Equal("NAN_GUA", Game.sprite("dialog/seedNoSprite/spriteCompent"));
            }
            close();
            Assert.False(Game.shown("dialog/" + panel) || Game.shown("dialog/dialog_bg"), panel);
        }
        // showUseSpeedWater(5) left the owned-count text at 5 after its panel closed.
        Assert.Equal("已拥有 <color=#FF9128>5</color>", Game.text("dialog/jiasujiNumTv"));
    }

    [Fact]
    public void Seed_short_goes_native_when_the_activity_answers_and_hides_the_count_below_zero()
    {
        Game.start();
        DialogControl dialog = Game.get<DialogControl>("dialog");
        // When the activity is present, the call goes to it as seedNotEnoughDialog and the game's
        // own panel stays hidden.
        dialog.showSeedNotEnough(3, 20, 2);
        Assert.Contains("activity: seedNotEnoughDialog(3, 20, 2)", Game.log());
        Assert.False(Game.shown("dialog/seed_not_enough"));
        // A count of -1 is not handed over. The panel is then opened by a tap and shows a price of
        // 10, the tomato for id 2 and an empty count line.
        dialog.showSeedNotEnough(2, 10, -1);
        Assert.DoesNotContain("seedNotEnoughDialog", Game.log());
        Game.tap("dialog/seed_not_enough SetActive true");
        Game.run(0.1f);
        Assert.Equal("10", Game.text("dialog/videoBuySeedPriceTv"));
        Assert.Equal("", Game.text("dialog/videoBuySeedNumTv"));
        Assert.Equal("FAN_QIE", Game.sprite("dialog/seedNoSprite/spriteCompent"));
    }

    [Fact]
    public void J21_toast_shows_fades_and_goes()
    {
        Game.start();
        // Run times add up: at 0.9 s the toast is fully opaque, at 1.5 s it is partway faded, and
        // by 2.1 s its object is gone.
        Game.get<ToastManager>("toast").CreatToast("你好");
        ToastHandler toast = Game.get<ToastHandler>("toast/toastItem(Clone)");
        Assert.Equal("你好", toast.text.text);
        Game.run(0.9f);
        Assert.Equal(1f, toast.image.color.a);
        Game.run(0.6f);
        Assert.InRange(toast.image.color.a, 0.1f, 0.9f);
        Game.run(0.6f);
        Assert.Null(Game.obj("toast/toastItem(Clone)"));
    }
}
