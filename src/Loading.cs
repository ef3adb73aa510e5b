/*
 * Loads the scene named Level1 as soon as this object starts.
 */
using UnityEngine;

public class Loading : MonoBehaviour {

	void Start () 
	{
		Application.LoadLevel("Level1");
	}

	void Update () 
	{
	
	}
}
