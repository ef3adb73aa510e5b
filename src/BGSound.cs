/*
 * Keeps one audio manager alive across scene loads and exposes play and stop calls for its
 * assigned AudioSources. The first instance to wake becomes the static Instance, and later copies
 * destroy their own GameObject. Most methods play or stop one source directly. PlayAreaPlay
 * instead runs a coroutine that replays PlayAreaSound every 15 seconds until PlayAreaStop halts
 * it.
 */
using UnityEngine;
using System.Collections;

public class BGSound : MonoBehaviour {

    public AudioSource BackGroundSound;
    public AudioSource BTSound;
    public AudioSource playarea;
    public AudioSource StartPlaySound;
    public AudioSource PointCollectSound;
    public AudioSource PlayAreaSound;
    public AudioSource GameoverSound12;
    public AudioSource GameOverSound3;
    public AudioSource StarSound;

    public static BGSound Instance
    {
        get { return instance; }
    }

    static BGSound instance = null;

    void Awake()
    {
        // A second copy, such as one reloaded with its scene, removes itself and returns before it
        // can replace instance.
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
            return;
        }

        instance = this;
        DontDestroyOnLoad(this.gameObject);
    }

    public void bgPlay()
    {
        BackGroundSound.Play();
    }
    public void bgStop()
    {
        BackGroundSound.Stop();
    }
    public void Starsoundplay()
    {
        StarSound.Play();
    }

    /// <summary>
    /// This drives the playarea source, which is separate from the PlayAreaSound loop; the two
    /// method pairs differ only by letter case.
    /// </summary>
    public void playAreaPlay()
    {
        playarea.Play();
    }
    public void playAreaStop()
    {
        playarea.Stop();
    }

    public void BTEffect()
    {
        BTSound.Play();
    }

    public void PlayAreaPlay()
    {
        // A loop already running is stopped first, so only one loop plays the sound each cycle.
        StopCoroutine("PlayAreaSound123");
        StartCoroutine("PlayAreaSound123");
    }

    public void PlayAreaStop()
    {
        PlayAreaSound.Stop();
        // Stopping the coroutine too keeps the loop from restarting the sound on its next
        // 15-second tick.
        StopCoroutine("PlayAreaSound123");
    }

    public void PointCollect()
    {
        PointCollectSound.Play();
    }

    public void PlayAreaStart()
    {
        StartPlaySound.Play();
    }

    public void GameOver2Star()
    {
        GameoverSound12.Play();
    }

    public void GameOver3Star()
    {
        GameOverSound3.Play();
    }

    public void GameOver3StarStop()
    {
        GameOverSound3.Stop();
    }

    /// <summary>
    /// The method name must match the strings passed to StartCoroutine and StopCoroutine.
    /// </summary>
    IEnumerator PlayAreaSound123()
    {
        while (true)
        {
            PlayAreaSound.Play();
            // Play restarts the source, so a clip longer than 15 seconds is cut off and started
            // again.
            yield return new WaitForSeconds(15);
        }
    }
}
