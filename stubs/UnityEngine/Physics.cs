// Stands in for the Unity engine: plain physics. Rigidbodies move by their velocity (and fall, with gravity);
// box colliders that start to overlap send OnCollisionEnter to both objects. No collision response.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Bodies and components keep plain fields, and Step applies velocity and gravity, then reports
    /// box pairs that have just started to overlap to both objects' behaviours.
    /// </summary>
    public sealed class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
        public bool useGravity = true;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public sealed class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public sealed class Collision
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    static class Physics
    {
        const float Gravity = 9.81f;
        internal static void Step(Device device)
        {
            foreach (var body in device.objects.Where(o => !o.destroyed).Select(o => o.GetComponent<Rigidbody>()).Where(b => b != null && !b.isKinematic))
            {
                if (body.useGravity) body.velocity.y -= Gravity * device.deltaTime;
                body.transform.position += body.velocity * device.deltaTime;
            }
            // Trigger colliders are left out entirely, so no OnTriggerEnter is ever sent, unlike
            // Unity.
            var boxes = device.objects.Where(o => !o.destroyed).SelectMany(o => o.components.OfType<BoxCollider>()).Where(c => !c.isTrigger).ToList();
            var before = device.touching;
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            var enter = new List<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    var pair = (boxes[i], boxes[j]);
                    if (!Moving(boxes[i]) && !Moving(boxes[j]) || !Overlap(boxes[i], boxes[j])) continue;
                    now.Add(pair);
                    if (!before.Contains(pair)) enter.Add(pair);
                }
            device.touching = now;
            foreach (var (a, b) in enter)
            {
                if (a.destroyed || b.destroyed) continue;
                Send(a.gameObject, b.gameObject);
                Send(b.gameObject, a.gameObject);
            }
        }

        static bool Moving(Collider c)
        {
            var body = c.GetComponent<Rigidbody>();
            return body != null && !body.isKinematic;
        }

        /// <summary>
        /// Boxes are axis-aligned and centred on the transform: unlike Unity, rotation, localScale
        /// and a collider centre are ignored.
        /// </summary>
        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            Vector3 pa = a.transform.position, pb = b.transform.position;
            return Math.Abs(pa.x - pb.x) * 2 < a.size.x + b.size.x
                && Math.Abs(pa.y - pb.y) * 2 < a.size.y + b.size.y
                && Math.Abs(pa.z - pb.z) * 2 < a.size.z + b.size.z;
        }

        static void Send(GameObject to, GameObject other)
        {
            foreach (var b in to.components.OfType<MonoBehaviour>().ToList())
                b.Send("OnCollisionEnter", new Collision { gameObject = other });
        }
    }

    /// <summary>Plays nothing: there is no sound.</summary>
    public sealed class AudioSource : Component
    {
        public float pitch = 1;
        public void PlayOneShot(AudioClip clip) { }
        public void Play() { }
        public void Stop() { }
    }

    public sealed class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public enum PlayMode { StopAll }

    /// <summary>Remembers the clip played; every clip is a 1 s placeholder whose speed can be set.</summary>
    public sealed class Animation : Component
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        string playing;
        public AnimationState this[string clip] => states.TryGetValue(clip, out var s) ? s : states[clip] = new AnimationState();
        public void Play(string clip) => playing = clip;
        public void Play(string clip, PlayMode mode) => playing = clip;
    }

    public sealed class AnimationState
    {
        public float speed = 1;
        public float length => 1;
    }

    /// <summary>A perspective camera of 60 degrees at its object's transform.</summary>
    public sealed class Camera : Component
    {
        public static Camera main =>
            GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            var v = Quaternion.Inverse(transform.rotation, p - transform.position);
            var half = (float)Math.Tan(30 * Math.PI / 180);
            float aspect = (float)Screen.width / Screen.height;
            return new Vector3(0.5f + v.x / (v.z * half * aspect) / 2, 0.5f + v.y / (v.z * half) / 2, v.z);
        }
    }
}
