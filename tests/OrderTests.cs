/*
 * Checks the order board. It covers label formatting from the order data, the success dialog shown
 * once when the first order fills, the receive requests, and the limit of four order slots.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OrderTests
{
    [Fact]
    public void J12_orders_show_and_the_first_full_order_opens_the_exchange_once()
    {
        // Land 0 is made ripe. Order 1 shows 4 of 5 cabbages, so the red bar is at 0.8. The fourth
        // slot's sprite is transparent because the default data has no fourth order.
        Game.start(d => Game.land(d, 0)["status"] = 3);
        Assert.Equal("BAI_CAI", Game.sprite("order_1/spriteCompent"));
        Assert.Equal("<color=#AF774F>4</color><color=#AF774F>/5</color>", Game.text("order_1/orderNumTv"));
        Assert.Equal(0.8f, Game.get<Image>("order_1/orderProRed").fillAmount);
        Assert.Equal("0.3", Game.text("order_1/orderprice"));
        Assert.Equal("元", Game.text("order_1/orderunit"));
        Assert.Equal(0f, Game.get<SpriteRenderer>("order_4/spriteCompent").color.a);

        // Harvesting 白菜 fills order 1 to 5/5. This swaps in the green bar and opens the success
        // dialog with the harvested count of 5.
        Game.tap("Form_land/白菜/LockLandPlantReward onClickRewardFruit");
        Game.run(0.1f);
        Assert.Equal("5/5", Game.text("order_1/orderNumTv"));
        Assert.True(Game.shown("order_1/orderProGreed"));
        Assert.True(Game.shown("dialog/order_success"));
        Assert.Equal("已收获 <color=#E85740>5</color> 棵白菜", Game.text("dialog/shouhuotv"));
        Game.tap("dialog closeOrderSuccess");
        Game.run(0.1f);

        // A second harvest after closing the dialog does not open it again.
        Game.landData(0).status = 3;
        Game.tap("Form_land/白菜/LockLandPlantReward onClickRewardFruit");
        Game.run(0.1f);
        Assert.False(Game.shown("dialog/order_success"));

        Game.log();
        // Receiving sends getOrderReceive and logs the level-1 click event. The order dialog then
        // logs its show event and displays 1 yuan.
        Game.tap("OrderView getReceiveOrder");
        string log = Game.log();
        Assert.Contains("activity: getOrderReceive()", log);
        Assert.Contains("click_receive_reward_order_level_1", log);
        Game.tap("OrderView onClickOrderDialog");
        Assert.Contains("show_complete_order_level_1", Game.log());
        Assert.True(Game.shown("dialog/orderReceiveDialog"));
        Assert.Equal("1<size=50>元</size>", Game.text("dialog/orderRedPackMoneyTv"));
    }

    [Fact]
    public void Only_the_first_four_orders_are_shown()
    {
        // Five orders are supplied, and only the first four fill slots. Slot 4 takes the entry
        // with id 9 and shows CAO_MEI, 2/2, and a sprite alpha of 255.
        Game.start(d => d["getOrderData"] = System.Text.Json.Nodes.JsonNode.Parse(
            "{\"homeList\":[{\"id\":1,\"ownNum\":1,\"targetNum\":2},{\"id\":2,\"ownNum\":1,\"targetNum\":2},{\"id\":3,\"ownNum\":1,\"targetNum\":2},{\"id\":9,\"ownNum\":2,\"targetNum\":2},{\"id\":5,\"ownNum\":1,\"targetNum\":2}]}"));
        Assert.Equal("CAO_MEI", Game.sprite("order_4/spriteCompent"));
        Assert.Equal("2/2", Game.text("order_4/orderNumTv"));
        Assert.Equal(255f, Game.get<SpriteRenderer>("order_4/spriteCompent").color.a);
    }
}
