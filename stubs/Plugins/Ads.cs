// Stand-in for the ad networks: AdManager (interstitials and its banner agent) and AdMob (banner and
// interstitial). No ad is fetched or drawn: showing an ad logs it and keeps its state.
using UnityEngine;

public class AdAgent {
	public bool autoLoadBannerAd = false;
}

public class AdManager : Singletone<AdManager> {
	/// <summary>The paid version shows no ads. It is false; only a test's own call may set it.</summary>
	public bool PRO_VERSION = false;
	public AdAgent agent = new AdAgent();
	public int interstitialsShown;

	void Awake() { DontDestroyOnLoad(gameObject); }

	public void mostrar_interstitial() {
		if (PRO_VERSION) return;
		interstitialsShown++;
		Debug.Log("Ad: interstitial " + interstitialsShown);
	}
}

public class AdmobAd : Singletone<AdmobAd> {
	public enum BannerAdType { Banner }
	public enum AdLayout { CENTER }

	public bool bannerLoaded, bannerShown, interstitialLoaded;
	public int interstitialsShown;

	public static AdmobAd Instance() { return instance; }

	void Awake() { DontDestroyOnLoad(gameObject); }

	public void LoadBannerAd(BannerAdType type, AdLayout layout) { bannerLoaded = true; Debug.Log("AdMob: banner loaded, " + layout); }
	public void ShowBannerAd() { bannerShown = bannerLoaded; Debug.Log(bannerLoaded ? "AdMob: banner shown" : "AdMob: no banner loaded"); }
	public void HideBannerAd() { bannerShown = false; }
	public void RefreshBannerAd() { }
	public void DestroyBannerAd() { bannerLoaded = bannerShown = false; }
	public void LoadInterstitialAd() { interstitialLoaded = true; }
	public void ShowInterstitialAd() {
		if (!interstitialLoaded) return;
		interstitialLoaded = false;
		interstitialsShown++;
		Debug.Log("AdMob: interstitial shown");
	}
}

public class GoogleMobileAdBanner {
}

public enum GADBannerSize {
	SMART_BANNER
}
