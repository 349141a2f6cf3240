/*
 * Plays the named Animator state when the object starts and, if a Gun is assigned, hides it for 32
 * seconds.
 */
using UnityEngine;

public class StartAnimaiotn : MonoBehaviour {
	Animator anim ;

	public string anim_name;
	public GameObject Gun;
	// Use this for initialization
	void Start () {
		anim = gameObject.GetComponent<Animator> ();
		anim.Play (anim_name);

		if(Gun!=null){
			Gun.SetActive(false);
			Invoke("gunshow",32);
		}

	}

	void gunshow(){
		Gun.SetActive(true);
		
	}
}
