// Stand-in for the Unity engine (not the engine): cameras, animators, sound, renderers and plain 2D physics.
// Art and sound are blank named placeholders; what the scripts set on them is kept for the host to show.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (var camera in Engine.Live<Camera>())
                    if (camera.enabled && camera.tag == "MainCamera") return camera;
                return null;
            }
        }
    }

    public class Animator : Behaviour
    {
        /// <summary>The bools and ints set, and for each trigger how often it was set.</summary>
        public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetInteger(string name, int value) => parameters[name] = value;
        /// <summary>
        /// Unity keeps a trigger set until a transition uses it; here each call adds one to a count
        /// that nothing resets.
        /// </summary>
        public void SetTrigger(string name) => parameters[name] = (parameters.TryGetValue(name, out var count) ? (int)count : 0) + 1;
    }

    public class Material : Object
    {
        public readonly Dictionary<int, float> floats = new Dictionary<int, float>();
        public void SetFloat(int id, float value) => floats[id] = value;
    }

    public static class Shader
    {
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();
        public static int PropertyToID(string name) => ids.TryGetValue(name, out var id) ? id : ids[name] = ids.Count + 1;
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, isPlaying;
        /// <summary>Every clip played once over the music, in order.</summary>
        public readonly List<AudioClip> oneShots = new List<AudioClip>();
        /// <summary>
        /// Play only sets isPlaying, which nothing here sets back to false; PlayOneShot ignores
        /// volume and only records the clip, where Unity plays the sound.
        /// </summary>
        public void Play() => isPlaying = true;
        public void PlayOneShot(AudioClip clip, float volume) => oneShots.Add(clip);
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public Vector2 position => transform.position;
        public void MovePosition(Vector2 target) => transform.position = new Vector3(target.x, target.y, transform.position.z);
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal bool Overlaps(BoxCollider2D other)
        {
            Vector2 a = transform.position, b = other.transform.position;
            return MathF.Abs(a.x - b.x) * 2 < size.x + other.size.x && MathF.Abs(a.y - b.y) * 2 < size.y + other.size.y;
        }

        /// <summary>How far along the ray its box begins: 0 when the ray starts inside, negative when the ray misses.</summary>
        internal float Entry(Vector2 origin, Vector2 direction)
        {
            Vector2 centre = transform.position;
            float near = 0, far = float.MaxValue;
            foreach (var (start, step, low, high) in new[] {
                (origin.x, direction.x, centre.x - size.x / 2, centre.x + size.x / 2),
                (origin.y, direction.y, centre.y - size.y / 2, centre.y + size.y / 2) })
            {
                if (step == 0) { if (start < low || start > high) return -1; continue; }
                float t1 = (low - start) / step, t2 = (high - start) / step;
                near = MathF.Max(near, MathF.Min(t1, t2));
                far = MathF.Min(far, MathF.Max(t1, t2));
            }
            return near <= far ? near : -1;
        }
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        internal static readonly HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        static List<BoxCollider2D> Colliders(IEnumerable<Component> live) =>
            live.OfType<BoxCollider2D>().Where(collider => collider.enabled && collider.gameObject.activeInHierarchy).ToList();

        /// <summary>The nearest solid collider along the ray within the distance; trigger zones are not hit.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
        {
            var hit = new RaycastHit2D();
            float nearest = distance;
            direction = direction.normalized;
            foreach (var collider in Colliders(Engine.Live<Component>()))
            {
                // Trigger colliders are skipped here, although Unity's default settings let
                // raycasts hit triggers.
                float entry = collider.isTrigger ? -1 : collider.Entry(origin, direction);
                if (entry >= 0 && entry <= nearest) { nearest = entry; hit.collider = collider; }
            }
            return hit;
        }

        /// <summary>One fixed step: bodies move by their velocity, then overlaps that begin or end are told to both sides.</summary>
        internal static void Step(List<Component> live)
        {
            // Bodies move by velocity alone, with no gravity and no push-back from solid
            // colliders, both of which Unity's bodies get by default.
            foreach (var component in live)
                if (component is Rigidbody2D body && body.gameObject.activeInHierarchy)
                    body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
            var colliders = Colliders(live);
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int k = i + 1; k < colliders.Count; k++)
                    if (colliders[i].Overlaps(colliders[k])) now.Add((colliders[i], colliders[k]));
            foreach (var pair in now)
                if (!contacts.Contains(pair)) Tell(pair, "Enter2D");
            foreach (var pair in contacts)
                if (!now.Contains(pair)) Tell(pair, "Exit2D");
            contacts.Clear();
            contacts.UnionWith(now);
        }

        static void Tell((BoxCollider2D a, BoxCollider2D b) pair, string phase)
        {
            bool trigger = pair.a.isTrigger || pair.b.isTrigger;
            foreach (var (self, other) in new[] { (pair.a, pair.b), (pair.b, pair.a) })
                if (self.gameObject.activeInHierarchy)
                    foreach (var component in self.gameObject.components.ToArray())
                        if (component is MonoBehaviour)
                            Engine.Send(component, (trigger ? "OnTrigger" : "OnCollision") + phase,
                                trigger ? other : new Collision2D { gameObject = other.gameObject });
        }
    }
}
