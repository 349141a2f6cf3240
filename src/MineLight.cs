using UnityEngine;

/// <summary>
/// Makes a mine's glow pulse and raises the "mines nearby" notice once when the player comes close.
/// </summary>
public class MineLight : MonoBehaviour {

	Renderer rend;
	
	// Use this for initialization
	void Start () {
		rend = GetComponent<Renderer>();
		// Starts an endless loop: increasingPower and decreasingPower each start the other on
		// completion, so one call keeps the pulse running.
		increasingPower ();
		if(GameObject.Find ("FPS Player")){
			Target = GameObject.Find ("FPS Player").transform;
		}
		// The ExtraItemADs lookup happens only while is_apply_chang is set; otherwise Ob_ExtraItemADs
		// stays null and Update skips the notice call.
		if(PlayerPref.is_apply_chang){
			Ob_ExtraItemADs = GameObject.Find ("GP_Manager").GetComponent<ExtraItemADs>();
		}
	}
	
	void colorUpdate(float t){
		rend.material.SetFloat("_InnerColorPower", t);
	}

	void increasingPower(){
		// Each half swings _InnerColorPower between 0.25 and 1 over 0.35 seconds, so one full
		// pulse takes 0.7 seconds.
		iTween.ValueTo (gameObject, iTween.Hash("from",0.25f, "to", 1f, "time",0.35f, "easetype", iTween.EaseType.easeInOutCubic, "onupdate", "colorUpdate", "oncomplete", "decreasingPower"));
	}

	void decreasingPower(){
		iTween.ValueTo (gameObject, iTween.Hash("from",1f, "to", 0.25f, "time",0.35f,"easetype", iTween.EaseType.easeInOutCubic,  "onupdate", "colorUpdate", "oncomplete", "increasingPower"));
	}

	ExtraItemADs Ob_ExtraItemADs;
	Transform Target;
	float playerDistance;

	// Update is called once per frame
	void Update () {
		if(Target==null)
			return;
		playerDistance = Vector3.Distance (Target.transform.position, transform.position);
		// isMinesTextShow is static and shared by every mine, so only the first mine the player
		// reaches within 9 units triggers the notice until something clears the flag.
		if(!PlayerPref.isMinesTextShow && playerDistance<=9){
			if(Ob_ExtraItemADs!=null){
				Ob_ExtraItemADs.MinesNearby_in();
			}
			PlayerPref.isMinesTextShow = true;

		}
	}
}
