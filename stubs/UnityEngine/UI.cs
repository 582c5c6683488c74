// Stand-in for the Unity engine: the UI components and the click event that src/ calls. Nothing is
// drawn; the start prints what they hold.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events {

	public delegate void UnityAction ();

	public class UnityEvent {
		private List<UnityAction> listeners = new List<UnityAction> ();

		public void AddListener (UnityAction call) {
			listeners.Add (call);
		}

		public void Invoke () {
			foreach (UnityAction call in listeners.ToArray ()) {
				call ();
			}
		}

		internal UnityEvent Copy () {
			return new UnityEvent { listeners = new List<UnityAction> (listeners) };
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Component {
		public string text;
		public Color color;
	}

	public class Image : Component {
		public Sprite sprite;
	}

	public class Slider : Component {
		public float value;
	}

	/// <summary>
	/// onClick.Invoke is the click: it runs the listeners.
	/// </summary>
	public class Button : Component {
		public UnityEvent onClick = new UnityEvent ();

		internal override Component Clone (GameObject owner) {
			Button b = (Button) base.Clone (owner);
			b.onClick = onClick.Copy ();
			return b;
		}
	}
}
