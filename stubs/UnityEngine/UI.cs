// Stand-in for the Unity engine's UI (UnityEngine.UI) and scene management (UnityEngine.SceneManagement):
// plain holders of what the game's scripts set and read. Unity itself is not on these machines.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public float fillAmount = 1f;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>BallMovement imports this namespace and calls nothing in it.</summary>
    public static class SceneManager { }
}
