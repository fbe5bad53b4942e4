/*
 * Drives the home screen end to end through the Game harness. Each test starts a game, and an
 * optional callback edits the canned response data before start. It then taps named handlers,
 * advances time with Game.run, and checks the log, which objects are shown, and label texts. A
 * bare Game.log() call placed before a tap sets earlier entries aside, so the next assertion reads
 * only what that tap produced.
 */
using System;
using UnityEngine;
using Xunit;

public class HomeTests
{
    [Fact]
    public void J17_fly_box_flies_after_the_guide_and_its_dialog_asks_for_the_video()
    {
        Game.start(d =>
        {
            Game.land(d, 0)["guideStatus"] = 1;
            d["getGuide"]["status"] = 1;
        });
        Assert.DoesNotContain("fly_box", Game.log());
        // The box cycles on a timer. It starts at 2.5 s, stops at 4.5 s (2.5 + 2) and starts again
        // at 7.5 s (4.5 + 3).
        Game.run(2.5f);
        Assert.Contains("fly_box: Play = startFlyBoxAnimation", Game.log());
        Game.run(2);
        Assert.Contains("fly_box: Play = stopFlyBoxAnimation", Game.log());
        Game.run(3);
        Assert.Contains("fly_box: Play = startFlyBoxAnimation", Game.log());

        Game.tap("GameManager openFlyBox");
        Assert.True(Game.shown("dialog/get_box"));
        // The remaining count of 2 in this label comes from the default home data.
        Assert.Equal("每天晚上0点重置视频次数 (剩余2次)", Game.text("dialog/boxnum"));
        Game.tap("GameManager onclickAdFlyBox");
        Assert.Contains("activity: adFlyBox()", Game.log());
        Assert.False(Game.shown("dialog/get_box"));
        // Forcing getBoxNum to 0 simulates used-up daily videos. The same tap then only shows the
        // toast, and adFlyBox is not requested.
        Game.get<TitleControl>("TitleView").getBoxNum = 0;
        Game.tap("GameManager onclickAdFlyBox");
        string log = Game.log();
        Assert.Contains("text = 视频次数已用完，明天再来吧~", log);
        Assert.DoesNotContain("adFlyBox", log);
    }

    [Fact]
    public void J18_home_entries_ask_their_activity_pages()
    {
        Game.start();
        // Each pair is a harness tap command and the activity call it must log. The last three go
        // through the dialog object instead of GameManager.
        var entries = new (string tap, string call)[]
        {
            ("GameManager onclickHeadImg", "onclickHead()"),
            ("GameManager onClickGotoXiaoMan", "gotoXiaoManActivity()"),
            ("GameManager onClickWithDraw 1", "gotoWithdrawPage(1)"),
            ("GameManager onClickRanklist", "ranklistClick()"),
            ("GameManager onClickEveryDayWelfare", "oneveryDayWelfareClick()"),
            ("GameManager onClickPuzzle", "onPuzzleClick()"),
            ("GameManager onClickMonopoly", "onMonopolyClick()"),
            ("GameManager onClickClockInMakeMoney", "clockInMakeMoney()"),
            ("GameManager onClickCashExchange", "cashExchange()"),
            ("GameManager onClickShowOrderList", "jumpOrderDialog()"),
            ("GameManager onClickLuckyTurntable", "luckyTurntable()"),
            ("GameManager onClickGetSpeedWater", "getSpeedWater()"),
            ("GameManager onClickGetCoin", "getCoin()"),
            ("GameManager onClickAdRedPackPlan", "adRedPackPlan()"),
            ("dialog closeCoinNotEnoughJump", "oneveryDayWelfareClick()"),
            ("dialog closeCoinJumpToTask", "getCoin()"),
            ("dialog showRedPackPlan", "GameEvent(show_chaihongbao_dialog, 展示拆红包弹窗)"),
        };
        // The log is drained before every tap, so each Contains check sees only the call made by
        // that entry.
        foreach (var (tap, call) in entries)
        {
            Game.log();
            Game.tap(tap);
            Assert.Contains("activity: " + call, Game.log());
        }
        // The showRedPackPlan entry leaves the redPackPlan dialog open. After the loop, the guide
        // flag is cleared and GUIDE_SEVEN is stored as 1. A second cash-exchange tap then also
        // logs the click_duihuan_cash event.
        Assert.True(Game.shown("dialog/redPackPlan"));
        Assert.False(LandListDataControl.GetIns().getIsShowGuide);
        Assert.Equal(1, PlayerPrefs.GetInt("GUIDE_SEVEN"));
        Game.tap("GameManager onClickCashExchange");
        Assert.Contains("activity: GameEvent(click_duihuan_cash, 兑换现金入口点击)", Game.log());
    }

    [Fact]
    public void J19_puzzle_cards_show_the_total_and_a_granted_card_flies()
    {
        // With the guide done on land 0, the puzzle count starts at 3, and getCard raises it to 4.
        // After 0.1 s the floating card is shown.
        Game.start(d => Game.land(d, 0)["guideStatus"] = 1);
        Assert.Equal("3", Game.text("GameManager/tv_puzzle_num"));
        Game.tap("GameManager getCard 5");
        Assert.Contains("activity: addCard()", Game.log());
        Assert.Equal("4", Game.text("GameManager/tv_puzzle_num"));
        Game.run(0.1f);
        Assert.True(Game.shown("Form_land/floatpuzzle"));

        // A restart with default data leaves the guide undone, and the same getCard tap shows no
        // floating card.
        Game.start();
        Game.tap("GameManager getCard 5");
        Game.run(0.1f);
        Assert.False(Game.shown("Form_land/floatpuzzle"));
    }
}
