/*
 * Plays an animal's touch sound and its spoken name in one or more languages, using clips from
 * asset bundles whose names start with "s_" plus the game object's name. Name playback is a chain:
 * playTxtSound loads the first language's bundle, and each step plays a clip on txtAudio, waits
 * for it to stop, broadcasts ARTouchAudioEnd and then loads the next language. Touch and attack
 * sounds play on the child source TachAudio made in Start and share one cached clip. OnDestroy
 * removes the Messenger listeners, unloads the bundles and sets isDestroy, which the wait loops
 * check.
 */
using System.Collections;
using UnityEngine;

public class SoundControl : MonoBehaviour
{
    /// <summary>
    /// Plays the name clips; if it is left unset, initAudio fills it with this object's own
    /// AudioSource.
    /// </summary>
    public AudioSource txtAudio;
    private string animalName;
    /// <summary>
    /// Set true when a touch or attack sound is requested and false when the name is requested; it
    /// is not read in this class.
    /// </summary>
    public bool TchuAndName;
    /// <summary>
    /// Any value given here is replaced in Start by a new AudioSource on a child object.
    /// </summary>
    public AudioSource TachAudio;

    /// <summary>
    /// First asset of the "s_" + animalName bundle, shared by the touch path and the attack path.
    /// </summary>
    private AudioClip onTouchSound;
    /// <summary>
    /// Once true, LoadSounds and PlayAttackSound reuse onTouchSound instead of loading the bundle
    /// again.
    /// </summary>
    private bool soundAssetLoaded = false;
    private bool attackSoundAssetLoaded = false;

    /// <summary>
    /// Set by OnDestroy so the loops that wait for txtAudio to stop end early.
    /// </summary>
    private bool isDestroy;

    public bool isFishMoving;

    private void Start()
    {
        initAudio();
        GameObject obj = new GameObject(this.name + "touch");
        obj.transform.parent = this.transform;
        TachAudio = obj.AddComponent<AudioSource>();
        // Resets the shared flag that decides whether name clips are ducked to 0.05 volume.
        ARanimalInfo.animalPlayIng = false;
        animalName = gameObject.name;
        // Each listener added here has a matching RemoveListener in OnDestroy, so Messenger keeps
        // no handler for a destroyed object.
        Messenger.AddListener("ARinfoAudio", AnimaInfo);
        Messenger.AddListener("InfoAudio", OnInfoStart);
        Messenger.AddListener("InfoAudioEnd", OnInfoEnd);
        Messenger.AddListener("ARTouchAudioStart", OnARTouchAudioStart);
        Messenger.AddListener("ARTouchAudioEnd", OnARTouchAudioEnd);
        Messenger.AddListener("ARTouchAudioObj", TachAudioObj);
        fish = GetComponent<Animator>();
    }

    private void OnARTouchAudioEnd()
    {
        for (int i = 0; i <= 6; i++)
        {
            // `this == null` uses Unity's overloaded equality, which is true once the component is
            // destroyed, so a late broadcast does nothing.
            if (this == null || !this.isActiveAndEnabled || TachAudio == null)
                return;
            if (ARanimalInfo.animalPlayIng || TachAudio.isPlaying)
            {
                StartCoroutine(AnimonVolumeEnd());
            }
        }
    }

    public void TachAudioObj()
    {
        var name = "s_" + animalName;
        API.LoadBundle(name, OnAttackSoundLoaded);
        // This Play uses whatever clip TachAudio holds at this point; OnAttackSoundLoaded assigns
        // the loaded clip and plays it through PlayAttackSound.
        TachAudio.Play();
    }

    private void OnARTouchAudioStart()
    {
        for (int i = 0; i <= 6; i++)
        {
            if (this == null || !this.isActiveAndEnabled || TachAudio == null)
                return;
            if (ARanimalInfo.animalPlayIng || TachAudio.isPlaying)
            {
                StartCoroutine(AnimonVolume());
            }
        }
    }

