using UnityEngine;

/// <summary>
/// Spins around the Y axis at speed degrees per second, independent of frame rate.
/// </summary>
public class RotateGameobject : MonoBehaviour {
	public int speed = 10;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate (0,Time.deltaTime*speed,0);
	}
}
