// Stand-in for Unity's UI components (an engine is not rebuilt): what they hold, nothing drawn.
namespace UnityEngine.UI {

	public class Graphic : Behaviour {
		public Color color = Color.white;
	}

	public class Image : Graphic {
		public Sprite sprite;
	}

	public class Text : Graphic {
		public string text = "";
	}

	/// <summary>
	/// Empty here, unlike Unity's Button, which has an onClick event.
	/// </summary>
	public class Button : Behaviour {}
}
