/*
 * xUnit tests for the new-player guide. One follows the steps as taps on land, buttons and dialogs
 * move the guide along, and checks the PlayerPrefs flags that get saved. The other calls UserGuide
 * directly to show that steps six and seven wait for each other.
 */
using UnityEngine;
using Xunit;

public class GuideTests
{
    [Fact]
    public void J16_guide_steps_follow_the_first_plant_harvest_and_later_entries()
    {
        Game.start();
        Assert.True(Game.shown("guideParent/step1") && Game.shown("guideParent/guideBg") && Game.shown("guideParent/guideHand"));
        // The default of -1 tells a missing key apart from the 0 that the first start is expected
        // to save.
        Assert.Equal(0, PlayerPrefs.GetInt("isFirstPlant", -1));
        Game.tap("Form_land/白菜/LockLandUnPlant onClickPlantFruit");
        Assert.False(Game.shown("guideParent/step1"));
        Assert.True(Game.shown("guideParent/step2"));
        Game.tap("Form_land/萝卜/LockLandPlantReward onClickRewardFruit");
        Assert.False(Game.shown("guideParent/guideBg") || Game.shown("guideParent/step2"));
        Assert.True(Game.shown("guideParent/step4") && Game.shown("guideParent/guideUpHand"));
        Game.tap("GameManager onClickCashExchange");
        Assert.False(Game.shown("guideParent/step4"));
        Assert.False(LandListDataControl.GetIns().getIsShowGuide);
        Assert.True(Game.shown("guideParent/step5"));
        Game.tap("dialog showJieSuoDiKuai 2");
        Assert.Equal(1, PlayerPrefs.GetInt("GUIDE_FIVE"));
        Assert.False(Game.shown("guideParent/step5"));
        Game.tap("dialog showCloudSpeedDialog");
        Assert.Equal(1, PlayerPrefs.GetInt("GUIDE_SIX"));
        Game.tap("GameManager onClickGetCoin");
        Assert.Equal(1, PlayerPrefs.GetInt("GUIDE_SEVEN"));
    }

    [Fact]
    public void Steps_six_and_seven_wait_for_each_other()
    {
        // Land 1 is given status 1 before the direct step calls.
        Game.start(d => Game.land(d, 1)["status"] = 1);
        UserGuide guide = Game.get<UserGuide>("guideParent");
        guide.setStep3();
        // Step six stays hidden while the guide is still on step three, and it can show only after
        // setStep4.
        guide.setStep6(false);
        Assert.False(Game.shown("guideParent/step6"));
        guide.setStep4();
        Assert.False(Game.shown("guideParent/step5"));
        guide.setStep6(false);
        Assert.True(Game.shown("guideParent/step6"));
        // While step six is up, step seven neither shows nor saves GUIDE_SEVEN; closing six with
        // true then brings seven up.
        guide.setStep7(false);
        Assert.Equal(0, PlayerPrefs.GetInt("GUIDE_SEVEN"));
        Assert.False(Game.shown("guideParent/step7"));
        guide.setStep6(true);
        Assert.False(Game.shown("guideParent/step6"));
        Assert.True(Game.shown("guideParent/step7"));
        // Going back to step one afterwards does not bring step two up.
        guide.setStep1();
        Assert.False(Game.shown("guideParent/step2"));
    }
}
