/*
 * Shows the level-complete results. Start hides the results canvas and displays the target time
 * tTime. gameover is public and is not called from this file; it stops sounds, breaks the player's
 * car and reads the PlayArea timer. It then updates best time, high score and stars in PlayerPrefs
 * under keys suffixed with ParkingPlace, and starts three coroutines that animate stars, best time
 * and high score. Each coroutine sets one of f1, f2 or f3 when it ends, and Update shows an
 * interstitial ad once all three are set.
 */
using UnityEngine;
using System.Collections;


using UnityEngine.UI;

public class GameOver : MonoBehaviour 
{
	CarCamera jsScript;

	public Text	YourTime;
	public Text BestTime;
	public Text TargetTime;
	public Text HighScore;
	public Canvas levelcompleted;
	public int scoresecond;
	public RawImage []stars;
	public	Texture starsT;
	public int starscore;
	public int tTime;
	public Animation levelcompleteA;
	public RawImage LevelName;
	public Texture WellDone,Excellent;

	private bool f1,f2,f3;

	void Start () 
	{

		levelcompleted.enabled = false;

		// Example: tTime 125 gives 2 minutes and 5 seconds, shown as "02:05".
		int minutes = tTime/60;
		int seconds = tTime%60;
		TargetTime.text = minutes.ToString("00")+":"+ seconds.ToString("00");

	}

	void Update () 
	{
		// Clearing the flags right after showI stops the ad from being requested again on later
		// frames.
		if (f1 && f2 && f3) 
		{
			GameObject goad = GameObject.Find ("Add");
			GoogleMobileAdsDemoScript add = goad.GetComponent<GoogleMobileAdsDemoScript> ();

			add.showI ();

			f1 = false;
			f2 = false;
			f3 = false;
		}
	}
	
	public void gameover()
	{
		int sound = PlayerPrefs.GetInt ("soundImage");
		
		if(sound != 1)
		{
			GameObject soundGameObj = GameObject.Find ("forSound"); 
			BGSound soundTemp = soundGameObj.GetComponent<BGSound> ();
			
			soundTemp.PlayAreaStop();
			soundTemp.bgStop();
			soundTemp.playAreaStop();		
		}

		GameObject myCamera = GameObject.Find ("MainCamera");
		Level level = myCamera.GetComponent<Level> ();
		level.UserCar[PlayerPrefs.GetInt("MyCar")].GetComponent<CarDriver>().breakCar();
		PlayArea jj = myCamera.GetComponent<PlayArea>();

		scoresecond = (int)jj.TimerCounter;
		int minutes = scoresecond / 60;
		int seconds = scoresecond % 60;
		YourTime.text = minutes.ToString("00")+":"+seconds.ToString("00");

		int upc = PlayerPrefs.GetInt ("ParkingPlace");
		string p1 = "" + upc;

		// Until FirstBestTime is set, BestTime reads 0 and no run could beat it, so the first run
		// is stored directly.
		int qq = PlayerPrefs.GetInt ("FirstBestTime" + p1); 
		if(qq == 0)
		{	
			PlayerPrefs.SetInt ("BestTime"+p1, scoresecond);				
			PlayerPrefs.SetInt ("FirstBestTime" + p1, 50);	

		}

		int howbest = PlayerPrefs.GetInt ("BestTime"+p1);

		if (scoresecond < howbest) 
		{
			PlayerPrefs.SetInt ("BestTime" + p1, scoresecond);

		}

		// Integer division happens before the 2.05 factor. With starscore 100 and scoreL 3: 300/2
		// = 150, times 2.05 is 307. In the else branch, 100/2 = 50 gives 102. The high score is
		// only ever raised.
		if (jj.scoreL > 2) 
		{						
			int highscore = (int)( (starscore*jj.scoreL) /2 * 2.05f);

			if(highscore > PlayerPrefs.GetInt ("HighScore" + p1))
			{
				PlayerPrefs.SetInt ("HighScore" + p1, highscore);
			}
		}
		else
		{
			int highscore = (int)(starscore/2 * 2.05f);
			if(highscore > PlayerPrefs.GetInt ("HighScore" + p1))
			{
				PlayerPrefs.SetInt ("HighScore" + p1, highscore);
			}
		}

		// With starscore 100, qmx_val is 50 and qmn is 25. A time of 50 or less earns 3 stars, 51
		// to 75 earns 2, and anything above earns 1. StarScore is only raised, while "Stars" holds
		// this run's count for StarImages.
		int qmx_val = starscore/2;
		int qmn = qmx_val / 2;

		if(scoresecond <= qmx_val)
		{
			if(PlayerPrefs.GetInt ("StarScore" + p1) < 3)
			{
				PlayerPrefs.SetInt ("StarScore" + p1 , 3);
			}

			int hh = PlayerPrefs.GetInt ("soundImage");
			
			if(hh != 1)
			{
				GameObject soundGameObj = GameObject.Find ("forSound"); 
				BGSound soundTemp = soundGameObj.GetComponent<BGSound> ();
				soundTemp.GameOver3Star();
			}

			LevelName.texture = Excellent;

			PlayerPrefs.SetInt ("Stars" , 3);
		}
		else if(scoresecond <= (qmx_val + qmn))
		{
			if(PlayerPrefs.GetInt ("StarScore" + p1) < 2)
			{
				PlayerPrefs.SetInt ("StarScore" + p1 , 2);
			}

			int hh = PlayerPrefs.GetInt ("soundImage");
			
			if(hh != 1)
			{
				GameObject soundGameObj = GameObject.Find ("forSound"); 
				BGSound soundTemp = soundGameObj.GetComponent<BGSound> ();
				soundTemp.GameOver2Star();
			}

			LevelName.texture = WellDone;

			PlayerPrefs.SetInt ("Stars" , 2);
		}
		else
		{
			if(PlayerPrefs.GetInt ("StarScore" + p1) < 1)
			{
				PlayerPrefs.SetInt ("StarScore" + p1 , 1);
			}


			int hh = PlayerPrefs.GetInt ("soundImage");
			
			if(hh != 1)
			{
				GameObject soundGameObj = GameObject.Find ("forSound"); 
				BGSound soundTemp = soundGameObj.GetComponent<BGSound> ();
				soundTemp.GameOver2Star();
			}

			LevelName.texture = WellDone;

			PlayerPrefs.SetInt ("Stars" , 1);
		}
		// Sets the CarCamera on this object to height 50 and speed 0.02 for the results view.
		jsScript = GetComponent < CarCamera > ();

		jsScript.height = 50;

		jsScript.speed = .02f;

		StartCoroutine("StarImages");

		StartCoroutine ("BestTimer");

		StartCoroutine ("HighscoreTimer");

		levelcompleted.enabled = true;
		levelcompleteA.Play ("welldone");
	}
	
