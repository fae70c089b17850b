// Stand-in for Unity's Camera, FlareLayer, Skybox and Canvas: nothing is rendered. Camera.main is
// the first enabled camera on an active object tagged "MainCamera"; a ray from the camera goes
// through the screen point with a 60 degree field of view; Render leaves its picture blank.
namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, Depth = 3 }
    public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1 }

    public sealed class Camera : Behaviour
    {
        const float FieldOfView = 60f;

        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public RenderTexture targetTexture { get; set; }

        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    Camera c = go.GetComponent<Camera>();
                    if (c != null && c.enabled) return c;
                }
                return null;
            }
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            float tan = Mathf.Tan(FieldOfView * 0.5f * Mathf.Deg2Rad);
            float x = (2f * position.x / Screen.width - 1f) * tan * Screen.width / Screen.height;
            float y = (2f * position.y / Screen.height - 1f) * tan;
            return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1f));
        }

        /// <summary>Takes the other camera's settings, place and layer.</summary>
        public void CopyFrom(Camera other)
        {
            clearFlags = other.clearFlags;
            targetTexture = other.targetTexture;
            transform.position = other.transform.position;
            transform.rotation = other.transform.rotation;
            gameObject.layer = other.gameObject.layer;
        }

        /// <summary>Nothing is rendered: the target texture (or the screen) keeps a blank picture.</summary>
        public void Render() { }
    }

    public sealed class FlareLayer : Behaviour { }

    public sealed class Skybox : Behaviour
    {
        public Material material { get; set; }
    }

    public sealed class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
        public Camera worldCamera { get; set; }
    }
}
