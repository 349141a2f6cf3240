using UnityEngine;

public class HuiTui : MonoBehaviour {

    // Use this for initialization
    void Start() {
    
    }

    // Update is called once per frame
    void Update() {
    
    }

    public void HuTui() {
        // Throws if the shared ads instance has not been assigned yet.
        Android_Unity_Ads.m_Android_Unity_Ads.HuTui();
    }
}
