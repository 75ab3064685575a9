// Stand-in for the game engine's built-in components: sound, animation, physics bodies, colliders and
// cameras. The engine is the host and is not rebuilt: this plain replacement renders and mixes
// nothing; sounds heard are written to the host's console.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1;

        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true until Stop here, unlike Unity, where it turns false when a
        /// non-looping clip ends.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
            Engine.Hear(clip);
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip)
        {
            Engine.Hear(clip);
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            Engine.Hear(clip);
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Engine.Hear(clip);
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
        public static bool pause;
    }

    public class AnimationClip : Object
    {
    }

    public class AnimationState
    {
        public float speed = 1;
    }

    public class Animation : Behaviour
    {
        public AnimationClip clip;
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public AnimationState this[string name]
        {
            get
            {
                AnimationState state;
                if (!states.TryGetValue(name, out state))
                {
                    // Any name gets a new state here, whereas Unity gives null for a name with no
                    // clip.
                    state = states[name] = new AnimationState();
                }
                return state;
            }
        }

        public void Play()
        {
        }

        public void Play(string animation)
        {
        }
    }

    public class Animator : Behaviour
    {
    }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePosition = 14
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
        public RigidbodyConstraints constraints;
    }

    public struct ContactPoint
    {
        public Vector3 normal;
    }

    public class Collision
    {
        public readonly GameObject gameObject;
        public readonly Collider collider;
        public readonly ContactPoint[] contacts;

        internal Collision(GameObject other, Vector3 normal)
        {
            gameObject = other;
            collider = other.GetComponent<Collider>();
            contacts = new[] { new ContactPoint { normal = normal } };
        }
    }

    public class Collider : Component
    {
    }

    /// <summary>A box centred on its object, axis-aligned.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public static class Physics
    {
        /// <summary>True when the ray meets a box collider on a layer in the mask within the distance.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, float distance, int layerMask)
        {
            // Only box colliders count here, as unrotated boxes, and a ray starting inside a box
            // hits it; Unity tests every collider by its real shape and skips those the ray starts
            // inside.
            return Engine.scene.Where(go => go.activeInHierarchy && (layerMask & (1 << go.layer)) != 0)
                .Select(go => go.GetComponent<BoxCollider>())
                .Any(box => box != null && Hits(origin, direction, distance, box));
        }

        static bool Hits(Vector3 origin, Vector3 direction, float distance, BoxCollider box)
        {
            float[] o = { origin.x, origin.y, origin.z };
            float[] d = { direction.x, direction.y, direction.z };
            Vector3 centre = box.transform.position;
            float[] c = { centre.x, centre.y, centre.z };
            float[] half = { box.size.x / 2, box.size.y / 2, box.size.z / 2 };
            double near = 0, far = distance / direction.magnitude;
            for (int i = 0; i < 3; i++)
            {
                if (d[i] == 0)
                {
                    if (Math.Abs(o[i] - c[i]) > half[i]) return false;
                    continue;
                }
                double t1 = (c[i] - half[i] - o[i]) / d[i], t2 = (c[i] + half[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far;
        }
    }

    public class Camera : Behaviour
    {
    }

    public class ParticleEmitter : Component
    {
    }
}
