using UnityEngine;

/// <summary>
/// Creates one copy of the Menu prefab when this object starts; every load of a scene holding this
/// script adds another copy.
/// </summary>
public class MenuInstantiate : MonoBehaviour {
	public GameObject Menu;
	// Use this for initialization
	void Start () {
		Instantiate (Menu);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