    /// <summary>
    /// Sets the touch volume to full, then waits one frame at a time until TachAudio stops.
    /// </summary>
    IEnumerator AnimonVolume()
    {
        TachAudio.volume = 1f;
        while (TachAudio.isPlaying)
        {
            yield return new WaitForEndOfFrame();
        }
    }

    IEnumerator AnimonVolumeEnd()
    {
        TachAudio.volume = 1f;
        while (TachAudio.isPlaying)
        {
            yield return new WaitForEndOfFrame();
        }
    }

    private void OnInfoStart()
    {
        if (this == null || !this.isActiveAndEnabled || txtAudio == null || TachAudio == null)
            return;
        TachAudio.volume = 1f;
    }

    private void OnInfoEnd()
    {
        if (this == null || !this.isActiveAndEnabled || TachAudio == null)
            return;
        if (ARanimalInfo.animalPlayIng)
        {
            TachAudio.volume = 1f;
        }
        else
            TachAudio.volume = 1f;

        if (txtAudio.isPlaying)
            TachAudio.volume = 1f;
    }

    void initAudio()
    {
        // Both Start and the playback coroutines call this, so txtAudio is filled before it is
        // used.
        if (this == null) return;
        if (txtAudio == null)
        {
            txtAudio = GetComponent<AudioSource>();
        }
    }

    private void OnDestroy()
    {
        isDestroy = true;

        Messenger.RemoveListener("ARinfoAudio", AnimaInfo);
        Messenger.RemoveListener("InfoAudioEnd", OnInfoEnd);
        Messenger.RemoveListener("InfoAudio", OnInfoStart);
        Messenger.RemoveListener("ARTouchAudioStart", OnARTouchAudioStart);
        Messenger.RemoveListener("ARTouchAudioEnd", OnARTouchAudioEnd);
        Messenger.RemoveListener("ARTouchAudioObj", TachAudioObj);

        API.UnLoadBundle("s_" + animalName + "_info_cn");
        API.UnLoadBundle("s_" + animalName + "_info_vn");
        API.UnLoadBundle("s_" + animalName + "_info_en");
        API.UnLoadBundle("s_" + animalName + "_info_th");


        API.UnLoadBundle("s_" + animalName + "_en");
        API.UnLoadBundle("s_" + animalName + "_cn");
        API.UnLoadBundle("s_" + animalName + "_vn");
        API.UnLoadBundle("s_" + animalName + "_th");
        // The touch/attack bundle of TachAudioObj, LoadSounds and PlayAttackSound.
        API.UnLoadBundle("s_" + animalName);
    }

    private void AnimaInfo()
    {
        StartCoroutine(InfoAUdio());
    }

    /// <summary>
    /// Waits until any name clip on txtAudio finishes, then broadcasts OK_ARInfo, so the info step
    /// never starts over a name that is still playing.
    /// </summary>
    private IEnumerator InfoAUdio()
    {
        while (txtAudio.isPlaying)
        {
            yield return new WaitForEndOfFrame();
        }
        PlayInfo();
        yield return new WaitForEndOfFrame();
    }

    private void PlayInfo()
    {
        Messenger.Broadcast("OK_ARInfo");
    }


    void onLoadBundle(string fname, AssetBundle bundle)
    {
        // The guard also skips disabled components, because Unity cannot start a coroutine on an
        // inactive object.
        if (bundle == null || this == null || fname == null || !this.isActiveAndEnabled)
            return;
        StartCoroutine(playsound(fname, bundle));
    }

