// Stand-in for the Unity engine, not Unity itself: the built-in components and assets that the
// scripts use. Nothing is simulated or rendered; each keeps what it was last told.
using System;

namespace UnityEngine
{
    /// <summary>A box of a set size at its transform's position.</summary>
    public class Collider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);

        internal bool Crosses(Ray ray, out float distance)
        {
            float near = 0, far = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                float min = transform.position[i] - size[i] / 2, max = transform.position[i] + size[i] / 2;
                float origin = ray.origin[i], direction = ray.direction[i];
                if (direction == 0)
                {
                    if (origin < min || origin > max) near = float.MaxValue;
                    continue;
                }
                float t1 = (min - origin) / direction, t2 = (max - origin) / direction;
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            distance = near;
            return near <= far;
        }
    }

    public class Collision
    {
        public readonly Collider collider;
        public Collision(Collider collider) { this.collider = collider; }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public AudioClip lastPlayed;
        public void Play() { lastPlayed = clip; }
        public void PlayOneShot(AudioClip sound) { lastPlayed = sound; }
    }

    public class Animation : Component
    {
        public string lastPlayed;
        public void Play(string animationName) { lastPlayed = animationName; }
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class Camera : Component
    {
        /// <summary>A ray from the screen point straight into the scene, one world unit a pixel.</summary>
        public Ray ScreenPointToRay(Vector3 point) { return new Ray(new Vector3(point.x, point.y, transform.position.z), new Vector3(0, 0, 1)); }
    }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        public readonly int width, height;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }
}
