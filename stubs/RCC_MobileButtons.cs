// Stand-in for the on-screen controls of a car-controller asset that can't be had here. The input
// mode is kept across scene loads, as the level start only restores the icons for it.
using UnityEngine;

public class RCC_MobileButtons : MonoBehaviour
{
    // 0 steering wheel, 1 left/right buttons, 2 tilt.
    public static int controller;

    public void ChangeController(int index)
    {
        controller = index;
    }
}