    /// <summary>
    /// Final step of every name chain: it plays the clip and then broadcasts animalNameAR with the
    /// name.
    /// </summary>
    IEnumerator playsound(string fname, AssetBundle bundle)
    {
        if (bundle == null || this == null || fname == null || !this.isActiveAndEnabled || txtAudio == null || TachAudio == null)
            yield break;

        var o = bundle.LoadAllAssets();
        if (o.Length > 0)
        {
            // Only the first asset is used; if that asset is not an AudioClip, `as` yields null
            // and the source gets no clip.
            var pre = o[0] as AudioClip;
            txtAudio.clip = pre;
            Messenger.Broadcast("ARTouchAudioStart");
            // The name is ducked to 0.05 volume while ARanimalInfo.animalPlayIng is set, and is
            // otherwise played at full volume.
            if (ARanimalInfo.animalPlayIng)
            {
                txtAudio.volume = 0.05f;
            }
            else
                txtAudio.volume = 1f;

            if (TachAudio.isPlaying)
                TachAudio.volume = 1f;

            yield return new WaitForEndOfFrame();
            txtAudio.Play();
            if (txtAudio == null)
                yield return new WaitForEndOfFrame();
            while (!isDestroy && txtAudio != null && txtAudio.isPlaying)
            {
                yield return new WaitForEndOfFrame();
            }
            Messenger.Broadcast("ARTouchAudioEnd");
            if (txtAudio == null) yield break;
            yield return new WaitForEndOfFrame();
            Messenger.Broadcast("animalNameAR", animalName);
        }
        yield return new WaitForEndOfFrame();
    }

    void onLoad2Bundle(string fname, AssetBundle bundle)
    {
        if (bundle == null || this == null || fname == null || !this.isActiveAndEnabled)
            return;

        var o = bundle.LoadAllAssets();
        if (o.Length > 0)
        {
            var pre = o[0] as AudioClip;
            StartCoroutine(playCNENSound(pre));
        }
    }

    void onLoad3Bundle(string fname, AssetBundle bundle)
    {
        if (bundle == null || this == null || fname == null || !this.isActiveAndEnabled)
            return;
        var o = bundle.LoadAllAssets();
        if (o.Length > 0)
        {
            var pre = o[0] as AudioClip;
            StartCoroutine(playCNENVNSound(pre));
        }
    }

    public void playTxtSound()
    {
        animalName = gameObject.name;
        Messenger.Broadcast("LastAnimname", animalName);
        TchuAndName = false;
        animalName = gameObject.name;
        // Each entry of Language.listLanguage is appended directly to "s_" + name, and the count
        // picks the chain. With 1 entry, it goes [0] to onLoadBundle to playsound. With 2, [0] to
        // playCNENSound, then [1] to playsound. With 3, [0] to playCNENVNSound, [1] to
        // playCNENSound, then [2] to playsound. Any other count loads nothing.
        if (Language.listLanguage.Count == 1)
        {
            string name = "s_" + animalName + Language.listLanguage[0];
            API.LoadBundle(name, onLoadBundle);
        }
        else if (Language.listLanguage.Count == 2)
        {
            string name = "s_" + animalName + Language.listLanguage[0];
            API.LoadBundle(name, onLoad2Bundle);
        }
        else if (Language.listLanguage.Count == 3)
        {
            string name = "s_" + animalName + Language.listLanguage[0];
            API.LoadBundle(name, onLoad3Bundle);
        }
    }

    public IEnumerator playCNENSound(AudioClip clip)
    {
        initAudio();
        if (this == null || !this.isActiveAndEnabled || isDestroy || txtAudio == null || TachAudio == null)
            yield break;
        txtAudio.clip = clip;
        TachAudio.volume = 1f;

        // When Language.language is "cnen", the start event is not broadcast, but ARTouchAudioEnd
        // below still is.
        if (Language.language != "cnen")
        {
            Messenger.Broadcast("ARTouchAudioStart");
        }
        yield return new WaitForEndOfFrame();
        if (TachAudio.isPlaying)
            OnInfoStart();
        if (ARanimalInfo.animalPlayIng)
        {
            txtAudio.volume = 0.05f;
        }
        else
            txtAudio.volume = 1f;

        yield return new WaitForEndOfFrame();
        txtAudio.Play();
        while (!isDestroy && txtAudio != null && txtAudio.isPlaying)
        {
            yield return new WaitForEndOfFrame();
        }
        Messenger.Broadcast("ARTouchAudioEnd");

        if (txtAudio == null || TachAudio == null)
            yield break;

        string fname;
        // With three languages this step is reached from playCNENVNSound and plays index 1, so the
        // last language is index 2; otherwise it is index 1.
        if (Language.listLanguage.Count == 3)
        {
            fname = "s_" + animalName + Language.listLanguage[2];
        }
        else
        {
            fname = "s_" + animalName + Language.listLanguage[1];
        }
        API.LoadBundle(fname, onLoadBundle);
    }

