using UnityEngine;
using MeExtension;

public class PreLoadAsset : MonoBehaviour {

    public bool isDone = false;
    public string[] Arr;
    private int count = 0;

    void Start()
    {
        if (Arr != null && Arr.Length > 0)
        {
            API.LoadBundle(Arr[0], onLoadCompleted);
        }
        else
        {
            // With an empty Arr the object is destroyed at once and isDone stays false.
            DestroyImmediate(this.gameObject);
        }
    }
    /// <summary>
    /// Bundles load one after another, each completion starting the next. A null bundle ends the
    /// chain with isDone set, skips the remaining entries, and leaves this object alive.
    /// </summary>
    void onLoadCompleted(string fn, AssetBundle bundle)
    {
        if (bundle == null)
        {
            isDone = true;
            return;
        }
        if (count == 0)
        {
            API.Log("model:" + Arr[count] + "..loaded");
        }
        count++;
        if (count < Arr.Length)
        {
            API.LoadBundle(Arr[count], onLoadCompleted);
            // This logs the bundle just requested, before it has finished loading.
            API.Log("model:" + Arr[count] + "..loaded.. " + Time.time);
           
        }
        else
        {
            isDone = true;
            count = 0;        
            Resources.UnloadUnusedAssets();
            DestroyImmediate(this.gameObject);
            API.Log("unload bundles..");
        }      
    }
}
