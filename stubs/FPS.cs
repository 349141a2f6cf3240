// Stand-in for the FPS asset's player, camera and weapon-effect classes (not the asset's code).
using UnityEngine;

public class FPSPlayer : MonoBehaviour {
	public float hitPoints = 100;
	public WeaponEffects WeaponEffectsComponent;

	public void ApplyDamage(float damage, Transform attacker, bool isMelee) {
		hitPoints -= damage;
		Debug.Log("player damaged " + damage + ", hit points " + hitPoints);
	}
}

public class CameraControl : MonoBehaviour {
	public GameObject playerObj;
}

public class WeaponEffects : MonoBehaviour {
	public void ExplosionEffect(Vector3 position) {
		Debug.Log("explosion at " + position);
	}
}
