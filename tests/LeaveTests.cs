/*
 * Checks every way out of a level: restart, home, retry, level select, the rate prompt and the
 * outside pages. Each path is judged by the printed scene and ad lines, by which object holds the
 * audio listener, and by the ParkingPlace and RateUs prefs. The rate prompt comes between a button
 * and where it leads.
 */
using UnityEngine;
using Xunit;

public class LeaveTests : GameTest
{
    [Fact]
    public void LeavingALevelReloadsOrReturnsWithListenerAdsAndPrefs()
    {
        Play(1);
        // Restart passes through Loading back to the Level1 scene, keeps place 1 and leaves the
        // listener on the main camera.
        Assert.Contains("scene Loading\nscene Level1\n", Run("click PlayArea.RestartClick"));
        Assert.Equal(1, Pref("ParkingPlace"));
        Assert.Contains("listener MainCamera\n", Show());

        // Home shows an ad, loads ChooseLevel and moves the listener to the forSound object.
        string home = Run("click PlayArea.HomeClick", "show");
        Assert.Contains("ad interstitial\nscene ChooseLevel\n", home);
        Assert.Contains("listener forSound\n", home);

        Play(1);
        Win();
        // The win set ParkingPlace to 2, but RetryClick loads place 1 again.
        string retry = Run("click PlayArea.RetryClick");
        Assert.Contains("scene Loading\nscene Level1\n", retry);
        Assert.Equal(1, Pref("ParkingPlace"));

        Win();
        Run("click PlayArea.OptionsClick");
        // Select level from the options panel after a second win also shows the ad and goes to the
        // menu, with timeScale back at 1.
        string select = Run("click PlayArea.selectlevelclick", "show");
        Assert.Contains("ad interstitial\nscene ChooseLevel\n", select);
        Assert.Contains("listener forSound\n", select);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void RateNoGoesBackWhereThePromptCameFrom()
    {
        Play(1);
        // The failed panel is up after 2.1 s, so rate opens the prompt there. No returns to that
        // panel, plays the click sound and prints a Level1 scene line.
        Run("hit Stadium", "wait 2.1", "click PlayArea.rateclick");
        Assert.Contains("canvas HUD/ratealert\n", Show());
        string back = Run("click PlayArea.ratenoclick", "show");
        Assert.Contains("canvas HUD/levelfailedalert\n", back);
        Assert.DoesNotContain("ratealert", back);
        Assert.Contains("sound BTSound play\nscene Level1\n", back);

        // failedhomeclick raises the prompt instead of leaving. No then goes to the menu with
        // timeScale 1, even though failing had stopped time.
        string home = Run("click PlayArea.failedhomeclick", "show");
        Assert.Contains("canvas HUD/ratealert\n", home);
        string menu = Run("wait 5", "click PlayArea.ratenoclick", "show");
        Assert.Contains("scene ChooseLevel\n", menu);
        Assert.Contains("listener forSound\n", menu);
        Assert.Equal(1, Time.timeScale);

        Play(1);
        Win();
        // NextLevelClick after a win also waits on the prompt. No then loads place 2, whose car is
        // car4.
        string next = Run("click PlayArea.NextLevelClick", "show");
        Assert.Contains("canvas HUD/ratealert\n", next);
        Assert.DoesNotContain("scene Loading", next);
        Assert.Contains("scene Loading\nscene Level1\n", Run("click PlayArea.ratenoclick"));
        Assert.Equal("car4", Car().name);
    }

    [Fact]
    public void RateYesOpensTheStorePageAndIsAskedOnce()
    {
        Play(1);
        Win();
        Run("click PlayArea.NextLevelClick");
        // Yes opens the store page, goes to the menu and saves RateUs as 1.
        string yes = Run("click PlayArea.rateyesclick");
        Assert.Contains("url https://play.google.com/store/apps/details?id=", yes);
        Assert.Contains("scene ChooseLevel\n", yes);
        Assert.Equal(1, Pref("RateUs"));

        Play(2);
        Win();
        // With RateUs saved, NextLevelClick loads at once: winning place 2 moves on to place 3.
        Assert.Contains("scene Loading\nscene Level1\n", Run("click PlayArea.NextLevelClick"));
        Assert.Equal(3, Pref("ParkingPlace"));
    }

    [Fact]
    public void MoreGamesAndPrivacyOpenTheirPages()
    {
        // More games and privacy open their pages from the menu, and more games from the level
        // too.
        Assert.Contains("url https://play.google.com/store/apps/developer?id=", Run("click ChooseLevel.moregameclick"));
        Assert.Contains("url http://games.example/", Run("click ChooseLevel.PrivacyPolicyClick"));
        Play(1);
        Assert.Contains("url https://play.google.com/store/search?q=", Run("click PlayArea.moregameclick"));
    }
}
