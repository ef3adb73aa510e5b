/*
 * Drives the level-select screen. Start resets the time scale and applies the stored music
 * setting. On first run it seeds progress in PlayerPrefs, and it can snap the level panel straight
 * into view. It then hides locks and fills in high scores and stars for each unlocked level,
 * counted by "unlockLevel". Each button handler plays a click sound unless "sound1" is 1, then
 * loads a scene, opens a link, plays menu animations or pages through three panels tracked by
 * Panel (0 to 2). Per-level keys are 1-based ("HighScore1" is level one), while the UI arrays are
 * 0-based.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;


public class ChooseLevel : MonoBehaviour {

	public RawImage[] locks;
	private int Panel;
	public Text[] HighScore;
	public Transform[] StarsC;
	public List<Transform> StarPoints;
	private Transform[] Star_objs;
	public Texture starT; 
	public RawImage Play ,  MoreGames ;
	public Transform PanelChooselevel;
	public Animation Chooselevel;
	public Button Left,Right;
	public Animation PanelAnim;

	void Start () 
	{
		Time.timeScale = 1;
		musicOnOff2 ();

		// On first run the marker key reads 0, so level 1 is unlocked. The marker is then set
		// nonzero, so this block runs only once per install.
		if(PlayerPrefs.GetInt("123456") == 0)
		{
			PlayerPrefs.SetInt("unlockLevel",1);
			PlayerPrefs.SetInt("123456",100);
		}

		// When SelectLevel is 1, the panel's zero offsets stretch it over its parent at once and
		// the Play and MoreGames pivots move. The flag is cleared so the next load shows the
		// normal menu.
		if(PlayerPrefs.GetInt("SelectLevel")==1)
		{
			var Pos1 = PanelChooselevel.GetComponent<RectTransform>();
			var Pos2 = Play.GetComponent<RectTransform>();
			var Pos3 = MoreGames.GetComponent<RectTransform>();
			Pos3.pivot = new Vector2(0,-.5f);
			Pos2.pivot = new Vector2(0,-1.5f);
			Pos1.offsetMin = new Vector2(0,0);
			Pos1.offsetMax = new Vector2(0,0);

			PlayerPrefs.SetInt ("SelectLevel",0);
		}

		setLockTexture ();
		setScore ();
		setStars ();

		// Panel starts at 0, the leftmost page, so there is nothing to page left to.
		Left.interactable = false;

		StartCoroutine ("DisplayAds");

	}
	
	IEnumerator DisplayAds()
	{
		// After 0.1 seconds, finds the object named "Add" and calls showB on its ad component; a
		// null result from Find would throw here.
		yield return new WaitForSeconds (0.1f);
		GameObject go = GameObject.Find ("Add");
		GoogleMobileAdsDemoScript add = go.GetComponent<GoogleMobileAdsDemoScript>();

		add.showB();

		StopCoroutine ("DisplayAds");
	}

	void Update () 
	{

	}

	void setLockTexture()
	{
		int length = PlayerPrefs.GetInt ("unlockLevel");

		// With unlockLevel 3, locks[0] to locks[2] are hidden, so locks needs at least that many
		// entries.
		for(int i = 0;i < length;i++)
		{
			locks [i].enabled = false;
		}

	}

	void setScore()
	{
		
		int length = PlayerPrefs.GetInt ("unlockLevel");

		for(int i = 0; i <length;i++)
		{
			HighScore [i].text = PlayerPrefs.GetInt (string.Format ("{0}{1}", "HighScore", (i+1))).ToString ();
		}

	}

	void setStars()
	{
	

		int length = PlayerPrefs.GetInt ("unlockLevel");
		for(int k = 0; k < length;k ++)
		{

			// GetComponentsInChildren returns StarsC[k] itself first, so StarPoints[0] is the
			// container and the star images start at index 1, hence i+1 below.
			Star_objs = StarsC[k].GetComponentsInChildren<Transform> ();
			StarPoints = new List<Transform> ();
	
			foreach (Transform pObj in Star_objs) 
			{
				if (pObj != this.transform)
				{
					Star_objs = StarsC [k].GetComponentsInChildren<Transform> ();
					StarPoints.Add (pObj);
				}
			}

			int stars = PlayerPrefs.GetInt (string.Format ("{0}{1}", "StarScore", (k+1)));

			// Example: StarScore2 = 2 puts starT on StarPoints[1] and StarPoints[2] of the second
			// container.
			for(int i = 0; i < stars; i++)
			{
				StarPoints[i+1].gameObject.GetComponent<RawImage>().texture = starT;
			}
		}

	}

	public void levelClick(int LevelNo)
	{
		int var = PlayerPrefs.GetInt ("sound1");
		
		if(var!=1)
		{	
			GameObject soundGameObj = GameObject.Find ("forSound"); 
			BGSound soundTemp = soundGameObj.GetComponent<BGSound> ();
			soundTemp.BTEffect();
		}

		// LevelNo is saved as ParkingPlace, which GameOver reads to build its per-level keys.
		Application.LoadLevel ("Loading");
		PlayerPrefs.SetInt ("ParkingPlace", LevelNo);

	}

	public void moregameclick()
	{
		int var = PlayerPrefs.GetInt ("sound1");
		
		if(var!=1)
		{	
			GameObject soundGameObj = GameObject.Find ("forSound"); 
			BGSound soundTemp = soundGameObj.GetComponent<BGSound> ();
			soundTemp.BTEffect();
		}

		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studios");
	}

	public void backclick()
	{
		int var = PlayerPrefs.GetInt ("sound1");
		
		if(var!=1)
		{	
			GameObject soundGameObj = GameObject.Find ("forSound"); 
			BGSound soundTemp = soundGameObj.GetComponent<BGSound> ();
			soundTemp.BTEffect();
		}

		Chooselevel.Play ("splash");
		Play.GetComponent<Animation>().Play("back");
		MoreGames.GetComponent<Animation>().Play("backmore");

	}

	public void leftclick()
	{
		int var = PlayerPrefs.GetInt ("sound1");
		
		if(var!=1)
		{	
			GameObject soundGameObj = GameObject.Find ("forSound"); 
			BGSound soundTemp = soundGameObj.GetComponent<BGSound> ();
			soundTemp.BTEffect();
		}

		// Paging left: page 1 goes to 0 via Anim4 and disables Left, page 2 goes to 1 via Anim3
		// and re-enables Right.
		if(Panel == 1)
		{
			PanelAnim.CrossFade("Anim4");
			Panel = 0;
			Left.interactable = false;
		}
		else if(Panel == 2)
		{
			PanelAnim.CrossFade("Anim3");
			Panel = 1;
			Right.interactable = true;
		}
	}

	public void rightclick()
	{
		int var = PlayerPrefs.GetInt ("sound1");
		
		if(var!=1)
		{	
			GameObject soundGameObj = GameObject.Find ("forSound"); 
			BGSound soundTemp = soundGameObj.GetComponent<BGSound> ();
			soundTemp.BTEffect();
		}

		// Paging right mirrors leftclick: 0 to 1 enables Left, 1 to 2 disables Right.
		if(Panel == 0)
		{
			PanelAnim.CrossFade("Anim1");
			Panel = 1;
			Left.interactable = true;
		}

		else if(Panel == 1)
		{
			PanelAnim.CrossFade("Anim2");
			Panel = 2;
			Right.interactable = false;
		}
		
	}

	public void playclick()
	{
		int var = PlayerPrefs.GetInt ("sound1");
		
		if(var!=1)
		{	
			GameObject soundGameObj = GameObject.Find ("forSound"); 
			BGSound soundTemp = soundGameObj.GetComponent<BGSound> ();
			soundTemp.BTEffect();
		}

		Play.GetComponent<Animation>().Play("play");
		MoreGames.GetComponent<Animation>().Play("moregame");
		Chooselevel.Play ("chooselevel");

	}	

	public void musicOnOff2()
	{
		int var = PlayerPrefs.GetInt ("soundImage");
		
		// If soundImage is not 1, background music plays; otherwise it stops. The play-area sound
		// is stopped in both cases.
		if(var!=1)
		{
			GameObject soundGameObj = GameObject.Find ("forSound"); 
			BGSound soundTemp = soundGameObj.GetComponent<BGSound> ();
			
			soundTemp.bgPlay();
			soundTemp.PlayAreaStop ();			
		}
		else
		{
			GameObject soundGameObj = GameObject.Find ("forSound"); 
			BGSound soundTemp = soundGameObj.GetComponent<BGSound> ();
			
			soundTemp.bgStop();
			soundTemp.PlayAreaStop ();
		}
		
	}	


	public void PrivacyPolicyClick()
	{
		Application.OpenURL ("http://games.example/Example_Games_Privacy_policy.php");

	}

}