    public IEnumerator playCNENVNSound(AudioClip clip)
    {
        initAudio();
        if (this == null || !this.isActiveAndEnabled || isDestroy || txtAudio == null || TachAudio == null)
            yield break;
        txtAudio.clip = clip;
        TachAudio.volume = 1f;
        Messenger.Broadcast("ARTouchAudioStart");
        yield return new WaitForEndOfFrame();
        if (TachAudio.isPlaying)
            OnInfoStart();
        if (ARanimalInfo.animalPlayIng)
        {
            txtAudio.volume = 0.05f;
        }
        else
            txtAudio.volume = 1f;

        yield return new WaitForEndOfFrame();
        txtAudio.Play();
        while (!isDestroy && txtAudio != null && txtAudio.isPlaying)
        {
            yield return new WaitForEndOfFrame();
        }
        Messenger.Broadcast("ARTouchAudioEnd");

        if (txtAudio == null || TachAudio == null)
            yield break;
        // Hands index 1 to onLoad2Bundle, which goes on through playCNENSound to index 2.
        string fname = "s_" + animalName + Language.listLanguage[1];
        API.LoadBundle(fname, onLoad2Bundle);
    }

    /// <summary>
    /// Same steps as playCNENVNSound, but it goes on to the fixed "_en" bundle, and it skips
    /// ARTouchAudioEnd when Language.language is "vnen".
    /// </summary>
    public IEnumerator playVNENSound(AudioClip clip)
    {
        initAudio();
        if (this == null || !this.isActiveAndEnabled || isDestroy || txtAudio == null || TachAudio == null)
            yield break;
        txtAudio.clip = clip;
        TachAudio.volume = 1f;
        Messenger.Broadcast("ARTouchAudioStart");
        yield return new WaitForEndOfFrame();
        if (TachAudio.isPlaying)
            OnInfoStart();
        if (ARanimalInfo.animalPlayIng)
        {
            txtAudio.volume = 0.05f;
        }
        else
            txtAudio.volume = 1f;

        yield return new WaitForEndOfFrame();
        txtAudio.Play();
        while (!isDestroy && txtAudio != null && txtAudio.isPlaying)
        {
            yield return new WaitForEndOfFrame();
        }
        if (Language.language != "vnen")
        {
            Messenger.Broadcast("ARTouchAudioEnd");
        }

        if (txtAudio == null || TachAudio == null)
            yield break;
        string fname = "s_" + animalName + "_en";
        API.LoadBundle(fname, onLoadBundle);
    }

    /// <summary>
    /// Same steps, then goes on to the fixed "_cn" bundle.
    /// </summary>
    public IEnumerator playVNCNSound(AudioClip clip)
    {
        initAudio();
        if (this == null || !this.isActiveAndEnabled || isDestroy || txtAudio == null || TachAudio == null)
            yield break;
        txtAudio.clip = clip;
        TachAudio.volume = 1f;
        Messenger.Broadcast("ARTouchAudioStart");
        yield return new WaitForEndOfFrame();
        if (TachAudio.isPlaying)
            OnInfoStart();
        if (ARanimalInfo.animalPlayIng)
        {
            txtAudio.volume = 0.05f;
        }
        else
            txtAudio.volume = 1f;

        yield return new WaitForEndOfFrame();
        txtAudio.Play();
        while (!isDestroy && txtAudio != null && txtAudio.isPlaying)
        {
            yield return new WaitForEndOfFrame();
        }
        Messenger.Broadcast("ARTouchAudioEnd");

        if (txtAudio == null || TachAudio == null)
            yield break;

        string fname = "s_" + animalName + "_cn";
        API.LoadBundle(fname, onLoadBundle);
    }

