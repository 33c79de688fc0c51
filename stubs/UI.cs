// Stand-in for Unity's UI (not the engine's own): a Text keeps its string, a Button is a plain
// component whose On Click the host calls by name.
namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = string.Empty;
	}

	public class Button : Behaviour {
	}
}
