// Stand-in for Unity's UI (UnityEngine.UI): the components that the game's scripts set. Nothing is
// drawn; texts, pictures, fills, colours and the canvas match print a line when they change.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        private Color tint = Color.white;

        public Color color
        {
            get => tint;
            set => Host.change(this, "color", ref tint, value);
        }
    }

    public class Text : Graphic
    {
        private string current;

        public string text
        {
            get => current;
            set => Host.change(this, "text", ref current, value);
        }
    }

    public class Image : Graphic
    {
        private Sprite shown;
        private Sprite overridden;
        private float fill = 1;

        public Sprite sprite
        {
            get => shown;
            set => Host.change(this, "sprite", ref shown, value);
        }

        public Sprite overrideSprite
        {
            get => overridden ?? shown;
            set => Host.change(this, "overrideSprite", ref overridden, value);
        }

        public float fillAmount
        {
            get => fill;
            set => Host.change(this, "fillAmount", ref fill, value);
        }

        /// <summary>
        /// Does nothing here, while Unity resizes the RectTransform to the sprite's pixel size.
        /// </summary>
        public void SetNativeSize() { }
    }

    public class RawImage : Graphic
    {
        private Texture current;

        public Texture texture
        {
            get => current;
            set => Host.change(this, "texture", ref current, value);
        }
    }

    public class Toggle : Behaviour
    {
        /// <summary>
        /// Only stores the value, while Unity's Toggle also updates its checkmark and raises
        /// onValueChanged.
        /// </summary>
        public bool isOn { get; set; }
    }

    public class Button : Behaviour { }

    public class CanvasScaler : Behaviour
    {
        public enum ScaleMode { ConstantPixelSize, ScaleWithScreenSize, ConstantPhysicalSize }

        public enum ScreenMatchMode { MatchWidthOrHeight, Expand, Shrink }

        public ScaleMode uiScaleMode;
        public Vector2 referenceResolution;
        public ScreenMatchMode screenMatchMode;
        private float match;

        public float matchWidthOrHeight
        {
            get => match;
            set => Host.change(this, "matchWidthOrHeight", ref match, value);
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour { }
}
