// Stand-in for Unity's UI (UnityEngine.UI): plain data that the scripts set and the host shows.
namespace UnityEngine.UI
{
	public class Text : Component { public string text = ""; }
	public class Slider : Component { public float value; }
	public class Button : Component { public bool interactable = true; }

	/// <summary>The value stays within 0..1, as Unity keeps it.</summary>
	public class Scrollbar : Component
	{
		float current;
		public float value { get { return current; } set { current = System.Math.Clamp(value, 0f, 1f); } }
	}
}
