/*
 * Checks how a place is set up and won: car, start position, targets and shown checkpoints, the
 * countdown, the obstacle places, checkpoint pickup, parking, stars, records and unlocking. Tests
 * enter places by clicking the menu or through Play. They read the Level, GameOver and PlayArea
 * components on the main camera, the prefs and the printed screen.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelTests : GameTest
{
    static int ShownPoints()
    {
        // Counts active objects tagged Particle, so a checkpoint under an inactive parent counts
        // as hidden.
        return SceneManager.objects.Count(o => o.tag == "Particle" && o.activeInHierarchy);
    }

    [Fact]
    public void APlaceSetsUpItsCarTargetsAndFirstPoints()
    {
        // Without Play's 4.1 s wait, this checks the state straight after loading, before the
        // countdown.
        Run("click ChooseLevel.levelClick 3");
        Assert.Equal("car1", Car().name);
        Assert.Equal(new Vector3(-22.9f, 5.66f, -18.1f), Car().transform.position);
        Assert.Equal(108, OnCamera<GameOver>().starscore);
        string screen = Show();
        Assert.Contains("text HUD/targetTime: 00:54\n", screen);
        Assert.Contains("text HUD/checkPoints: 04\n", screen);
        // Place 3 has four checkpoints, but only two are shown at the start.
        Assert.Equal(2, ShownPoints());
        Assert.Null(GameObject.Find("zipcar"));
        Assert.Null(GameObject.Find("5"));
    }

    [Fact]
    public void TheLevelStartsWithDefaultsAndCountsDownToGo()
    {
        Run("click ChooseLevel.levelClick 1");
        string start = Show();
        // Entering a level for the first time saves the defaults: sensitivity 4 and sound on.
        Assert.Equal(4, Pref("Sensivity"));
        Assert.Equal(0, Pref("soundImage"));
        Assert.Contains("image HUD/go: go\n", start);
        Assert.Contains("image HUD/Point5: CameraOn\n", start);
        Assert.Contains("image HUD/Sound: SoundOn\n", start);
        Assert.Contains("text HUD/BestTime: NA\n", start);
        Assert.Contains("engine off", start);
        // The countdown steps from go through GoTime0, GoTime1 and GoTime2, one each second, with
        // the engine off.
        Assert.Contains("image HUD/go: GoTime0\n", Run("wait 1", "show"));
        Assert.Contains("image HUD/go: GoTime1\n", Run("wait 1", "show"));
        Assert.Contains("image HUD/go: GoTime2\n", Run("wait 1", "show"));
        // At 4 s the countdown image is gone, the gas pedal shows and the engine starts.
        string go = Run("wait 1", "show");
        Assert.DoesNotContain("HUD/go:", go);
        Assert.Contains("image HUD/gas: gas\n", go);
        Assert.Contains("engine on", go);
        // 1.1 s after go, the timer reads one second.
        Assert.Contains("text HUD/timer: 00:01:", Run("wait 1.1", "show"));
        Assert.InRange(OnCamera<PlayArea>().scoreL, 138.8f, 139f);
    }

    [Fact]
    public void ObstaclePlacesParkTheOtherCarsAndSetThePlayersPower()
    {
        Play(22);
        Level level = OnCamera<Level>();
        // On place 22 other cars 0, 2 and 3 are parked: active, tagged hit, with their driver off
        // and position and rotation frozen.
        foreach (int i in new[] { 0, 2, 3 })
        {
            GameObject other = level.UserCar[i].gameObject;
            Assert.True(other.activeSelf);
            Assert.Equal("hit", other.tag);
            Assert.False(other.GetComponent<CarDriver>().enabled);
            Assert.Equal(RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation, other.GetComponent<Rigidbody>().constraints);
        }
        // The player drives car2 there, and only car2 has a spotlight. Its torque is 1200 and its
        // top speed 70.
        Assert.Null(GameObject.Find("car1/Spotlight"));
        Assert.NotNull(GameObject.Find("car2/Spotlight"));
        Assert.NotNull(GameObject.Find("zipcar"));
        Assert.Contains("car car2: speed 0 steer 30 torque 1200 maxspeed 70", Show());

        Restart();
        Play(15);
        // Place 15 raises these to 1500 and 80 and hides other car 0.
        Assert.Contains("car car2: speed 0 steer 30 torque 1500 maxspeed 80", Show());
        Assert.False(GameObject.Find("MainCamera").GetComponent<Level>().UserCar[0].gameObject.activeSelf);
    }

    [Fact]
    public void ACheckpointCountsWithSoundAndBarAndShowsTheNextPoint()
    {
        Play(3);
        Level level = OnCamera<Level>();
        // The fourth checkpoint, index 3, stays hidden until one point is picked up. Then it
        // shows, which keeps two visible.
        Assert.False(level.point_objs[3].gameObject.activeSelf);
        string pickup = Run("trigger Particle");
        Assert.Contains("sound PointCollectSound play\nanimation pointbar\n", pickup);
        Assert.Contains("text HUD/CollectedPoints: 01\n", Show());
        Assert.True(level.point_objs[3].gameObject.activeSelf);
        Assert.Equal(2, ShownPoints());
    }

    [Fact]
    public void ParkingWithEveryPointWinsTheLevelAndUnlocksTheNext()
    {
        Play(1);
        // Parking with a point still missing starts no park bar, even after three seconds.
        Run("trigger Particle", "ground Parking");
        Assert.DoesNotContain("ParkBar", Run("wait 3", "show"));
        Run("trigger Particle");
        // After the last point the bar reads 0.5 one second in, and the win comes 1.1 s later.
        Assert.Contains("bar HUD/ParkPanel/ParkBar: 0.5", Run("wait 1", "show"));
        string win = Run("wait 1.1");
        Assert.Contains("sound GameOverSound3 play", win);
        Assert.Contains("animation welldone", win);
        string screen = Show();
        Assert.Contains("canvas HUD/levelcompleted\n", screen);
        // 0.1 s left over from Play plus 3 + 1 + 1.1 makes 5.2 s after go. It shows as 00:05 and
        // is saved as 5.
        Assert.Contains("text HUD/levelcompleted/YourTime: 00:05\n", screen);
        Assert.Contains("image HUD/levelcompleted/LevelName: Excellent\n", screen);
        Assert.Contains("wheelbrakes 25000,25000,25000,25000", screen);
        Assert.Equal(5, Pref("BestTime1"));
        Assert.Equal(3, Pref("StarScore1"));
        Assert.Equal(2, Pref("unlockLevel"));
        Assert.Equal(2, Pref("ParkingPlace"));
        // 4.2 s after the win, the ad and the results show: the stars, the best time and the high
        // score.
        string results = Run("wait 4.2", "show");
        Assert.Contains("ad interstitial", results);
        Assert.Contains("image HUD/levelcompleted/stars2: starsT\n", results);
        Assert.Contains("text HUD/levelcompleted/BestTime: 00:05\n", results);
        Assert.Contains("text HUD/levelcompleted/HighScore: " + Pref("HighScore1") + "\n", results);
    }

    // Place 1: starscore 64, so 3 stars up to 32 s, 2 up to 48 s, 1 after.
    [Fact]
    public void StarsFollowTheTimeAndRecordsOnlyImprove()
    {
        Play(1);
        // With Win's 2.2 s wait, this run ends 0.1 + 140 + 2.2 = 142.3 s after go, saved as 142
        // with one star.
        Run("wait 140");
        Win();
        Assert.Equal(65, Pref("HighScore1"));
        Assert.Equal(1, Pref("StarScore1"));
        Assert.Equal(142, Pref("BestTime1"));

        // 0.1 + 46 + 2.2 = 48.3 s gives 48, which is still two stars, and the WellDone title.
        Run("click PlayArea.RetryClick", "wait 4.1", "wait 46");
        Win();
        Assert.Equal(48, Pref("BestTime1"));
        Assert.Equal(2, Pref("StarScore1"));
        Assert.Equal((int)(64 * OnCamera<PlayArea>().scoreL / 2 * 2.05f), Pref("HighScore1"));
        Assert.Contains("image HUD/levelcompleted/LevelName: WellDone\n", Show());

        // 0.1 + 30 + 2.2 = 32.3 s gives 32, which is three stars, saved in Stars for this run.
        Run("click PlayArea.RetryClick", "wait 4.1", "wait 30");
        Win();
        Assert.Equal(3, Pref("Stars"));
        int best = Pref("HighScore1");

        // 49.3 s earns one star, and Stars holds only this run's count. The best time, star record
        // and high score keep their better values.
        Run("click PlayArea.RetryClick", "wait 4.1", "wait 47");
        Win();
        Assert.Equal(1, Pref("Stars"));
        Assert.Equal(3, Pref("StarScore1"));
        Assert.Equal(32, Pref("BestTime1"));
        Assert.Equal(best, Pref("HighScore1"));
    }

    [Fact]
    public void WinningUnlocksOneMorePlaceAtMostAndStopsAt25()
    {
        // Winning place 25 leaves ParkingPlace at 25 and unlockLevel at 1. A retry there shows
        // target time 02:04 and car2.
        Play(25);
        Win();
        Assert.Equal(25, Pref("ParkingPlace"));
        Assert.Equal(1, Pref("unlockLevel"));
        Run("click PlayArea.RetryClick");
        Assert.Equal(25, Pref("ParkingPlace"));
        Assert.Contains("text HUD/targetTime: 02:04\n", Show());
        Assert.Equal("car2", Car().name);

        Run("click PlayArea.HomeClick");
        Play(3);
        // A win at place 3 with only place 1 unlocked raises unlockLevel to 2, not 4.
        Win();
        Assert.Equal(4, Pref("ParkingPlace"));
        Assert.Equal(2, Pref("unlockLevel"));

        Run("click PlayArea.HomeClick");
        Play(1);
        // A win at place 1 with place 2 already unlocked leaves unlockLevel at 2.
        Win();
        Assert.Equal(2, Pref("unlockLevel"));
    }
}
