/*
 * Sets up one parking level when the scene wakes, choosing everything from the saved ParkingPlace
 * number. Awake reads that number and shows only its park point. It hides two props, then in one
 * branch per level from 1 to 25 writes time and score values into the GameOver and PlayArea
 * components on MainCamera, saves a car index to MyCar and places that car. It then activates the
 * car and calls ShowPoints, which shows the matching checkpoint group, puts its checkpoint count
 * in the UI and reveals the first entries. ShowNextPoint, being public, reveals the remaining
 * entries one call at a time, in child order.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Level:MonoBehaviour {
	/// <summary>
	/// Cars indexed by the MyCar value each level branch saves; only the chosen one is activated
	/// here.
	/// </summary>
	public Transform[] UserCar;
	/// <summary>
	/// One park point per level, indexed by ParkingPlace minus one.
	/// </summary>
	public GameObject[] ParkPoints;
	public List<Transform> Points;
	/// <summary>
	/// Filled by ShowPoints with the active group's own transform first, then its active
	/// descendants; ShowNextPoint walks it by index.
	/// </summary>
	public Transform[] point_objs;
	/// <summary>
	/// Checkpoint groups, one per level, indexed the same way as ParkPoints.
	/// </summary>
	public Transform[] Level1;

	CarCamera jsScript;
	/// <summary>
	/// Saved level number, 1-based during Awake; ShowPoints decrements it, so afterwards it holds
	/// the 0-based index into Level1.
	/// </summary>
	public int pp;
	/// <summary>
	/// Index into point_objs of the last revealed entry; it starts at 2 because ShowPoints already
	/// shows entries 0 to 2.
	/// </summary>
	int PointNumber;
	public int p;
	public Text checkPoints;

	void Awake () {
		PointNumber =2;
		// Read first because the park point, the level branch and ShowPoints all depend on it; for
		// example 3 selects ParkPoints[2] and, later, Level1[2].
		pp=PlayerPrefs.GetInt("ParkingPlace");
		// Hide every park point so only this level's one ends up visible.
		foreach (GameObject ob in ParkPoints) {
			ob.SetActive(false);
		}
		p=pp;
		p--;
		ParkPoints [p].SetActive (true);
		// GameObject.Find returns only active objects, so these lookups must run before the
		// objects are hidden; levels 10 and 22 turn them back on below.
		GameObject manekenCar = GameObject.Find ("zipcar");
		manekenCar.SetActive (false);
		GameObject mana = GameObject.Find ("5");
		mana.SetActive (false);
		// The level branches below write their limits into these two components.
		GameObject mainCam = GameObject.Find ("MainCamera");
		GameOver gameover=mainCam.GetComponent<GameOver>();
		PlayArea pa=mainCam.GetComponent<PlayArea>();
		GameObject go=GameObject.Find ("forSound");
		BGSound bgs=go.GetComponent<BGSound>();
		// Every branch has the same shape: starscore, tTime and pa.time, scoreL, then a car index
		// saved to MyCar and read straight back to set that car's world position and Y rotation.
		if (pp == 2) {
			gameover.starscore=74;
			pa.scoreL=140f;
			gameover.tTime=36;
			pa.time=36;
			PlayerPrefs.SetInt("MyCar",3);
			int i=PlayerPrefs.GetInt("MyCar");
			// The car placed here is the one activated after the branches, since both use the
			// saved MyCar value.
			UserCar [i].transform.position = new Vector3(17.93f,4.96f, -69.29f);
			UserCar [i].transform.rotation=Quaternion.Euler(0, 90, 0);
		} else if (pp == 1) {
			gameover.starscore=64;
			gameover.tTime=32;
			pa.time=32;
			pa.scoreL=140f;
			PlayerPrefs.SetInt("MyCar",0);
			int i=PlayerPrefs.GetInt("MyCar");
			UserCar [i].transform.position = new Vector3(-1.68f, 5.68f, 6.97f);
			UserCar [i].transform.rotation=Quaternion.Euler(0, 270, 0);
		} else if (pp == 3) {
			gameover.starscore=108;
			gameover.tTime=54;
			pa.time=54;
			pa.scoreL=140f;
			PlayerPrefs.SetInt("MyCar",0);
			int i=PlayerPrefs.GetInt("MyCar");
			UserCar [i].transform.position = new Vector3(-22.9f, 5.66f, -18.1f);
			UserCar [i].transform.rotation=Quaternion.Euler(0, 270, 0);
			
		} else if (pp == 4) {
			gameover.starscore=60;
			gameover.tTime=30;
			pa.time=30;
			pa.scoreL=140f;
			PlayerPrefs.SetInt("MyCar",2);
			int i=PlayerPrefs.GetInt("MyCar");
			UserCar [i].transform.position = new Vector3(-85.83f, -1.14f, -24.7f);
			UserCar [i].transform.rotation=Quaternion.Euler(0, 180, 0);
			
		} else if (pp == 5) {
			gameover.starscore=40;
			gameover.tTime=21;
			pa.time=21;
			pa.scoreL=140f;
			PlayerPrefs.SetInt("MyCar",1);
			int i=PlayerPrefs.GetInt("MyCar");
			UserCar [i].transform.position = new Vector3(-21.14f,5.6f, 6.85f);
			UserCar [i].transform.rotation=Quaternion.Euler(0, 180, 0);
		} else if (pp == 6) {
			gameover.starscore=64;
			gameover.tTime=32;
			pa.time=32;
			pa.scoreL=140f;
			PlayerPrefs.SetInt("MyCar",3);
			int i=PlayerPrefs.GetInt("MyCar");
			UserCar [i].transform.position = new Vector3(-20.17f,-1f, -33.5f);
			UserCar [i].transform.rotation=Quaternion.Euler(0, 90, 0);
		} else if (pp == 7) {
			gameover.starscore=82;
			gameover.tTime=42;
			pa.time=42;
			pa.scoreL=140f;
			PlayerPrefs.SetInt("MyCar",2);
			int i=PlayerPrefs.GetInt("MyCar");
			UserCar [i].transform.position = new Vector3(-39.18f,-1.07f, 60.78f);
			UserCar [i].transform.rotation=Quaternion.Euler(0, 270, 0);
			
		} else if (pp == 8) {
			gameover.starscore=104;
			gameover.tTime=52;
			pa.time=52;
			pa.scoreL=140f;
			PlayerPrefs.SetInt("MyCar",0);
			int i=PlayerPrefs.GetInt("MyCar");
			UserCar [i].transform.position = new Vector3(-1.68f,5.68f, 6.97f);
			UserCar [i].transform.rotation=Quaternion.Euler(0, 270, 0);
		} else if (pp == 9) {
			gameover.starscore=52;
			gameover.tTime=28;
			pa.time=28;
			pa.scoreL=140f;
			PlayerPrefs.SetInt("MyCar",1);
			int i=PlayerPrefs.GetInt("MyCar");
			UserCar [i].transform.position = new Vector3(-1.68f,5.68f, 6.97f);
			UserCar [i].transform.rotation=Quaternion.Euler(0, 270, 0);
		} else if (pp == 10) {
			// Level 10 brings back the object named 5 that was hidden above.
			mana.SetActive (true);
			gameover.starscore=70;
			gameover.tTime=34;
			pa.time=34;
			pa.scoreL=140f;
			PlayerPrefs.SetInt("MyCar",1);
			int i=PlayerPrefs.GetInt("MyCar");
			UserCar [i].transform.position = new Vector3(-20.17f,-1f, -33.5f);
			UserCar [i].transform.rotation=Quaternion.Euler(0, 90, 0);
		}
		else if (pp == 11) {
			// Levels 11 and 12 also set the height on the CarCamera attached to this same
			// GameObject.
			jsScript = GetComponent <CarCamera>();
			jsScript.height=1.4f;
			gameover.starscore=154;
			gameover.tTime=74;
			pa.time=74;
			pa.scoreL=140f;
			PlayerPrefs.SetInt("MyCar",0);
			int i=PlayerPrefs.GetInt("MyCar");
			UserCar [i].transform.position = new Vector3(-24.74f,-0.22f, -25.59f);
			UserCar [i].transform.rotation=Quaternion.Euler(0, 180, 0);
		} else if (pp == 12) {
			jsScript = GetComponent <CarCamera>();
			jsScript.height=1.4f;
			gameover.starscore=96;
			gameover.tTime=48;
			pa.time=48;
			pa.scoreL=140f;
			PlayerPrefs.SetInt("MyCar",0);
			int i=PlayerPrefs.GetInt("MyCar");
			UserCar [i].transform.position = new Vector3(-21.14f,5.6f, 6.85f);
			UserCar [i].transform.rotation=Quaternion.Euler(0, 0, 0);
		} else if (pp == 13) {
			gameover.starscore=118;
			gameover.tTime=58;
			pa.time=58;
			pa.scoreL=140f;
			PlayerPrefs.SetInt("MyCar",1);
			int i=PlayerPrefs.GetInt("MyCar");
			UserCar [i].transform.position = new Vector3(-11.96f,4.88f, -18.28f);
			UserCar [i].transform.rotation=Quaternion.Euler(0, 270, 0);
			
		} else if (pp == 14) {
			gameover.starscore=88;
			gameover.tTime=44;
			pa.time=44;
			pa.scoreL=140f;
			PlayerPrefs.SetInt("MyCar",2);
			int i=PlayerPrefs.GetInt("MyCar");
			UserCar [i].transform.position = new Vector3(-51.84f, 10.87f, 0.75f);
			UserCar [i].transform.rotation=Quaternion.Euler(0, 270, 0);
			
		} else if (pp == 15) {
			gameover.starscore=74;
			gameover.tTime=44;
			pa.time=37;
			pa.scoreL=140f;
			PlayerPrefs.SetInt("MyCar",1);
			int i=PlayerPrefs.GetInt("MyCar");
			UserCar [i].transform.position = new Vector3(31f, 2.96f, 41.85f);
			UserCar [i].transform.rotation=Quaternion.Euler(0, 180, 0);
			
		} else if (pp == 16) {
			gameover.starscore=138;
			gameover.tTime=69;
			pa.time=69;
			pa.scoreL=148f;
			PlayerPrefs.SetInt("MyCar",0);
			int i=PlayerPrefs.GetInt("MyCar");
			UserCar [i].transform.position = new Vector3(-21.4f, 5.569f, -18.15f);
			UserCar [i].transform.rotation=Quaternion.Euler(0, 90, 0);
		} else if (pp == 17) {
			gameover.starscore=138;
			gameover.tTime=69;
			pa.time=69;
			pa.scoreL=140f;
			PlayerPrefs.SetInt("MyCar",1);
			int i=PlayerPrefs.GetInt("MyCar");
			UserCar [i].transform.position = new Vector3(-22.86f, 10.19f, 14.04f);
			UserCar [i].transform.rotation=Quaternion.Euler(0, 270, 0);
			
		} else if (pp == 18) {
			gameover.starscore=98;
			gameover.tTime=49;
			pa.time=49;
			pa.scoreL=140f;
			PlayerPrefs.SetInt("MyCar",2);
			int i=PlayerPrefs.GetInt("MyCar");
			UserCar [i].transform.position = new Vector3(-91.898f,-1.11f, 62.07f);
			UserCar [i].transform.rotation=Quaternion.Euler(0, 90, 0);
			
		} else if (pp == 19) {
			gameover.starscore=138;
			gameover.tTime=69;
			pa.time=69;
			pa.scoreL=140f;
			PlayerPrefs.SetInt("MyCar",1);
			int i=PlayerPrefs.GetInt("MyCar");
			UserCar [i].transform.position = new Vector3(7.6f, 4.01f, 35.08f);
			UserCar [i].transform.rotation=Quaternion.Euler(0, 180, 0);
			
		} else if (pp == 20) {
			gameover.starscore=198;
			gameover.tTime=99;
			pa.time=99;
			pa.scoreL=140f;
			PlayerPrefs.SetInt("MyCar",0);
			int i=PlayerPrefs.GetInt("MyCar");
			UserCar [i].transform.position = new Vector3(-28.36f, 2.41f, -27.26f);
			UserCar [i].transform.rotation=Quaternion.Euler(0, 0, 0);
			
		} else if (pp == 21) {
			gameover.starscore=228;
			gameover.tTime=114;
			pa.time=114;
			pa.scoreL=150f;
			PlayerPrefs.SetInt("MyCar",0);
			int i=PlayerPrefs.GetInt("MyCar");
			UserCar [i].transform.position = new Vector3(-28.36f, 10.2f, 14.12f);
			UserCar [i].transform.rotation=Quaternion.Euler(0, 90, 0);
			
		} else if (pp == 22) {
			// Level 22 is the only branch that shows both props hidden above.
			manekenCar.SetActive (true);
			mana.SetActive(true);
			gameover.starscore=176;
			gameover.tTime=88;
			pa.time=88;
			pa.scoreL=150f;
			PlayerPrefs.SetInt("MyCar",1);
			int i=PlayerPrefs.GetInt("MyCar");
			UserCar [i].transform.position = new Vector3(45.6f,-0.84f, -62.04f);
			UserCar [i].transform.rotation=Quaternion.Euler(0, 180, 0);
			
		} else if (pp == 23) {
			gameover.starscore=208;
			gameover.tTime=104;
			pa.time=104;
			pa.scoreL=180f;
			PlayerPrefs.SetInt("MyCar",1);
			int i=PlayerPrefs.GetInt("MyCar");
			UserCar [i].transform.position = new Vector3(-35.37f, 5.141f, -21.68f);
			UserCar [i].transform.localRotation=Quaternion.Euler(0, 180, 0);
			
		} else if (pp == 24) {
			gameover.starscore=168;
			gameover.tTime=84;
			pa.time=84;
			pa.scoreL=140f;
			PlayerPrefs.SetInt("MyCar",3);
			int i=PlayerPrefs.GetInt("MyCar");
			UserCar [i].transform.position = new Vector3(30.84f, 2.9f, 32.88f);
			UserCar [i].transform.rotation=Quaternion.Euler(0, 0, 0);
			
		} else if (pp == 25) {
			gameover.starscore=248;
			gameover.tTime=124;
			pa.time=124;
			pa.scoreL=180f;
			PlayerPrefs.SetInt("MyCar",1);
			int i=PlayerPrefs.GetInt("MyCar");
			UserCar [i].transform.position = new Vector3(-25.2f, 10.149f, 14.18f);
			UserCar [i].transform.rotation=Quaternion.Euler(0, 270, 0);
			
		}
		// Reads MyCar from PlayerPrefs rather than a local, so a ParkingPlace outside 1 to 25
		// activates whatever car index was saved earlier.
		UserCar [PlayerPrefs.GetInt("MyCar")].gameObject.SetActive (true);
		// Must run after the branches because it decrements pp, which they read.
		ShowPoints ();
	}

	void Update () {
	}
	/// <summary>
	/// Shows only this level's checkpoint group, collects its transforms, hides them all, writes
	/// the checkpoint count to the UI and re-shows the first three entries.
	/// </summary>
	void ShowPoints(){
		foreach (Transform obj in Level1) {
			obj.gameObject.SetActive(false);
		}
		// Convert the 1-based level number to a Level1 index; pp stays decremented afterwards.
		pp--;
		Level1 [pp].gameObject.SetActive (true);
		// GetComponentsInChildren returns the group's own transform first, then its descendants,
		// and by default leaves out inactive ones.
		point_objs = Level1 [pp].GetComponentsInChildren<Transform> ();
		Points = new List<Transform> ();
		foreach (Transform obj in point_objs) {
			// Skips this script's own transform in case it lies inside the group.
			if(obj != transform){
				point_objs = Level1 [pp].GetComponentsInChildren<Transform> ();
				Points.Add(obj);  
			}
		}
		// Hide every collected transform, the group root included, before the first three entries
		// are re-shown.
		foreach (Transform it in Points) {
			it.gameObject.SetActive(false);
		}
		// The count leaves out the group root; for example a group with 8 active checkpoints gives
		// Length 9, and the "00" format shows 08.
		int chPoint = point_objs.Length;
		chPoint--;
		checkPoints.text = chPoint.ToString ("00");
		// Re-shows the root and the first two checkpoints, so the group needs at least two active
		// children.
		point_objs [0].gameObject.SetActive (true);
		point_objs [1].gameObject.SetActive (true);
		point_objs [2].gameObject.SetActive (true);
	}
	/// <summary>
	/// Reveals the next entry in point_objs; earlier entries stay visible, and calls past the last
	/// entry change nothing.
	/// </summary>
	public void ShowNextPoint()
	{
		// Example: the first call moves PointNumber from 2 to 3 and shows point_objs[3].
		PointNumber++;
		if (PointNumber < point_objs.Length)
		{
			point_objs[PointNumber].gameObject.SetActive(true);
		}
		else
		{
			return;
		}
	}
}
