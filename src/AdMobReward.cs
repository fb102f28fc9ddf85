using UnityEngine;
using GoogleMobileAds.Api;
 
public class AdMobReward : MonoBehaviour
{
	public string IosUnitId;
	public string AndroidUnitId;

	private RewardBasedVideoAd RewardAd;
	protected string AdUnitID;
	public bool IsActive { get; private set; }
	
	
	// Use this for initialization
	void Start ()
	{	
		Debug.Log("お呼ばれ！！！！！");

		AndroidUnitId = "YOUR_ANDROID_REWARD_AD_UNIT_ID";
		IosUnitId = "YOUR_IOS_REWARD_AD_UNIT_ID";

		this.requestRewardAd();
	}
 
	void OnDestroy ()
	{
		// The instance is shared by the whole run, so the next visit must not find these handlers.
		if(RewardAd == null){
			return;
		}
		RewardAd.OnAdLoaded -= OnAdLoaded;
		RewardAd.OnAdFailedToLoad -= OnAdLoadFailed;
		RewardAd.OnAdStarted -= OnAdStarted;
		RewardAd.OnAdClosed -= OnAdClosed;
		RewardAd.OnAdRewarded -= OnAdRewarded;
		RewardAd.OnAdLeavingApplication -= OnAdLeavingApp;
	}

	//広告の読み込み
	private void requestRewardAd(){

		#if UNITY_ANDROID
		AdUnitID = AndroidUnitId;
		#elif UNITY_IPHONE
		AdUnitID = IosUnitId;
		#else
		AdUnitID = "unexpected_platform";
		#endif  

		if(RewardAd != null){
			return;
		}

		// Instance reference
		RewardAd = RewardBasedVideoAd.Instance;

		RewardAd.OnAdLoaded += OnAdLoaded;
		RewardAd.OnAdFailedToLoad += OnAdLoadFailed;
		RewardAd.OnAdStarted += OnAdStarted;
		RewardAd.OnAdClosed += OnAdClosed;
		RewardAd.OnAdRewarded += OnAdRewarded;
		RewardAd.OnAdLeavingApplication += OnAdLeavingApp;
	}

	// 発火
	public void LoadStart(){
		GameObject wall = GameObject.Find("load");
		wall.transform.localScale = new Vector2(1,1);
		AdRequest adRequest = new AdRequest.Builder().Build();
		RewardAd.LoadAd(adRequest, AdUnitID);
		IsActive = true;
	}

	//広告のロードOK
	protected void OnAdLoaded(object _sender, System.EventArgs _args)
	{
		Debug.Log("AdLoaded");

		// ローディング枠を閉じる
		GameObject wall = GameObject.Find("load");
		wall.transform.localScale = new Vector2(0,0);

		//広告の再生
		if(RewardAd.IsLoaded()){
			RewardAd.Show();
		}
	}

	//広告のロード失敗
	protected void OnAdLoadFailed(object _sender, AdFailedToLoadEventArgs _args)
	{
		// ローディング枠を閉じる
		GameObject wall = GameObject.Find("load");
		wall.transform.localScale = new Vector2(0,0);

		Debug.Log("AdLoadFailed");
		
		//次の広告の予約
		IsActive = false;
		this.requestRewardAd();
	}

	//広告の開始
	protected void OnAdStarted(object _sender, System.EventArgs _args){
		// ローディング枠を閉じる
		GameObject wall = GameObject.Find("load");
		wall.transform.localScale = new Vector2(0,0);

		Debug.Log("AdStarted");
		
		adFlg = false;
		IsActive = true;
	}
 
	//広告終了
	protected void OnAdClosed(object _sender, System.EventArgs _args){
		// ローディング枠を閉じる
		GameObject wall = GameObject.Find("load");
		wall.transform.localScale = new Vector2(0,0);
		
		Debug.Log("AdClosed");
		//次の広告の予約
		IsActive = false;
		if(adFlg){
			GameObject ctl = GameObject.Find("ctl");
			ctl.GetComponent<Barbar>().adCoin();
		}
		this.requestRewardAd();
	}
	
	//広告リワード付与
	protected void OnAdRewarded(object _sender, Reward _args){
		Debug.Log("AdRewarded!!!");

		//報酬をとった。
		adFlg = true;

		if (_args != null){
			Debug.Log("AdRewardedRewardType[" + _args.Type + "]");
			Debug.Log("AdRewardedRewardAmount[" + _args.Amount.ToString() + "]");
		}

		IsActive = true;

	}
	
	//アプリを出た場合
	protected void OnAdLeavingApp(object _sender, System.EventArgs _args){
		Debug.Log("AdLeavingApplication");
		IsActive = false;
	}

	private bool adFlg;
}
