// Stand-in for Unity's WWW: reads local files on a later frame; it never reaches a network.
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Reads `file://PATH` (also `file:///PATH`) and `jar:file://APK!/assets/X`, the
    /// streaming assets inside the APK. That second form is read from `APK/StreamingAssets/X`,
    /// so `jar:file://` + Application.dataPath + `!/assets/X` is `Assets/StreamingAssets/X`.
    /// The download is done on the next frame. Then `bytes` holds the file, or `error` says why
    /// there is none (a missing file, or a network address: there is no network) and `bytes` is
    /// empty.
    /// </summary>
    public class WWW : CustomYieldInstruction
    {
        readonly string address;
        readonly int frame;
        bool done;
        byte[] data = new byte[0];
        string failure;

        public WWW(string url)
        {
            address = url;
            frame = Engine.frameCount;
        }

        public bool isDone
        {
            get
            {
                if (!done && Engine.frameCount > frame) Load();
                return done;
            }
        }

        public byte[] bytes { get { return isDone ? data : new byte[0]; } }
        public string error { get { return isDone ? failure : null; } }
        public override bool keepWaiting { get { return !isDone; } }

        void Load()
        {
            done = true;
            string path = LocalPath(address);
            if (path == null)
                failure = address.StartsWith("http://") || address.StartsWith("https://")
                    ? "Cannot resolve destination host" : "Unsupported URL " + address;
            else if (!File.Exists(path))
                failure = "Couldn't open file " + path;
            else
                data = File.ReadAllBytes(path);
        }

        /// <summary>The file a local URL names, or null for any other URL.</summary>
        static string LocalPath(string url)
        {
            const string jar = "jar:file://", file = "file://", assets = "!/assets/";
            if (url.StartsWith(jar))
            {
                string rest = url.Substring(jar.Length);
                int bang = rest.IndexOf(assets);
                if (bang < 0) return null;
                return Path.Combine(rest.Substring(0, bang), "StreamingAssets", rest.Substring(bang + assets.Length));
            }
            if (url.StartsWith(file))
            {
                string path = url.Substring(file.Length);
                while (path.StartsWith("//")) path = path.Substring(1);
                return path;
            }
            return null;
        }
    }
}
