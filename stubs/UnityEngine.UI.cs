// Stand-in for Unity's UI components (namespace UnityEngine.UI): the state the scripts set and
// read; Host.Render shows it as text.
namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color { get; set; } = new Color(1.0f, 1.0f, 1.0f);
	}

	public class Text : Graphic
	{
		public string text { get; set; } = string.Empty;
		public Font font { get; set; }
	}

	public class Image : Graphic
	{
		public Sprite sprite { get; set; }
	}

	public class Button : MonoBehaviour
	{
		public bool interactable { get; set; } = true;
	}

	public class InputField : MonoBehaviour
	{
		public string text { get; set; } = string.Empty;
	}

	public class LayoutElement : MonoBehaviour
	{
		public float minHeight { get; set; }
	}
}
