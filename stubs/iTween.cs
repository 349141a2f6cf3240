// Stand-in for the iTween tweening library (not its code): ValueTo moves a value linearly from
// "from" to "to" over "time" seconds, sending "onupdate" each frame and "oncomplete" at the end.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { easeInOutCubic }

	float from, to, time, gone;
	string onupdate, oncomplete;

	public static Hashtable Hash(params object[] args) {
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void ValueTo(GameObject target, Hashtable args) {
		iTween tween = target.AddComponent<iTween>();
		tween.from = System.Convert.ToSingle(args["from"]);
		tween.to = System.Convert.ToSingle(args["to"]);
		tween.time = System.Convert.ToSingle(args["time"]);
		tween.onupdate = (string)args["onupdate"];
		tween.oncomplete = (string)args["oncomplete"];
	}

	void Update() {
		gone += Time.deltaTime;
		if (gone < time) {
			Send(onupdate, from + (to - from) * gone / time);
			return;
		}
		Send(onupdate, to);
		Destroy(this);
		Send(oncomplete, null);
	}

	void Send(string method, object value) {
		if (method != null)
			gameObject.SendMessage(method, value);
	}
}
