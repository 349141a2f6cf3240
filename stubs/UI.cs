// Stand-in for Unity's UI and navigation modules (not Unity's code): texts, images and sliders hold
// their values for the host to read; a NavMeshAgent walks straight to its destination.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = "";
		public Color color = Color.white;
	}

	public class Image : Behaviour {
		public float fillAmount = 1;
		public Color color = Color.white;
	}

	public class SliderEvent {
		internal List<Action<float>> listeners = new List<Action<float>>();
		public void AddListener(Action<float> call) { listeners.Add(call); }
	}

	public class Slider : Behaviour {
		float current;
		public SliderEvent onValueChanged = new SliderEvent();
		public float value {
			get { return current; }
			set {
				if (current == value)
					return;
				current = value;
				foreach (Action<float> call in onValueChanged.listeners)
					call(value);
			}
		}
	}
}

namespace UnityEngine.AI {
	public class NavMeshAgent : Behaviour {
		Vector3 target;
		bool moving;
		public float speed = 3.5f;
		public Vector3 destination { get { return target; } set { target = value; moving = true; } }
		public void Stop() { moving = false; }

		void Update() {
			if (!moving)
				return;
			Vector3 way = target - transform.position;
			float step = speed * Time.deltaTime;
			transform.position = way.magnitude <= step ? target : transform.position + way * (step / way.magnitude);
		}
	}
}