    /// <summary>
    /// The first call loads the bundle, and later calls replay the cached clip. Both branches
    /// broadcast OnLoadedAnimalTouchSound.
    /// </summary>
    public void LoadSounds()
    {
        if (!soundAssetLoaded)
        {
            TchuAndName = true;
            animalName = gameObject.name;
            var name = "s_" + animalName;
            API.LoadBundle(name, OnLoadedSounds);
        }
        else
        {
            StartCoroutine(TouchSound(onTouchSound));
            Messenger.Broadcast("OnLoadedAnimalTouchSound");
        }
    }
    void OnLoadedSounds(string fname, AssetBundle bundle)
    {
        // Broadcasts even when the guard fails, so listeners waiting for the touch sound are still
        // released. A bundle with no assets broadcasts nothing.
        if (bundle == null || this == null || fname == null || !this.isActiveAndEnabled)
        {
            Messenger.Broadcast("OnLoadedAnimalTouchSound");
            return;
        }
        var o = bundle.LoadAllAssets();
        if (o.Length > 0)
        {
            onTouchSound = o[0] as AudioClip;
            StartCoroutine(TouchSound(onTouchSound));
            Messenger.Broadcast("OnLoadedAnimalTouchSound");
            soundAssetLoaded = true;
        }
    }
 
    public IEnumerator TouchSound(AudioClip pre)
    {
        if (this == null || !this.isActiveAndEnabled || isDestroy || txtAudio == null || TachAudio == null)
            yield break;
        TachAudio.clip = pre;
        // Both events are broadcast before the two one-frame waits, so listeners react before
        // TachAudio starts.
        Messenger.Broadcast("TouchAudioStart");
        Messenger.Broadcast("TouchAudio");
        yield return new WaitForEndOfFrame();
        if (ARanimalInfo.animalPlayIng || txtAudio.isPlaying || !GameUI.ONoff)
        {
            TachAudio.volume = 1f;
        }
        else
            TachAudio.volume = 1f;

        yield return new WaitForEndOfFrame();
        TachAudio.Play();
    }

    /// <summary>
    /// Loads the same "s_" + animalName bundle as LoadSounds, so whichever path loads it first
    /// fills the cache for both.
    /// </summary>
    public void PlayAttackSound()
    {
        if (!soundAssetLoaded)
        {
            TchuAndName = true;
            animalName = gameObject.name;
            var name = "s_" + animalName;
            API.LoadBundle(name, OnAttackSoundLoaded);
        }
        else
        {
            StartCoroutine(PlayAttackSound(onTouchSound));
        }
    }


    void OnAttackSoundLoaded(string fname, AssetBundle bundle)
    {
        if (bundle == null || this == null || fname == null || !this.isActiveAndEnabled)
            return;

        var o = bundle.LoadAllAssets();
        if (o.Length > 0)
        {
            onTouchSound = o[0] as AudioClip;
            StartCoroutine(PlayAttackSound(onTouchSound));
            soundAssetLoaded = true;
        }
    }
    public IEnumerator PlayAttackSound(AudioClip pre)
    {
        if (this == null || !this.isActiveAndEnabled || isDestroy || txtAudio == null || TachAudio == null)
            yield break;
        TachAudio.clip = pre;
        yield return new WaitForEndOfFrame();

        if (ARanimalInfo.animalPlayIng || txtAudio.isPlaying || !GameUI.ONoff)
        {
            TachAudio.volume = 1f;
        }
        else
            TachAudio.volume = 1f;

        yield return new WaitForEndOfFrame();
        TachAudio.Play();

    }

    /// <summary>
    /// Stops only the touch source; a name clip on txtAudio keeps playing.
    /// </summary>
    public void StopPlayingSound()
    {
        if (TachAudio != null)
            TachAudio.Stop();
    }

    public void onFishStartMove()
    {
        isFishMoving = true;
    }

    /// <summary>
    /// Besides clearing the flag, this disables the Animator found in Start.
    /// </summary>
    public void onFishEndMove()
    {
        isFishMoving = false;
        fish.enabled = false;
    }

    public Animator fish;
}
