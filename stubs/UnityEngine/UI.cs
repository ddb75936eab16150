// Stand-in for Unity UI (Image, Text, Slider) and UnityEngine.Events: plain values; a Slider
// fires onValueChanged when it gets a new value.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent<T0>
	{
		private readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
		public void Invoke(T0 arg0) { foreach (UnityAction<T0> l in listeners.ToArray()) { l(arg0); } }
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite { get; set; }
		/// <summary>
		/// Reading overrideSprite here gives null when none was set, unlike Unity's Image, whose
		/// overrideSprite getter falls back to sprite in that case.
		/// </summary>
		public Sprite overrideSprite { get; set; }
		public bool preserveAspect { get; set; }
	}

	public class Text : Behaviour
	{
		public string text { get; set; } = string.Empty;
		public Color color { get; set; } = Color.black;
	}

	public class Slider : Behaviour
	{
		public class SliderEvent : Events.UnityEvent<float> { }

		private float current;
		public SliderEvent onValueChanged { get; } = new SliderEvent();

		public float value
		{
			get { return current; }
			set
			{
				// The new value is stored as given, unlike Unity's Slider, which first clamps it
				// to minValue..maxValue (0 to 1 by default) and then compares and fires
				// onValueChanged.
				if (value == current) { return; }
				current = value;
				onValueChanged.Invoke(value);
			}
		}
	}
}