	/// <summary>
	/// Reveals one star every 0.7 seconds with a sound, waits 2 more seconds, then sets f1.
	/// </summary>
	IEnumerator StarImages()
	{
		int v = PlayerPrefs.GetInt ("Stars");
		
		for(int y = 0;y < v ;y++)
		{	
			stars[y].texture = starsT;
				
			int sss = PlayerPrefs.GetInt ("soundImage");
			if(sss != 1)
			{
				GameObject soundGameObj = GameObject.Find ("forSound"); 
				BGSound soundTemp = soundGameObj.GetComponent<BGSound> ();
				soundTemp.Starsoundplay();
			}

			yield return new WaitForSeconds(.7f);
		}

		yield return new WaitForSeconds(2);
		
		StopCoroutine ("StarImages");

		f1 = true;
	}

	IEnumerator BestTimer()
	{
		int pl = PlayerPrefs.GetInt ("ParkingPlace");
		string up = "" + pl;
		int scorex = PlayerPrefs.GetInt ("BestTime" + up);
		int minutes = scorex / 60;
		int seconds = scorex % 60;

		// Example: a best time of 75 gives minutes 1 and seconds 15. The first loop shows "00:"
		// once, then the second counts from "01:00" to "01:15".
		for (int i = 0; i < minutes; i++) 
		{

			yield return new WaitForSeconds (.1f);
			BestTime.text = i.ToString ("00") + ":";
		}
		for(int i = 0; i <= seconds; i++)
		{
			yield return new WaitForSeconds (.01f);
			BestTime.text = minutes.ToString("00")+":"+i.ToString("00");
		}
		StopCoroutine ("BestTimer");

		f2 = true;
	}


	IEnumerator HighscoreTimer()
	{

		int pl = PlayerPrefs.GetInt ("ParkingPlace");
		string up = "" + pl;

		int scorex = PlayerPrefs.GetInt ("HighScore" + up);


		// Counts up in steps of 112 every 0.01 seconds. The last step can fall short of the score,
		// so the exact value is written afterwards; 307 shows 0, 112, 224 and then 307.
		for (int i = 0; i <= scorex; i+=112) 
		{
			yield return new WaitForSeconds (.01f);	
			HighScore.text = i.ToString ();
		}
		HighScore.text = scorex.ToString ();

		StopCoroutine ("HighscoreTimer");

		f3 = true;
	}
}
