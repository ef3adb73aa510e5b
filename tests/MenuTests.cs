/*
 * Checks the level menu: button sizes for the screen size, first-run unlocks, menu animations and
 * the banner, paging across the three level panels, entering a place and coming back after a win.
 * Everything is read from the printed screen and the prefs, starting from the fresh menu each test
 * gets.
 */
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void ButtonsScaleByTheSmallerOfTheTwoRatios()
    {
        // The default screen gives a 300x100 Play button, and 2064x900 scales it 1.5 times to
        // 450x150. At 516x900 the narrow width decides, and the Left button comes out 40x40.
        Assert.Contains("image Menu/Play: Play size 300x100\n", Show());
        Assert.Contains("image Menu/Play: Play size 450x150\n", Run("screen 2064 900", "show"));
        Assert.Contains("button Menu/PanelChooselevel/Left off size 40x40\n", Run("screen 516 900", "show"));
    }

    [Fact]
    public void FirstRunUnlocksLevelOneAndTheMenuAnimatesAndShowsABanner()
    {
        // After a tenth of a second the menu has saved unlockLevel 1, shown the banner, locked
        // Level2 and shown Level1's high score as 0.
        string menu = Run("wait 0.1", "show");
        Assert.Equal(1, Pref("unlockLevel"));
        Assert.DoesNotContain("Level1/locks", menu);
        Assert.Contains("image Menu/PanelChooselevel/Level2/locks: locks\n", menu);
        Assert.Contains("text Menu/PanelChooselevel/Level1/HighScore: 0\n", menu);
        Assert.Contains("ad banner", menu);
        // Play and back each run three animations, in this order.
        Assert.Contains("animation play\nanimation moregame\nanimation chooselevel\n", Run("click ChooseLevel.playclick"));
        Assert.Contains("animation splash\nanimation back\nanimation backmore\n", Run("click ChooseLevel.backclick"));
    }

    [Fact]
    public void PagingStopsAtPanelsZeroAndTwo()
    {
        // Left on panel 0 does nothing. Two right clicks reach panel 2 and turn Right off, and
        // then right does nothing.
        Assert.DoesNotContain("animation", Run("click ChooseLevel.leftclick"));
        Assert.Contains("animation Anim1", Run("click ChooseLevel.rightclick"));
        Assert.Contains("animation Anim2", Run("click ChooseLevel.rightclick"));
        Assert.Contains("button Menu/PanelChooselevel/Right off", Show());
        Assert.DoesNotContain("animation", Run("click ChooseLevel.rightclick"));
        Assert.Contains("animation Anim3", Run("click ChooseLevel.leftclick"));
        Assert.Contains("animation Anim4", Run("click ChooseLevel.leftclick"));
        Assert.Contains("button Menu/PanelChooselevel/Left off", Show());
    }

    [Fact]
    public void ChoosingALevelGoesThroughLoadingToItsPlace()
    {
        // Every place loads the scene named Level1. ParkingPlace 7 picks the place, and that place
        // uses car3.
        Assert.Contains("scene Loading\nscene Level1\n", Run("click ChooseLevel.levelClick 7"));
        Assert.Equal(7, Pref("ParkingPlace"));
        Assert.Equal("car3", Car().name);
    }

    [Fact]
    public void SelectLevelAfterAWinOpensOnThePanelWithScoreAndStars()
    {
        Play(1);
        Win();
        // Select level after a win resets SelectLevel to 0. The menu opens on the level panel with
        // Play moved, Level2 unlocked and place 1's score and two stars shown.
        Run("click PlayArea.selectlevelclick");
        string menu = Show();
        Assert.Equal(0, Pref("SelectLevel"));
        Assert.Contains("image Menu/PanelChooselevel: PanelChooselevel\n", menu);
        Assert.Contains("image Menu/Play: Play size 300x100 pivot 0,-1.5\n", menu);
        Assert.DoesNotContain("Level2/locks", menu);
        Assert.Contains("text Menu/PanelChooselevel/Level1/HighScore: " + Pref("HighScore1") + "\n", menu);
        Assert.Contains("Level1/StarsC/star2: starT\n", menu);
        Assert.Contains("Level2/StarsC/star0: star0\n", menu);
    }
}
