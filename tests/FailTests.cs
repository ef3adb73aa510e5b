/*
 * Checks when a level fails and what follows. Each test starts a place with Play, sends typed
 * commands through Run and looks for the printed "animation crash" line. Waits around the
 * ten-second mark test the road rule, place triggers change that rule, and the hit tag decides
 * whether a hit fails. The last test follows one failure through the crash image, the failed
 * panel, the click sound, the ad and the stop of time. Restart between plays gives each place a
 * fresh game with nothing saved.
 */
using UnityEngine;
using Xunit;

public class FailTests : GameTest
{
    [Fact]
    public void LeavingTheRoadFailsAfterTenSecondsUnlessBackInTime()
    {
        Play(1);
        // The car is off the road for 9.8 s, then back on the road for a second. It never passes
        // ten seconds off the road in one stretch, so no crash is printed.
        Assert.DoesNotContain("animation crash", Run("ground air", "wait 9.8", "ground Road", "wait 1"));
        Assert.DoesNotContain("animation crash", Run("ground air", "wait 9.9"));
        // The 9.9 s from the line before plus 0.2 s makes 10.1 s off the road, so the crash shows
        // now. The earlier 9.8 s did not carry over, because the car touched the road in between.
        Assert.Contains("animation crash", Run("wait 0.2"));
    }

    [Fact]
    public void PlaceTriggersSwitchTheRoadRule()
    {
        Play(2);
        // On place 2 the Level1 trigger lifts the road rule, so eleven seconds in the air pass
        // without a crash.
        Run("trigger Level1");
        Assert.DoesNotContain("animation crash", Run("ground air", "wait 11"));

        Restart();
        Play(11);
        // Place 11 starts without the road rule, and its own Level11 trigger turns it on: 10.1 s
        // off the road after that trigger crashes.
        Assert.DoesNotContain("animation crash", Run("ground air", "wait 11"));
        Assert.Contains("animation crash", Run("trigger Level11", "wait 10.1"));

        Restart();
        Play(14);
        // On place 14, Level14 then Level141 and a Ground hit still leave eleven seconds in the
        // air without a crash.
        Assert.DoesNotContain("animation crash", Run("trigger Level14", "trigger Level141", "hit Ground", "ground air", "wait 11"));
    }

    [Fact]
    public void StadiumFailsEveryPlaceAndOtherTagsOnlyTheirOwn()
    {
        Play(4);
        // Which tags fail depends on the place: place 4 ignores Ground but fails on hit, and place
        // 1 does the reverse.
        Assert.DoesNotContain("animation crash", Run("hit Ground"));
        Assert.Contains("animation crash", Run("hit hit"));

        Restart();
        Play(1);
        Assert.DoesNotContain("animation crash", Run("hit hit"));
        Assert.Contains("animation crash", Run("hit Ground"));

        Restart();
        Play(23);
        // Place 23 takes Ground without failing after the Level1 trigger, but it fails on Bump.
        Run("trigger Level1");
        Assert.DoesNotContain("animation crash", Run("hit Ground"));
        Assert.Contains("animation crash", Run("hit Bump"));

        Restart();
        Play(13);
        Assert.DoesNotContain("animation crash", Run("hit Bump"));
        Assert.Contains("animation crash", Run("hit Stadium"));
    }

    [Fact]
    public void FailingRunsOnceThroughCrashPanelClickAdAndStop()
    {
        Play(1);
        // Two Stadium hits in a row print the crash animation once. Count counts the printed lines
        // that contain the text.
        string crash = Run("hit Stadium", "hit Stadium", "show");
        Assert.Equal(1, Count(crash, "animation crash"));
        Assert.Contains("sound PlayAreaSound stop", crash);
        Assert.Contains("image HUD/Crash: Crash\n", crash);
        Assert.Equal(100, OnCamera<CarCamera>().height);

        // Two seconds after the failure, the crash image is gone and the failed panel is up.
        string panel = Run("wait 2", "show");
        Assert.Contains("animation levelfailed", panel);
        Assert.Contains("canvas HUD/levelfailedalert\n", panel);
        Assert.DoesNotContain("HUD/Crash", panel);
        // Times add up from the failure: the click sound comes at 3.3 s and the ad at 4.3 s, with
        // time still running. By 5.3 s timeScale is 0.
        Assert.Contains("sound BTSound play", Run("wait 1.3"));
        Assert.Contains("ad interstitial", Run("wait 1"));
        Assert.Equal(1, Time.timeScale);
        Run("wait 1");
        Assert.Equal(0, Time.timeScale);
        // With time stopped, neither twelve seconds in the air nor a Stadium hit prints any
        // animation.
        Assert.DoesNotContain("animation", Run("ground air", "wait 12", "hit Stadium"));
    }
}
