/*
 * Checks the loading scene. With the activity, the land list is requested with 1, the progress bar
 * reaches 1, and FramGame becomes active with the loader gone. Without it, fallback data drives
 * the same scene, giving land 0 45 fruits and showing it as ripe.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LoadingTests
{
    [Fact]
    public void J1_land_list_from_the_activity_or_the_fallback_opens_the_farm()
    {
        Game.start();
        string log = Game.log();
        Assert.Contains("activity: getListLandNew(1)", log);
        Assert.Contains("LoadIngGame/loading_index: fillAmount = 1", log);
        Assert.Equal("FramGame", SceneManager.GetActiveScene().name);
        Assert.Null(GameObject.Find("LoadIngGame"));
        Assert.Equal(2, LandListDataControl.GetIns().getLandData(2).status);

        Game.start(activity: false);
        Assert.Equal("FramGame", SceneManager.GetActiveScene().name);
        Assert.Equal(45, LandListDataControl.GetIns().getLandData(0).fruitNum);
        Assert.Equal(1f, Game.alpha("白菜/LockLandPlantReward"));
    }
}
