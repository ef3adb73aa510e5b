// Stand-in for the follow-camera script, which is not in the first commit. Each frame it moves its
// object the fraction speed of the way to the point distance behind and height above the player
// car, turned angle degrees around it from the car's heading.
using UnityEngine;

public class CarCamera : MonoBehaviour
{
    public float height;
    public float speed;
    public float angle;
    public float distance;

    void Update()
    {
        GameObject car = GameObject.FindGameObjectWithTag("Player");
        if (!car)
        {
            return;
        }
        double yaw = (car.transform.rotation.eulerAngles.y + angle) * System.Math.PI / 180;
        Vector3 behind = new Vector3((float)-System.Math.Sin(yaw) * distance, height, (float)-System.Math.Cos(yaw) * distance);
        Vector3 target = car.transform.position + behind;
        transform.position = transform.position + (target - transform.position) * speed;
    }
}
