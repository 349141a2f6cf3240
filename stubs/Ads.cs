// Stand-in for the ad services (not their code): nothing is shown, each request is only logged.
using UnityEngine;

public class Android_Unity_Ads : MonoBehaviour {
	public static int chaPing_id;
	public static Android_Unity_Ads m_Android_Unity_Ads;

	void Awake() {
		m_Android_Unity_Ads = this;
	}

	public void ChaPingShow() {
		Debug.Log("ad: interstitial " + chaPing_id);
	}

	public void HuTui() {
		Debug.Log("ad: cross-promotion");
	}
}

public class GoogleAdsController : MonoBehaviour {
	public static GoogleAdsController instance;

	void Awake() {
		instance = this;
	}

	public void ShowBanner(bool show) {
		Debug.Log("ad: banner " + show);
	}

	public void HideBanner() {
		Debug.Log("ad: banner hidden");
	}

	public void ShowInterstitial() {
		Debug.Log("ad: interstitial");
	}
}
