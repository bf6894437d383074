using UnityEngine;

namespace Alpha {
    public class KText : KGUI {
        public TextLabel.HorizontalAlignment HorizontalAlignment;
        public TextLabel.VerticalAlignment VerticalAlignment;
        public string FontPath;
        public int FontSize;
        public string Text;
        /// <summary>
        /// Words wrap onto a new line past this width. 0 means no wrapping.
        /// </summary>
        public float MaxWidth;

        private TextMesh _textMesh;
        private MeshRenderer _renderer;

        /// <summary>
        /// Builds the text mesh from the fields set so far. Size becomes the rendered text's.
        /// </summary>
        public override void Load() {
            _textMesh = gameObject.AddComponent<TextMesh>();
            _renderer = gameObject.AddComponent<MeshRenderer>();
            _textMesh.font = Resources.Load<Font>(FontPath);
            _textMesh.fontSize = FontSize;
            _textMesh.color = Color;
            // TextAnchor lists the top row first, each row from left to right.
            _textMesh.anchor = (TextAnchor)((int)VerticalAlignment * 3 + (int)HorizontalAlignment);
            _textMesh.text = Wrap(Text);
            _size = _renderer.bounds.size;
            base.Load();
        }

        /// <summary>
        /// Measures each line with the renderer as words are added, and breaks before a word that
        /// would take the line past MaxWidth.
        /// </summary>
        private string Wrap(string text) {
            var wrapped = "";
            var line = "";
            foreach (var word in text.Split(' ')) {
                _textMesh.text = line.Length == 0 ? word : line + " " + word;
                if (MaxWidth > 0f && line.Length > 0 && _renderer.bounds.size.x > MaxWidth) {
                    wrapped += line + "\n";
                    line = word;
                }
                else {
                    line = _textMesh.text;
                }
            }
            return wrapped + line;
        }

        public override Color Color {
            get {
                return base.Color;
            }
            set {
                base.Color = value;
                if (_textMesh != null) {
                    _textMesh.color = value;
                }
            }
        }
    }
}
