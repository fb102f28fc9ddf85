using UnityEngine;
using GoogleMobileAds.Api;

public class Admob_inter : MonoBehaviour {

	public string Android_Interstitial;
	public string ios_Interstitial;

	BannerView bannerView;
	public InterstitialAd _interstitial;

	private void Awake(){
	}

	// Use this for initialization
	void Start () {
		this.RequestInterstitial();
	}
	
	//インタースティシャル広告の読み込み
	public void RequestInterstitial()
	{

		#if UNITY_ANDROID
		string adUnitId = "YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID";//本番用
		#elif UNITY_IPHONE
		string adUnitId = "YOUR_IOS_INTERSTITIAL_AD_UNIT_ID";
		#else
		string adUnitId = "unexpected_platform";
		#endif

		this._interstitial = new InterstitialAd(adUnitId);
		AdRequest request = new AdRequest.Builder().AddTestDevice(string.Empty).Build();

		// Called when an ad request failed to load.
		this._interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
		// Called when the ad is closed.
		this._interstitial.OnAdClosed += HandleInterstitialClosed;
		// Called when the ad click caused the user to leave the application.
		this._interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;

		this._interstitial.LoadAd(request);
	}

	//広告のクローズ
	private void HandleInterstitialClosed(object sender, System.EventArgs args)
	{	
		if (this._interstitial != null){
			this._interstitial.Destroy();
		}

		this.RequestInterstitial();
	}

	//失敗
	private void HandleInterstitialFailedToLoad(object sender, System.EventArgs args)
	{	
		if (this._interstitial != null){
			this._interstitial.Destroy();
		}
		
		this.RequestInterstitial();
	}

	private void HandleInterstitialLeftApplication(object sender, System.EventArgs args)
	{	
		if (this._interstitial != null){
			// The left ad still closes later, and its close must not destroy the next one.
			this._interstitial.OnAdClosed -= HandleInterstitialClosed;
			this._interstitial.Destroy();
		}

		this.RequestInterstitial();
	}
}
