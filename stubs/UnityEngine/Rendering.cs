// Stand-in for the Unity engine's renderers and 2D physics: they hold what is set on them and measure text plainly.
using System.Linq;

namespace UnityEngine {
    public enum TextAnchor {
        UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight
    }

    public class Renderer : Component {
        public int sortingOrder;
    }

    public class MeshRenderer : Renderer {
        /// <summary>
        /// The plain measure of a TextMesh on this object: the longest line times half the font size
        /// wide, the lines times the font size high.
        /// </summary>
        public Bounds bounds {
            get {
                var mesh = GetComponent<TextMesh>();
                if (mesh == null || mesh.text == null) {
                    return new Bounds();
                }
                var lines = mesh.text.Split('\n');
                return new Bounds { size = new Vector3(lines.Max(line => line.Length) * mesh.fontSize / 2f, lines.Length * mesh.fontSize, 0f) };
            }
        }
    }

    public class SpriteRenderer : Renderer {
        public Sprite sprite;
        public Color color;
    }

    public class TextMesh : Component {
        public string text;
        public int fontSize;
        public Color color;
        public Font font;
        public TextAnchor anchor;
    }

    public class BoxCollider2D : Component {
        public Vector2 size;
    }
}
