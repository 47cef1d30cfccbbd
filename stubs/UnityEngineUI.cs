/*
 * Stand-in for Unity's UI widgets (UnityEngine.UI): Text, Image, RawImage, Selectable, Button and
 * Toggle, holding only the values the game's scripts set and read. Nothing is drawn.
 */
namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic { }

	public class RawImage : Graphic
	{
		public Texture texture;
	}

	public class Selectable : MonoBehaviour
	{
		public bool interactable = true;
	}

	public class Button : Selectable { }

	public class Toggle : Selectable
	{
		public bool isOn;
	}
}
