/*
 * Stand-in for Unity's UI module (UnityEngine.UI, UnityEngine.EventSystems,
 * UnityEngine.SceneManagement): the members the scripts call and nothing drawn.
 */
using System;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
        public int fontSize = 14;
        public Color32 color = new Color32(50, 50, 50, 255);
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        // The newest event system on this thread, as Unity keeps the enabled one.
        [ThreadStatic] public static EventSystem current;

        public GameObject currentSelectedGameObject;

        public EventSystem() { current = this; }

        public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;
    }
}

namespace UnityEngine.SceneManagement
{
    // Five scripts import this namespace and call nothing in it.
    public static class SceneManager { }
}
