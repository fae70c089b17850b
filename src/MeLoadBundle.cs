using UnityEngine;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Loads the asset bundles "&lt;name&gt;.jx" from the streaming assets, for API.LoadBundle. Requests are
/// served one after another in the order they came, each on a later frame than it was made; a
/// bundle already loaded is handed out again. The handler gets the requested name and the bundle,
/// or null when the file could not be read.
/// </summary>
public class MeLoadBundle : MonoBehaviour
{
    public static GameObject obj;
    public static MeLoadBundle self;

    class Request
    {
        public string fname;
        public Callback<string, AssetBundle> handler;
        public int frame;
    }

    private List<Request> requests = new List<Request>();
    private Dictionary<string, AssetBundle> bundles = new Dictionary<string, AssetBundle>();
    private WWW www;

    void Awake()
    {
        self = this;
    }

    static string Key(string fname)
    {
        return Path.GetFileNameWithoutExtension(fname);
    }

    public void LoadBundle(string fname, Callback<string, AssetBundle> handler)
    {
        Request r = new Request();
        r.fname = fname;
        r.handler = handler;
        r.frame = Time.frameCount;
        requests.Add(r);
    }

    void Update()
    {
        while (requests.Count > 0 && requests[0].frame < Time.frameCount)
        {
            Request r = requests[0];
            string key = Key(r.fname);
            AssetBundle bundle;
            if (!bundles.TryGetValue(key, out bundle))
            {
                if (www == null)
                {
                    www = new WWW(Application.streamingAssetsPath + "/" + key + API.assetbundle_extension);
                }
                if (!www.isDone)
                {
                    return;
                }
                if (string.IsNullOrEmpty(www.error))
                {
                    bundle = AssetBundle.LoadFromMemory(www.bytes);
                }
                www = null;
                if (bundle != null)
                {
                    bundles[key] = bundle;
                }
            }
            requests.RemoveAt(0);
            if (r.handler != null)
            {
                r.handler(r.fname, bundle);
            }
        }
    }

    public void UnLoadBundle(string key)
    {
        AssetBundle bundle;
        if (bundles.TryGetValue(Key(key), out bundle))
        {
            bundles.Remove(Key(key));
            bundle.Unload(false);
        }
    }

    public void UnLoadBundle(AssetBundle bundle)
    {
        foreach (KeyValuePair<string, AssetBundle> kv in bundles)
        {
            if (kv.Value == bundle)
            {
                UnLoadBundle(kv.Key);
                return;
            }
        }
    }

    public void UnLoadAllBundle()
    {
        UnLoadAllBundle(false);
    }

    public void UnLoadAllBundle(bool unloadAllLoadedObjects)
    {
        foreach (AssetBundle bundle in bundles.Values)
        {
            bundle.Unload(unloadAllLoadedObjects);
        }
        bundles.Clear();
    }

    /// <summary>
    /// Drops the requests not yet served and unloads every bundle.
    /// </summary>
    public void Clear()
    {
        requests.Clear();
        www = null;
        UnLoadAllBundle();
    }
}
