/*
 * Plays a one-shot LeanTween entrance animation on a UI element, picked by the type field, in
 * Start and whenever the object is enabled. On first activation Unity calls OnEnable before Start,
 * so run fires twice then. Awake captures the starting local position and rect size, so every
 * replay ends at the same resting place rather than wherever a previous tween stopped.
 */
using UnityEngine;

public class UITweenSystem : MonoBehaviour {

    public enum UITWEENTYPE
    {
        drop, up, alpha_text, alpha, scale
    };

    public UITWEENTYPE type;
    public float delay = 0.5f;
    public float time = 0.5f;

    private Vector3 origPostion;
    private Vector3 origAngles;
    private float w;
    private float h;

    private RectTransform rt;

    void Awake()
    {
        rt = GetComponent<RectTransform>();

        origPostion = rt.localPosition;
        origAngles = rt.eulerAngles;
        w = rt.rect.width;
        h = rt.rect.height;
    }

    // Use this for initialization
    void Start ()
    {
        run();
	}
	
    public void run()
    {
        switch (type)
        {
            case UITWEENTYPE.drop:
                drop();
                break;
            case UITWEENTYPE.up:
                up();
                break;
            case UITWEENTYPE.alpha_text:
                alpha_text();
                break;
            case UITWEENTYPE.alpha:
                alpha();
                break;
            case UITWEENTYPE.scale:
                scale();
                break;
            default:

                break;
        }
    }

    /// <summary>
    /// Replays the entrance each time the object is re-enabled, not only on first show.
    /// </summary>
    void OnEnable()
    {
        run();
    }


    void up() {
        // The element starts at y -1600 whatever its height, then eases back to the captured y
        // after the delay.
        rt.localPosition = new Vector3(origPostion.x, -1600f, origPostion.z);
        LeanTween.moveLocalY(this.gameObject, origPostion.y, time).setEase(LeanTweenType.easeOutCirc).setDelay(delay);
    }
	void drop () {
        // The start y equals the element's own rect height, so a 200-high element begins at y 200
        // and moves to its original y.
        rt.localPosition = new Vector3(origPostion.x, h, origPostion.z);

        LeanTween.moveLocalY(this.gameObject, origPostion.y, time).setEase(LeanTweenType.easeOutCirc).setDelay(delay);
    }

    void alpha_text(){
        // The zero-length tween to 0 is issued first so the fade to 1 starts from transparent;
        // alpha below does the same for a non-text element.
        LeanTween.textAlpha(this.gameObject.GetComponent<RectTransform>(), 0, 0.0f);
        LeanTween.textAlpha(this.gameObject.GetComponent<RectTransform>(), 1, time).setDelay(delay);
    }

    void alpha()
    {
        LeanTween.alpha(this.gameObject, 0, 0.0f);
        LeanTween.alpha(this.gameObject, 1, time).setDelay(delay);
    }
    
    void scale()  {
        // setFrom makes each run start at 1.2 and bounce down to 1, whatever the current scale.
        LeanTween.scale(this.gameObject.GetComponent<RectTransform>(), Vector3.one, time)
                .setFrom(new Vector3(1.2f, 1.2f, 1.2f)).setEase(LeanTweenType.easeOutBounce).setDelay(delay);
    }
}
