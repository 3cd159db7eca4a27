// Stands in for Unity's UI, event system and scenes.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Slider : Component
    {
        /// <summary>
        /// Unlike Unity's Slider, setting it neither clamps it nor raises onValueChanged.
        /// </summary>
        public float value;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Component
    {
        public GameObject currentSelectedGameObject;
        public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;
    }
}

namespace UnityEngine.SceneManagement
{
    public record struct Scene(int buildIndex);

    public static class SceneManager
    {
        internal static int active, pending = -1;
        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;
        public static Scene GetActiveScene() => new(active);
    }
}
