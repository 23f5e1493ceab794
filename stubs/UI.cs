// Stand-in for the engine's UI components (UnityEngine.UI): only the members the scripts in src/
// call, holding what each shows.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Image : Component
	{
		public Sprite sprite;
	}

	public class Button : Component
	{
		public bool interactable = true;
	}

	public class Slider : Component
	{
		public float value;
	}
}
