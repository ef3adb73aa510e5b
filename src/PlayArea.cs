/*
 * Runs the on-screen HUD and menus of a parking level. Start reads saved settings from PlayerPrefs
 * (sound, controller, sensitivity, current parking place and best results), sets up the UI and,
 * for some places, parks and freezes extra cars. It then starts a countdown; once the countdown
 * clears GameOver, Update drives the elapsed-time clock. UI buttons call the public handlers,
 * which write settings back to PlayerPrefs, pause or resume through Time.timeScale and load other
 * scenes. Sound goes through the BGSound component on the "forSound" object, and a "sound1" value
 * of 1 silences the click effect in the pause-menu and settings handlers.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PlayArea : MonoBehaviour
{
	private CarCamera jsScript;
	public Text timer;
	/// <summary>
	/// Countdown frames that LetsGo shows in order; it reads indices 0 to 2, so at least three
	/// textures are needed.
	/// </summary>
	public Texture[] GoTime;   
	
	public RawImage go;
	public RawImage gas;
	public RawImage brack;
	
	public Canvas optionlalert;   
	public Canvas levelfailedalert;
	
	public RawImage Tilt;   
	public RawImage Steering;   
	public RawImage Buttons;   
	public RawImage Sound;
	
	public Texture TiltOn;   
	public Texture TiltOff;
	public Texture ButtonsOn;   
	public Texture ButtonsOff;   
	public Texture SteeringOn;   
	public Texture SteeringOff;
	
	public Texture SoundOn;   
	public Texture SoundOff;
	
	public Texture SensivityOnT;   
	public Texture SensivityOffT;
	/// <summary>
	/// Sensitivity bars: the bar at index i is lit when i is at or below SensivityNo. The array
	/// length caps how high RightClickSensivity can go.
	/// </summary>
	public RawImage[] SensivityR;   	
	/// <summary>
	/// Index of the highest lit sensitivity bar, saved to the "Sensivity" key whenever the left or
	/// right buttons change it.
	/// </summary>
	public int SensivityNo;
			
	public RawImage Left;		
	public RawImage Right;		
	public RawImage Wheel;
			
	public RawImage Crash;
	
	public Text targetTime;
	public Text BestTime;
	public Text Highscore;
	
	/// <summary>
	/// Target time in whole seconds, shown by Start as minutes and seconds; for example 125 gives
	/// "02:05".
	/// </summary>
	public int time;
	/// <summary>
	/// Parking place read at Start and written back to PlayerPrefs by RetryClick.
	/// </summary>
	public int NextL;

	/// <summary>
	/// Camera view buttons; Start and the point methods index up to 5, so six entries are needed.
	/// </summary>
	public RawImage[] Point;    
	
	/// <summary>
	/// Extra cameras. point4 turns on the one at the "MyCar" index, and every other view turns them
	/// all off.
	/// </summary>
	public Camera[] cameras;
	public Texture CameraOn;
	public Texture CameraOff;
	
	public Animation LevelFailedAnimation;
	
	public Text CollectedPoints;
	public Animation CheckPointCollected;
    public RawImage LevelNoLevelFailed;
    public RawImage LevelNoLevelCompleted;
	
	/// <summary>
	/// Level number images indexed by parking place minus one, so place 1 uses index 0.
	/// </summary>
	public Texture[] LevelChangeNo;
	
	public Canvas ratealert;
	
	/// <summary>
	/// Chooses where ratenoclick goes: 0 back to the failed panel, 1 to "ChooseLevel", 2 to
	/// "Loading".
	/// </summary>
	public int rate;
	
	public bool crash123= true;
	/// <summary>
	/// Cleared by the first LevelFailed call so that later calls do nothing.
	/// </summary>
	public bool failed123=true;
		
	System.TimeSpan TS;
	/// <summary>
	/// Seconds elapsed since the countdown ended; only Update advances it.
	/// </summary>
	public float TimerCounter = 0f;
	/// <summary>
	/// Starts true so the clock stays still during the countdown. LetsGo clears it and LevelFailed
	/// sets it again.
	/// </summary>
	public bool GameOver = true;
	/// <summary>
	/// Lowered by the frame time on each frame while the clock runs.
	/// </summary>
	public float scoreL;
		
	/// <summary>
	/// True while the forward gear images are shown; ReverseClick flips it on each press.
	/// </summary>
	public bool changeaccelerator= true;
	 
     public RawImage Reverse;
     public RawImage Forward;
	
     public RawImage ReverseGear;
     public RawImage ForwardGear;

   void Start (){
        // Starts in forward, so only the forward images show until ReverseClick switches them.
        Forward.GetComponent<RawImage>().enabled= true;
        ForwardGear.GetComponent<RawImage>().enabled = true;
        Reverse.GetComponent<RawImage>().enabled = false;
        ReverseGear.GetComponent<RawImage>().enabled = false;
		
		int    temp1;
		// A zero "FCheck" marks a first run. musicOnOff is called for its side effects, then
		// "sound1" and "soundImage" are reset to 0, so the first run ends with sound on and
		// "allSound" at 1.
		temp1 = PlayerPrefs.GetInt("FCheck");
		if(temp1 == 0)
		{
			musicOnOff ();
			PlayerPrefs.SetInt("FCheck", 50);
			PlayerPrefs.SetInt("sound1", 0);
			PlayerPrefs.SetInt("soundImage",0);
		}
		
		int  tempplay;
			
		// In this class musicOnOff sets "allSound" to 1 in both of its branches, so once sound has
		// been toggled VolumeONOFF runs here. It also runs again a few lines below in every case.
		tempplay=PlayerPrefs.GetInt("allSound");
			
		if(tempplay==1)
		{
			VolumeONOFF();
		}
		
		SensivityNo=PlayerPrefs.GetInt("Sensivity");
		
		// Pedals, dialogs and the crash image stay hidden until the countdown or an event shows
		// them.
		gas.enabled = false;
		brack.enabled = false;
		optionlalert.enabled = false;
		ratealert.enabled = false;
		levelfailedalert.enabled = false;
		Crash.enabled = false;
	
		Tilt.texture=TiltOff;
		Buttons.texture=ButtonsOff;
		Steering.texture=SteeringOn;
		Sound.texture=SoundOn;
		
		// The countdown waits in scaled time, so it stalls while Time.timeScale is 0.
		StartCoroutine("LetsGo");          
      	
		PlayerPrefs.SetInt("camera0", 0);
		VolumeONOFF();

		int tempCo;
		// "Controller" 0 selects the wheel, 1 the left and right buttons, 2 tilt. Any other value
		// keeps the textures set just above and leaves Left, Right and Wheel as they were.
		tempCo = PlayerPrefs.GetInt("Controller");
   		if(tempCo==0)
   		{
   			Left.enabled = false;
   			Right.enabled = false;
   			Wheel.enabled = true;
   			Steering.texture=SteeringOn;
   			Buttons.texture=ButtonsOff;
   			Tilt.texture=TiltOff;
   		}
   		else if(tempCo==2)
   		{
   			Left.enabled = false;
   			Right.enabled = false;
   			Wheel.enabled = false;
   			Tilt.texture=TiltOn;
   			Buttons.texture=ButtonsOff;
   			Steering.texture=SteeringOff;
   		}
   		else if(tempCo==1)
   		{
   			Left.enabled = true;
   			Right.enabled = true;
   			Wheel.enabled = false;
   			Buttons.texture=ButtonsOn;
   			Tilt.texture=TiltOff;
   			Steering.texture=SteeringOff;
   		}
   		
   		// Places 10 and 22 park UserCar 0, 2 and 3 at fixed positions, tag them "hit", turn off
   		// their CarDriver, freeze their Rigidbody and switch off the spotlights under car1, car3
   		// and car4. All four listed places then set the torque and top speed of UserCar[1]; other
   		// places leave the cars as the scene has them.
   		if(PlayerPrefs.GetInt("ParkingPlace")==10)
   		{
			GameObject Object123 = GameObject.Find("MainCamera");
			Level level128 = Object123.GetComponent<Level>();   			
   			level128.UserCar[2].gameObject.SetActive(true);
	   		level128.UserCar[3].gameObject.SetActive(true);
   			level128.UserCar[0].gameObject.SetActive(true);
   			
   			level128.UserCar[2].gameObject.tag="hit";
	   		level128.UserCar[3].gameObject.tag="hit";
   			level128.UserCar[0].gameObject.tag="hit";
   			
   			
   			level128.UserCar[2].position=new Vector3(-44.12f, -1.14f, -61.34f);
			level128.UserCar[2].rotation=Quaternion.Euler(0,0,0); 
   			
   			level128.UserCar[3].position=new Vector3(-46.13f, -1.06f, -61.402f);
			level128.UserCar[3].rotation=Quaternion.Euler(0,0,0); 
   			
   			level128.UserCar[0].position=new Vector3(-48.72f, -1.06f, -61.402f);
			level128.UserCar[0].rotation=Quaternion.Euler(0,0,0); 
   			
   			CarDriver tempCD2 = level128.UserCar[2].GetComponent<CarDriver>();
				tempCD2.enabled =false;
			CarDriver tempAB3 = level128.UserCar[3].GetComponent<CarDriver>();
				tempAB3.enabled = false;
			CarDriver cdUC0 = level128.UserCar[0].GetComponent<CarDriver>();
				cdUC0.enabled = false;
								 
 			// Freezing both position and rotation keeps the parked cars from being moved by
 			// physics, such as being pushed by the player's car.
 			level128.UserCar[2].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation;
 			level128.UserCar[3].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation;
 			level128.UserCar[0].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation;
			

   			GameObject tempObj1 = GameObject.Find("car1/Spotlight");
				tempObj1.SetActive(false);
   			GameObject tempObj3 = GameObject.Find("car3/Spotlight");
   				tempObj3.SetActive(false);
   			GameObject tempObj4 = GameObject.Find("car4/Spotlight");
   				tempObj4.SetActive(false);
   			
   				RCC_CarControllerV3 rccCCV3Others = level128.UserCar[1].GetComponent<RCC_CarControllerV3>();
		        rccCCV3Others.engineTorque = 1500f;
				rccCCV3Others.maxspeed =80;
   		}
   		else if(PlayerPrefs.GetInt("ParkingPlace")==15)
   		{
			GameObject Object123 = GameObject.Find("MainCamera");
			Level level128 = Object123.GetComponent<Level>();   			
   			
	   			RCC_CarControllerV3 rccCCV3Others = level128.UserCar[1].GetComponent<RCC_CarControllerV3>();
		        rccCCV3Others.engineTorque = 1500f;
				rccCCV3Others.maxspeed =80;
   		}
   		else if(PlayerPrefs.GetInt("ParkingPlace")==22)
   		{
			GameObject Object123 = GameObject.Find("MainCamera");
			Level level128 = Object123.GetComponent<Level>();   			
   			level128.UserCar[2].gameObject.SetActive(true);
	   		level128.UserCar[3].gameObject.SetActive(true);
   			level128.UserCar[0].gameObject.SetActive(true);
   			
   			level128.UserCar[2].gameObject.tag="hit";
	   		level128.UserCar[3].gameObject.tag="hit";
   			level128.UserCar[0].gameObject.tag="hit";
   			
   			
   			level128.UserCar[2].position=new Vector3(-44.12f, -1.14f, -61.34f);
			level128.UserCar[2].rotation=Quaternion.Euler(0,0,0); 
   			
   			level128.UserCar[3].position=new Vector3(-46.13f, -1.06f, -61.402f);
			level128.UserCar[3].rotation=Quaternion.Euler(0,0,0); 
   			
   			level128.UserCar[0].position=new Vector3(-48.72f, -1.06f, -61.402f);
			level128.UserCar[0].rotation=Quaternion.Euler(0,0,0); 
   			
   			CarDriver tempC = level128.UserCar[2].GetComponent<CarDriver>();
				tempC.enabled = false;
			CarDriver tempAB = level128.UserCar[3].GetComponent<CarDriver>();
				tempAB.enabled = false;
			CarDriver tempUC = level128.UserCar[0].GetComponent<CarDriver>();
				tempUC.enabled = false;
				
 			level128.UserCar[2].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation;
 			level128.UserCar[3].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation;
 			level128.UserCar[0].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation;
			

   			GameObject tempObj1 = GameObject.Find("car1/Spotlight");
				tempObj1.SetActive(false);
   			GameObject tempObj3 = GameObject.Find("car3/Spotlight");
   				tempObj3.SetActive(false);
   			GameObject tempObj4 = GameObject.Find("car4/Spotlight");
   				tempObj4.SetActive(false);
   			
   				RCC_CarControllerV3 rccCCV3Others = level128.UserCar[1].GetComponent<RCC_CarControllerV3>();
		        // Place 22 gets a lower torque and top speed than the other three places: 1200 and
		        // 70 against 1500 and 80.
		        rccCCV3Others.engineTorque = 1200f;
				rccCCV3Others.maxspeed =70;
   		}
   		else if(PlayerPrefs.GetInt("ParkingPlace")==25)
   		{
			GameObject Object123 = GameObject.Find("MainCamera");
			Level level128 = Object123.GetComponent<Level>();   			
   			
	   			RCC_CarControllerV3 rccCCV3Others = level128.UserCar[1].GetComponent<RCC_CarControllerV3>();
		        rccCCV3Others.engineTorque = 1500f;
				rccCCV3Others.maxspeed =80;
   		}
   		
   		
   	// On the first run all five bars are lit, and the loop leaves SensivityNo and "Sensivity" at
   	// 4, the top step. CarDriver.Sensivity is then called on the car at the "MyCar" index, and the
   	// flag is set so later runs take the else branch. SensivityR needs at least five entries.
   	if(PlayerPrefs.GetInt("FirstTimeSensivity")==0)
   	{
   		for(int i= 0; i < 5; i++)
   		{
   			SensivityR[i].texture = SensivityOnT;
   			SensivityNo= i; 
   			PlayerPrefs.SetInt("Sensivity",SensivityNo); 
   		}
   		
   		int int141= PlayerPrefs.GetInt("MyCar");   		
				GameObject Object123 = GameObject.Find("MainCamera");
				Level level128 = Object123.GetComponent<Level>();   			
			CarDriver cD123 = level128.UserCar[int141].GetComponent<CarDriver>();	
   				cD123.Sensivity();
   				
		PlayerPrefs.SetInt("FirstTimeSensivity",50);
   	}
   	else
   	{
		int iSensivityCounter;
		int SensivityMax;         	 
		// Lights bars 0 through the saved value; for example a saved 2 lights bars 0, 1 and 2 and
		// leaves SensivityNo at 2. Bars above it keep their scene textures.
		SensivityMax= PlayerPrefs.GetInt("Sensivity");
		for(iSensivityCounter=0; iSensivityCounter <= SensivityMax; iSensivityCounter++)
		{	
  		SensivityR[iSensivityCounter].texture=SensivityOnT;      	
  	    SensivityNo= iSensivityCounter;  	    
		}
   	}
   		

   		int sec = time % 60;
   		int min = time/60; 
        targetTime.text = min.ToString("00") +":"+sec.ToString("00");
	
   		int temPLeve;
   		temPLeve= PlayerPrefs.GetInt("ParkingPlace");
   		string part = "" + temPLeve;
   		
   		
   		// A stored score of 0 counts as no result yet, so both fields show "NA". The keys carry
   		// the place number as a suffix, for example "HighScore7" and "BestTime7".
   		if(PlayerPrefs.GetInt("HighScore"+part)==0)
   		{
   			Highscore.text= "NA";
   			BestTime.text = "NA";
   		}	   		
   		else
   		{
   			Highscore.text= "" + PlayerPrefs.GetInt("HighScore"+part);   			
   			int BTime= PlayerPrefs.GetInt("BestTime"+part);
   			// The best time is stored in seconds, so 75 shows as "01:15".
   			int sec2 = BTime % 60;
   			int min2 = BTime/60; 
   			BestTime.text = min2.ToString("00") +":"+ sec2.ToString("00");
   		}
   	
   		NextL=PlayerPrefs.GetInt("ParkingPlace");
   		
   		
   		
   		foreach (RawImage iPointChecker in Point)
		{
			iPointChecker.texture = CameraOff;
		}	
			// View 5 is highlighted and all extra cameras start off, matching what point5 sets.
			Point[5].texture = CameraOn;
				
		foreach (Camera allCam in cameras)
		{
			allCam.enabled = false;
		}
		
		// ParkingPlace must be between 1 and LevelChangeNo.Length, or these lookups go out of
		// range.
		LevelNoLevelFailed.texture=LevelChangeNo[(PlayerPrefs.GetInt("ParkingPlace")-1)];
		LevelNoLevelCompleted.texture=LevelChangeNo[(PlayerPrefs.GetInt("ParkingPlace")-1)];

        // Gear and engine calls go to the car tagged "Player". Semi-automatic gears are set here
        // and again on every ReverseClick.
        GameObject.FindGameObjectWithTag("Player").GetComponent<RCC_CarControllerV3>().semiAutomaticGear = true;
		
		// If the sound object exists, its AudioListener moves onto this object for the level. The
		// scene-leaving handlers move it back before loading, but only in their sound-on branch.
		GameObject ob= GameObject.Find("forSound");
       	
       	if(ob)
       	{
       		Destroy(ob.GetComponent<AudioListener>());       		
       		this.gameObject.AddComponent<AudioListener>();
       	}
   }
   
   /// <summary>
   /// Each press flips between forward and reverse. From forward it shows the reverse images and
   /// starts the car's ChangingGear coroutine with -1; from reverse it shows the forward images and
   /// passes 0.
   /// </summary>
   public void ReverseClick()
   {
       GameObject.FindGameObjectWithTag("Player").GetComponent<RCC_CarControllerV3>().semiAutomaticGear = true;
       if (changeaccelerator)
       {
           Forward.GetComponent<RawImage>().enabled = false;           
           ForwardGear.GetComponent<RawImage>().enabled = false;
           Reverse.GetComponent<RawImage>().enabled = true;
           ReverseGear.GetComponent<RawImage>().enabled = true;
           changeaccelerator = false;

           GameObject.FindGameObjectWithTag("Player").GetComponent<RCC_CarControllerV3>().StartCoroutine("ChangingGear", -1);
       }
       else
       {
           Forward.GetComponent<RawImage>().enabled = true;
           ForwardGear.GetComponent<RawImage>().enabled = true;
           Reverse.GetComponent<RawImage>().enabled = false;           
           ReverseGear.GetComponent<RawImage>().enabled = false;
           changeaccelerator = true;


           GameObject.FindGameObjectWithTag("Player").GetComponent<RCC_CarControllerV3>().StartCoroutine("ChangingGear", 0);
       }       
   }
   
   /// <summary>
   /// Shows elapsed time as minutes, seconds and hundredths; for example 75.437 seconds gives
   /// "01:15:43". Time.deltaTime is 0 while Time.timeScale is 0, so the options pause and the end
   /// of LevelFailTimer stop the clock.
   /// </summary>
   void Update () 
   {
   	if(!GameOver)
	{  
		// Mathf.Max keeps the counter from going below zero.
		TimerCounter = Mathf.Max (0f,TimerCounter + Time.deltaTime);
		 									
					TS = System.TimeSpan.FromSeconds(TimerCounter);
						int iMinutes = TS.Minutes;
						int iSeconds = TS.Seconds;
						int iFractions = TS.Milliseconds/10;
					timer.text = iMinutes.ToString("00") +":"+ iSeconds.ToString("00") +":"+ iFractions.ToString("00");
	   scoreL -= Time.deltaTime;   
	   }	     
   }
   
		
	/// <summary>
	/// Shows three countdown frames one second apart. After a fourth second it hides the image,
	/// starts the clock, shows the pedals and calls KillOrStartEngine on the player car, so the
	/// whole sequence takes four scaled seconds.
	/// </summary>
	IEnumerator LetsGo()
	{
		yield return new WaitForSeconds(1);
		go.texture = GoTime[0];
		yield return new WaitForSeconds(1);
		go.texture = GoTime[1];
		yield return new WaitForSeconds(1);
		go.texture = GoTime[2];
		yield return new WaitForSeconds(1);
		go.enabled =false;
		GameOver = false;
		gas.enabled =true;
		brack.enabled =true;
        GameObject.FindGameObjectWithTag("Player").GetComponent<RCC_CarControllerV3>().KillOrStartEngine();
		StopCoroutine("LetsGo");
	}  
	 
	/// <summary>
	/// Pauses the game with Time.timeScale 0 while the options canvas is shown; ResumeClick undoes
	/// both.
	/// </summary>
	public void OptionsClick() 
	{
		int OptionsSound;
		OptionsSound=PlayerPrefs.GetInt("sound1");
		if(OptionsSound!=1)
		{
			GameObject OptionsClickEffect= GameObject.Find("forSound");
			BGSound BGM=OptionsClickEffect.GetComponent<BGSound>();
			BGM.BTEffect();
		}  
		optionlalert.enabled = true;
		Time.timeScale = 0;				
	}	
	
	/// <summary>
	/// Before leaving, the listener goes back to "forSound" (only when click sounds are on) and
	/// time is unpaused so the next scene runs. Then showI is called on the "Add" object and
	/// "SelectLevel" is set to 1.
	/// </summary>
	public void selectlevelclick() 
	{	
		int SelectLevelSound;
		SelectLevelSound=PlayerPrefs.GetInt("sound1");
		if(SelectLevelSound!=1)
		{
			GameObject SelectLevelSoundEffect= GameObject.Find("forSound");
			BGSound BGM=SelectLevelSoundEffect.GetComponent<BGSound>();
			BGM.BTEffect();
			
			Destroy(gameObject.GetComponent<AudioListener>());
			SelectLevelSoundEffect.AddComponent<AudioListener>();
		}
		
		Time.timeScale=1;
		GameObject AddObj= GameObject.Find("Add");
		GoogleMobileAdsDemoScript adm= AddObj.GetComponent<GoogleMobileAdsDemoScript>();
		adm.showI();
		
		PlayerPrefs.SetInt("SelectLevel",1);	
		Application.LoadLevel("ChooseLevel");
	}	
	
	/// <summary>
	/// Plays the click effect unless silenced, then opens an external store search page.
	/// </summary>
	public void moregameclick() 
	{
		int moregame;
		moregame=PlayerPrefs.GetInt("sound1");
		if(moregame!=1)
		{
			GameObject moregameclick= GameObject.Find("forSound");
			BGSound BGM=moregameclick.GetComponent<BGSound>();
			BGM.BTEffect();
		}
		Application.OpenURL("https://play.google.com/store/search?q=pelnovan");	
	}
	
	/// <summary>
	/// Reads "soundImage": any value but 1 restarts the play-area music and shows SoundOn, while 1
	/// stops it and shows SoundOff. It changes no keys, so it only applies the saved state.
	/// </summary>
	public void VolumeONOFF() 
	{
		int temp;
		temp=PlayerPrefs.GetInt("soundImage");
		if(temp!=1)
		{
			{
				GameObject BgSoundSound = GameObject.Find("forSound");
				BGSound BgSound47 = BgSoundSound.GetComponent<BGSound>();			
				BgSound47.bgStop();
				BgSound47.PlayAreaStart();
				BgSound47.PlayAreaPlay();
				Sound.texture= SoundOn;					
			}
		}
		else
		{
				GameObject BgSoundSound = GameObject.Find("forSound");
				BGSound BgSound47 = BgSoundSound.GetComponent<BGSound>();			
				BgSound47.bgStop();
				BgSound47.PlayAreaStop();
				Sound.texture = SoundOff;					

			
		}
	}
	
	/// <summary>
	/// When click sounds are on, it gives the listener back to "forSound" and stops the
	/// end-of-level sound. It then unpauses and loads "Loading" without changing ParkingPlace.
	/// </summary>
	public void RestartClick() 
	{
		int restart;
		restart=PlayerPrefs.GetInt("sound1");
		if(restart!=1)
		{
			GameObject restartGame= GameObject.Find("forSound");
			BGSound BGM=restartGame.GetComponent<BGSound>();
			
			BGM.BTEffect();
			Destroy(gameObject.GetComponent<AudioListener>());
			restartGame.AddComponent<AudioListener>();	

			BGM.GameOver3StarStop();
		}
		
		Time.timeScale=1;				
		Application.LoadLevel("Loading");			
	}
	
	/// <summary>
	/// Works like RestartClick but goes to "ChooseLevel", after calling showI on the "Add" object.
	/// </summary>
	public void HomeClick() 
	{
		int Home;
		Home=PlayerPrefs.GetInt("sound1");
		if(Home!=1)
		{
			GameObject HomeSound= GameObject.Find("forSound");
			BGSound BGM=HomeSound.GetComponent<BGSound>();
			
			BGM.BTEffect();
			
			Destroy(gameObject.GetComponent<AudioListener>());
			HomeSound.AddComponent<AudioListener>();
			BGM.GameOver3StarStop();
		}
				
		Time.timeScale=1;				
		
		GameObject AddObj= GameObject.Find("Add");
		GoogleMobileAdsDemoScript adm= AddObj.GetComponent<GoogleMobileAdsDemoScript>();
		adm.showI();
		Application.LoadLevel("ChooseLevel");
	}
	
	public void ResumeClick() 
	{
		int resume;
		resume=PlayerPrefs.GetInt("sound1");
		if(resume!=1)
		{
			GameObject ResumeClickSound= GameObject.Find("forSound");
			BGSound BGM=ResumeClickSound.GetComponent<BGSound>();
			
			BGM.BTEffect();			
		}			
		optionlalert.enabled = false;
		Time.timeScale=1f;				
	}
	
	/// <summary>
	/// While "RateUs" is 0, the rate dialog is shown instead of moving on, and rate 2 makes its no
	/// button continue to "Loading". Otherwise "Loading" opens straight away.
	/// </summary>
	public void NextLevelClick() 
	{
		int NextLevelClick;
		NextLevelClick=PlayerPrefs.GetInt("sound1");
		if(NextLevelClick!=1)
		{
			GameObject NextLevelClickSound= GameObject.Find("forSound");
			BGSound BGM=NextLevelClickSound.GetComponent<BGSound>();
			
			BGM.BTEffect();
			BGM.GameOver3StarStop();

			Destroy(gameObject.GetComponent<AudioListener>());
			NextLevelClickSound.AddComponent<AudioListener>();			
		}
		if(PlayerPrefs.GetInt("RateUs") == 0 )
		{
			ratealert.enabled = true;
			levelfailedalert.enabled = false;
		}
		else
		{
			Application.LoadLevel("Loading");			
			Time.timeScale=1;			
		}
		rate= 2;
	}
	
	/// <summary>
	/// Advances ParkingPlace by one and raises "unlockLevel" by one when the new place is beyond
	/// it. For example, place 7 with unlockLevel 7 gives 8 and 8, while an unlockLevel of 10 stays
	/// 10. Place 25 returns at once and leaves both keys as they were.
	/// </summary>
	public void levelUpValueSet()
	{
	    int currentLevel=PlayerPrefs.GetInt("ParkingPlace");
	                                
	    if(currentLevel== 25)
	    {
	    	return;
	    }
	    
		PlayerPrefs.SetInt("ParkingPlace",(currentLevel+1));
		int unlocked=PlayerPrefs.GetInt("unlockLevel");
        if((currentLevel+1)>unlocked)
		PlayerPrefs.SetInt("unlockLevel",(unlocked+1));
	}
	
	/// <summary>
	/// Loads "Loading" to replay the place this scene started with.
	/// </summary>
	public void RetryClick() 
	{
		int RetryClick;
		RetryClick=PlayerPrefs.GetInt("sound1");
		if(RetryClick!=1)
		{
			GameObject RetryClickSound= GameObject.Find("forSound");
			BGSound BGM=RetryClickSound.GetComponent<BGSound>();
			
			BGM.BTEffect();
			BGM.GameOver3StarStop();
			
			Destroy(gameObject.GetComponent<AudioListener>());
			RetryClickSound.AddComponent<AudioListener>();			
		}
		

		Time.timeScale=1;				
		int myLevel=PlayerPrefs.GetInt("ParkingPlace");
		// The place being played, kept in NextL at the start, is stored again before the Loading scene is opened.
		PlayerPrefs.SetInt("ParkingPlace",NextL);			
		
		Application.LoadLevel("Loading");			
	}
	
	/// <summary>
	/// Switches to tilt: all on-screen steering controls are hidden, "Controller" becomes 2 and
	/// RCC_MobileButtons.ChangeController is given the stored value. ButtonsClick and WheelClick
	/// follow the same pattern with 1 and 0.
	/// </summary>
	public void TiltClick()
	{
		int Tiltclick;
		Tiltclick=PlayerPrefs.GetInt("sound1");
		if(Tiltclick!=1)
		{
			GameObject TiltClickSound= GameObject.Find("forSound");
			BGSound BGM=TiltClickSound.GetComponent<BGSound>();			
			BGM.BTEffect();
		}	
		
		Tilt.texture=TiltOn;
		Buttons.texture=ButtonsOff;
		Steering.texture=SteeringOff;
		
		Left.enabled = false;
		Right.enabled = false;
		Wheel.enabled = false;
		
		PlayerPrefs.SetInt("Controller",2);

        FindObjectOfType<RCC_MobileButtons>().ChangeController(PlayerPrefs.GetInt("Controller"));
		return;
   	}

	public void ButtonsClick()
	{
		int Buttonclick;
		Buttonclick=PlayerPrefs.GetInt("sound1");
		if(Buttonclick!=1)
		{
			GameObject button= GameObject.Find("forSound");
			BGSound BGM=button.GetComponent<BGSound>();
			
			BGM.BTEffect();
		}
		Buttons.texture=ButtonsOn;
		Tilt.texture=TiltOff;
		Steering.texture=SteeringOff;
		
		Left.enabled = true;
		Right.enabled = true;
		Wheel.enabled = false;
		PlayerPrefs.SetInt("Controller",1);

        FindObjectOfType<RCC_MobileButtons>().ChangeController(PlayerPrefs.GetInt("Controller"));
		return;
   }
   
   public void WheelClick()
   {
		int Wheelclick;
		Wheelclick=PlayerPrefs.GetInt("sound1");
		if(Wheelclick!=1)
		{
			GameObject WheelClickSound= GameObject.Find("forSound");
			BGSound BGM=WheelClickSound.GetComponent<BGSound>();
			
			BGM.BTEffect();
		}
		Steering.texture=SteeringOn;
		Buttons.texture=ButtonsOff;
		Tilt.texture=TiltOff;
		
		Left.enabled = false;
		Right.enabled = false;
		Wheel.enabled = true;
		PlayerPrefs.SetInt("Controller",0);

        FindObjectOfType<RCC_MobileButtons>().ChangeController(PlayerPrefs.GetInt("Controller"));
		return;
   }

	/// <summary>
	/// Turns off the bar at the current index and then steps down, so the last lit bar goes dark;
	/// for example 3 becomes 2 with bar 3 off. At 0 nothing changes, so bar 0 stays lit. The new
	/// value is saved and passed to the CarDriver of the car at the "MyCar" index.
	/// </summary>
	public void LeftClickSensivity()
	{
		int LeftSound;
		LeftSound=PlayerPrefs.GetInt("sound1");
		if(LeftSound!=1)
		{
			GameObject LeftClickSound= GameObject.Find("forSound");
			BGSound BGM=LeftClickSound.GetComponent<BGSound>();
			
			BGM.BTEffect();
		}
		if(SensivityNo >0)
		{
			SensivityR[SensivityNo].texture=SensivityOffT;
			SensivityNo--;
			PlayerPrefs.SetInt("Sensivity", SensivityNo);    						
  		
   			int int143= PlayerPrefs.GetInt("MyCar");   		
				GameObject Object564 = GameObject.Find("MainCamera");
				Level level92 = Object564.GetComponent<Level>();   			
			CarDriver cD43 = level92.UserCar[int143].GetComponent<CarDriver>();	
				cD43.Sensivity();
		}
	}
	
	/// <summary>
	/// Steps up first and then lights that bar, so 2 becomes 3 with bar 3 lit. It stops at the last
	/// bar of SensivityR.
	/// </summary>
	public void RightClickSensivity()
	{
		int rightSound;
		rightSound=PlayerPrefs.GetInt("sound1");
		if(rightSound!=1)
		{
			GameObject RightClickSound= GameObject.Find("forSound");
			BGSound BGM=RightClickSound.GetComponent<BGSound>();
			
			BGM.BTEffect();
		}				
		if(SensivityNo<(SensivityR.Length-1))
		{
			SensivityNo++;
			SensivityR[SensivityNo].texture=SensivityOnT;
			PlayerPrefs.SetInt("Sensivity", SensivityNo);            						  		
  		
   			int int123= PlayerPrefs.GetInt("MyCar");   		
				GameObject Object999 = GameObject.Find("MainCamera");
				Level level = Object999.GetComponent<Level>();   			
			CarDriver cD123 = level.UserCar[int123].GetComponent<CarDriver>();	
   				cD123.Sensivity();
			
		}
	}
		
			
	
	/// <summary>
	/// Runs once per scene because of failed123. It stops the music when "soundImage" is not 1,
	/// stops the clock, plays the crash animation, lifts CarCamera to height 100 with speed 0.02
	/// and starts LevelFailTimer.
	/// </summary>
	public void LevelFailed ()
	{
		if (failed123)
		{			
			int islevel;
			islevel=PlayerPrefs.GetInt("soundImage");
			if(islevel!=1)
			{
				GameObject RestartGameSounddd= GameObject.Find("forSound");
				BGSound BGM=RestartGameSounddd.GetComponent<BGSound>();
				BGM.PlayAreaStop();
				BGM.bgStop();
				BGM.playAreaStop();
			}
			
			GameOver =true;
			Crash.enabled = true;
     				Crash.GetComponent<Animation>().Play("crash");
			jsScript=GetComponent<CarCamera>();
			jsScript.height=100;
			jsScript.speed=0.02f;
			StartCoroutine ("LevelFailTimer");
     				failed123 = false;
     	}
	}
	
		/// <summary>
		/// Timed in scaled seconds: the failed panel appears after 2, the click effect plays after
		/// 3.3, showI on the "Add" object is called after 4.3, and the game pauses with
		/// Time.timeScale 0 after 5.3.
		/// </summary>
		IEnumerator LevelFailTimer()
		{
			yield return new WaitForSeconds (2);
			Crash.enabled = false;
			levelfailedalert.enabled = true;
			
			LevelFailedAnimation.Play("levelfailed");
			
			yield return new WaitForSeconds (1.3f);
			int islevel;
			islevel=PlayerPrefs.GetInt("soundImage");
			if(islevel!=1)
			{
					GameObject GameOverSound= GameObject.Find("forSound");
					BGSound BGM=GameOverSound.GetComponent<BGSound>();			
					BGM.BTEffect();
			}
			yield return new WaitForSeconds (1);
			GameObject AddObj= GameObject.Find("Add");
			GoogleMobileAdsDemoScript adm= AddObj.GetComponent<GoogleMobileAdsDemoScript>();
			adm.showI();	
			yield return new WaitForSeconds (1);
			
			Time.timeScale=0;
			StopCoroutine ("LevelFailTimer");
		}
		
			
	/// <summary>
	/// Toggles sound based on "sound1". A value of 0 stops all music, shows SoundOff and sets
	/// "sound1" and "soundImage" to 1; any other value plays the play-area music, shows SoundOn and
	/// sets both to 0. "allSound" is set to 1 either way, and the click effect plays first, using
	/// the old value.
	/// </summary>
	public void musicOnOff()
	{
		int  isMusic;
		
		isMusic=PlayerPrefs.GetInt("sound1");
		if(isMusic!=1)
			{
				GameObject MusicOnOffSound= GameObject.Find("forSound");
				BGSound BGM=MusicOnOffSound.GetComponent<BGSound>();			
				BGM.BTEffect();
			}           
	
		int isplay;
		
		isplay=PlayerPrefs.GetInt("sound1");
		if(isplay==0)
		{
			{
				GameObject BgSoundSound = GameObject.Find("forSound");
				BGSound BgSound47 = BgSoundSound.GetComponent<BGSound>();
				BgSound47.bgStop();
				BgSound47.PlayAreaStop();
				Sound.texture= SoundOff;		
				PlayerPrefs.SetInt("sound1",1);	
				PlayerPrefs.SetInt("allSound",1);
				PlayerPrefs.SetInt("soundImage",1);
			}
		}
		else
		{
				GameObject BgSoundSound = GameObject.Find("forSound");
				BGSound BgSound47 = BgSoundSound.GetComponent<BGSound>();
				BgSound47.bgStop();
				
				BgSound47.PlayAreaPlay();
				Sound.texture = SoundOn;
				PlayerPrefs.SetInt("sound1",0);
				PlayerPrefs.SetInt("allSound",1);
				PlayerPrefs.SetInt("soundImage",0);
				
			
		}
	}
	    	
	    	
	/// <summary>
	/// Each point method lights its own button in Point, turns every extra camera off and sets the
	/// angle, height and distance of this object's CarCamera. point0 to point3 and point5 differ
	/// only in those three values.
	/// </summary>
	public void point0()
	{
		foreach (RawImage iPointChecker in Point)
		{
			iPointChecker.texture = CameraOff;
		}	
			Point[0].texture = CameraOn;
				
		foreach (Camera allCam in cameras)
		{
			allCam.enabled = false;
		}
		jsScript=GetComponent<CarCamera>();
		jsScript.angle = 180;
		jsScript.height = 1.6f;
		jsScript.distance =4;
	}
	
	public void point1()
	{
		foreach (RawImage iPointChecker in Point)
		{
			iPointChecker.texture = CameraOff;
		}	
			Point[1].texture = CameraOn;
				
		foreach (Camera allCam in cameras)
		{
			allCam.enabled = false;
		}
		
		jsScript=GetComponent<CarCamera>();
		jsScript.angle = 0;
		jsScript.height = 6;
		jsScript.distance =1;
	}
	
	public void point2()
	{
	foreach (RawImage iPointChecker in Point)
		{
			iPointChecker.texture = CameraOff;
		}	
			Point[2].texture = CameraOn;
				
		foreach (Camera allCam in cameras)
		{
			allCam.enabled = false;
		}
		
		jsScript=GetComponent<CarCamera>();
		jsScript.angle = 90;
		jsScript.height = 1.6f;
		jsScript.distance =4;
	}
	
	
	public void point3()
	{
		foreach (RawImage iPointChecker in Point)
		{
			iPointChecker.texture = CameraOff;
		}	
			Point[3].texture = CameraOn;	
					
		foreach (Camera allCam in cameras)
		{
			allCam.enabled = false;
		}
		
		jsScript=GetComponent<CarCamera>();
		jsScript.angle = -90;
		jsScript.height = 1.6f;
		jsScript.distance =4;	
	}
	
    /// <summary>
    /// Unlike the other views, it leaves CarCamera unchanged and turns on the extra camera at the
    /// "MyCar" index, so cameras needs an entry for every car index.
    /// </summary>
    public void point4()
	{
		foreach (RawImage iPointChecker in Point)
		{
			iPointChecker.texture = CameraOff;
		}	
			Point[4].texture = CameraOn;
			
		foreach (Camera allCam in cameras)
		{
			allCam.enabled = false;
		}
			
				{   		
					int int123= PlayerPrefs.GetInt("MyCar");   		   			
					cameras[int123].enabled = true;
				}
	}
	
	/// <summary>
	/// Resets CarCamera to angle 0, height 1.6 and distance 4, the view whose button Start
	/// highlights.
	/// </summary>
	public void point5()
	{
		foreach (RawImage iPointChecker in Point)
		{
			iPointChecker.texture = CameraOff;
		}	
			Point[5].texture = CameraOn;
				
		jsScript=GetComponent<CarCamera>();
		jsScript.angle = 0;
		jsScript.height = 1.6f;
		jsScript.distance =4;
		
		foreach (Camera allCam in cameras)
		{
			allCam.enabled = false;
		}

	}
	
	/// <summary>
	/// The failure and rate handlers check "soundImage" rather than "sound1" for the click effect.
	/// While "RateUs" is 0, the rate dialog replaces the failed panel and rate 1 makes its no
	/// button go to "ChooseLevel"; otherwise "ChooseLevel" opens at once.
	/// </summary>
	public void failedhomeclick() 
	{
		int failedhome;
		failedhome=PlayerPrefs.GetInt("soundImage");
		if(failedhome!=1)
		{
			GameObject FailedHomeClickSound= GameObject.Find("forSound");
			BGSound BGM=FailedHomeClickSound.GetComponent<BGSound>();
			
			BGM.BTEffect();
			
			Destroy(gameObject.GetComponent<AudioListener>());
			FailedHomeClickSound.AddComponent<AudioListener>();
		}		
		if(PlayerPrefs.GetInt("RateUs") == 0 )
		{
			levelfailedalert.enabled = false;
			ratealert.enabled = true;
			rate = 1;
		}
		else
		{
			Application.LoadLevel("ChooseLevel");			
			Time.timeScale=1;
		}
	}
	
		/// <summary>
		/// Opens the rate dialog over the failed panel, and rate 0 makes the no button return to
		/// that panel.
		/// </summary>
		public void rateclick() 
	{
		int ratee;
		ratee=PlayerPrefs.GetInt("soundImage");
		if(ratee!=1)
		{
			GameObject rateclicksound= GameObject.Find("forSound");
			BGSound BGM=rateclicksound.GetComponent<BGSound>();
			
			BGM.BTEffect();
		}		
		ratealert.enabled = true;
		levelfailedalert.enabled = false;
		
		rate = 0;
	}
		/// <summary>
		/// While "RateUs" is 0, it loads "ChooseLevel" and sets "RateUs" to 1, so NextLevelClick
		/// and failedhomeclick stop offering the dialog. The store page opens in every case.
		/// </summary>
		public void rateyesclick() 
	{
		int rateyes;
		rateyes=PlayerPrefs.GetInt("soundImage");
		if(rateyes!=1)
		{
			GameObject rateyesclicksound= GameObject.Find("forSound");
			BGSound BGM=rateyesclicksound.GetComponent<BGSound>();
			
			BGM.BTEffect();
		}	
		
		if(PlayerPrefs.GetInt("RateUs") == 0 )
		{
			levelfailedalert.enabled = false;
			ratealert.enabled = true;			
			rate = 1;			
			Application.LoadLevel("ChooseLevel");
			PlayerPrefs.SetInt("RateUs",1);
		}

		Application.OpenURL("https://play.google.com/store/apps/details?id=com.pelnovan.extreamemonstertruckparking");
	}
	
		/// <summary>
		/// Leaves the dialog for the screen chosen by rate. A rate outside 0 to 2 does nothing
		/// beyond the click effect.
		/// </summary>
		public void ratenoclick() 
	{
		int rateno;
		rateno=PlayerPrefs.GetInt("soundImage");
		if(rateno!=1)
		{
			GameObject ratenoclickSound= GameObject.Find("forSound");
			BGSound BGM=ratenoclickSound.GetComponent<BGSound>();
			
			BGM.BTEffect();
		}	
		if(rate == 0)
		{
			ratealert.enabled = false;
			levelfailedalert.enabled = true;
		}
		else if(rate == 1)
		{
			Application.LoadLevel("ChooseLevel");			
			Time.timeScale=1;

		}
		else if(rate == 2)
		{
			Application.LoadLevel("Loading");
			Time.timeScale=1;
		
		}
	
	}
}
