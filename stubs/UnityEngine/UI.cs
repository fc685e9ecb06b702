// Stand-in for Unity's UI components, written from this project's callers (not Unity's code).
using System;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		float fill = 1f;

		/// <summary>Clamped to 0..1.</summary>
		public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0f, 1f); }
	}

	public class Slider : Behaviour
	{
		float current;
		public float minValue;
		public float maxValue = 1f;

		/// <summary>Clamped to minValue..maxValue.</summary>
		public float value { get => current; set => current = Math.Clamp(value, minValue, maxValue); }
	}
}
