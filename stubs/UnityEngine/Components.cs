// Stand-in for the Unity engine (not rebuilt): sound, animation, camera, canvas and physics
// components. Output devices print one line each; physics contacts are set by the host.
using System;

namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class AudioSource : Behaviour
    {
        bool playing;

        public void Play()
        {
            playing = true;
            Console.WriteLine("sound " + name + " play");
        }

        public void Stop()
        {
            if (playing)
            {
                Console.WriteLine("sound " + name + " stop");
            }
            playing = false;
        }
    }

    public class AudioListener : Behaviour
    {
    }

    public class Animation : Behaviour
    {
        public void Play(string clip)
        {
            Console.WriteLine("animation " + clip);
        }

        public void CrossFade(string clip)
        {
            Console.WriteLine("animation " + clip);
        }
    }

    public class Camera : Behaviour
    {
    }

    public class Canvas : Behaviour
    {
    }

    public class Collider : Component
    {
    }

    public struct WheelHit
    {
        public Collider collider;
    }

    public class WheelCollider : Collider
    {
        public float brakeTorque;
        // What the wheel stands on; null while it is in the air.
        internal Collider ground;

        public bool GetGroundHit(out WheelHit hit)
        {
            hit = new WheelHit { collider = ground };
            return ground != null;
        }
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePosition = 14,
        FreezeRotation = 112
    }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
    }
}
