using UnityEngine;

namespace Alpha {
    public class KSprite : KGUI {
        private SpriteRenderer _renderer;

        /// <summary>
        /// Shows the sprite Resources/atlas/spriteName. Size becomes the sprite's.
        /// </summary>
        public void Load(string atlas, string spriteName) {
            _renderer = gameObject.AddComponent<SpriteRenderer>();
            _renderer.sprite = Resources.Load<Sprite>(atlas + "/" + spriteName);
            _renderer.color = Color;
            _size = _renderer.sprite.rect.size;
            base.Load();
        }

        public override Color Color {
            get {
                return base.Color;
            }
            set {
                base.Color = value;
                if (_renderer != null) {
                    _renderer.color = value;
                }
            }
        }
    }
}
