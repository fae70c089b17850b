// Stand-in for Unity UI's Graphic, Image, RawImage and Text: what they show is kept in fields
// (nothing is drawn); Image.SetNativeSize sizes the RectTransform to the sprite.
namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public virtual Material material { get; set; }
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }

    public class Image : Graphic
    {
        public Sprite sprite;

        /// <summary>Makes the RectTransform the size of the sprite's rectangle (a sprite of 100 pixels per unit on a
        /// canvas of 100 reference pixels per unit, Unity's defaults, shows at its pixel size).</summary>
        public void SetNativeSize()
        {
            if (sprite == null) return;
            rectTransform.sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
        }
    }

    public class RawImage : Graphic
    {
        public Texture texture;
    }

    public class Text : Graphic
    {
        string textValue = "";
        public Font font;

        /// <summary>Never null: null is kept as the empty string.</summary>
        public string text { get { return textValue; } set { textValue = value ?? ""; } }
    }
}
