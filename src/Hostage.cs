/*
 * Hostage AI driven by a string state. It waits until Rescue_hostage has been called
 * RescueAfterKillEnemies times, then runs to Target through its NavMeshAgent, and switches to Idle
 * and stops within 1 unit of it. Die plays the death animation, removes the object after 10
 * seconds and, 2 seconds in, opens GP_manager's game over screen.
 */
using UnityEngine;

public class Hostage : MonoBehaviour {
	private UnityEngine.AI.NavMeshAgent agent;
	public Transform Target;
	public Transform Player;
	string behavior = "default";
	private Animator anim;
	bool isDead;
	GP_manager Ob_GPmanager;
	float playerDistance;
	float TargetDistance;

	int KillEnemies =0;	
	public int RescueAfterKillEnemies=2;

	void Start () {
		agent = GetComponent<UnityEngine.AI.NavMeshAgent> ();
		anim = GetComponent<Animator> ();
		if(PlayerPref.is_apply_chang)
		{
			// The manager is looked up only when PlayerPref.is_apply_chang is set; otherwise
			// ShowWindowGameover does nothing.
			Ob_GPmanager= GameObject.Find("GP_Manager").GetComponent<GP_manager>();
		}
		anim.SetLayerWeight(1, 1);		
	}
	void Update()
	{
		if(isDead)
			return;
		
		playerDistance = Vector3.Distance (Player.transform.position, transform.position);
		TargetDistance = Vector3.Distance (Target.transform.position, transform.position);
		if (TargetDistance <= 1) {
			behavior = "ReachToTargetPosition";
		}
		switch (behavior) {
		case "default":
			break;
		// Sets the destination once and returns to default; the agent keeps moving on its own.
		case "Freedom":
			agent.destination = Target.transform.position;
			if (!anim.GetCurrentAnimatorStateInfo (0).IsName ("Run")) {
				anim.Play ("Run");
			}
			behavior = "default";
			break;
		case "ReachToTargetPosition":
			if (!anim.GetCurrentAnimatorStateInfo (0).IsName ("Idle")) {
				anim.Play ("Idle");
			}
			behavior = "default";
			agent.Stop ();
			break;
		}
	}
	public void Rescue_hostage()
	{
		Debug.Log ("Rescue Hostage");
		KillEnemies ++;
		if (KillEnemies >= RescueAfterKillEnemies) {
			behavior = "Freedom";
		}
	}
	public void Die()
	{
		Debug.Log ("Die Hostage");
		if(isDead)
			return;
	isDead=true;
	agent.Stop();
		anim.Play ("Death");
		Destroy (gameObject,10f);
		Invoke("ShowWindowGameover",2f);
	}

	public void ShowWindowGameover(){
		if(Ob_GPmanager!=null)
		{
			Ob_GPmanager.GameOver();
		}
	}
}
