// Stands in for UnityEngine's plain components and assets (no drawing, sound or physics): they hold what is set.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Almost nothing is computed here: lengths are 0, clip lists come back empty, and play or
    /// cross-fade calls only set a flag or do nothing.
    /// </summary>
    public struct Bounds
    {
        public Vector3 center, size;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.size = size;
        }
    }

    public class Shader : Object
    {
        /// <summary>
        /// This stub always gives a new shader with that name, where Unity gives null for a shader
        /// it cannot find.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public Color color { get; set; } = Color.white;
        public Shader shader { get; set; }
        public void SetFloat(string property, float value) { properties[property] = value; }
        public void SetTexture(string property, Texture value) { properties[property] = value; }
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class Font : Object
    {
    }

    public class Mesh : Object
    {
        public Bounds bounds { get; set; }
    }

    public class AudioClip : Object
    {
        public float length { get { return 0; } }
    }

    public class AnimationEvent
    {
        public float time;
        public string functionName;
    }

    public class AnimationClip : Object
    {
        readonly List<AnimationEvent> added = new List<AnimationEvent>();

        public float length { get { return 0; } }
        public AnimationEvent[] events { get { return added.ToArray(); } }
        public void AddEvent(AnimationEvent e) { added.Add(e); }
    }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get { return new AnimationClip[0]; } }
    }

    public enum CameraClearFlags
    {
        Skybox = 1,
        Color = 2,
        Depth = 3,
        Nothing = 4
    }

    public static class RenderSettings
    {
        public static Material skybox { get; set; }
    }

    public static class StaticBatchingUtility
    {
        public static void Combine(GameObject staticBatchRoot)
        {
        }
    }

    public static class LayerMask
    {
        static readonly string[] builtIn = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

        /// <summary>
        /// Only the built-in layers are known, so any user-defined layer name gives -1 here.
        /// </summary>
        public static int NameToLayer(string layerName) { return string.IsNullOrEmpty(layerName) ? -1 : System.Array.IndexOf(builtIn, layerName); }
    }

    public class Renderer : Component
    {
        Material own;

        public Material material
        {
            // This stub gives a new blank material named after the renderer, where Unity copies
            // the shared material.
            get { return own ?? (own = new Material { name = name + " (Instance)" }); }
            set { own = value; }
        }

        // a mesh renderer (or a skinned one) draws a unit cube
        public Bounds bounds { get { return new Bounds(transform.position, this is MeshRenderer || this is SkinnedMeshRenderer ? transform.lossyScale : Vector3.zero); } }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class MeshFilter : Component
    {
        public Mesh mesh { get; set; } = new Mesh();
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
    }

    public class SphereCollider : Collider
    {
        public float radius { get; set; } = 0.5f;
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2;
    }

    // moves its transform as asked; the only thing to stand on is the ground plane y = 0
    public class CharacterController : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2;
        public float stepOffset { get; set; } = 0.3f;
        public float skinWidth { get; set; } = 0.08f;
        public bool isGrounded { get; private set; }

        public void Move(Vector3 motion)
        {
            Vector3 p = transform.position + motion;
            isGrounded = p.y <= 0 && transform.position.y >= 0;
            if (isGrounded)
                p.y = 0;
            transform.position = p;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public bool isKinematic { get; set; }
        public bool freezeRotation { get; set; }

        // a frame of its velocity, falling to the ground plane y = 0
        internal void Move()
        {
            Vector3 p = transform.position + velocity * Time.deltaTime;
            if (p.y > 0)
                velocity += new Vector3(0, -9.81f * Time.deltaTime, 0);
            else if (velocity.y < 0 || p.y < 0)
            {
                p.y = Mathf.Max(p.y, Mathf.Min(0, transform.position.y));
                velocity = new Vector3(velocity.x, 0, velocity.z);
            }
            transform.position = p;
        }

        public bool SweepTest(Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default(RaycastHit);
            // Always false with an empty hit here, where Unity sweeps the body through the scene.
            return false;
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public RuntimeAnimatorController runtimeAnimatorController { get; set; } = new RuntimeAnimatorController();
        public float speed { get; set; } = 1;
        public bool applyRootMotion { get; set; }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public void SetInteger(string name, int value) { parameters[name] = value; }

        public void CrossFade(string stateName, float transitionDuration, int layer)
        {
        }
    }

    public class AnimationState
    {
        public float length { get { return 0; } }
    }

    // holds no clips, so nothing plays and every state is empty
    public class Animation : Behaviour
    {
        /// <summary>
        /// Any name gives a new empty state here, where Unity gives null for a name with no clip.
        /// </summary>
        public AnimationState this[string name] { get { return new AnimationState(); } }

        public bool Play(string animation) { return false; }

        public void CrossFade(string animation)
        {
        }

        public bool IsPlaying(string name) { return false; }
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (Camera c in FindObjectsOfType<Camera>())
                    if (c.enabled && c.CompareTag("MainCamera"))
                        return c;
                return null;
            }
        }

        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public int cullingMask { get; set; } = -1;
        public float depth { get; set; }
        public float fieldOfView { get; set; } = 60;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000;
        public Color backgroundColor { get; set; }

        public Ray ScreenPointToRay(Vector3 p)
        {
            float h = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad), w = h * Screen.width / Screen.height;
            var d = new Vector3((p.x / Screen.width * 2 - 1) * w, (p.y / Screen.height * 2 - 1) * h, 1);
            // The ray starts at the camera's position here, where Unity starts it on the near clip
            // plane.
            return new Ray(transform.position, transform.TransformDirection(d));
        }
    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera { get; set; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Play(bool withChildren) { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Stop(bool withChildren) { isPlaying = false; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool mute { get; set; }
        public float volume { get; set; } = 1;
        public float pitch { get; set; } = 1;

        public void Play()
        {
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; }
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
}
