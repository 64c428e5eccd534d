// A plain stand-in for Unity's UI types, written for the scripts in src/; not Unity's own code.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public Color color = new Color(1, 1, 1, 1);
		float fromAlpha = 1, toAlpha = 1, duration;
		double fadeStart;

		/// <summary>Moves the shown alpha to the target over the duration of scaled time.</summary>
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
			fromAlpha = this.alpha;
			toAlpha = alpha;
			this.duration = duration;
			fadeStart = Time.now;
		}

		/// <summary>Host side: the alpha that the cross-fades give now.</summary>
		public float alpha => duration <= 0 ? toAlpha
			: fromAlpha + (toAlpha - fromAlpha) * Mathf.Clamp((float)((Time.now - fadeStart) / duration), 0, 1);
	}

	public class Image : Behaviour
	{
		public enum Type { Simple, Sliced, Tiled, Filled }
		public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }
		public enum Origin360 { Bottom, Right, Top, Left }

		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
		public Type type;
		public FillMethod fillMethod;
		public int fillOrigin;
		public float fillAmount = 1;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		/// <summary>Host side: what the inspector's On Click list calls.</summary>
		public readonly List<Action> onClick = new List<Action>();

		/// <summary>Host side: a press runs the listeners only while the button is active and interactable.</summary>
		public bool Press()
		{
			if (!gameObject.activeInHierarchy || !interactable) return false;
			foreach (var listener in onClick.ToArray()) Host.Guard(listener);
			return true;
		}
	}

	public class Slider : Behaviour
	{
		float current;
		/// <summary>Host side: what the inspector's On Value Changed list calls.</summary>
		public readonly List<Action<float>> onValueChanged = new List<Action<float>>();

		public float value
		{
			get => current;
			set
			{
				current = value;
				foreach (var listener in onValueChanged.ToArray()) listener(value);
			}
		}
	}

	public class Scrollbar : Behaviour
	{
		public float value;
	}
}
