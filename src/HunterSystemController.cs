/*
 * Pairs the tracked animals in view into a hunt, runs it, and resets it. Messages report each
 * animal appearing or vanishing. The controller keeps a static set of animals in view, and on an
 * appearance it looks up relation codes to make one pair either hunter and prey or two hunters. It
 * then positions the pair, starts the attack and sets the shared API.hunting flag, which blocks
 * new pairings until the hunt ends. A finish message, a timer, or a vanishing animal ends the
 * hunt. Catch reports from the prey are held in prayBeCatched until a hunter's attack animation
 * ends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HunterSystemController : MonoBehaviour
{


    private Dictionary<string, string> hunterSystemAnimalDic;
    /// <summary>
    /// Attack scale per animal name; an animal with no entry gets scale 0 when a hunter-prey pair
    /// is set up.
    /// </summary>
    private Dictionary<string, float> hunterSystemScaleDic;
    /// <summary>
    /// Offset the prey takes under the attacker when caught, keyed by the hunter's name, not the
    /// prey's.
    /// </summary>
    private Dictionary<string, Vector3> hunterSystemPrayCatchedPosDic;
    /// <summary>
    /// The outer key is one animal, and its relationDic maps each other animal to a code. Codes 0
    /// and 2 make the outer animal the hunter and the other the prey; codes 1 and 3 make both
    /// animals hunters.
    /// </summary>
    private Dictionary<string, HunterRelationData> hunterSystemRelationshipDic;
    /// <summary>
    /// Static, so the set of animals in view is shared by every instance and outlives this object.
    /// It is keyed by subGo.name, so two trackables with the same name count once.
    /// </summary>
    public static Dictionary<string, TrackableEventHandler> currentAnimalsDic = new Dictionary<string, TrackableEventHandler>();
    /// <summary>
    /// Mirrors the keys of currentAnimalsDic in the order they were added; the handler below
    /// changes the two together.
    /// </summary>
    public static List<string> AnimalNameList = new List<string>();

    /// <summary>
    /// Roles of the current pairing. All three are cleared before either branch assigns roles, so
    /// after a pairing at most one of currentHunter2 and currentPray is set.
    /// </summary>
    private Hunter currentHunter1;
    private Hunter currentHunter2;

    private Pray currentPray;
    /// <summary>
    /// Raised by the prey's catch message and handed to a hunter when its attack animation ends;
    /// cleared at each hunt start and finish.
    /// </summary>
    private bool prayBeCatched;
    /// <summary>
    /// Public copy of API.hunting, refreshed every frame in Update.
    /// </summary>
    public bool Hunting;
    void Awake()
    {
        // Four messages drive the controller: visibility changes, hunt finish, a hunter's
        // attack-animation end and the prey's catch.
        Messenger.AddListener<TrackableEventHandler, bool>("HunterSystem_CurrentListChanged", OnHunterSystem_CurrentListChanged);
        Messenger.AddListener("HunterSystem_OnHuntingFinish", HunterSystem_OnHuntingFinish);
        Messenger.AddListener<Hunter>("HunterSystem_OnAttackAnimationEnd", OnAttackAnimationEnd);
        Messenger.AddListener("HunterSystem_PrayHasBeenCatched", PrayHasBeenCatched);
    }

    void Start()
    {
        // The pairing code indexes the relationship table directly, so these tables must be loaded
        // before the first visibility message with two animals in view.
        hunterSystemAnimalDic = API.getHunterSystemDic();
        hunterSystemScaleDic = API.getHunterSystemScaleDic();
        hunterSystemRelationshipDic = API.getHunterSystemRelationshipDic();
        hunterSystemPrayCatchedPosDic = API.getHunterSystemPrayCatchedPosDic();
    }

    void Update()
    {
        Hunting = API.hunting;
    }

    /// <summary>
    /// On every visibility change, updates the in-view set. On an appearance it tries to choose a
    /// pair; on a disappearance during a hunt it tears down the pair that lost an animal. Finally
    /// it starts a hunt if roles are set and none is running.
    /// </summary>
    private void OnHunterSystem_CurrentListChanged(TrackableEventHandler trackable, bool appear)
    {
        // A trackable without a subGo is ignored entirely; subGo.name is the key for everything
        // below.
        if (trackable == null) return;
        GameObject subGo = trackable.subGo;
        if (subGo == null) return;
        if (appear)
        {
            // A repeated appearance of the same name is ignored, so the dictionary and the name
            // list stay in step.
            if (!currentAnimalsDic.ContainsKey(subGo.name))
            {
                currentAnimalsDic.Add(subGo.name, trackable);
                AnimalNameList.Add(subGo.name);
            }
        }
        else
        {
            if (currentAnimalsDic.ContainsKey(subGo.name))
            {
                currentAnimalsDic.Remove(subGo.name);
                AnimalNameList.Remove(subGo.name);
            }   
        }

        if (appear)
        {
            // No new pairing while a hunt runs. The animal is still recorded above and can be
            // paired by RefreshAttacking when a disappearance cuts the hunt short.
            if (!API.hunting)
            {
                if (currentAnimalsDic.Count >= 2)
                {
                    bool isAttacking = false;
                    Debug.Log("12312312312321");
                    // Scans in Dictionary order for the first animal with a relation entry naming
                    // another animal in view; that pair is used and both loops stop. Example: with
                    // A and B in view and A's relationDic mapping B to 2, A gets a Hunter and B a
                    // Pray with canBeLink false.
                    foreach (string key in currentAnimalsDic.Keys)
                    {
                        if (hunterSystemRelationshipDic.ContainsKey(key))
                        {
                            foreach (string key1 in currentAnimalsDic.Keys)
                            {
                                if (key1 == key) continue;
                                if (hunterSystemRelationshipDic[key].relationDic.ContainsKey(key1))
                                {
                                    // Roles are cleared so roles from an earlier pairing never mix
                                    // with this one. A code outside 0 to 3 leaves all three null
                                    // yet still ends the search, so no hunt starts.
                                    currentPray = null;
                                    currentHunter1 = null;
                                    currentHunter2 = null;
                                    //首位为捕食者
                                    if (hunterSystemRelationshipDic[key].relationDic[key1] == 0 || hunterSystemRelationshipDic[key].relationDic[key1] == 2)
                                    {
                                        // A hunt that ended without looping leaves its components on
                                        // the animals; they are used again, not added beside.
                                        currentHunter1 = currentAnimalsDic[key].animalGo.GetComponent<Hunter>();
                                        if (currentHunter1 == null)
                                        {
                                            currentHunter1 = currentAnimalsDic[key].animalGo.AddComponent<Hunter>();
                                            currentHunter1.trackable = currentAnimalsDic[key];
                                        }
                                        if (currentPray == null)
                                        {
                                            currentPray = currentAnimalsDic[key1].animalGo.GetComponent<Pray>();
                                            if (currentPray == null)
                                            {
                                                currentPray = currentAnimalsDic[key1].animalGo.AddComponent<Pray>();
                                            }
                                            // The trackable is set whether the Pray is new or
                                            // reused. The Hunter above gets its trackable only
                                            // when the component is added.
                                            currentPray.trackable = currentAnimalsDic[key1];
                                            // Only code 0 lets the prey attach itself to the
                                            // attacker on contact; code 2 leaves it where it is.
                                            currentPray.canBeLink = hunterSystemRelationshipDic[key].relationDic[key1] == 0 ? true : false;
                                            // Without an entry for this hunter, the Pray keeps its
                                            // current CatchedV3, which is Vector3.zero on a newly
                                            // added component.
                                            if (hunterSystemPrayCatchedPosDic.ContainsKey(key))
                                            {
                                                currentPray.CatchedV3 = hunterSystemPrayCatchedPosDic[key];
                                            }
                                            // Unity sends trigger messages such as
                                            // Pray.OnTriggerEnter only when one side has a
                                            // Rigidbody. FreezeAll keeps physics from moving or
                                            // turning the model. An existing Rigidbody is left as
                                            // it is.
                                            if (currentAnimalsDic[key1].animalGo.GetComponent<Rigidbody>() == null)
                                            {
                                                Rigidbody rb = currentAnimalsDic[key1].animalGo.AddComponent<Rigidbody>();
                                                rb.constraints = RigidbodyConstraints.FreezeAll;
                                            }
                                        }
                                    }
                                    else if (hunterSystemRelationshipDic[key].relationDic[key1] == 1 || hunterSystemRelationshipDic[key].relationDic[key1] == 3)
                                    {
                                        // Both animals of a code 1 or 3 become hunters. An
                                        // existing Hunter is reused with its trackable and
                                        // SoundControl refreshed; a missing one is added.
                                        // GetComponentInParent checks the animal's own object
                                        // before its parents.
                                        if (currentAnimalsDic[key].animalGo != null)
                                        {
                                            if (currentAnimalsDic[key].animalGo.GetComponent<Hunter>() == null)
                                            {
                                                currentHunter1 = currentAnimalsDic[key].animalGo.AddComponent<Hunter>();
                                                currentHunter1.trackable = currentAnimalsDic[key];
                                                currentHunter1.currentSoundControl = currentHunter1.transform.GetComponentInParent<SoundControl>();
                                            }
                                            else
                                            {
                                                currentHunter1 = currentAnimalsDic[key].animalGo.GetComponent<Hunter>();
                                                currentHunter1.trackable = currentAnimalsDic[key];
                                                currentHunter1.currentSoundControl = currentHunter1.transform.GetComponentInParent<SoundControl>();
                                            }
                                        }
                                            
                                        if (currentAnimalsDic[key1].animalGo != null)
                                        {
                                            if (currentAnimalsDic[key1].animalGo.GetComponent<Hunter>() == null)
                                            {
                                                currentHunter2 = currentAnimalsDic[key1].animalGo.AddComponent<Hunter>();
                                                currentHunter2.trackable = currentAnimalsDic[key1];
                                                currentHunter2.currentSoundControl = currentHunter2.transform.GetComponentInParent<SoundControl>();
                                            }
                                            else
                                            {
                                                currentHunter2 = currentAnimalsDic[key1].animalGo.GetComponent<Hunter>();
                                                currentHunter2.trackable = currentAnimalsDic[key1];
                                                currentHunter2.currentSoundControl = currentHunter2.transform.GetComponentInParent<SoundControl>();
                                            }
                                            
                                        }

                                    }
                                    // Set even when the code matched no branch, so the outer loop
                                    // also stops after the first related pair.
                                    isAttacking = true;
                                    break;
                                }
                            }

                        }
                        if (isAttacking)
                        {
                            break;
                        }

                    }

                }
            }
        }
        else
        {

            // Only a hunt in progress is torn down. Each branch destroys the roles tied to the
            // vanished animal, clears API.hunting, and re-runs pairing over the animals still in
            // view.
            if (API.hunting)
            {
                // Matched by GameObject name, since a component's name is its object's name.
                // Losing the prey also removes its hunter.
                if ((currentPray != null) && currentPray.name == trackable.animalGo.name)
                {
                    if(currentHunter1!=null)
                    {
                        currentHunter1.ResetOnAttackCompelete();
                        // DestroyImmediate removes the component within this frame, so
                        // GetComponent during RefreshAttacking finds nothing and a fresh component
                        // is added.
                        DestroyImmediate(currentHunter1);
                        currentHunter1 = null;
                    }
                    currentPray.ResetOnAttackCompelete();
                    DestroyImmediate(currentPray);
                    currentPray = null;
                    API.hunting = false;
                    // Runs after API.hunting is cleared, so its pairing pass is not blocked.
                    RefreshAttacking();
                    // Returns because RefreshAttacking has already gone through the hunt start
                    // below.
                    return;
                }
                else if ((currentHunter1 != null) && currentHunter1.name == trackable.animalGo.name)
                {
                    if (currentPray != null)
                    {
                        currentPray.ResetOnAttackCompelete();
                        DestroyImmediate(currentPray);
                        currentPray = null;
                    }
                    if (currentHunter2 != null)
                    {
                        currentHunter2.ResetOnAttackCompelete();
                        DestroyImmediate(currentHunter2);
                        currentHunter2 = null;
                    }
                    currentHunter1.ResetOnAttackCompelete();
                    DestroyImmediate(currentHunter1);
                    currentHunter1 = null;
                    API.hunting = false;
                    RefreshAttacking();
                    return;
                }
                else if ((currentHunter2 != null) && currentHunter2.name == trackable.animalGo.name)
                {
                    if (currentHunter1 != null)
                    {
                        currentHunter1.ResetOnAttackCompelete();
                        DestroyImmediate(currentHunter1);
                        currentHunter1 = null;
                    }

                    currentHunter2.ResetOnAttackCompelete();
                    DestroyImmediate(currentHunter2);
                    currentHunter2 = null;
                    API.hunting = false;
                    RefreshAttacking();
                    return;
                }
            }
        }

        // Reached after an appearance, or after a disappearance when no hunt was running; a hunt
        // starts only if the pairing left roles set.
        if (!API.hunting)
        {
            // A finish delay left from a hunt that was cancelled would end the next hunt early.
            StopAllCoroutines();
            //如果既有 hunter1 也有 hunter2
            if (currentHunter1 != null && currentHunter2 != null)
            {
                currentHunter1.trackable.SetShadow(false);
                currentHunter2.trackable.SetShadow(false);
                // Assigning parent keeps the world pose. Hunter1 moves under the grandparent of
                // hunter2's model, keeps its local x and z, and takes local height 0. Hunter2 is
                // then put at its own parent's origin.
                currentHunter1.transform.parent = currentHunter2.trackable.animalGo.transform.parent.parent;
                currentHunter1.transform.localEulerAngles = Vector3.zero;
                currentHunter1.transform.localPosition = new Vector3(currentHunter1.transform.localPosition.x, 0, currentHunter1.transform.localPosition.z);
                currentHunter2.transform.localPosition = Vector3.zero;
                // Each hunter faces the other, then only the yaw is kept, so neither tilts when
                // the two stand at different heights.
                currentHunter1.transform.LookAt(currentHunter2.transform);
                currentHunter2.transform.LookAt(currentHunter1.transform);
                currentHunter1.transform.localEulerAngles = new Vector3(0, currentHunter1.transform.localEulerAngles.y, 0);
                currentHunter2.transform.localEulerAngles = new Vector3(0, currentHunter2.transform.localEulerAngles.y, 0);
                currentHunter2.transform.localPosition = Vector3.zero;
                // World-space midpoint: hunters at x=0 and x=2 both run toward x=1.
                Vector3 targetPos = 0.5f * (currentHunter1.transform.position + currentHunter2.transform.position);
                currentHunter1.RunAndAttack(targetPos);
                currentHunter2.RunAndAttack(targetPos);
                Transform t = currentHunter2.transform.parent.parent;
                API.huntingGO1 = currentHunter1.trackable.subGo;
                API.huntingGO2 = currentHunter2.trackable.subGo;
                API.hunting = true;
                // repeatAttacking is raised only when looping is on.
                if (API.animationLoop)
                {
                    API.repeatAttacking = true;
                }
                // The delay is the longer of the two hunt times, so the finish waits for the
                // slower attack; e.g. 2.5 s and 3 s give 3 s.
                float seconds = currentHunter1.GetHuntTime() >= currentHunter2.GetHuntTime() ? currentHunter1.GetHuntTime() : currentHunter2.GetHuntTime();
                // Two-hunter hunts end through this timer, which is cancelled by StopAllCoroutines
                // at the next pass through the hunt start.
                StartCoroutine(DelayOnHuntingFinish(seconds));

            }
            else if (currentHunter1 != null && currentPray != null)
            {
                currentHunter1.trackable.SetShadow(false);
                currentPray.trackable.SetShadow(false);
                // The hunter gets the prey's model transform and its child named attack; FindChild
                // gives null when there is no such child.
                currentHunter1.tuziTF = currentPray.trackable.animalGo.transform;
                currentHunter1.tuzi_bei_TF = currentPray.trackable.animalGo.transform.FindChild("attack");
                // Scales are read by subGo name, with 0 for an animal that has no entry.
                currentHunter1.trackable.SetModelAttackingScale(hunterSystemScaleDic.ContainsKey(currentHunter1.trackable.subGo.name) ? hunterSystemScaleDic[currentHunter1.trackable.subGo.name] : 0);
                currentPray.trackable.SetModelAttackingScale(hunterSystemScaleDic.ContainsKey(currentPray.trackable.subGo.name) ? hunterSystemScaleDic[currentPray.trackable.subGo.name] : 0);
                // No finish timer is started for a hunter-prey hunt; it ends only on the
                // HunterSystem_OnHuntingFinish message.
                currentHunter1.CatchTheRabbit();
                API.huntingGO1 = currentHunter1.trackable.subGo;
                API.hunting = true;
                // Catch state starts false for each hunt; the prey's trigger raises it through
                // PrayHasBeenCatched.
                prayBeCatched = false;
            }
        }
        

    }

    /// <summary>
    /// Re-runs pairing after a hunt is torn down by calling the visibility handler as an appearance
    /// of the first in-view animal that has a relation entry. That name is already in the
    /// dictionary, so nothing is added while the keys are being iterated, and the break ends
    /// iteration right after the call.
    /// </summary>
    private void RefreshAttacking()
    {
        if (currentAnimalsDic.Count >= 2)
        {

            foreach (string key in currentAnimalsDic.Keys)
            {
                if (hunterSystemRelationshipDic.ContainsKey(key))
                {
                    OnHunterSystem_CurrentListChanged(currentAnimalsDic[key], true);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Without looping, the roles are reset and cleared. With looping, the same pair attacks again,
    /// and a hunter-prey pair is first reset to its default pose and state before the new catch.
    /// </summary>
    private void HunterSystem_OnHuntingFinish()
    {
        prayBeCatched = false;
        if (!API.animationLoop)
        {
            InitializeData();
        }
        else
        {

            if (currentHunter1 != null && currentHunter2 != null)
            {
                currentHunter1.RepeatRunAndAttack(currentHunter1, currentHunter2);
                currentHunter2.RepeatRunAndAttack(currentHunter1, currentHunter2);
            }
            else if (currentHunter1 != null && currentPray != null)
            {
                if (currentPray != null)
                {
                    currentPray.ResetOnAttackCompelete();
                }
                if (currentHunter1 != null)
                {
                    currentHunter1.ResetOnAttackCompelete();
                }
                currentHunter1.trackable.SetShadow(false);
                currentPray.trackable.SetShadow(false);
                currentHunter1.tuziTF = currentPray.trackable.animalGo.transform;
                currentHunter1.tuzi_bei_TF = currentPray.trackable.animalGo.transform.FindChild("attack");
                currentHunter1.trackable.SetModelAttackingScale(hunterSystemScaleDic.ContainsKey(currentHunter1.trackable.subGo.name) ? hunterSystemScaleDic[currentHunter1.trackable.subGo.name] : 0);
                currentPray.trackable.SetModelAttackingScale(hunterSystemScaleDic.ContainsKey(currentPray.trackable.subGo.name) ? hunterSystemScaleDic[currentPray.trackable.subGo.name] : 0);
                // A looping hunter-prey hunt uses RepeatCatchTheRabbit in place of CatchTheRabbit.
                // API.hunting stays true, so no new pairing starts between rounds.
                currentHunter1.RepeatCatchTheRabbit();
                API.huntingGO1 = currentHunter1.trackable.subGo;
                API.hunting = true;

            }
        }
    }

    /// <summary>
    /// Turns each hunter to face the other; both hunters must be set.
    /// </summary>
    private void HunterSystem_OnRepeatLoopFinish()
    {
        currentHunter1.transform.LookAt(currentHunter2.transform);
        currentHunter2.transform.LookAt(currentHunter1.transform);
    }

    /// <summary>
    /// Resets every role still held, then drops the references. The components stay on the animals
    /// and are reused by the next pairing. API.hunting and both hunting objects are cleared.
    /// </summary>
    private void InitializeData()
    {
        if (currentPray != null)
        {
            currentPray.ResetOnAttackCompelete();
        }
        if (currentHunter1 != null)
        {
            currentHunter1.ResetOnAttackCompelete();
        }
        if (currentHunter2 != null)
        {
            currentHunter2.ResetOnAttackCompelete();
        }

        currentHunter1 = null;
        currentHunter2 = null;
        currentPray = null;
        API.hunting = false;
        API.huntingGO1 = null;
        API.huntingGO2 = null;
    }


    /// <summary>
    /// Tells a hunter whose attack animation ended whether the prey reported a catch during this
    /// hunt.
    /// </summary>
    private void OnAttackAnimationEnd(Hunter hunter)
    {
        if (hunter != null)
        {
            hunter.IsThePrayBeCatched(prayBeCatched);
        }
    }

    private void PrayHasBeenCatched()
    {
        // Raised by Pray.OnTriggerEnter on contact with the attacker.
        prayBeCatched = true;
    }


    /// <summary>
    /// Waits the hunt time, then finishes only if a hunt is still flagged. A hunt that a
    /// disappearance already cut short has cleared API.hunting, so it is not finished a second
    /// time.
    /// </summary>
    private IEnumerator DelayOnHuntingFinish(float time)
    {
        yield return new WaitForSeconds(time);
        if (API.hunting)
        {
            HunterSystem_OnHuntingFinish();
        }
        yield break;
    }
}
