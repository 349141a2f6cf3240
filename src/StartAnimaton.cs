/*
 * Plays the Animator state named in AnimationNamme when the object starts.
 */
using UnityEngine;

public class StartAnimaton : MonoBehaviour {
	Animator anim ;

	public string AnimationNamme;
	// Use this for initialization
	void Start () {
		anim = gameObject.GetComponent<Animator> ();
		anim.Play (AnimationNamme);
	}
	
}
