// Stand-in for the engine's UI package (UnityEngine.UI): Image and Text.
namespace UnityEngine.UI
{
	public class Image : Component
	{
		public Color color = new Color (1, 1, 1, 1);
	}

	public class Text : Component
	{
		public string text = "";
	}
}
