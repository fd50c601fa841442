// Stand-in for Unity's UI (UnityEngine.UI) and its events (UnityEngine.Events): the components keep
// their values and draw nothing; a host's tap goes through Button.Click.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent
	{
		readonly List<UnityAction> calls = new List<UnityAction>();

		public void AddListener(UnityAction call) { calls.Add(call); }
		public void Invoke() { foreach (UnityAction call in calls.ToArray()) call(); }
	}

	public class UnityEvent<T0>
	{
		readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();

		public void AddListener(UnityAction<T0> call) { calls.Add(call); }
		public void Invoke(T0 arg0) { foreach (UnityAction<T0> call in calls.ToArray()) call(arg0); }
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = new Color(1, 1, 1, 1);
		public RectTransform rectTransform { get { return transform as RectTransform; } }
	}

	public class Text : Graphic
	{
		public string text;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Selectable : Behaviour
	{
		public bool interactable = true;
	}

	public class Button : Selectable
	{
		public UnityEvent onClick = new UnityEvent();

		// A tap: nothing happens on an inactive or non-interactable button.
		public void Click() {
			if (gameObject.activeInHierarchy && enabled && interactable) onClick.Invoke();
		}
	}

	public class Slider : Selectable
	{
		float v;
		public float value { get { return v; } set { v = Mathf.Clamp(value, 0, 1); } }
	}

	public class ToggleGroup : Behaviour
	{
		internal readonly List<Toggle> toggles = new List<Toggle>();
	}

	public class Toggle : Selectable
	{
		bool on;
		ToggleGroup inGroup;
		public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

		public ToggleGroup group {
			get { return inGroup; }
			set {
				if (inGroup != null) inGroup.toggles.Remove(this);
				inGroup = value;
				if (value != null) value.toggles.Add(this);
			}
		}

		// Turning one on turns the others of its group off first; each change is heard.
		public bool isOn {
			get { return on; }
			set {
				if (on == value) return;
				on = value;
				if (on && inGroup != null) {
					foreach (Toggle t in inGroup.toggles.ToArray()) {
						if (t != this) t.isOn = false;
					}
				}
				onValueChanged.Invoke(on);
			}
		}
	}
}
