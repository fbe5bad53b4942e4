/*
 * Checks the red-pack list. The header counts ready packs, each list item shows either 拆开 or its
 * own countdown ticking each second, and only a ready pack can be received.
 */
using Xunit;

public class RedPackTests
{
    [Fact]
    public void J14_red_packs_count_the_ready_ones_and_list_each_countdown()
    {
        // Default data has two ready packs, so the header countdown is empty. Item 2 counts down
        // from 5 s to 4 s. Tapping it sends nothing, while ready item 0 sends onRedPackReceive(1,
        // 0.02) and closes the list.
        Game.start();
        Assert.Equal("2", Game.text("RedPackList/redPackNumTv"));
        Assert.True(Game.shown("RedPackList/redpackNumImg"));
        Assert.Equal("", Game.text("RedPackList/redPackTimeTv"));
        Game.tap("RedPackList onClickRedPack");
        Assert.True(Game.shown("RedPackList/redpackListObj"));
        Assert.Equal("拆开", Game.text("red_pack_0/red_pack_timeTv"));
        Assert.Equal("00:00:05", Game.text("red_pack_2/red_pack_timeTv"));
        Game.run(1);
        Assert.Equal("00:00:04", Game.text("red_pack_2/red_pack_timeTv"));
        Game.log();
        Game.tap("red_pack_2 onClickRedPackItem");
        Assert.DoesNotContain("onRedPackReceive", Game.log());
        Game.tap("red_pack_0 onClickRedPackItem");
        Assert.Contains("activity: onRedPackReceive(1, 0.02)", Game.log());
        Assert.False(Game.shown("RedPackList/redpackListObj"));
    }

    [Fact]
    public void With_none_ready_the_shortest_countdown_ticks_and_the_fallback_list_shows()
    {
        // In the fallback data no pack is ready, so the badge is hidden. The header shows the
        // shortest countdown, 10 s for item 0, and ticks to 9. A second onClickRedPack tap closes
        // the list.
        Game.start(activity: false);
        Assert.False(Game.shown("RedPackList/redpackNumImg"));
        Game.tap("RedPackList onClickRedPack");
        Game.run(0.1f);
        Assert.Equal("0", Game.text("RedPackList/redPackNumTv"));
        Assert.Equal("00:00:10", Game.text("RedPackList/redPackTimeTv"));
        Assert.Equal("00:00:10", Game.text("red_pack_0/red_pack_timeTv"));
        Assert.Equal("00:06:28", Game.text("red_pack_3/red_pack_timeTv"));
        Game.run(1);
        Assert.Equal("00:00:09", Game.text("RedPackList/redPackTimeTv"));
        Game.tap("RedPackList onClickRedPack");
        Assert.False(Game.shown("RedPackList/redpackListObj"));
    }
}
