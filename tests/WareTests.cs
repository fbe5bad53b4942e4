/*
 * Checks the warehouse dialog. Each tab fills the shared grid from its list and hides the grid
 * children beyond the list length, with or without the activity.
 */
using UnityEngine;
using Xunit;

public class WareTests
{
    /// <summary>
    /// The grid is looked up again on every access, so it follows each restarted game.
    /// </summary>
    private static Transform grid => Game.obj("dialog/homeWare/wareGrid").transform;

    [Fact]
    public void J15_warehouse_tabs_fill_the_grid_and_hide_the_rest()
    {
        // Opening the dialog requests tab 1. Four items fill the grid, with item 3 at (220, 190).
        Game.start();
        Game.tap("dialog/homeWare SetActive true");
        Assert.Contains("activity: getWareHouseData(1)", Game.log());
        Assert.Equal(4, grid.childCount);
        Assert.Equal("LAND_LUO_BO", grid.GetChild(3).GetComponent<WareItem>().spriteCompent.sprite.name);
        Assert.Equal("2", grid.GetChild(3).GetComponent<WareItem>().wareNumTv.text);
        Assert.Equal(new Vector3(220, 190), grid.GetChild(3).localPosition);

        // Switching tabs reuses the existing children: the shorter tab lists leave the surplus
        // children inactive.
        Game.tap("dialog/homeWare/tab2 isOn true");
        Game.tap("dialog/homeWare setContentList 2");
        Assert.Equal("FAN_QIE", grid.GetChild(1).GetComponent<WareItem>().spriteCompent.sprite.name);
        Assert.Equal("1", grid.GetChild(1).GetComponent<WareItem>().wareNumTv.text);
        Assert.False(grid.GetChild(2).gameObject.activeSelf);

        Game.tap("dialog/homeWare/tab3 isOn true");
        Game.tap("dialog/homeWare setContentList 3");
        Assert.Equal("JIA_SU_JI", grid.GetChild(0).GetComponent<WareItem>().spriteCompent.sprite.name);
        Assert.Equal("5", grid.GetChild(0).GetComponent<WareItem>().wareNumTv.text);
        Assert.False(grid.GetChild(1).gameObject.activeSelf);

        // Closing hides the dialog, and showHomeWareDialog asks the activity to open it.
        Game.tap("dialog closeHomeWareDialog");
        Assert.False(Game.shown("dialog/homeWare"));
        Game.tap("dialog showHomeWareDialog");
        Assert.Contains("activity: showWareHouseDialog()", Game.log());
    }

    [Fact]
    public void Without_the_activity_the_warehouse_fills_from_its_own_lists()
    {
        // The fallback lists give tab 1 nine items, with 33 in the last. Tab 3 fills four children
        // and hides the fifth.
        Game.start(activity: false);
        Game.tap("dialog/homeWare SetActive true");
        Assert.Equal(9, grid.childCount);
        Assert.Equal("33", grid.GetChild(8).GetComponent<WareItem>().wareNumTv.text);
        Game.tap("dialog/homeWare/tab1 isOn false");
        Game.tap("dialog/homeWare/tab3 isOn true");
        Game.tap("dialog/homeWare setContentList 3");
        Assert.True(grid.GetChild(3).gameObject.activeSelf);
        Assert.False(grid.GetChild(4).gameObject.activeSelf);
        // With tab 3 still on, setContentList 1 keeps the accelerator item first, so the content
        // shown follows the toggle that is on.
        Game.tap("dialog/homeWare setContentList 1");
        Assert.Equal("JIA_SU_JI", grid.GetChild(0).GetComponent<WareItem>().spriteCompent.sprite.name);
    }
}
