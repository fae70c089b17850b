// Stand-in for Vuforia's CameraDevice: there is no camera; it records the direction, the focus
// mode and whether the camera runs. Cards are seen only while it runs (TrackerManager.SeeCard).
namespace Vuforia
{
    public class CameraDevice
    {
        public enum CameraDirection
        {
            CAMERA_DEFAULT,
            CAMERA_BACK,
            CAMERA_FRONT
        }

        public enum FocusMode
        {
            FOCUS_MODE_NORMAL,
            FOCUS_MODE_CONTINUOUSAUTO
        }

        static readonly CameraDevice instance = new CameraDevice();
        bool initialized;

        public static CameraDevice Instance { get { return instance; } }

        /// <summary>Host-facing: the direction of the last Init.</summary>
        public CameraDirection Direction { get; private set; }
        /// <summary>Host-facing: the focus mode last set.</summary>
        public FocusMode CurrentFocusMode { get; private set; }
        /// <summary>Host-facing: true between Start and Stop/Deinit.</summary>
        public bool IsRunning { get; private set; }

        /// <summary>Initialises the camera; false if it is already initialised (Deinit first).</summary>
        public bool Init(CameraDirection cameraDirection)
        {
            if (initialized) return false;
            Direction = cameraDirection;
            initialized = true;
            return true;
        }

        public bool Deinit()
        {
            IsRunning = false;
            initialized = false;
            return true;
        }

        /// <summary>Starts the camera; false if it has not been initialised.</summary>
        public bool Start()
        {
            if (!initialized) return false;
            IsRunning = true;
            return true;
        }

        public bool Stop()
        {
            IsRunning = false;
            return true;
        }

        /// <summary>Records the focus mode; false if the camera has not been initialised.</summary>
        public bool SetFocusMode(FocusMode mode)
        {
            if (!initialized) return false;
            CurrentFocusMode = mode;
            return true;
        }
    }
}
