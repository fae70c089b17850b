/*
 * Applies tap and drag gestures to animal models. A tap resets the model's rotation, plays its
 * Animator's "fish_circle" state and calls its SoundControl's LoadSounds. When the
 * "OnLoadedAnimalTouchSound" message arrives, the model plays its "touch" animation and then
 * crossfades back after a delay. The tap handler and the sound callback share currentAnimalGO and
 * currentSoundControl, so the callback acts on whatever the latest tap selected. Normal-mode drags
 * rotate the selection's parent and scale the selection. Holography-mode drags act on
 * API.currentModel and keep the static checkOnDraging flag raised.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using System.Net.NetworkInformation;
using UnityEngine.UI;

public class GesturesAction : MonoBehaviour
{
    public SceneControl sceneControl;
    /// <summary>
    /// Filled from API.getAnimalModel in Start. Only its values are used; SetModel copies them into
    /// list.
    /// </summary>
    Dictionary<string, string> animalModelDic = new Dictionary<string, string> { };
    private Vector3 tempLocalScale = new Vector3(1, 1, 1);
    private Vector3 originalLocalScale = new Vector3(1, 1, 1);
    /// <summary>
    /// Index of the finger that started the tracked drag, or -1 when none is tracked. Updated
    /// events from any other finger are ignored.
    /// </summary>
    private int dragFingerIndex = -1;
    private GameObject dragObject;
    /// <summary>
    /// Static, so it is shared by every instance and read without a reference. Only holography-mode
    /// drags set it.
    /// </summary>
    public static bool checkOnDraging = false;
    /// <summary>
    /// Normal-mode scale limits, as multiples of OriginalData.originalLocalScale. Holography mode
    /// uses API.scaleMax and API.scaleMin instead.
    /// </summary>
    float scaleMax = 1.8f;
    float scalemin = 0.6f;
    bool dragEnabled = true;

    /// <summary>
    /// Model names in the dictionary's enumeration order. GetAnimalSubscript and
    /// GetAnimalSubscript2 look up names here by the positions held in specialAnimals and
    /// specialAnimals2.
    /// </summary>
    ArrayList list = new ArrayList();
    void Start()
    {
        animalModelDic = API.getAnimalModel();
        specialAnimals = API.GetSpecialAnimal_animationTime();
        specialAnimals2 = API.GetSpecialAnimal_animationTime2();
        SetModel();
        // Subscribed here and removed in OnDestroy, so a destroyed component no longer receives
        // the broadcast.
        Messenger.AddListener("OnLoadedAnimalTouchSound", OnLoadedAnimalTouchSound);
    }
    void OnDestroy() {
        Messenger.RemoveListener("OnLoadedAnimalTouchSound", OnLoadedAnimalTouchSound);
    }
    void SetModel()
    {
        foreach (KeyValuePair<string, string> item in animalModelDic)
        {
            list.Add(item.Value);
        }
    }
    void OnTap(TapGesture gesture)
    {
        
        // Taps that land on a UI element are ignored, so buttons drawn over the scene do not also
        // trigger the model.
        if (API.IsPointerOverUIObject())
        {
            
            return;
        }

        // Kept in a field because OnLoadedAnimalTouchSound reads it later, when the sound callback
        // arrives.
        currentAnimalGO = gesture.Selection;
        if (currentAnimalGO != null)
        {
            
            Animator animator = currentAnimalGO.GetComponentInParent<Animator>();
            if (animator != null)
            {
                PlayFishMove(animator);
            }
            // The touch animation is not started here; it is started in OnLoadedAnimalTouchSound.
            currentSoundControl = currentAnimalGO.GetComponentInParent<SoundControl>();
            if (currentSoundControl != null)
            {
                currentSoundControl.LoadSounds();
            }

            

            // In scene mode the tapped model is also registered as active through its
            // OriginalData's trackableEventHandler. A selection without OriginalData returns at
            // that point.
            if (sceneControl.sceneMode)
            {
                if (this != null && sceneControl != null && currentAnimalGO != null && currentAnimalGO.GetComponent<OriginalData>() != null)
                {
                    sceneControl.AddActiveAnimal(currentAnimalGO.GetComponent<OriginalData>().trackableEventHandler);
                }else
                    return;
                
            }
            
        }
    }
    SoundControl currentSoundControl;
    GameObject currentAnimalGO;
    void OnLoadedAnimalTouchSound()
    {
        
        // A callback that arrives when no animal is selected does nothing. currentSoundControl is
        // not checked, so a selected object with no SoundControl above it throws below.
        Animation animalAnimation = currentAnimalGO != null ? currentAnimalGO.GetComponent<Animation>() : null;
        // The 1 s default remains only when TachAudio is null.
        float time = 1f;
        if (currentAnimalGO != null)
        {
            // The delay comes from the touch clip's length first, then the "touch" animation
            // clip's length, then a fixed 6.533 s. For example, a 2.5 s clip gives time = 2.5
            // whatever the animation's length.
            if (currentSoundControl.TachAudio != null)
            {
                if (currentSoundControl.TachAudio.clip != null)
                {
                    time = currentSoundControl.TachAudio.clip.length;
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
                    // For Animation objects whose name contains one of these substrings, the
                    // animation length replaces the audio length.
                    if (animalAnimation.name.Contains("_Panda") || animalAnimation.name.Contains("_Snake") || animalAnimation.name.Contains("_ant") || animalAnimation.name.Contains("_hen"))
                    {
                        time = animalAnimation.GetClip("touch").length;
                    }
                }
            }
            if (animalAnimation != null && animalAnimation["touch"] != null)
            {
                // Stopping every coroutine cancels a pending DelayToStopAni. A second touch during
                // the animation therefore restarts the timer instead of letting the old one
                // crossfade early.
                StopAllCoroutines();
                animalAnimation.Stop();
                animalAnimation.Play("touch");
                StartCoroutine(DelayToStopAni(animalAnimation, time));
            }
        }
    }
    IEnumerator DelayToStopAni(Animation animalAnimation, float time)
    {
        // After time seconds this crossfades over 0.5 s to the "defualt" clip. If the Animation
        // was destroyed in the meantime, it just ends.
        yield return new WaitForSeconds(time);
        if (animalAnimation != null)
            animalAnimation.CrossFadeQueued("defualt", 0.5f, QueueMode.PlayNow);
        else yield break;
    }
    /// <summary>
    /// Index arrays into list, loaded from API in Start.
    /// </summary>
    int[] specialAnimals;
    int[] specialAnimals2;
    /// <summary>
    /// True when AnimalName equals list[i] for one of the indexes in specialAnimals. An index of list.Count
    /// or more throws ArgumentOutOfRangeException.
    /// </summary>
    bool GetAnimalSubscript(string AnimalName)
    {
        foreach (int i in specialAnimals)
        {
            if (list[i].Equals(AnimalName)) { return true; }
        }
        return false;
    }
    /// <summary>
    /// The same lookup as GetAnimalSubscript, using the indexes in specialAnimals2.
    /// </summary>
    bool GetAnimalSubscript2(string AnimalName)
    {
        foreach (int i in specialAnimals2)
        {
            if (list[i].Equals(AnimalName)) { return true; }
        }
        return false;
    }

    void PlayFishMove(Animator animator)
    {
        if (animator != null)
        {
            // The rotation is restored from OriginalData before Rebind and Play, so "fish_circle"
            // starts from the stored orientation. Play runs on an Animator that is enabled first
            // if needed.
            SetDefaultRotation(animator.gameObject);
            animator.Rebind();
            if (!animator.enabled) animator.enabled = true;
            animator.Play("fish_circle");
        }
    }

    void SetDefaultRotation(GameObject animalGO)
    {
        // Searches the Animator's object and its children for OriginalData, then writes the stored
        // angles onto the Animator's object itself.
        OriginalData defaultData = animalGO.GetComponentInChildren<OriginalData>();
        if (defaultData != null)
        {
            animalGO.transform.localEulerAngles = defaultData.originalLocalEulerAngles;
        }
    }

    void OnDrag(DragGesture gesture)
    {
        // Drags over UI, or made while API.hunting is set, are dropped before any phase handling.
        if (API.IsPointerOverUIObject() ||API.hunting)
        {
            return;
        }

        if (!API.holographyMode)
        {
            float scale = 1;
            float ang = 1;
            // Only the gesture's first finger is considered.
            FingerGestures.Finger finger = gesture.Fingers[0];
            if (gesture.Phase == ContinuousGesturePhase.Started)
            {
                if (gesture.Selection == null)
                {
                    return;
                }
                dragObject = gesture.Selection;
                OriginalData data = dragObject.GetComponent<OriginalData>();
                // Scaling during Updated is computed from these two values: the scale when the
                // drag began and the OriginalData reference scale.
                tempLocalScale = dragObject.transform.localScale;
                originalLocalScale = data.originalLocalScale;
                dragFingerIndex = finger.Index;
            }
            else if (finger.Index == dragFingerIndex)
            {

                // Only Updated events change the object. Any other phase for the tracked finger,
                // such as Ended, releases tracking.
                if (gesture.Phase == ContinuousGesturePhase.Updated)
                {
                    // While the model's SoundControl reports fish movement, drag updates are
                    // ignored.
                    if (CheckIsFishMove(dragObject))
                    {
                        return;
                    }

                    // Horizontal moves of 3 px or less per event count as jitter. 400 px maps to
                    // 180°, so DeltaMove.x = 40 gives 18°, negated for the back camera. With any
                    // other camera name ang stays 1, and each qualifying event turns the parent
                    // 1°.
                    if (Mathf.Abs(gesture.DeltaMove.x) > 3)
                    {
                        if (BFCamera.instanse.currentCamera == "back")
                        {
                            ang = -gesture.DeltaMove.x / 400 * 180;
                        }
                        else if (BFCamera.instanse.currentCamera == "front")
                        {
                            ang = gesture.DeltaMove.x / 400 * 180;
                        }
                        // The rotation goes onto the parent, so the model turns around its
                        // parent's pivot.
                        Vector3 euler = dragObject.transform.parent.localEulerAngles;
                        dragObject.transform.parent.localEulerAngles = new Vector3(euler.x, euler.y + ang, euler.z);
                    }
                
                    if (Mathf.Abs(gesture.DeltaMove.y) > 3)
                    {
                        // Scale is computed from TotalMove, counted from the drag start, and
                        // applied to tempLocalScale, the scale at drag start. This keeps it from
                        // compounding frame by frame. Dragging up 320 px gives scale = 1 + 1.8 = 2.8.
                        // A step that would go past originalLocalScale × scaleMax is dropped, not
                        // clamped.
                        if (gesture.TotalMove.y >= 0)
                        {
                            scale = gesture.TotalMove.y / 320 * scaleMax + 1;
                            if (tempLocalScale.x * scale <= originalLocalScale.x * scaleMax)
                            {
                                dragObject.transform.localScale = tempLocalScale * scale;
                            }
                        }
                        if (gesture.TotalMove.y < 0)
                        {
                            // Dragging down 320 px gives scale = 0.4. Steps that would go below
                            // originalLocalScale × scalemin are dropped.
                            scale = 1 - (-gesture.TotalMove.y / 320 * 0.6f);
                            if (tempLocalScale.x * scale >= originalLocalScale.x * scalemin)
                            {
                                dragObject.transform.localScale = tempLocalScale * scale;
                            }
                        }
                    }

                }else{
                    dragFingerIndex = -1;
                }
            }
        }
        else
        {
            // Holography mode always targets API.currentModel, whatever was touched.
            dragObject = API.currentModel;
            // Every drag event raises the flag and cancels the pending reset, which is re-armed at
            // the end. The flag therefore returns to false only 0.3 s after the last event.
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
                    // The base scale is refreshed only while the current scale is within
                    // API.scaleMax of originalLocalScale. Here originalLocalScale is whatever the
                    // last normal-mode drag stored, or (1,1,1) before any.
                    if (dragObject.transform.localScale.x <= originalLocalScale.x * API.scaleMax)
                    {
                        tempLocalScale = dragObject.transform.localScale;
                    }
                    dragFingerIndex = finger.Index;
                }
                else if (finger.Index == dragFingerIndex)
                {
                    // The fish-movement check runs before the phase test, so during fish movement
                    // it also skips the branch that resets dragFingerIndex.
                    if (CheckIsFishMove(dragObject))
                    {
                        Invoke("UpdateCheckOnDraging", 0.3f);
                        return;
                    }

                    if (gesture.Phase == ContinuousGesturePhase.Updated)
                    {
                        if (Mathf.Abs(gesture.DeltaMove.x) > 3)
                        {
                            // Rotation goes onto the model itself and is always negated, whichever
                            // camera is active.
                            ang = -gesture.DeltaMove.x / 400 * 180;
                            Vector3 euler = dragObject.transform.localEulerAngles;
                            dragObject.transform.localEulerAngles = new Vector3(euler.x, euler.y + ang, euler.z);
                        }
                        if (Mathf.Abs(gesture.DeltaMove.y) > 3)
                        {
                            if (gesture.TotalMove.y >= 0)
                            {
                                // Uses the same mapping as normal mode, but with the limits from
                                // API.
                                scale = gesture.TotalMove.y / 320 * API.scaleMax + 1;
                                if (tempLocalScale.x * scale <= originalLocalScale.x * API.scaleMax)
                                {
                                    dragObject.transform.localScale = tempLocalScale * scale;
                                }
                            }
                            if (gesture.TotalMove.y < 0)
                            {
                                scale = 1 - (-gesture.TotalMove.y / 320 * 0.6f);
                                if (tempLocalScale.x * scale >= originalLocalScale.x * API.scaleMin)
                                {
                                    dragObject.transform.localScale = tempLocalScale * scale;
                                }
                            }
                        }

                    }else{
                        dragFingerIndex = -1;
                    }
                }
            }
            // Re-arms the 0.3 s reset after every event, including events made while dragEnabled
            // is false.
            Invoke("UpdateCheckOnDraging", 0.3f);
        }

    }

    void UpdateCheckOnDraging()
    {
        checkOnDraging = false;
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
