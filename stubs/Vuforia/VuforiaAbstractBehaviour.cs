// Stand-in for Vuforia's VuforiaAbstractBehaviour, the AR camera's behaviour: it starts the camera
// on Start and then calls the "Vuforia started" callbacks; disabling it stops the camera and
// enabling it again restarts it.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Vuforia
{
    public abstract class VuforiaAbstractBehaviour : MonoBehaviour
    {
        readonly List<Action> startedCallbacks = new List<Action>();
        bool hasStarted;

        /// <summary>Calls the callback once Vuforia has started: on this behaviour's Start, or at once if it has already started.</summary>
        public void RegisterVuforiaStartedCallback(Action callback)
        {
            if (hasStarted) callback();
            else startedCallbacks.Add(callback);
        }

        void Start()
        {
            CameraDevice.Instance.Init(CameraDevice.CameraDirection.CAMERA_DEFAULT);
            CameraDevice.Instance.Start();
            hasStarted = true;
            Action[] callbacks = startedCallbacks.ToArray();
            startedCallbacks.Clear();
            foreach (Action callback in callbacks)
                Engine.Guard(callback.Method.DeclaringType.Name + "." + callback.Method.Name, callback);
        }

        void OnEnable()
        {
            if (!hasStarted) return;
            CameraDevice.Instance.Init(CameraDevice.Instance.Direction);
            CameraDevice.Instance.Start();
        }

        void OnDisable()
        {
            if (!hasStarted) return;
            CameraDevice.Instance.Stop();
            CameraDevice.Instance.Deinit();
        }
    }
}
