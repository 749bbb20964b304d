using UnityEngine;

/// <summary>
/// Persistent AdMob banner manager; shows the banner on a timer.
/// </summary>
public class  PubliMngr : Singletone<PubliMngr> {

    [HideInInspector]private GoogleMobileAdBanner bannerInstance;
	public TextAnchor posicion = TextAnchor.LowerCenter;
	[SerializeField]
	public GADBannerSize tipo = GADBannerSize.SMART_BANNER;
    public float time = 1.0f;
    private bool IsInterstisialsAdReady = false;
  
   	void Start() {
        // With time = 1, the first show is at 2 s and it repeats every 242 s.
        InvokeRepeating("ShowAdMob", time + 1, time + 241);
        DontDestroyOnLoad(gameObject);
    }
    
    // Admob
    private void CreateAdMob() {
        // CreateAdMob is never called in this class, so the banner must be loaded elsewhere before
        // ShowAdMob can display it.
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
    }

    public void LoadAdMobInterstitial()
    {
    }

    public void ShowAdMobInterstitial() {
    }
    #endregion

    #region  IAd
    public void ShowInterstitialPubli()
    {
       // Calls the interstitial hooks, whose bodies are empty.
       StartAdMobInterstitial();
    }
    #endregion
}
