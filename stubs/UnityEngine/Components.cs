// Stand-in for Unity's engine (UnityEngine), not the engine: vectors, boxes, renderers, colliders,
// animators and audio keep plain state for the scripts and the host to read; nothing is drawn,
// animated or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Bounds
    {
        public Vector3 center;
        public Vector3 size;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.size = size;
        }

        // Boxes that touch at an edge intersect.
        public bool Intersects(Bounds other)
        {
            return Math.Abs(center.x - other.center.x) <= (size.x + other.size.x) / 2
                && Math.Abs(center.y - other.center.y) <= (size.y + other.size.y) / 2
                && Math.Abs(center.z - other.center.z) <= (size.z + other.size.z) / 2;
        }
    }

    public class Renderer : Component
    {
        // Host: the size of the box drawn around the object's position.
        public Vector3 size = new Vector3(1, 1, 0);

        public Bounds bounds
        {
            get { return new Bounds(transform.position, size); }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class Sprite : Object
    {
    }

    public class Collider2D : Behaviour
    {
        // Host: the size of the box around the object's position that takes touches.
        public Vector2 size = new Vector2(1, 1);
    }

    public static class Physics2D
    {
        // The first enabled collider of an active object whose box holds the point, else null.
        public static Collider2D OverlapPoint(Vector2 point)
        {
            foreach (var o in Engine.objects)
            {
                var collider = o.GetComponent<Collider2D>();
                if (o.active && collider && collider.enabled
                    && Math.Abs(point.x - o.transform.position.x) <= collider.size.x / 2
                    && Math.Abs(point.y - o.transform.position.y) <= collider.size.y / 2)
                    return collider;
            }
            return null;
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main = new Camera();

        // Screen pixels are world units here.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public float speed = 1;

        public void SetFloat(string name, float value)
        {
            floats[name] = value;
        }

        public float GetFloat(string name)
        {
            return floats.TryGetValue(name, out var value) ? value : 0;
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        // Plays the clip on a new object of its own, kept, as a clip here has no length.
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            var source = new GameObject("One shot audio").AddComponent<AudioSource>();
            source.transform.position = position;
            source.clip = clip;
            source.Play();
        }
    }
}
