// Stand-ins for outside assets: grayscale effect, touch pad, ads sample script (logs, no network).
using UnityEngine;
using GoogleMobileAds.Api;

namespace UnityStandardAssets.ImageEffects {
	/// <summary>
	/// Empty in this stub, unlike the standard-asset Grayscale effect, which renders the camera
	/// image in grey.
	/// </summary>
	public class Grayscale : MonoBehaviour { }
}

namespace GoogleMobileAds.Api {
	public class InterstitialAd { }
}

public class GoogleMobileAdsDemoScript : MonoBehaviour {
	InterstitialAd interstitial;

	public void RequestInterstitial () {
		interstitial = new InterstitialAd ();
		Debug.Log ("Interstitial loaded");
	}

	public void ShowInterstitial () {
		if (interstitial != null)
			Debug.Log ("Interstitial shown");
	}
}

public class ETCAxis { public float speed; }

public class ETCTouchPad : MonoBehaviour {
	public ETCAxis axisX = new (), axisY = new ();
	public bool swipeIn;
}

public static class ETCInput {
	public static void SetControlSwipeIn (string controlName, bool value) {
		foreach (ETCTouchPad pad in Object.FindObjectsOfType<ETCTouchPad> ())
			if (pad.gameObject.name == controlName)
				pad.swipeIn = value;
	}
}

public class Gesture { }
