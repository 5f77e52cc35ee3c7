// Stand-in for the Unity engine, which cannot run here: renderers hold what they would draw, and
// nothing is drawn.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class MeshRenderer : Renderer
    {
    }

    public class Material : Object
    {
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class MeshFilter : Component
    {
        public Mesh mesh = new Mesh();
    }

    public class Mesh : Object
    {
        public Vector3[] vertices;
        public int[] triangles;
        public Vector2[] uv;
        public Vector3[] normals;
    }
}
