// Stand-in for Unity's UI (UnityEngine.UI): the Image and Text that the game's scripts read and set.
// Nothing is drawn; colours start clear, as a scene sets them.
namespace UnityEngine.UI {
	public class Image : Component {
		public Sprite sprite;
		public Color color;
	}

	public class Text : Component {
		public string text = string.Empty;
		public Color color;
	}
}
