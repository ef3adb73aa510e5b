/*
 * Checks the in-level options: controller choice, steering sensitivity, camera views, sound,
 * reverse and pause. Each test plays place 1 and clicks PlayArea buttons by name. It then reads
 * the printed screen from show, the saved prefs through Pref and the car's steering angle through
 * Steer. Prefs outlive a RestartClick within one test, and the restart and first-run tests depend
 * on that.
 */
using UnityEngine;
using Xunit;

public class HudTests : GameTest
{
    static float Steer()
    {
        // Reads the angle from the controller on the object tagged Player, so it follows whichever
        // car the level spawned.
        return Car().GetComponent<RCC_CarControllerV3>().steerAngle;
    }

    [Fact]
    public void TheControllerChoiceSetsIconsControlsPrefAndCarInput()
    {
        Play(1);
        Run("click PlayArea.OptionsClick");
        // Tilt turns its own icon on and the steering icon off, hides the wheel and saves
        // Controller as 2.
        string tilt = Run("click PlayArea.TiltClick", "show");
        Assert.Contains("image HUD/optionlalert/Tilt: TiltOn\n", tilt);
        Assert.Contains("image HUD/optionlalert/Steering: SteeringOff\n", tilt);
        Assert.DoesNotContain("HUD/Wheel", tilt);
        Assert.Contains("input tilt", tilt);
        Assert.Equal(2, Pref("Controller"));

        // Buttons save Controller as 1 and show the left and right icons.
        string buttons = Run("click PlayArea.ButtonsClick", "show");
        Assert.Contains("image HUD/optionlalert/Buttons: ButtonsOn\n", buttons);
        Assert.Contains("image HUD/Left: Left\nimage HUD/Right: Right\n", buttons);
        Assert.Contains("input buttons", buttons);
        Assert.Equal(1, Pref("Controller"));

        // The choice survives a level restart because it is kept in the Controller pref.
        Run("click PlayArea.RestartClick");
        string restarted = Show();
        Assert.Contains("image HUD/Left: Left\n", restarted);
        Assert.Contains("input buttons", restarted);

        // Wheel saves Controller as 0 and hides the left and right icons again.
        string wheel = Run("click PlayArea.WheelClick", "show");
        Assert.Contains("image HUD/Wheel: Wheel\n", wheel);
        Assert.DoesNotContain("HUD/Left", wheel);
        Assert.Contains("input wheel", wheel);
        Assert.Equal(0, Pref("Controller"));
    }

    [Fact]
    public void SensitivityStepsBetweenItsEndsAndMapsToSteerAngles()
    {
        Play(1);
        // A fresh start has sensitivity 4, which gives 30 degrees. A right click at this top end
        // leaves the pref at 4.
        Assert.Equal(30, Steer());
        Run("click PlayArea.RightClickSensivity");
        Assert.Equal(4, Pref("Sensivity"));
        // angles[step] is the steering angle for that step: 0 gives 25 and 3 gives 28. Step 4
        // gives the 30 checked above.
        float[] angles = { 25, 26, 27, 28 };
        for (int step = 3; step >= 0; step--)
        {
            Run("click PlayArea.LeftClickSensivity");
            Assert.Equal(step, Pref("Sensivity"));
            Assert.Equal(angles[step], Steer());
        }
        // A further left click at 0 stays at 0. The options panel then marks radio 0 on and radio
        // 1 off.
        Run("click PlayArea.LeftClickSensivity", "click PlayArea.OptionsClick");
        string low = Show();
        Assert.Equal(0, Pref("Sensivity"));
        Assert.Contains("SensivityR0: SensivityOnT\n", low);
        Assert.Contains("SensivityR1: SensivityOffT\n", low);
        Run("click PlayArea.RightClickSensivity");
        // One right click from 0 goes to step 1, which gives 26 degrees.
        Assert.Equal(26, Steer());
        Assert.Contains("SensivityR1: SensivityOnT\n", Show());
    }

