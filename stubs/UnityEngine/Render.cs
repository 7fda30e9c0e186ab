// Stand-in for Unity's scene components with no renderer behind them: Camera (main by the MainCamera tag,
// field of view, clear flags and colour, orthographic size, real perspective math for ScreenPointToRay and
// WorldToScreenPoint), Light (intensity not below 0), Renderer / MeshRenderer / SkinnedMeshRenderer (materials, blend shape
// weights) / SpriteRenderer, Skybox; Physics.Raycast against the active sphere colliders in world
// space; Animator (Play keeps the state and normalized time; the clips are art, so no pose
// changes by playing).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3 }

    public class Camera : Behaviour
    {
        static readonly List<Camera> all = new List<Camera>();
        internal static void Reset() => all.Clear();
        internal override void Attach(GameObject go) { base.Attach(go); all.Add(this); }

        public float fieldOfView = 60f;
        public bool orthographic;
        public float orthographicSize = 5f;
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public Color backgroundColor = new Color(0.192f, 0.302f, 0.475f, 0f);

        public static Camera main
        {
            get
            {
                all.RemoveAll(c => c.destroyed);
                foreach (var c in all)
                    if (c.enabledValue && c.gameObject != null && !c.gameObject.isAsset && c.gameObject.tag == "MainCamera"
                        && c.gameObject.activeInHierarchy)
                        return c;
                return null;
            }
        }

        /// <summary>The colour of the blank frame: the main camera's clear colour (black without one).</summary>
        internal static Color FrameColour()
        {
            var c = main;
            if (c == null) return Color.black;
            var col = c.backgroundColor;
            col.a = 1f;
            return col;
        }

        public float aspect => (float)Screen.width / Screen.height;

        public Ray ScreenPointToRay(Vector3 p)
        {
            var t = transform;
            // Both kinds of ray start at the camera's position or on the view plane through it.
            // Unity's rays start on the near clip plane, so origins here lie nearClipPlane units
            // nearer the camera.
            if (orthographic)
            {
                float hx = orthographicSize * aspect, hy = orthographicSize;
                var o = t.position + t.right * ((2 * p.x / Screen.width - 1) * hx) + t.up * ((2 * p.y / Screen.height - 1) * hy);
                return new Ray(o, t.forward);
            }
            float tan = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            var dir = new Vector3((2 * p.x / Screen.width - 1) * tan * aspect, (2 * p.y / Screen.height - 1) * tan, 1f);
            return new Ray(t.position, t.rotation * dir);
        }

        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            var t = transform;
            var local = Quaternion.Inverse(t.rotation) * (w - t.position);
            if (orthographic)
                return new Vector3((local.x / (orthographicSize * aspect) + 1) * 0.5f * Screen.width,
                                   (local.y / orthographicSize + 1) * 0.5f * Screen.height, local.z);
            float tan = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            if (Math.Abs(local.z) < 1e-6f) local.z = 1e-6f;
            return new Vector3((local.x / (local.z * tan * aspect) + 1) * 0.5f * Screen.width,
                               (local.y / (local.z * tan) + 1) * 0.5f * Screen.height, local.z);
        }
    }

    public enum LightType { Directional = 1, Point = 2 }

    public class Light : Behaviour
    {
        public Color color = Color.white;
        float intensityValue = 1f;
        /// <summary>As in Unity, a negative intensity is stored as 0.</summary>
        public float intensity { get => intensityValue; set => intensityValue = Math.Max(0f, value); }
        public LightType type = LightType.Directional;
    }

    public class Renderer : Component
    {
        Material[] mats = new Material[1];
        public bool enabled = true;
        public bool receiveShadows = true;
        public Material sharedMaterial
        {
            get => mats.Length > 0 ? mats[0] : null;
            set
            {
                if (mats.Length == 0) mats = new Material[1];
                mats[0] = value;
            }
        }
        public Material[] sharedMaterials { get => (Material[])mats.Clone(); set => mats = (Material[])value.Clone(); }
        /// <summary>As in Unity, access gives this renderer its own copies of the materials: a material that this
        /// renderer did not make (an asset, or one assigned to several renderers) is copied on access.</summary>
        public Material material
        {
            get { Instance(); return sharedMaterial; }
            set { sharedMaterial = value; }
        }
        public Material[] materials
        {
            get { Instance(); return (Material[])mats.Clone(); }
            set { mats = (Material[])value.Clone(); }
        }
        void Instance()
        {
            for (int i = 0; i < mats.Length; i++)
                if (mats[i] == null || mats[i].owner != this)
                    mats[i] = mats[i] == null
                        ? new Material { name = name + " (Instance)", owner = this }
                        : new Material(mats[i]) { name = mats[i].name + " (Instance)", owner = this };
        }
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer
    {
        readonly Dictionary<int, float> weights = new Dictionary<int, float>();
        public void SetBlendShapeWeight(int index, float value) => weights[index] = value;
    }
    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
        public Sprite sprite;
    }
    public class Skybox : Behaviour
    {
        public Material material;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Transform transform => collider?.transform;
    }

    public class Collider : Component
    {
        public bool enabled = true;
        /// <summary>
        /// A collider type without its own test is never hit, so in this stub only SphereCollider
        /// can be found by Raycast.
        /// </summary>
        internal virtual bool Hit(Ray r, out float distance) { distance = 0; return false; }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        internal override bool Hit(Ray r, out float distance)
        {
            var s = transform.lossyScale;
            float rad = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
            var c = transform.TransformPoint(center);
            var oc = r.origin - c;
            float b = Vector3.Dot(oc, r.direction), q = oc.sqrMagnitude - rad * rad;
            float disc = b * b - q;
            distance = 0;
            if (disc < 0) return false;
            float sq = Mathf.Sqrt(disc);
            distance = -b - sq;
            // A ray that starts inside the sphere reports its exit point here, while Unity's
            // raycasts do not detect a collider that contains the origin.
            if (distance < 0) distance = -b + sq;
            return distance >= 0;
        }
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) =>
            Raycast(ray, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers);
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            float best = maxDistance;
            bool found = false;
            foreach (var c in StandIn.Engine.AllComponents(false))
                if (c is Collider col && col.enabled && (layerMask & (1 << col.gameObject.layer)) != 0
                    && col.Hit(ray, out float d) && d <= best)
                {
                    best = d;
                    found = true;
                    // The hit carries only the collider; Unity's RaycastHit also gives point,
                    // normal and distance, which are not kept.
                    hitInfo = new RaycastHit { collider = col };
                }
            return found;
        }
    }

    public class Animator : Behaviour
    {
        /// <summary>The state last played and its normalized time (the clip itself is art and is not here).</summary>
        public string currentState { get; private set; }
        public float normalizedTime { get; private set; }
        /// <summary>
        /// The layer argument is ignored; Unity plays the state on that layer.
        /// </summary>
        public void Play(string stateName, int layer, float normalizedTime)
        {
            currentState = stateName;
            this.normalizedTime = normalizedTime;
        }
    }

    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
}
