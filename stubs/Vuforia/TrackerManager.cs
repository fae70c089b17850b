// Stand-in for Vuforia's TrackerManager, ObjectTracker, DataSet and VuforiaUnity.StorageType: a data
// set learns its target names from the data set XML, and the host's card sightings reach the image
// targets of the active data sets (TrackerManager.SeeCard).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using UnityEngine;

namespace Vuforia
{
    public static class VuforiaUnity
    {
        public enum StorageType
        {
            STORAGE_ABSOLUTE
        }
    }

    public class TrackerManager
    {
        static readonly TrackerManager instance = new TrackerManager();
        readonly ObjectTracker objectTracker = new ObjectTracker();

        public static TrackerManager Instance { get { return instance; } }

        public T GetTracker<T>() where T : class
        {
            return objectTracker as T;
        }

        /// <summary>
        /// Host-facing: the camera sees (found) or loses the card targetName. While the camera runs
        /// and the object tracker is started, every enabled image target of that name in the scene
        /// whose name is in an active data set becomes TRACKED (found) or NOT_FOUND (lost), and its
        /// handlers are called if its status changed. Prints nothing; false if no status changed.
        /// </summary>
        public static bool SeeCard(string targetName, bool found)
        {
            ObjectTracker tracker = instance.objectTracker;
            if (!CameraDevice.Instance.IsRunning || !tracker.isActive) return false;
            if (!tracker.activeDataSets.Any(set => set.targetNames.Contains(targetName))) return false;
            TrackableBehaviour.Status status = found ? TrackableBehaviour.Status.TRACKED : TrackableBehaviour.Status.NOT_FOUND;
            bool changed = false;
            foreach (ImageTargetAbstractBehaviour target in UnityEngine.Object.FindObjectsOfType<ImageTargetAbstractBehaviour>())
                if (target.enabled && target.TrackableName == targetName && target.ChangeStatus(status))
                    changed = true;
            return changed;
        }
    }

    public class ObjectTracker
    {
        internal readonly List<DataSet> activeDataSets = new List<DataSet>();
        internal bool isActive;

        public DataSet CreateDataSet()
        {
            return new DataSet();
        }

        public bool ActivateDataSet(DataSet dataSet)
        {
            if (!activeDataSets.Contains(dataSet)) activeDataSets.Add(dataSet);
            return true;
        }

        public IEnumerable<DataSet> GetActiveDataSets()
        {
            return activeDataSets.ToArray();
        }

        public bool Start()
        {
            isActive = true;
            return true;
        }

        public void Stop()
        {
            isActive = false;
        }
    }

    public class DataSet
    {
        internal readonly List<string> targetNames = new List<string>();

        /// <summary>The path the data set was loaded from.</summary>
        public string Path { get; private set; }

        /// <summary>Reads the data set XML at the path and keeps the names of its ImageTarget elements; false if the file is missing or not XML.</summary>
        public bool Load(string path, VuforiaUnity.StorageType storageType)
        {
            if (!File.Exists(path)) return false;
            XDocument document;
            try { document = XDocument.Load(path); }
            catch (XmlException) { return false; }
            targetNames.Clear();
            foreach (XElement element in document.Descendants().Where(e => e.Name.LocalName == "ImageTarget"))
            {
                string name = (string)element.Attribute("name");
                if (name != null) targetNames.Add(name);
            }
            Path = path;
            return true;
        }
    }
}
