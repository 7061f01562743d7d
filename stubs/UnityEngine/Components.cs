// Stand-in for Unity's built-in components and assets as src/ uses them: Camera (perspective
// projection from its transform), Physics.Raycast onto BoxColliders, AudioSource (logs what it
// plays), Animation, Renderer, Material, Texture2D (StbImageSharp / StbImageWriteSharp), Font,
// Canvas, RectTransformUtility and WWW over HttpClient. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class Font : Object { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1;
        public void Play()
        {
            Debug.Log("AudioSource.Play: " + (clip == null ? "null" : clip.name) + (loop ? " (loop)" : ""));
        }

        public void Stop()
        {
            Debug.Log("AudioSource.Stop");
        }

        public void PlayOneShot(AudioClip c) { Debug.Log("AudioSource.PlayOneShot: " + (c == null ? "null" : c.name)); }
    }

    public class AnimationState
    {
        public string name;
        public float speed = 1;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public string playing;

        public AnimationState this[string name]
        {
            get
            {
                // Any name gets a state here; Unity gives null for a name with no clip.
                if (!states.TryGetValue(name, out var s)) states[name] = s = new AnimationState { name = name };
                return s;
            }
        }

        /// <summary>
        /// Returns true for any name; Unity returns false when the object has no clip of that name.
        /// </summary>
        public bool Play(string name)
        {
            playing = name;
            return true;
        }
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
        public FilterMode filterMode { get; set; }
    }

    public enum FilterMode { Point, Bilinear, Trilinear }

    public class Texture2D : Texture
    {
        byte[] rgba;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            rgba = new byte[width * height * 4];
        }

        public bool LoadImage(byte[] data)
        {
            try
            {
                var img = StbImageSharp.ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
                width = img.Width;
                height = img.Height;
                rgba = img.Data;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public byte[] EncodeToPNG()
        {
            using (var ms = new MemoryStream())
            {
                new StbImageWriteSharp.ImageWriter().WritePng(rgba, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, ms);
                return ms.ToArray();
            }
        }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public void SetTextureOffset(string name, Vector2 offset) { offsets[name] = offset; }
        public Vector2 GetTextureOffset(string name) { return offsets.TryGetValue(name, out var v) ? v : Vector2.zero; }
    }

    public class Renderer : Component
    {
        /// <summary>A model's renderer holds a few materials; three stand in for them.</summary>
        public Material[] materials = { new Material(), new Material(), new Material() };
        public Material material { get { return materials[0]; } set { materials[0] = value; } }
        /// <summary>
        /// Same object as material here; in Unity, material makes a per-renderer copy and
        /// sharedMaterial does not.
        /// </summary>
        public Material sharedMaterial { get { return materials[0]; } set { materials[0] = value; } }
    }

    public class Canvas : Behaviour
    {
        public int sortingOrder;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public static class Physics
    {
        /// <summary>The nearest hit on an enabled BoxCollider of an active object.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float best = maxDistance;
            bool any = false;
            foreach (var go in Engine.AllObjects())
            {
                if (!go.activeInHierarchy) continue;
                foreach (var c in go.components)
                {
                    if (!(c is BoxCollider box) || !box.enabled || box.destroyed) continue;
                    var t = go.transform;
                    var o = t.InverseTransformPoint(ray.origin);
                    var d = t.InverseTransformPoint(ray.origin + ray.direction) - o;
                    var min = box.center - box.size / 2;
                    var max = box.center + box.size / 2;
                    // A ray starting inside a box hits it at its origin here; Unity does not
                    // report colliders that hold the ray's origin.
                    if (!Slab(o, d, min, max, out float tl)) continue;
                    var p = t.TransformPoint(o + d * tl);
                    float dist = (p - ray.origin).magnitude;
                    if (dist <= best)
                    {
                        best = dist;
                        any = true;
                        hitInfo = new RaycastHit { collider = box, point = p, distance = dist };
                    }
                }
            }
            return any;
        }

        static bool Slab(Vector3 o, Vector3 d, Vector3 min, Vector3 max, out float t)
        {
            float t0 = 0, t1 = float.PositiveInfinity;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { min.x, min.y, min.z }, maxs = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(ds[i]) < 1e-9)
                {
                    if (os[i] < mins[i] || os[i] > maxs[i]) { t = 0; return false; }
                    continue;
                }
                float a = (mins[i] - os[i]) / ds[i], b = (maxs[i] - os[i]) / ds[i];
                if (a > b) { var s = a; a = b; b = s; }
                t0 = Math.Max(t0, a);
                t1 = Math.Min(t1, b);
                if (t0 > t1) { t = 0; return false; }
            }
            t = t0;
            return true;
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        float TanHalf { get { return (float)Math.Tan(fieldOfView * Math.PI / 360.0); } }
        static float Aspect { get { return (float)Screen.width / Screen.height; } }

        public Ray ScreenPointToRay(Vector3 p)
        {
            float x = (p.x / Screen.width * 2 - 1) * TanHalf * Aspect;
            float y = (p.y / Screen.height * 2 - 1) * TanHalf;
            return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1));
        }

        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            var l = Quaternion.Inverse(transform.rotation) * (w - transform.position);
            if (Math.Abs(l.z) < 1e-6f) return new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
            float sx = (l.x / (l.z * TanHalf * Aspect) + 1) / 2 * Screen.width;
            float sy = (l.y / (l.z * TanHalf) + 1) / 2 * Screen.height;
            return new Vector3(sx, sy, l.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float x = (p.x / Screen.width * 2 - 1) * TanHalf * Aspect * p.z;
            float y = (p.y / Screen.height * 2 - 1) * TanHalf * p.z;
            return transform.position + transform.rotation * new Vector3(x, y, p.z);
        }
    }

    public static class RectTransformUtility
    {
        /// <summary>A screen point in the rect's local space: a canvas of the screen's size centred on its pivot.</summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            // The rect and camera are ignored; Unity computes the point in the rect's own space.
            localPoint = new Vector2(screenPoint.x - Screen.width / 2f, screenPoint.y - Screen.height / 2f);
            return true;
        }
    }

    /// <summary>Fetches a URL with HttpClient, through the proxy that http_proxy names.</summary>
    public class WWW
    {
        static int inFlight;
        readonly Task<byte[]> task;
        string failure;

        /// <summary>Fetches not yet answered; while there are any, the host runs frames in real time.</summary>
        public static int InFlight { get { return inFlight; } }

        public WWW(string url)
        {
            Debug.Log("WWW: " + url);
            System.Threading.Interlocked.Increment(ref inFlight);
            task = Fetch(url);
        }

        async Task<byte[]> Fetch(string url)
        {
            string proxy = Environment.GetEnvironmentVariable("http_proxy") ?? Environment.GetEnvironmentVariable("HTTP_PROXY");
            var handler = new HttpClientHandler();
            if (!string.IsNullOrEmpty(proxy)) handler.Proxy = new WebProxy(proxy);
            else handler.UseProxy = false;
            using (var client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(10) })
            {
                try
                {
                    var response = await client.GetAsync(url).ConfigureAwait(false);
                    if (!response.IsSuccessStatusCode) failure = ((int)response.StatusCode) + " " + response.ReasonPhrase;
                    return await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                }
                catch (Exception e)
                {
                    failure = e.Message;
                    return new byte[0];
                }
                finally
                {
                    System.Threading.Interlocked.Decrement(ref inFlight);
                }
            }
        }

        public bool isDone { get { return task.IsCompleted; } }
        public string error { get { task.Wait(); return failure; } }
        public byte[] bytes { get { return task.Result; } }
        public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }

        public Texture2D texture
        {
            get
            {
                var t = new Texture2D(8, 8);
                t.LoadImage(bytes);
                return t;
            }
        }
    }
}
