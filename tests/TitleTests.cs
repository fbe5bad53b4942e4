/*
 * Checks the title bar. It covers labels filled from home info, the cloud-speed countdown, the
 * empty-data case, and the music setting, which persists across a scene reload.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TitleTests
{
    [Fact]
    public void J2_title_bar_shows_home_info_and_counts_the_cloud_down()
    {
        // Default home info gives 120 coins, 2 clock-ins still needed, 4 draws and a cloud speed
        // of 3.
        Game.start();
        Assert.Equal("120", Game.text("TitleView/coinNumTv"));
        Assert.Equal("差2次", Game.text("TitleView/subClockNumTv"));
        Assert.Equal("4", Game.text("TitleView/lotteryTv"));
        Assert.Equal(3, Game.get<DialogControl>("dialog").CloudSpeedNum);
        Assert.Equal("120", Game.text("TitleView/TitleCoinShow/coinNumTv"));
        Assert.True(Game.shown("TitleView/redPackNumOBJ"));
        Assert.Equal("1次", Game.text("TitleView/redPackNumOBJ/textNumTv"));
        Assert.Equal("avatar.png", Game.get<RawImage>("TitleView/image").texture.name);
        // The cloud countdown starts at 3 s. At 0 its background is still shown, and it hides one
        // second later.
        Assert.Equal("00:00:03", Game.text("TitleView/cloudSpeedTimeTv"));
        Assert.True(Game.shown("TitleView/timeBg"));
        Game.run(3);
        Assert.Equal("00:00:00", Game.text("TitleView/cloudSpeedTimeTv"));
        Assert.True(Game.shown("TitleView/timeBg"));
        Game.run(1);
        Assert.False(Game.shown("TitleView/timeBg"));
    }

    [Fact]
    public void TitleControl_labels_for_done_clock_in_no_red_pack_no_cooldown_and_errors()
    {
        // subClockNum 0 shows 已打卡. plantBoxNum 0 swaps in the OK red-pack object. cloudSecond 0
        // leaves the timer hidden with CloudSpeedTime 0.
        Game.start(d =>
        {
            d["getHomeInfo"]["subClockNum"] = 0;
            d["getHomeInfo"]["plantBoxNum"] = 0;
            d["getHomeInfo"]["cloudSecond"] = 0;
        });
        Assert.Equal("已打卡", Game.text("TitleView/subClockNumTv"));
        Assert.True(Game.shown("TitleView/redPackNumOBJOK"));
        Assert.False(Game.shown("TitleView/redPackNumOBJ"));
        Assert.False(Game.shown("TitleView/timeBg"));
        Assert.Equal(0, Game.get<TitleControl>("TitleView").CloudSpeedTime);

        // Deleting the canned getHomeInfo response and refetching sets the coin and clock labels
        // to "0".
        File.Delete(Path.Combine(Game.folder, "getHomeInfo.json"));
        Game.tap("TitleView getHomeInfo");
        Assert.Equal("0", Game.text("TitleView/coinNumTv"));
        Assert.Equal("0", Game.text("TitleView/subClockNumTv"));
    }

    [Fact]
    public void J3_sound_setting_plays_pauses_and_is_restored()
    {
        Game.start();
        Game.log();
        // Setting 1 pauses the background music and swaps the icons. The click sound is then no
        // longer played.
        Game.tap("TitleView onClickMusic 1");
        Assert.Contains("Music_Background: Pause = backgroundMusic", Game.log());
        Assert.True(Game.shown("TitleView/musicCloseImg"));
        Assert.False(Game.shown("TitleView/musicOpenImg"));
        Game.tap("GameManager onClickRanklist");
        Game.run(0.1f);
        Assert.DoesNotContain("PlayClipAtPoint", Game.log());

        // After the scene is reloaded, the stored setting keeps the music stopped. Setting 0
        // restarts it and brings back the click sound.
        Host.loadScene("FramGame");
        Assert.False(Game.get<AudioSource>("Music_Background").isPlaying);
        Assert.True(Game.shown("TitleView/musicCloseImg"));
        Game.tap("TitleView onClickMusic 0");
        Assert.True(Game.get<AudioSource>("Music_Background").isPlaying);
        Game.tap("GameManager onClickRanklist");
        Game.run(0.1f);
        Assert.Contains("AudioSource: PlayClipAtPoint = btnClickAudio", Game.log());
    }
}
