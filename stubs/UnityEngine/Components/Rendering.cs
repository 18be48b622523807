// Stand-in for UnityEngine's renderers, Mesh, Material and Shader: they store what they are told; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Renderer.material copies every shared material on its first read, naming each copy with "
    /// (Instance)", and the copies stay until sharedMaterial is set again. Bounds come from the
    /// corners of the mesh or sprite in world space, or from the transform's position and scale
    /// when there is none.
    /// </summary>
    public class Renderer : Component
    {
        Material[] m_Shared = new Material[0];
        [NonSerialized] Renderer m_InstancedBy; // set once this renderer made its own material instances

        public bool enabled { get; set; } = true;
        public virtual Bounds bounds => new Bounds(transform.position, transform.lossyScale);

        public Material sharedMaterial { get { return m_Shared.Length > 0 ? m_Shared[0] : null; } set { var a = m_Shared.Length == 0 ? new Material[1] : (Material[])m_Shared.Clone(); a[0] = value; m_Shared = a; m_InstancedBy = null; } }
        public Material material { get { Instance(); return sharedMaterial; } set { sharedMaterial = value; m_InstancedBy = this; } }

        void Instance()
        {
            if (ReferenceEquals(m_InstancedBy, this)) return;
            m_Shared = Array.ConvertAll(m_Shared, m => m != null ? new Material(m) { name = m.name + " (Instance)" } : null);
            m_InstancedBy = this;
        }
    }

    public class MeshRenderer : Renderer
    {
        public override Bounds bounds
        {
            get { var f = GetComponent<MeshFilter>(); return f != null && f.sharedMesh != null ? f.sharedMesh.WorldBounds(transform) : base.bounds; }
        }
    }

    public class SkinnedMeshRenderer : Renderer
    {
        [SerializeField] List<float> m_Weights = new List<float>();
        public Mesh sharedMesh { get; set; }
        public float GetBlendShapeWeight(int index) => index >= 0 && index < m_Weights.Count ? m_Weights[index] : 0f;
        public void SetBlendShapeWeight(int index, float value) { while (m_Weights.Count <= index) m_Weights.Add(0f); m_Weights[index] = value; }
        public override Bounds bounds => sharedMesh != null ? sharedMesh.WorldBounds(transform) : base.bounds;
    }

    public class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        // Stand-in setting: blend-shape names stand for the model data the mesh would hold.
        public List<string> StandInBlendShapeNames { get; set; } = new List<string>();
        public int blendShapeCount => StandInBlendShapeNames.Count;
        public string GetBlendShapeName(int index) => StandInBlendShapeNames[index];
        Bounds? m_Bounds;
        public Bounds bounds { get { return m_Bounds ?? CalcBounds(); } set { m_Bounds = value; } }
        Bounds CalcBounds()
        {
            if (vertices.Length == 0) return new Bounds();
            var b = new Bounds(vertices[0], Vector3.zero);
            foreach (var v in vertices) b.Encapsulate(v);
            return b;
        }
        internal Bounds WorldBounds(Transform t)
        {
            Bounds lb = bounds; Vector3 mn = lb.min, mx = lb.max;
            var w = new Bounds(t.TransformPoint(mn), Vector3.zero);
            for (int i = 1; i < 8; i++) w.Encapsulate(t.TransformPoint(new Vector3((i & 1) != 0 ? mx.x : mn.x, (i & 2) != 0 ? mx.y : mn.y, (i & 4) != 0 ? mx.z : mn.z)));
            return w;
        }
    }

    public class MeshFilter : Component
    {
        Mesh m_Mesh; [NonSerialized] MeshFilter m_InstancedBy;
        public Mesh sharedMesh { get { return m_Mesh; } set { m_Mesh = value; m_InstancedBy = null; } }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public override Bounds bounds
        {
            get
            {
                if (sprite == null) return new Bounds(transform.position, Vector3.zero);
                Bounds b = sprite.bounds; Vector3 s = transform.lossyScale;
                return new Bounds(transform.TransformPoint(b.center), Vector3.Scale(b.size, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z))));
            }
        }
    }

    public class LineRenderer : Renderer
    {
        Vector3[] m_Positions = new Vector3[0];
        public void SetPositions(Vector3[] p) { m_Positions = (Vector3[])p.Clone(); }
    }

    public class TextMesh : Component
    {
        public Color color { get; set; } = Color.white;
    }

    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();
        static readonly Dictionary<string, int> s_Ids = new Dictionary<string, int>();

        public static Shader Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            Shader s;
            // Any non-empty name gives a shader, made and kept on its first request, unlike Unity,
            // which returns null for a shader it cannot find.
            if (!s_Shaders.TryGetValue(name, out s) || s == null) s_Shaders[name] = s = new Shader { name = name };
            return s;
        }
        public static int PropertyToID(string name)
        {
            int id;
            if (!s_Ids.TryGetValue(name, out id)) s_Ids[name] = id = s_Ids.Count + 1;
            return id;
        }
        public static void WarmupAllShaders() { }
    }

    public class Material : Object
    {
        readonly Dictionary<int, object> m_Props = new Dictionary<int, object>();
        readonly HashSet<string> m_Keywords = new HashSet<string>();
        int m_RenderQueue = -1;

        public Material(Shader shader) { this.shader = shader; name = ""; }
        public Material(Material source)
        {
            shader = source.shader; name = source.name;
            foreach (var kv in source.m_Props) m_Props[kv.Key] = kv.Value;
            foreach (var k in source.m_Keywords) m_Keywords.Add(k);
            m_RenderQueue = source.m_RenderQueue;
        }

        public Shader shader { get; set; }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }

        T Get<T>(int id, T def) { object o; return m_Props.TryGetValue(id, out o) && o is T t ? t : def; }

        public void SetFloat(string name, float v) { m_Props[Shader.PropertyToID(name)] = v; }
        public float GetFloat(string name) => Get(Shader.PropertyToID(name), 0f);
        public void SetColor(string name, Color v) { m_Props[Shader.PropertyToID(name)] = v; }
        public Color GetColor(string name) => Get(Shader.PropertyToID(name), new Color(0, 0, 0, 0));
        public void SetTexture(string name, Texture v) { m_Props[Shader.PropertyToID(name)] = v; }
        public Texture GetTexture(string name) => Get<Texture>(Shader.PropertyToID(name), null);
        public void SetTextureOffset(string name, Vector2 v) { m_Props[Shader.PropertyToID(name + "_ST.offset")] = v; }
        public Vector2 GetTextureOffset(string name) => Get(Shader.PropertyToID(name + "_ST.offset"), Vector2.zero);
    }
}
