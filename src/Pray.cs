/*
 * Drives the hunted animal. It idles on the defualt clip and can turn away and run from a hunter.
 * On trigger contact with a collider named attacker, it plays catched once, optionally attaches to
 * the attacker at CatchedV3, and broadcasts the catch message the controller records.
 * ResetOnAttackCompelete restores it for the next hunt.
 */
using UnityEngine;


public class Pray : MonoBehaviour
{
    public TrackableEventHandler trackable;

    private Animation mAnimation;
    private System.Action action;
    private bool running;
    private bool isCatched;
    /// <summary>
    /// Local position taken under the attacker when canBeLink is set; the controller fills it from
    /// its table.
    /// </summary>
    public Vector3 CatchedV3 = Vector3.zero;
    public bool canBeLink = true;
    /// <summary>
    /// Lets the catched clip start once per hunt; cleared again by ResetOnAttackCompelete.
    /// </summary>
    private bool onetime = true;

    void Start()
    {
        running = false;
        mAnimation = GetComponent<Animation>();
        if (mAnimation == null)
        {
            return;
        }
        // run, defualt and touch loop; every other clip falls back to WrapMode.Default.
        foreach (AnimationState s in mAnimation)
        {
            if (s.clip.name == "run" || s.clip.name == "defualt" || s.clip.name == "touch")
            {
                s.wrapMode = WrapMode.Loop;
            }
            else
            {
                s.wrapMode = WrapMode.Default;
            }
        }

        if (mAnimation != null)
        {
            mAnimation.Play("defualt");
        }
    }

    /// <summary>
    /// A temporary object at the prey's pose looks at the hunter, and 180 is added to its local
    /// yaw, so 30 becomes 210; the turn takes 0.3 s. Also sets running, which the trigger check
    /// needs.
    /// </summary>
    private void RunOrCatched(Transform hunterTF) {
        running = true;
        GameObject temp = new GameObject("temp");
        temp.transform.SetParent(transform.parent);
        temp.transform.position = transform.position;
        temp.transform.eulerAngles = transform.eulerAngles;
        temp.transform.LookAt(hunterTF);
        Vector3 awayEulerAngles = new Vector3(0, temp.transform.localEulerAngles.y + 180, 0);
        LeanTween.rotateLocal(gameObject, awayEulerAngles, 0.3f);
        if (mAnimation != null)
        {
            mAnimation.GetClip("run").wrapMode = WrapMode.Loop;
            mAnimation.Play("run");
        }
        Destroy(temp);
    }

    void OnTriggerEnter(Collider other)
    {
        // Only the first contact with a collider named attacker counts until reset, and only once
        // running is set.
        if (!isCatched && running && other.name == "attacker")
        {
            if (mAnimation != null && onetime && !mAnimation.IsPlaying("catched"))
            {
                mAnimation.Play("catched");
                onetime = false;
            }
            if (canBeLink)
            {
                // SetParent keeps the world pose; localPosition then puts the prey at CatchedV3
                // under the attacker.
                transform.SetParent(other.transform);
                transform.localPosition = CatchedV3;
                Debug.Log(string.Concat("被抓位置 ", CatchedV3));
            }

            Messenger.Broadcast("HunterSystem_PrayHasBeenCatched");
            isCatched = true;
        }
    }

    /// <summary>
    /// Restores the model through its trackable and clears every flag so the reused component
    /// starts the next hunt fresh. canBeLink and CatchedV3 are left for the controller to set.
    /// </summary>
    public void ResetOnAttackCompelete()
    {
        if (mAnimation != null)
        {
            mAnimation.Play("defualt");
        }
        trackable.ResetModelOriginalData();
        running = false;
        isCatched = false;
        onetime = true;
    }
}