    [Fact]
    public void FirstRunDefaultsAreSetOnceAndASecondStartKeepsTheChoices()
    {
        Play(1);
        // Two left clicks from 4 leave step 2, and the music is switched off before the restart.
        Run("click PlayArea.LeftClickSensivity", "click PlayArea.LeftClickSensivity", "click PlayArea.musicOnOff");
        // After the restart the saved step 2 gives 27 degrees. Radio 3 shows its own plain image.
        // Sound stays off, so no click sound plays.
        string second = Run("click PlayArea.RestartClick", "click PlayArea.OptionsClick", "show");
        Assert.Equal(2, Pref("Sensivity"));
        Assert.Equal(27, Steer());
        Assert.Contains("SensivityR2: SensivityOnT\n", second);
        Assert.Contains("SensivityR3: SensivityR3\n", second);
        Assert.Equal(1, Pref("soundImage"));
        Assert.Contains("image HUD/Sound: SoundOff\n", second);
        Assert.DoesNotContain("sound BTSound play", second);
    }

    [Fact]
    public void CameraViewsMoveTheFollowCameraOrUseTheCarsOwn()
    {
        Play(1);
        // The default view has the follow camera at offset x 4.0, y 1.6.
        Assert.Contains("camera offset 4.0,1.6,", Show());
        // Every view except point4 is read after a second's wait. point0 flips x to -4.0 and marks
        // its own icon on and point1 off.
        string front = Run("click PlayArea.point0", "wait 1", "show");
        Assert.Contains("camera offset -4.0,1.6,", front);
        Assert.Contains("image HUD/Point0: CameraOn\nimage HUD/Point1: CameraOff\n", front);
        Assert.Contains("camera offset 1.0,6.0,", Run("click PlayArea.point1", "wait 1", "show"));
        Assert.Contains(",1.6,-4.0\n", Run("click PlayArea.point2", "wait 1", "show"));
        // point4 switches to the car's own camera with no wait.
        Assert.Contains("camera car1/Camera\n", Run("click PlayArea.point4", "show"));
        // point5 leaves the car's camera and returns to the default follow offset.
        string back = Run("click PlayArea.point5", "wait 1", "show");
        Assert.DoesNotContain("camera car1/Camera", back);
        Assert.Contains("camera offset 4.0,1.6,", back);
    }

    [Fact]
    public void SoundOffAndOnSwitchesIconPrefsAndMusic()
    {
        Play(1);
        // Switching off stops the level music and saves both soundImage and sound1 as 1. Switching
        // on plays the music and sets soundImage back to 0.
        string off = Run("click PlayArea.musicOnOff", "show");
        Assert.Contains("sound PlayAreaSound stop", off);
        Assert.Contains("image HUD/Sound: SoundOff\n", off);
        Assert.Equal(1, Pref("soundImage"));
        Assert.Equal(1, Pref("sound1"));
        string on = Run("click PlayArea.musicOnOff", "show");
        Assert.Contains("sound PlayAreaSound play", on);
        Assert.Contains("image HUD/Sound: SoundOn\n", on);
        Assert.Equal(0, Pref("soundImage"));

        Run("click PlayArea.musicOnOff");
        // With sound off again, going home must not start the menu's background sound.
        Assert.DoesNotContain("BackGroundSound play", Run("click PlayArea.HomeClick"));
    }

    [Fact]
    public void ReverseSwitchesIconsAndTheCarsGear()
    {
        Play(1);
        // Reverse shows the Reverse and ReverseGear icons and puts the car in gear -1. A second
        // click shows Forward and gear 0.
        string reverse = Run("click PlayArea.ReverseClick", "show");
        Assert.Contains("image HUD/Reverse: Reverse\nimage HUD/ReverseGear: ReverseGear\n", reverse);
        Assert.DoesNotContain("HUD/Forward", reverse);
        Assert.Contains("gear -1", reverse);
        string forward = Run("click PlayArea.ReverseClick", "show");
        Assert.Contains("image HUD/Forward: Forward\n", forward);
        Assert.Contains("gear 0", forward);
    }

    [Fact]
    public void PauseStopsTimeUntilResumed()
    {
        Play(1);
        PlayArea play = OnCamera<PlayArea>();
        Run("click PlayArea.OptionsClick");
        // The timer text is read just after OptionsClick. A second of waiting leaves it unchanged
        // while the panel is up, and the same wait after ResumeClick changes it.
        string paused = play.timer.text;
        Assert.Contains("canvas HUD/optionlalert\n", Run("wait 1", "show"));
        Assert.Equal(paused, play.timer.text);
        Run("click PlayArea.ResumeClick");
        Assert.DoesNotContain("canvas HUD/optionlalert", Run("wait 1", "show"));
        Assert.NotEqual(paused, play.timer.text);
    }
}
