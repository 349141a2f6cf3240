/*
 * Each frame, while the attached FPSPlayer's hitPoints is above zero and at most 10, calls SetUI
 * on the GP_manager of the GP_Manager object.
 */
using UnityEngine;

public class HP : MonoBehaviour {

    public static HP _ine;
    GameObject obj;

	void Awake () {

        // _ine holds whichever instance awoke last.
        _ine = this;
    }


    void Start()
    {

        obj = GameObject.Find("GP_Manager");
    }

    // Update is called once per frame
    void Update () {

        if (GetComponent<FPSPlayer>().hitPoints <= 0)
        {

            return;
        }

        if (GetComponent<FPSPlayer>().hitPoints <= 10)
        {

            obj.GetComponent<GP_manager>().SetUI();
        }
	}
}
