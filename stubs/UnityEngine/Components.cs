// Stand-in for the Unity 4 engine (UnityEngine): the components that the game's scripts use. Nothing is drawn and
// no physics is simulated: components hold what the scripts set, and the host reads it.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object { public int width, height; }
    public class Texture2D : Texture
    {
        public byte[] data;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }
    public class Shader : Object
    {
        public static Shader Find(string name) { return new Shader { name = name }; }
    }
    public class Material : Object
    {
        public Texture mainTexture;
        public Vector2 mainTextureOffset;
        public Shader shader;
    }
    public class Font : Object { }
    public class AudioClip : Object { }

    public class GUIElement : Behaviour { }
    public class GUITexture : GUIElement
    {
        public Texture texture;
        public Rect pixelInset;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect GetScreenRect()
        {
            Vector3 p = transform.position, s = transform.localScale;
            float w = Screen.width, h = Screen.height;
            return new Rect(p.x * w + pixelInset.x - s.x * w / 2, p.y * h + pixelInset.y - s.y * h / 2, pixelInset.width + s.x * w, pixelInset.height + s.y * h);
        }
        public bool HitTest(Vector3 screenPosition) { return GetScreenRect().Contains(screenPosition); }
    }
    public class GUIText : GUIElement
    {
        public string text = "";
        public int fontSize;
        public Color color = Color.white;
        public Font font;
        public Material material = new Material();
    }
    public class TextMesh : Component
    {
        public string text = "";
        public int fontSize;
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }
    public class MeshRenderer : Renderer { }

    public class Camera : Behaviour
    {
        public Color backgroundColor;
        public static Camera main
        {
            // Finds by tag alone; Unity's Camera.main also needs the camera to be enabled.
            get { GameObject g = GameObject.FindWithTag("MainCamera"); return g == null ? null : g.camera; }
        }
        public Ray ScreenPointToRay(Vector3 p)
        {
            // Casts straight along +z from the camera shifted one unit per pixel off the screen
            // centre, ignoring rotation and projection; Unity projects through the camera's view.
            return new Ray(transform.position + new Vector3(p.x - Screen.width / 2f, p.y - Screen.height / 2f, 0), Vector3.forward);
        }
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1;
    }
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public float panLevel = 1;
        public bool loop, playOnAwake = true;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Records and logs the clip, and no sound plays; isPlaying stays true until Stop, while
        /// Unity clears it when a non-looping clip ends.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
            Host.Played.Add(clip == null ? name : clip.name);
            Debug.Log("Audio " + name + " plays " + (clip == null ? "" : clip.name));
        }
        public void PlayDelayed(float delay) { Host.Delay(this, delay, Play); }
        public void PlayOneShot(AudioClip c, float volumeScale) { Host.Played.Add(c == null ? name : c.name); }
        public void Stop() { isPlaying = false; }
        public static void PlayClipAtPoint(AudioClip c, Vector3 position) { Host.Played.Add(c == null ? "clip" : c.name); }
    }

    public class Animation : Behaviour
    {
        public string playing;
        public bool isPlaying { get { return playing != null; } }
        /// <summary>
        /// Always returns true and keeps playing until Stop; Unity returns false for a missing clip
        /// and stops at the clip's end. Play() records its own name as the clip.
        /// </summary>
        public bool Play() { playing = name; Debug.Log("Animation " + name + " plays"); return true; }
        public bool Play(string clip) { playing = clip; Debug.Log("Animation " + name + " plays " + clip); return true; }
        public void Stop() { playing = null; }
    }
    public class Animator : Behaviour { }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
        public Vector3 GetPoint(float d) { return origin + direction * d; }
    }
    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }
    public class BoxCollider : Collider { }

    public struct WheelHit
    {
        public Vector3 point, normal;
        public Collider collider;
    }
    public struct WheelFrictionCurve { public float stiffness; }
    public class WheelCollider : Collider
    {
        public WheelFrictionCurve forwardFriction = new WheelFrictionCurve { stiffness = 1 }, sidewaysFriction = new WheelFrictionCurve { stiffness = 1 };
        /// <summary>
        /// rpm is a plain field left at 0 unless set, where Unity computes it from the wheel, so
        /// JCar.MotorRPM reads 0 here.
        /// </summary>
        public float motorTorque, brakeTorque, steerAngle, radius = 0.5f, suspensionDistance = 0.3f, rpm;
        public Vector3 center;
        public bool isGrounded;
        public bool GetGroundHit(out WheelHit hit)
        {
            hit = new WheelHit { point = transform.position - transform.up * radius, normal = Vector3.up };
            return isGrounded;
        }
    }

    public class Rigidbody : Component
    {
        public float mass = 1, drag, angularDrag = 0.05f;
        public bool isKinematic;
        public Vector3 velocity, centerOfMass;
        public List<Vector3> forces = new List<Vector3>();
        public void AddForce(Vector3 f) { forces.Add(f); }
        public void AddForceAtPosition(Vector3 f, Vector3 position) { forces.Add(f); }
        public void AddRelativeTorque(Vector3 t) { forces.Add(t); }
    }

    public struct ContactPoint
    {
        public Vector3 point, normal;
        public Collider thisCollider;
    }
    public class Collision
    {
        public GameObject gameObject { get; private set; }
        public Vector3 relativeVelocity { get; private set; }
        public ContactPoint[] contacts { get; private set; }
        public Collider collider { get { return gameObject.collider; } }
        public Transform transform { get { return gameObject.transform; } }
        public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
        internal Collision(GameObject other, GameObject self, Vector3 relativeVelocity)
        {
            gameObject = other;
            this.relativeVelocity = relativeVelocity;
            contacts = new[] { new ContactPoint { point = (self.transform.position + other.transform.position) / 2, thisCollider = self.collider } };
        }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, float.PositiveInfinity); }
        public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
        {
            hit = new RaycastHit { distance = float.PositiveInfinity };
            // Treats every enabled collider on an active object as an axis-aligned box sized by
            // its localScale, whatever its shape or rotation; Unity uses the true shape.
            foreach (Collider c in Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()))
            {
                if (!c.enabled) continue;
                float d;
                if (Slab(ray, c.transform.position, c.transform.localScale, out d) && d <= distance && d < hit.distance)
                    hit = new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d) };
            }
            return hit.collider != null;
        }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
        {
            return Raycast(new Ray(origin, direction), out hit, distance);
        }
        public static bool Raycast(Vector3 origin, Vector3 direction, float distance)
        {
            RaycastHit hit;
            return Raycast(new Ray(origin, direction), out hit, distance);
        }

        // The ray against a box of the given size centred on centre: the distance to its entry, if it meets it.
        static bool Slab(Ray ray, Vector3 centre, Vector3 size, out float distance)
        {
            float near = 0, far = float.PositiveInfinity;
            distance = 0;
            for (int i = 0; i < 3; i++)
            {
                float lo = centre[i] - Mathf.Abs(size[i]) / 2, hi = centre[i] + Mathf.Abs(size[i]) / 2, o = ray.origin[i], d = ray.direction[i];
                if (Mathf.Abs(d) < 1e-8f) { if (o < lo || o > hi) return false; continue; }
                float t1 = (lo - o) / d, t2 = (hi - o) / d;
                if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
                near = Mathf.Max(near, t1);
                far = Mathf.Min(far, t2);
                if (near > far) return false;
            }
            distance = near;
            return near > 0;  // as in Unity, a ray that starts inside a collider does not detect it
        }
    }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawSphere(Vector3 c, float r) { }
        public static void DrawLine(Vector3 a, Vector3 b) { }
    }
}
