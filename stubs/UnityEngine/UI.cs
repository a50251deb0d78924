// Stand-in for the Unity engine: the UI text and the event system's selection, written from the calls in src/.
namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text;
	}
}

namespace UnityEngine.EventSystems {
	public class EventSystem : Behaviour {
		public GameObject currentSelectedGameObject { get; private set; }

		public void SetSelectedGameObject (GameObject selected) {
			this.currentSelectedGameObject = selected;
		}
	}
}
