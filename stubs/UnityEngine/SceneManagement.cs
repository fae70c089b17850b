// Stand-in for Unity's UnityEngine.SceneManagement: scene loads are carried out by the player loop (Engine).
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(string sceneName) { return Engine.RequestLoad(sceneName); }
    }
}
