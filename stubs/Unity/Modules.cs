// A plain stand-in for the Unity engine's UI, event, scene modules and for Cinemachine, not the engine:
// what src/ calls, written from those callers.
namespace UnityEngine.UI
{
    public class Text : Component { public string text = ""; }

    public class Image : Component { public Sprite sprite; }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { public Vector2 position; }

    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }

    public interface IDragHandler { void OnDrag(PointerEventData eventData); }

    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene is built from the host's list at the end of the frame.
        public static void LoadScene(int sceneBuildIndex) { Engine.sceneToLoad = sceneBuildIndex; }
    }
}

namespace Cinemachine
{
    // There is no camera to shake: the source counts its impulses.
    public class CinemachineImpulseSource : UnityEngine.Component
    {
        public int impulses;
        public void GenerateImpulse() { impulses++; }
    }
}
