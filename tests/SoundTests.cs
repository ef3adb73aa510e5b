/*
 * Checks that the one BGSound instance and the forSound object last across scenes and that the
 * level music repeats until it is muted.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SoundTests : GameTest
{
    [Fact]
    public void OneSoundPlayerLivesOnAndThePlayAreaSoundRepeatsUntilStopped()
    {
        BGSound first = BGSound.Instance;
        Play(1);
        // After Play the level music is next printed between 10.8 and 11 s later. Once muted, it
        // stays silent for 16 s.
        Assert.DoesNotContain("PlayAreaSound play", Run("wait 10.8"));
        Assert.Contains("sound PlayAreaSound play", Run("wait 0.2"));
        Run("click PlayArea.musicOnOff");
        Assert.DoesNotContain("PlayAreaSound play", Run("wait 16"));

        Run("click PlayArea.HomeClick");
        Assert.Equal("ChooseLevel", Show().Split('\n')[0].Substring(6));
        Assert.Same(first, BGSound.Instance);
        Assert.Single(SceneManager.objects, o => o.name == "forSound");
    }
}
