// Stand-in for the ad service script (not rebuilt): it shows no ad and prints what was asked for.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public void showB()
    {
        System.Console.WriteLine("ad banner");
    }

    public void showI()
    {
        System.Console.WriteLine("ad interstitial");
    }
}
