// Stand-in for the car controller of a car-controller asset that can't be had here. It holds the
// values the game's scripts set and read; the host sets the speed, as the car's physics would.
using UnityEngine;
using System.Collections;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public float speed;
    public float steerAngle;
    public float engineTorque;
    public float maxspeed;
    public float brakeTorque;
    public bool semiAutomaticGear;
    public bool engineRunning;
    // -1 is reverse, 0 the first forward gear.
    public int currentGear;

    public void KillOrStartEngine()
    {
        engineRunning = !engineRunning;
    }

    IEnumerator ChangingGear(int gear)
    {
        currentGear = gear;
        yield break;
    }
}
