// Stand-in for Unity's UI components, not Unity itself: what the scripts in src/ set and read, and
// the click that the example's scenes wire to a button.
using System;

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Image : Component
	{
		public Color color = Color.white;
	}

	public class Slider : Component
	{
		public float value;
	}

	public class Button : Component
	{
		public bool interactable = true;
		/// <summary>Set by the scene; Engine.Press calls it.</summary>
		public Action onClick;
	}
}
