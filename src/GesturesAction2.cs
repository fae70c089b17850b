/*
 * Applies tap, touch-sound and drag handling like GesturesAction, but always to the hierarchy
 * under the model field rather than to the touched object. A tap uses model's first grandchild: it
 * starts "fish_circle" and loads sounds. OnLoadedAnimalTouchSound then plays "touch" and mutes
 * background sound, and DelayToStopAni re-enables the sound through SetBackgroundSound. Drags
 * rotate and scale model's first child within API.scaleMin and API.scaleMax, and the "OffDrag"
 * message can switch them off. dragObject is shared, so the sound callback uses whichever object
 * the latest tap or drag stored.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using System.Net.NetworkInformation;
using UnityEngine.UI;

public class GesturesAction2 : MonoBehaviour
{
    /// <summary>
    /// Only its values are used; SetModel copies them into list.
    /// </summary>
    Dictionary<string, string> animalModelDic = new Dictionary<string, string> { };
    private Vector3 tempLocalScale = new Vector3(1, 1, 1);
    private Vector3 originalLocalScale = new Vector3(1, 1, 1);
    /// <summary>
    /// Index of the tracked drag finger, or -1 when none is tracked.
    /// </summary>
    private int dragFingerIndex = -1;
    private GameObject dragObject;
    /// <summary>
    /// Separate from GesturesAction.checkOnDraging. It is true while drag events keep arriving and
    /// is cleared 0.3 s after the last one.
    /// </summary>
    public static bool checkOnDraging = false;
    /// <summary>
    /// Root of the controlled hierarchy. Drags use its first child and taps its first grandchild,
    /// so both levels must exist.
    /// </summary>
    public GameObject model;
    bool dragEnabled = true;
    ArrayList list = new ArrayList();
    void Start()
    {
        animalModelDic = API.getAnimalModel();
        specialAnimals = API.GetSpecialAnimal_animationTime();
        specialAnimals2 = API.GetSpecialAnimal_animationTime2();
        SetModel();
        // OffDrag(true) turns drag handling off and OffDrag(false) turns it back on. The field is
        // dragEnabled, true while drags are active.
        Messenger.AddListener<bool>("OffDrag", OffDrag);
        Messenger.AddListener("OnLoadedAnimalTouchSound", OnLoadedAnimalTouchSound);
    }
    void SetModel()
    {
        foreach (KeyValuePair<string, string> item in animalModelDic)
        {
            list.Add(item.Value);
        }
    }

    void OnDestroy()
    {
        // Removes the same two listeners Start added.
        Messenger.RemoveListener<bool>("OffDrag", OffDrag);
        Messenger.RemoveListener("OnLoadedAnimalTouchSound", OnLoadedAnimalTouchSound);
    }

    void OffDrag(bool open)
    {
        if (open)
        {
            dragEnabled = false;
        }
        else
            dragEnabled = true;
    }

    void OnTap(TapGesture gesture)
    {
        if (API.IsPointerOverUIObject())
        {
            
            return;
        }
        // The tap always targets this fixed object; gesture.Selection is not read.
        dragObject = model.transform.GetChild(0).GetChild(0).gameObject;
            Animator animator = dragObject.GetComponentInParent<Animator>();
            if (animator != null)
            {
                PlayFishMove(animator);
            }
        // The SoundControl is taken only from the grandchild's direct parent, model's first child,
        // with no wider search.
        currentSoundControl = dragObject.transform.parent.GetComponent<SoundControl>();
        if (currentSoundControl != null)
        {
            currentSoundControl.LoadSounds();
        }
    }

    void OnLoadedAnimalTouchSound()
    {
        
        // A drag after the tap replaces dragObject with model's first child, so the Animation
        // looked up here depends on which gesture ran last.
        Animation animalAnimation = dragObject.GetComponent<Animation>();
        
        // The 1 s default remains only when TachAudio is null.
        float time = 1f;
        if (currentSoundControl.TachAudio != null)
        {
            if (currentSoundControl.TachAudio.clip != null)
            {
                time = currentSoundControl.TachAudio.clip.length;
                // Background sound is muted only when a touch clip exists, but DelayToStopAni
                // always unmutes it when it finishes; it runs with or without a "touch" animation.
                Messenger.Broadcast<bool>("SetBackgroundSound", false);
            }
            else if (animalAnimation != null && animalAnimation["touch"] != null)
            {
                time = animalAnimation.GetClip("touch").length;
            }
            else
            {
                time = 6.533f;
            }

            if (animalAnimation != null)
            {
                if (animalAnimation.name.Contains("_Panda") || animalAnimation.name.Contains("_Snake") || animalAnimation.name.Contains("_ant") || animalAnimation.name.Contains("_hen"))
                {
                    time = animalAnimation.GetClip("touch").length;
                }
            }
        }
        // With no "touch" animation but a touch clip present, a timer still runs so background
        // sound returns after the clip.
        if (animalAnimation != null && animalAnimation["touch"] != null)
        {
            // Cancels a pending DelayToStopAni so its broadcast and crossfade do not fire early.
            StopAllCoroutines();
            animalAnimation.Stop();
            animalAnimation.Play("touch");
            StartCoroutine(DelayToStopAni(animalAnimation, time));
        }
        else if (currentSoundControl.TachAudio != null && currentSoundControl.TachAudio.clip != null)
        {
            // Passing null means only the SetBackgroundSound broadcast happens after the delay.
            StartCoroutine(DelayToStopAni(null, time));
        }
    }
    IEnumerator DelayToStopAni(Animation animalAnimation, float time)
    {
        yield return new WaitForSeconds(time);
        Debug.Log(animalAnimation + " stop");
        // Background sound is re-enabled before the Animation check, so this happens even when the
        // Animation is gone.
        Messenger.Broadcast<bool>("SetBackgroundSound", true);
        if (animalAnimation != null)
            animalAnimation.CrossFadeQueued("defualt", 0.5f, QueueMode.PlayNow);
        else yield break;
    }

    int[] specialAnimals;
    int[] specialAnimals2;
    /// <summary>
    /// True when AnimalName equals list[i] for an index in specialAnimals. An index of list.Count
    /// or more throws.
    /// </summary>
    bool GetAnimalSubscript(string AnimalName)
    {
        foreach (int i in specialAnimals)
        {
            if (list[i].Equals(AnimalName))
            {
                return true;
            }
        }
        return false;
    }
    bool GetAnimalSubscript2(string AnimalName)
    {
        foreach (int i in specialAnimals2)
        {
            if (list[i].Equals(AnimalName))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns false for every input.
    /// </summary>
    bool GetAnimalSubscript3(string AnimalNam)
    {
        return false;
    }

    void PlayFishMove(Animator animator)
    {
        if (animator != null)
        {
            // Resets dragObject's rotation rather than the Animator's object's. After a tap,
            // dragObject is model's first grandchild.
            SetDefaultRotation(dragObject);
            animator.Rebind();
            if (!animator.enabled) animator.enabled = true;
            animator.Play("fish_circle");
        }
    }

    void SetDefaultRotation(GameObject animalGO)
    {
        OriginalData defaultData = animalGO.GetComponentInChildren<OriginalData>();
        if (defaultData != null)
        {
            animalGO.transform.localEulerAngles = defaultData.originalLocalEulerAngles;
        }
    }
    SoundControl currentSoundControl;
    /// <summary>
    /// Checks once per frame until ani stops playing, then plays "defualt" once and ends.
    /// </summary>
    IEnumerator WhileAniFinish(Animation ani)
    {
        while (true)
        {
            if (ani.isPlaying)
            {
                yield return null;
            }
            else
            {
                ani.Play("defualt");
                break;
            }
        }
    }

    void UpdateCheckOnDraging()
    {
        checkOnDraging = false;
    }

    void OnDrag(DragGesture gesture)
    {

        if (API.IsPointerOverUIObject())
        {
            return;
        }
        // Drags always act on model's first child and overwrite the tap target stored in
        // dragObject.
        dragObject = model.transform.GetChild(0).gameObject;

        // The flag and its timer are set even when dragEnabled is false, so they report drag activity even
        // while drags are switched off.
        checkOnDraging = true;
        CancelInvoke("UpdateCheckOnDraging");
        if (dragEnabled)
        {
            float scale = 1;
            float ang = 1;
            FingerGestures.Finger finger = gesture.Fingers[0];

            if (gesture.Phase == ContinuousGesturePhase.Started)
            {
                if (dragObject == null)
                {
                    Invoke("UpdateCheckOnDraging", 0.3f);
                    return;
                }

                // originalLocalScale is never reassigned in this class, so it stays (1,1,1) and
                // the limits are absolute. With API.scaleMax = 1.8, localScale.x is capped at 1.8.
                if (dragObject.transform.localScale.x <= originalLocalScale.x * API.scaleMax)
                {
                    tempLocalScale = dragObject.transform.localScale;
                }
                dragFingerIndex = finger.Index;
            }
            else if (finger.Index == dragFingerIndex)
            {

                // The fish-movement check runs before the phase test, so it also skips the release
                // in the else branch.
                if (CheckIsFishMove(dragObject))
                {
                    Invoke("UpdateCheckOnDraging", 0.3f);
                    return;
                }

                if (gesture.Phase == ContinuousGesturePhase.Updated)
                {

                    if (Mathf.Abs(gesture.DeltaMove.x) > 3)
                    {
                        // 400 px of horizontal movement turns 180°, negated: a 40 px move to the
                        // right turns the object −18° about Y.
                        ang = -gesture.DeltaMove.x / 400 * 180;
                        Vector3 euler = dragObject.transform.localEulerAngles;
                        dragObject.transform.localEulerAngles = new Vector3(euler.x, euler.y + ang, euler.z);
                    }
                
                    if (Mathf.Abs(gesture.DeltaMove.y) > 3)
                    {
                        if (gesture.TotalMove.y >= 0)
                        {
                            // This uses the same mapping as GesturesAction. With scaleMax 1.8, a
                            // 160 px upward drag gives scale = 1.9.
                            scale = gesture.TotalMove.y / 320 * API.scaleMax + 1;
                            if (tempLocalScale.x * scale <= originalLocalScale.x * API.scaleMax)
                            {
                                dragObject.transform.localScale = tempLocalScale * scale;
                            }
                        }
                        if (gesture.TotalMove.y < 0)
                        {
                            // Dragging down 160 px gives 1 − 0.3 = 0.7. A step that would go below
                            // originalLocalScale.x × API.scaleMin is skipped.
                            scale = 1 - (-gesture.TotalMove.y / 320 * 0.6f);
                            if (tempLocalScale.x * scale >= originalLocalScale.x * API.scaleMin)
                            {
                                dragObject.transform.localScale = tempLocalScale * scale;
                            }
                        }
                    }
                }
                else
                {
                    // Ended and any other non-Updated phase release the tracked finger.
                    dragFingerIndex = -1;
                }
            }
        }
        // Re-arms the reset after every event, so the flag stays up until 0.3 s after the last
        // one.
        Invoke("UpdateCheckOnDraging", 0.3f); 
    }


    /// <summary>
    /// Looks upward from animalGO for a SoundControl and returns false when none is found.
    /// </summary>
    bool CheckIsFishMove(GameObject animalGO)
    {
        SoundControl sc = animalGO.GetComponentInParent<SoundControl>();
        if (sc != null)
        {
            return sc.isFishMoving;
        }
        return false;
    }
}
