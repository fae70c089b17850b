// Stand-in for Vuforia's TrackableBehaviour, ITrackableEventHandler and the image and cylinder
// target behaviours: a target keeps its handlers and tells them when its status changes.
using System.Collections.Generic;
using UnityEngine;

namespace Vuforia
{
    public interface ITrackableEventHandler
    {
        void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
    }

    public abstract class TrackableBehaviour : MonoBehaviour
    {
        public enum Status
        {
            NOT_FOUND = -1,
            UNKNOWN = 0,
            DETECTED = 2,
            TRACKED = 3,
            EXTENDED_TRACKED = 4
        }

        readonly List<ITrackableEventHandler> handlers = new List<ITrackableEventHandler>();
        Status status = Status.UNKNOWN;

        /// <summary>The target's name in the data set: here the name of its game object, as the scene names each card's target.</summary>
        public string TrackableName { get { return name; } }

        /// <summary>Adds the handler; it is called on the next status change, not at once.</summary>
        public void RegisterTrackableEventHandler(ITrackableEventHandler trackableEventHandler)
        {
            if (!handlers.Contains(trackableEventHandler)) handlers.Add(trackableEventHandler);
        }

        /// <summary>Sets the status and, if it changed, calls every handler with the old and new status; false if unchanged.</summary>
        internal bool ChangeStatus(Status newStatus)
        {
            Status previous = status;
            if (previous == newStatus) return false;
            status = newStatus;
            foreach (ITrackableEventHandler handler in handlers.ToArray())
                Engine.Guard(handler.GetType().Name + ".OnTrackableStateChanged",
                    () => handler.OnTrackableStateChanged(previous, newStatus));
            return true;
        }
    }

    public abstract class ImageTargetAbstractBehaviour : TrackableBehaviour
    {
    }

    public abstract class CylinderTargetAbstractBehaviour : TrackableBehaviour
    {
    }
}
