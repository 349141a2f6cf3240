/*
 * Bobs the object up and down without end: Start begins a 0.25-second iTween drop of 5 units, each
 * tween's completion starts the opposite move, and updatefunction writes every tweened value into
 * the y position.
 */
using UnityEngine;

public class MovePointout : MonoBehaviour {

	// Use this for initialization
	void Start () {
		uptodown ();
	}

	float from_value, to_value;

	void updatefunction(float t){
		Vector3 ss = transform.position;
		ss.y = t;
		transform.position = ss;
	}
	
	void uptodown(){
		from_value = gameObject.transform.position.y;
		to_value = gameObject.transform.position.y - 5;
		iTween.ValueTo (gameObject, iTween.Hash("from", from_value, "to", to_value, "time",0.25f, "onupdate", "updatefunction", "oncomplete", "downtoup"));
	}
	
	void downtoup(){
		from_value = gameObject.transform.position.y;
		to_value = gameObject.transform.position.y + 5;
		iTween.ValueTo (gameObject, iTween.Hash("from", from_value, "to", to_value, "time",0.25f, "onupdate", "updatefunction", "oncomplete", "uptodown"));
	}
}
