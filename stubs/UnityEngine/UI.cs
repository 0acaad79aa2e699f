// Stand-in for the Unity engine (not the engine): the UI parts and the scene manager the game's scripts call.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        float fill = 1;
        public float fillAmount { get => fill; set => fill = Mathf.Clamp(value, 0, 1); }
    }

    public class Text : Behaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        public static void LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode) => Engine.LoadScene(sceneBuildIndex);
        public static void UnloadSceneAsync(int sceneBuildIndex) => Engine.UnloadScene(sceneBuildIndex);
    }
}
