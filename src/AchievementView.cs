/*
 * Builds a one-row achievement entry from three child objects: an icon sprite, a black caption and
 * a white description. Load(Achievement, Vector2) creates the children, copies the view's current
 * layer and sorting order onto them, and lays them out in a box that is at least the requested
 * size. Once loaded, the Layer, SortingOrder and Color overrides keep the children in step with
 * the view. Before loading there are no children, so the layer and sorting setters only store the
 * value.
 */
using UnityEngine;
using System;

using Alpha;

public class AchievementView : KGUI {
    private const float OFFSET = 10f;

    private KSprite _icon;
    private KText _caption;
    private KText _description;

    public override int Layer {
        get {
            return base.Layer;
        }
        set {
			base.Layer = value;
            if (_isLoaded) {
                _icon.Layer = value;
                _caption.Layer = value;
				_description.Layer = value;
            }
        }
    }

    public override int SortingOrder {
        get {
            return base.SortingOrder;
        }
        set {
            base.SortingOrder = value;
            if (_isLoaded) {
                _icon.SortingOrder = value;
                _caption.SortingOrder = value;
                _description.SortingOrder = value;
            }
        }
    }

    /// <summary>
    /// Only the overloads that take an Achievement can build the children, so the parameterless
    /// entry point is refused.
    /// </summary>
    public override void Load() {
        throw new NotSupportedException("Loading AchievementView without parameters doesn't supported!");
    }

    public void Load(Achievement achievement) {
        // A zero size means the row takes only the height its content needs and zero width.
        Load(achievement, Vector2.zero);
    }

    public void Load(Achievement achievement, Vector2 size) {
        #region Icon

        _icon = new GameObject("Icon").AddComponent<KSprite>();
        _icon.transform.parent = transform;
        _icon.Layer = Layer;
        _icon.SortingOrder = SortingOrder;
        // An earned achievement shows the sprite named after it; any other shows the shared locked
        // sprite from the same atlas.
        if (achievement.IsGained) {
            _icon.Load("Atlases/Achievements/Achievements", achievement.Name);
        }
        else {
			_icon.Load("Atlases/Achievements/Achievements", "locked");
        }

        #endregion

        #region Caption

        _caption = new GameObject("Caption").AddComponent<KText>();
        _caption.transform.parent = transform;
        _caption.Layer = Layer;
        _caption.SortingOrder = SortingOrder;

        _caption.HorizontalAlignment = TextLabel.HorizontalAlignment.Left;
		_caption.VerticalAlignment = TextLabel.VerticalAlignment.Center;

        _caption.FontPath = "Fonts/Rodchenko";
        _caption.FontSize = 29;
        _caption.Color = Color.black;
        _caption.Text = LangLibrary.GetText(achievement.Caption);
        _caption.Load();

        #endregion

        #region Description

        _description = new GameObject("Description").AddComponent<KText>();
        _description.transform.parent = transform;
        _description.Layer = Layer;
        _description.SortingOrder = SortingOrder;

		// The description wraps at 85% of the screen width less the icon width. For example, a
		// 1000-wide screen and a 100-wide icon give 750.
		_description.MaxWidth = Help.ScreenSize.x * 0.85f - _icon.Size.x;
		_description.HorizontalAlignment = TextLabel.HorizontalAlignment.Left;
		_description.VerticalAlignment = TextLabel.VerticalAlignment.Center;
        _description.FontSize = 30;
        _description.FontPath = "Fonts/MyriadPro";
        _description.Color = Color.white;
        // The localized description is a format string whose {0} receives the money-formatted
        // Count.
        _description.Text = string.Format(LangLibrary.GetText(achievement.Description), Help.FormatMoney(achievement.Count));
        _description.Load();

        #endregion

        _size.x = 0;
        // Height fits the taller of the icon and the stacked texts plus two OFFSET gaps. Width
        // starts at zero and grows only to the requested size. Example: an icon 100 tall, a
        // caption 30 and a description 40 give max(100, 90) = 100.
        _size.y = Mathf.Max(_icon.Size.y, _caption.Size.y + _description.Size.y + OFFSET * 2);
        _size = Vector2.Max(_size, size);

        // v is the box's bottom-left corner relative to its centre.
        var v = -_size / 2;

        _icon.transform.localPosition = new Vector3(v.x + _icon.Size.x * 0.5f, 0f, 0f);

        v.x += _icon.Size.x + OFFSET;

		// Continuing the example with zero size, v = (0, -50). The icon centre sits at x = 50 and
		// both texts start at x = 110. The description is centred at y = -20 (spanning -40..0) and
		// the caption at y = 25 (spanning 10..40), leaving an OFFSET gap of 10 between them.
		_description.transform.localPosition = new Vector3(v.x, (_caption.Size.y + OFFSET) * -0.5f, -1);
		_caption.transform.localPosition = new Vector3(v.x, (_description.Size.y + OFFSET) * 0.5f, 0);

        base.Load();
    }

    public override Color Color {
        get {
            return base.Color;
        }
        set {
            base.Color = value;

            // Only the alpha is passed down and each child keeps its own RGB, so fading the view
            // fades the black caption and white description without recolouring them.
            _icon.Color = Help.SetOpacity(_icon.Color, value.a);
            _caption.Color = Help.SetOpacity(_caption.Color, value.a);
            _description.Color = Help.SetOpacity(_description.Color, value.a);
        }
    }
}
