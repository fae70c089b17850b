/*
 * Clears loaded bundles and every Messenger listener, then loads the scene named in API.loadName
 * asynchronously. For home, viewer and main it first limits autorotation to landscape, sets
 * anisotropic filtering and antialiasing, and unloads assets of the scenes being left. Education
 * only sets the landscape flags. A name outside these four loads nothing.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour
{
    /// <summary>
    /// Base names ground0 to ground5, filled in Awake so they are ready before Start begins the
    /// load.
    /// </summary>
    private string[] mainArr = new string[6];
    void Awake()
    {
        for (int i = 0; i < 6; i++)
        {
            mainArr[i] = "ground" + i;
        }
    }
    // Use this for initialization
    void Start()
    {
        if (MeLoadBundle.self != null)
        {
            MeLoadBundle.self.Clear();
        }
        Messenger.Cleanup();//清除所有绑定回调
        StartCoroutine(loadScene());
    }


    IEnumerator loadScene()
    {
        if (API.loadName == "home")
        {
            Screen.orientation = ScreenOrientation.AutoRotation;

            Screen.autorotateToLandscapeLeft = true;
            Screen.autorotateToLandscapeRight = true;
            Screen.autorotateToPortrait = false;
            Screen.autorotateToPortraitUpsideDown = false;

            // Waits one frame after setting orientation before changing quality, and again after
            // unloading before the load starts.
            yield return new WaitForEndOfFrame();
            QualitySettings.anisotropicFiltering = AnisotropicFiltering.ForceEnable;
            QualitySettings.antiAliasing = 2;
            // home unloads both sets; viewer unloads only the ground bundles, and main only frees
            // unused assets.
            unload_viewer();
            unload_main();
            yield return new WaitForEndOfFrame();
            AsyncOperation async = SceneManager.LoadSceneAsync(API.loadName);
            yield return async;

        }
        else if (API.loadName == "viewer")
        {
            Screen.orientation = ScreenOrientation.AutoRotation;

            Screen.autorotateToLandscapeLeft = true;
            Screen.autorotateToLandscapeRight = true;
            Screen.autorotateToPortrait = false;
            Screen.autorotateToPortraitUpsideDown = false;

            yield return new WaitForEndOfFrame();
            QualitySettings.anisotropicFiltering = AnisotropicFiltering.ForceEnable;
            QualitySettings.antiAliasing = 2;
            unload_main();
            yield return new WaitForEndOfFrame();
            AsyncOperation async = SceneManager.LoadSceneAsync(API.loadName);
            yield return async;
        }
        else if (API.loadName == "main")
        {
            Screen.orientation = ScreenOrientation.AutoRotation;

            Screen.autorotateToLandscapeLeft = true;
            Screen.autorotateToLandscapeRight = true;
            Screen.autorotateToPortrait = false;
            Screen.autorotateToPortraitUpsideDown = false;

            yield return new WaitForEndOfFrame();
            QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
            QualitySettings.antiAliasing = 1;
            unload_viewer();
            yield return new WaitForEndOfFrame();
            AsyncOperation async = SceneManager.LoadSceneAsync(API.loadName);
            yield return async;
        }
        else if (API.loadName == "Education")
        {
            Screen.orientation = ScreenOrientation.AutoRotation;

            Screen.autorotateToLandscapeLeft = true;
            Screen.autorotateToLandscapeRight = true;
            AsyncOperation async = SceneManager.LoadSceneAsync(API.loadName);
            yield return async;
        }
    }

    /// <summary>
    /// 卸载场景viewer资源
    /// </summary>
    void unload_viewer()
    {
     Resources.UnloadUnusedAssets();
    }
    /// <summary>
    /// Unloads each ground bundle by its name plus API.assetbundle_extension, then frees assets no
    /// longer referenced.
    /// </summary>
    void unload_main()
    {
        for (int i = 0; i < mainArr.Length; i++)
        {
            string assetbundle_Name = mainArr[i] + API.assetbundle_extension;
          API.UnLoadBundle(assetbundle_Name);
        }
        Resources.UnloadUnusedAssets();
    }
}
