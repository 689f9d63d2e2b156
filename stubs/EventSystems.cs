// Stand-in for Unity's UnityEngine.EventSystems.EventSystem: the scene's input event hub. Here it only
// answers which EventSystem is current and which UI object is selected (settable by the host/tests).

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        /// <summary>The first active EventSystem in the loaded scenes, or null.</summary>
        public static EventSystem current
        {
            get { return Object.FindObjectOfType<EventSystem>(); }
        }

        /// <summary>The UI object being pressed/selected; null by default (stand-in: settable).</summary>
        public GameObject currentSelectedGameObject { get; set; }
    }
}
