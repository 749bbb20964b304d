/*
 * Manages AdMob ads through AdmobAd: Start loads a centred banner and shows it on a repeating
 * timer, and the interstitial methods pair a load request with a single show guarded by a ready
 * flag.
 */
using UnityEngine;

public class  PubliMngr : Singletone<PubliMngr> {

    [HideInInspector]private GoogleMobileAdBanner bannerInstance;
	public TextAnchor posicion = TextAnchor.LowerCenter;
	[SerializeField]
	public GADBannerSize tipo = GADBannerSize.SMART_BANNER;
    public float time = 1.0f;
    private bool IsInterstisialsAdReady = false;
  
   	void Start() {
        CreateAdMob();
        // With time = 1, the first ShowAdMob runs at 2 seconds and then every 242 seconds.
        InvokeRepeating("ShowAdMob", time + 1, time + 241);
        DontDestroyOnLoad(gameObject);
    }
    
    // Admob
    private void CreateAdMob() {
        AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.Banner, AdmobAd.AdLayout.CENTER);
    }
    
    public void HideAdMob() {
        AdmobAd.Instance().HideBannerAd();
    }
    
    public void ShowAdMob() {
        AdmobAd.Instance().ShowBannerAd();
    }
    
    public void RefreshAdMob() {
		AdmobAd.Instance().RefreshBannerAd ();
    }

	public void DestroyAdMob() {
		AdmobAd.Instance().DestroyBannerAd ();
	}


    #region  Interstitial
    public void StartAdMobInterstitial()
    {
        LoadAdMobInterstitial();
        ShowAdMobInterstitial();
    }

    public void LoadAdMobInterstitial()
    {
        AdmobAd.Instance().LoadInterstitialAd();
        // The flag is set as soon as the load is requested, not when the ad finishes loading.
        IsInterstisialsAdReady = true;
    }

    public void ShowAdMobInterstitial() {
        if (IsInterstisialsAdReady) {
            AdmobAd.Instance().ShowInterstitialAd();
            // Cleared after one show, so each interstitial needs another LoadAdMobInterstitial
            // first.
            IsInterstisialsAdReady = false;
        }
    }
    #endregion

    #region  IAd
    public void ShowInterstitialPubli()
    {
       StartAdMobInterstitial();
    }
    #endregion
}
