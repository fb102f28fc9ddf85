/*
 * Runs the barber scene. Start reads the level and bird count from Stage, picks the face and back
 * sprites, places up to three birds, then slides the host in and pops in the cut and bird buttons.
 * A purchase runs through separate public steps: a popup, a price check (cutPlay, birdPlay), a
 * coin deduction with a loading animation and sound (cutAnimation, birdAnimation), an execute step
 * that writes the new state to Stage and redraws the birds (cuting, birding), and a finish step
 * that shows retry and exit (cuted, birded). Coins, level and bird count live in Stage, so every
 * step reads them again. Most panels are hidden by scaling them to zero.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Barbar : MonoBehaviour {

	/// <summary>
	/// Found once in Start; every button handler plays its click through this object's
	/// SoundControl, so handlers must not run before Start.
	/// </summary>
	GameObject soundControl;
	
	/// <summary>
	/// Kept in a field because cuting turns the face back on after Start has turned it off for
	/// level 6.
	/// </summary>
	GameObject kao;
	GameObject back;
	GameObject hito_body;

	/// <summary>
	/// Popup roots: scale 1 shows them and 0 hides them, while their background children are
	/// tweened on their own.
	/// </summary>
	GameObject cut;
	GameObject bird;

	GameObject cut_bg;
	GameObject bird_bg;

	GameObject cut_loading;
	GameObject loading_bg;

	GameObject bird_loading;
	GameObject loading_bg2;

	bool birdFlg;

	/// <summary>
	/// Slot i holds tori_i. Start replaces whatever the Inspector assigned with new three-element
	/// arrays.
	/// </summary>
	public GameObject[] toriList;
	/// <summary>
	/// Slot i holds msg_coin(i+1), so the message for the next bird is looked up by the current
	/// bird count.
	/// </summary>
	public GameObject[] toriMsgList;

	/// <summary>
	/// Local x of each bird. The row is Stage.afloLevel (0 to 6) and the column is the bird index
	/// (0 to 2). At level 1, birds 0 and 1 sit at -0.840 and 0.610.
	/// </summary>
	public float[,] toriX = new float[,]{
		{-0.334f,0.358f,-0.015f},
		{-0.840f,0.610f,-0.090f},
		{-0.840f,0.840f,-0.090f},
		{-0.840f,0.840f,-0.090f},
		{-0.840f,0.840f,-0.090f},
		{-0.840f,0.840f,-0.090f},
		{-0.840f,0.840f,-0.090f},
		};

	/// <summary>
	/// Matching local y, with the same row and column scheme as toriX; rows 1 to 6 hold the same
	/// values.
	/// </summary>
	public float[,] toriY = new float[,]{
		{1.972f,1.928f,2.0f},
		{1.950f,1.850f,2.071f},
		{1.950f,1.850f,2.071f},
		{1.950f,1.850f,2.071f},
		{1.950f,1.850f,2.071f},
		{1.950f,1.850f,2.071f},
		{1.950f,1.850f,2.071f},
		};

	// Use this for initialization
	void Start () {
		// The scene opens with the loading wall hidden; AdMobReward scales this same object up in
		// LoadStart and down in its callbacks.
		GameObject wall = GameObject.Find("load");
		wall.transform.localScale = new Vector2(0,0);

		soundControl = GameObject.Find("soundControl");

		GameObject menu = GameObject.Find("menuBar");
		menu.GetComponent<Menu>().showTop(true);
		
		this.toriList = new GameObject[3];
		this.toriMsgList = new GameObject[3];
		// Called before any read of Stage.afloLevel below and in setBird.
		Stage.get_afloLevel();

		// The name suffixes differ: birds are tori_0 to tori_2, but messages are msg_coin1 to
		// msg_coin3.
		for(int i = 0;i < 3;i ++){
			this.toriList[i] = GameObject.Find("tori_" + i);
			this.toriMsgList[i] = GameObject.Find("msg_coin" + (i+1));
		}
		
		// Needs toriList filled by the loop above.
		this.setBird();

		//イベント
		this.animationSetup();



		GameObject msg2 = GameObject.Find("msg2");
		msg2.transform.localScale = new Vector2(0,0);
		GameObject msg4 = GameObject.Find("msg4");
		msg4.transform.localScale = new Vector2(0,0);




		// Both popups and both loading overlays start at scale zero; cutPress and birdPress open
		// the popups.
		cut = GameObject.Find("cut");
		bird = GameObject.Find("bird");

		bird_bg = GameObject.Find("bird_bg2");
		cut_bg = GameObject.Find("cut_bg");
		
		cut = GameObject.Find("cut");

		this.cut_loading = GameObject.Find("cut_loading");
		this.bird_loading = GameObject.Find("bird_loading");
		cut.transform.localScale = new Vector2(0,0);
		cut_bg.transform.localScale = new Vector2(0,0);
		cut_loading.transform.localScale = new Vector2(0,0);
		bird_loading.transform.localScale = new Vector2(0,0);

		bird.transform.localScale = new Vector2(0,0);
		bird_bg.transform.localScale = new Vector2(0,0);

		this.loading_bg = GameObject.Find("loading_bg");
		this.loading_bg2 = GameObject.Find("loading_bg2");

		kao = GameObject.Find("kao_01");
		GameObject back = GameObject.Find("back_01");
		this.hito_body = GameObject.Find("hito_body");

		SpriteRenderer sr = kao.GetComponent<SpriteRenderer>();
		SpriteRenderer sr2 = back.GetComponent<SpriteRenderer>();
		Sprite sp;
		Sprite sp2;
		
		// Each level from 0 to 6 picks its own barbar/kao and barbar/back sprites. Any other value
		// leaves the sprites the scene already has.
		if(Stage.afloLevel == 0){
			sp = Resources.Load<Sprite>("barbar/kao_00");
			sr.sprite = sp;
			sp2 = Resources.Load<Sprite>("None");
			sr2.sprite = sp2;
		}else
		if(Stage.afloLevel == 1){
			sp = Resources.Load<Sprite>("barbar/kao_01");
			sr.sprite = sp;
			sp2 = Resources.Load<Sprite>("barbar/back_01");
			sr2.sprite = sp2;
		}else
		if(Stage.afloLevel == 2){
			sp = Resources.Load<Sprite>("barbar/kao_02");
			sr.sprite = sp;
			sp2 = Resources.Load<Sprite>("barbar/back_02");
			sr2.sprite = sp2;
		}else
		if(Stage.afloLevel == 3){
			sp = Resources.Load<Sprite>("barbar/kao_03");
			sr.sprite = sp;
			sp2 = Resources.Load<Sprite>("barbar/back_03");
			sr2.sprite = sp2;
		}else
		if(Stage.afloLevel == 4){
			sp = Resources.Load<Sprite>("barbar/kao_04");
			sr.sprite = sp;
			sp2 = Resources.Load<Sprite>("barbar/back_04");
			sr2.sprite = sp2;
		}else
		if(Stage.afloLevel == 5){
			sp = Resources.Load<Sprite>("barbar/kao_05");
			sr.sprite = sp;
			sp2 = Resources.Load<Sprite>("barbar/back_05");
			sr2.sprite = sp2;
			// Level 5 also raises the back sprite to local y 2.17.
			back.transform.localPosition = new Vector3(0.0f,2.17f,0.0f);
		}else
		if(Stage.afloLevel == 6){
			// Level 6 hides face and body and shows only barbar/hito_06 on the back object, shrunk
			// to 0.6 and lowered to y 0.87.
			kao.SetActive(false);	
			hito_body.SetActive(false);	
			sp2 = Resources.Load<Sprite>("barbar/hito_06");
			sr2.sprite = sp2;
			back.transform.localPosition = new Vector3(0.0f,0.87f,0.0f);
			back.transform.localScale = new Vector2(0.6f,0.6f);

		}
	}

	//広告視聴
	public void goAd(){
    	// Plays the click, then starts AdMobReward's load on the admob object. The coins arrive
    	// later through adCoin, which AdMobReward's close handler calls only after a reward was
    	// granted.
    	AudioClip siSE = soundControl.GetComponent<SoundControl>().btnSE;
    	soundControl.GetComponent<SoundControl>().seSound(siSE);
		GameObject ad = GameObject.Find("admob");
		ad.GetComponent<AdMobReward>().LoadStart();
	}

	//100コイン付与
	public void adCoin(){
		// Adds 100 to the coins in Stage and shows the total, so 250 becomes 350. The icon jumps
		// to double size and shrinks back over 0.2 s.
		GameObject areaAction = GameObject.Find("coin_bg");
		GameObject areaText = areaAction.transform.Find("Text").gameObject;
		GameObject areaIcon = areaAction.transform.Find("icon").gameObject;
		int coin = Stage.get_coin();
		coin += 100;
		areaText.GetComponent<Text>().text = coin.ToString();
		Stage.set_coin(coin);

		areaIcon.transform.localScale = new Vector2(2.0f,2.0f);
		iTween.ScaleTo(areaIcon, iTween.Hash("x",1,"y",1, "time",0.2f,"delay",0f,"easetype",iTween.EaseType.easeOutQuad));

	}

	//鳥のセット
	private void setBird(){
		// All three slots are hidden first, so a lower Stage.bird clears birds drawn earlier.
		for(int i = 0;i < 3;i ++){
			this.toriList[i].transform.localScale = new Vector2(0,0);
		}

		// Shows birds 0 to Stage.bird - 1, so the count must stay within 0 to 3 for toriList. Bird
		// 1 gets a negative x scale, which mirrors it. Example: at level 0 with 2 birds, tori_0
		// goes to (-0.334, 1.972) and tori_1 to (0.358, 1.928).
		for(int n = 0;n < Stage.bird;n ++){
			if(n == 1){
				this.toriList[n].transform.localScale = new Vector2(-0.2f,0.2f);	
			}else{
				this.toriList[n].transform.localScale = new Vector2(0.2f,0.2f);
			}
			this.toriList[n].transform.localPosition = new Vector2(this.toriX[Stage.afloLevel,n],this.toriY[Stage.afloLevel,n]);
		}
	}

    //イベント
    private void animationSetup(){
			
		// The host starts at local x -1400 and slides to 0 over 1 s after a 0.5 s delay; cuting,
		// birding and reTry set it back to -1400.
		GameObject masaru_f = GameObject.Find("master_f");
		masaru_f.transform.localPosition = new Vector2(-1400,masaru_f.transform.localPosition.y);
		iTween.MoveTo(masaru_f, iTween.Hash("x", 0,"time",1.0f,"delay",0.5f,"easetype",iTween.EaseType.easeOutCubic,"isLocal",true));

		
		GameObject cut_btn = GameObject.Find("cut_btn");
		// The cut button is disabled at level 0, and the bird button once Stage.bird exceeds 2.
		// The buttons pop in at 1.5 s and 2.0 s, after the host has arrived.
		if(Stage.afloLevel == 0){
			cut_btn.GetComponent<Button>().interactable = false;	
		}
		cut_btn.transform.localScale = new Vector2(0,0);
		iTween.ScaleTo(cut_btn, iTween.Hash("x",1,"y",1,"time",0.5f,"delay",1.5f,"easetype",iTween.EaseType.easeOutCubic));

		
		
		GameObject bird_btn = GameObject.Find("bird_btn");
		if(Stage.bird > 2){
			bird_btn.GetComponent<Button>().interactable = false;	
		}
		bird_btn.transform.localScale = new Vector2(0,0);
		iTween.ScaleTo(bird_btn, iTween.Hash("x",1,"y",1,"time",0.5f,"delay",2.0f,"easetype",iTween.EaseType.easeOutCubic));
	
	}

	//鳥のポップアップ
	public void birdPress(){
    	AudioClip siSE = soundControl.GetComponent<SoundControl>().btnSE;
    	soundControl.GetComponent<SoundControl>().seSound(siSE);

		// Only the message for the next bird stays active: Stage.get_bird() of 1 shows msg_coin2.
		for(int i = 0;i < 3;i ++){
			this.toriMsgList[i].SetActive(false);
		}
		
		Debug.Log("AAA:" + Stage.get_bird());

		this.toriMsgList[Stage.get_bird()].SetActive(true);
		// The root shows at once while its background tweens from its current scale to 1.
		this.bird.transform.localScale = new Vector2(1,1);
		iTween.ScaleTo(bird_bg, iTween.Hash("x",1,"y",1,"time",0.5f,"delay",0f,"easetype",iTween.EaseType.easeOutCubic));
	}

	//鳥ポップアップキャンセル
	public void birdEsc(){
    	AudioClip siSE = soundControl.GetComponent<SoundControl>().btnSE;
    	soundControl.GetComponent<SoundControl>().seSound(siSE);

		// Reverse of birdPress: the root hides at once and the background tweens to zero.
		this.bird.transform.localScale = new Vector2(0,0);
		iTween.ScaleTo(bird_bg, iTween.Hash("x",0,"y",0,"time",0.5f,"delay",0f,"easetype",iTween.EaseType.easeOutCubic));
	}

	//鳥脱車確認
	public void birdPlay(){
    	AudioClip siSE = soundControl.GetComponent<SoundControl>().btnSE;
    	soundControl.GetComponent<SoundControl>().seSound(siSE);

		int coin = Stage.get_coin();
		int bird_ =  Stage.get_bird() + 1;

		// Price grows with the bird number: the first costs 300, the second 600, the third 900.
		// Exactly 300 * bird_ coins is enough.
		if(coin >= 300 * bird_){
			//コインOK
			this.birdAnimation();
			// The popup closes only after birdAnimation has already taken the coins.
			this.bird.transform.localScale = new Vector2(0,0);
			iTween.ScaleTo(bird_bg, iTween.Hash("x",0,"y",0,"time",0.5f,"delay",0f,"easetype",iTween.EaseType.easeOutCubic));
		}else{
			//コイン足りない
			GameObject okButton = bird_bg.transform.Find("ok_btn").gameObject;
			// With too few coins the popup stays open and the ok button is punched along x for 0.5
			// s. Nothing else changes.
			float bx = okButton.transform.localPosition.x;
			iTween.PunchPosition(okButton, iTween.Hash("x", bx + 0.0001f, "time", 0.5f));

			return;
		}
	}

	//鳥脱車
	public void birdAnimation(){
		// The price is computed again from Stage instead of being passed in, so the bird count
		// must not change between birdPlay and here; it only rises later, in birding. Example:
		// 1000 coins with 0 birds leaves 700.
		int coin = Stage.get_coin();
		int bird_ =  Stage.get_bird() + 1;
		
		GameObject areaAction = GameObject.Find("coin_bg");
		GameObject areaText = areaAction.transform.Find("Text").gameObject;
		GameObject areaIcon = areaAction.transform.Find("icon").gameObject;

		coin -= 300 * bird_;
		areaText.GetComponent<Text>().text = coin.ToString();
		Stage.set_coin(coin);


		areaIcon.transform.localScale = new Vector2(2.0f,2.0f);
		iTween.ScaleTo(areaIcon, iTween.Hash("x",1,"y",1, "time",0.2f,"delay",0f,"easetype",iTween.EaseType.easeOutQuad));
		
		// Shows the bird loading frame and pops loading_bg2 in from zero.
		this.bird_loading.transform.localScale = new Vector2(1,1);
		this.loading_bg2.transform.localScale = new Vector2(0,0);
		iTween.ScaleTo(loading_bg2, iTween.Hash("x",1,"y",1,"time",0.5f,"delay",0f,"easetype",iTween.EaseType.easeOutCubic));

		
		// Plays the tori_slide state on tori_oya's Animator, then the birdLoading sound.
		GameObject toriOya = GameObject.Find("tori_oya");
		Animator animation = toriOya.GetComponent(typeof(Animator)) as Animator;
		animation.Play("tori_slide");

		AudioClip siSE = soundControl.GetComponent<SoundControl>().birdLoading;
    	soundControl.GetComponent<SoundControl>().seSound(siSE);
	}


	//カットのポップアップ
	public void cutPress(){
    	// Opens the cut popup the same way birdPress opens its popup, with no message to choose.
    	AudioClip siSE = soundControl.GetComponent<SoundControl>().btnSE;
    	soundControl.GetComponent<SoundControl>().seSound(siSE);

		this.cut.transform.localScale = new Vector2(1,1);
		iTween.ScaleTo(cut_bg, iTween.Hash("x",1,"y",1,"time",0.5f,"delay",0f,"easetype",iTween.EaseType.easeOutCubic));
	}

	public void cutEsc(){
    	AudioClip siSE = soundControl.GetComponent<SoundControl>().btnSE;
    	soundControl.GetComponent<SoundControl>().seSound(siSE);

		this.cut.transform.localScale = new Vector2(0,0);
		iTween.ScaleTo(cut_bg, iTween.Hash("x",0,"y",0,"time",0.5f,"delay",0f,"easetype",iTween.EaseType.easeOutCubic));
	}
	
	//カット確認
	public void cutPlay(){
    	AudioClip siSE = soundControl.GetComponent<SoundControl>().btnSE;
    	soundControl.GetComponent<SoundControl>().seSound(siSE);

		int coin = Stage.get_coin();
		
		// A cut needs at least its price of 300 coins.
		if(coin >= 300){
			//コインOK
			this.cutAnimation();
			this.cut.transform.localScale = new Vector2(0,0);
			iTween.ScaleTo(cut_bg, iTween.Hash("x",0,"y",0,"time",0.5f,"delay",0f,"easetype",iTween.EaseType.easeOutCubic));
		}else{
			//コイン足りない
			GameObject okButton = cut_bg.transform.Find("ok_btn").gameObject;
			float bx = okButton.transform.localPosition.x;
			iTween.PunchPosition(okButton, iTween.Hash("x", bx + 0.0001f, "time", 0.5f));

			return;
		}
	}

	//カット
	public void cutAnimation(){
		// Flat price of 300, read again from Stage as in birdAnimation; 450 coins leave 150.
		int coin = Stage.get_coin();
		
		GameObject areaAction = GameObject.Find("coin_bg");
		GameObject areaText = areaAction.transform.Find("Text").gameObject;
		GameObject areaIcon = areaAction.transform.Find("icon").gameObject;

		coin -= 300;

		areaText.GetComponent<Text>().text = coin.ToString();
		Stage.set_coin(coin);


		areaIcon.transform.localScale = new Vector2(2.0f,2.0f);
		iTween.ScaleTo(areaIcon, iTween.Hash("x",1,"y",1, "time",0.2f,"delay",0f,"easetype",iTween.EaseType.easeOutQuad));
		
		// Shows the cut loading frame and pops loading_bg in from zero.
		this.cut_loading.transform.localScale = new Vector2(1,1);
		this.loading_bg.transform.localScale = new Vector2(0,0);
		iTween.ScaleTo(loading_bg, iTween.Hash("x",1,"y",1,"time",0.5f,"delay",0f,"easetype",iTween.EaseType.easeOutCubic));

		
		// Plays hasami_slide on hasami_oya, then the cutLoading sound.
		GameObject hasami = GameObject.Find("hasami_oya");
		Animator animation = hasami.GetComponent(typeof(Animator)) as Animator;
		animation.Play("hasami_slide");

		AudioClip siSE = soundControl.GetComponent<SoundControl>().cutLoading;
    	soundControl.GetComponent<SoundControl>().seSound(siSE);



	}

	//カット　実行
	public void cuting(){
		
		// The host goes back to x -1400 and both buttons are hidden, ready for the finish step.
		GameObject masaru_f = GameObject.Find("master_f");
		masaru_f.transform.localPosition = new Vector2(-1400,masaru_f.transform.localPosition.y);
		
		GameObject cut_btn = GameObject.Find("cut_btn");
		cut_btn.transform.localScale = new Vector2(0,0);
		GameObject bird_btn = GameObject.Find("bird_btn");
		bird_btn.transform.localScale = new Vector2(0,0);



		// Turned back on because Start turns face and body off at level 6; for other levels this
		// changes nothing visible.
		kao.SetActive(true);	
		hito_body.SetActive(true);	
		GameObject back = GameObject.Find("back_01");
		
		SpriteRenderer sr = kao.GetComponent<SpriteRenderer>();
		Sprite sp;
		SpriteRenderer sr2 = back.GetComponent<SpriteRenderer>();
		Sprite sp2;

		// The same sprites Start picks for level 0.
		sp = Resources.Load<Sprite>("barbar/kao_00");
		sr.sprite = sp;
		sp2 = Resources.Load<Sprite>("None");
		sr2.sprite = sp2;

		// Must come before setBird, which reads Stage.afloLevel to choose the row of bird
		// positions.
		Stage.set_afloLevel(0);

		this.setBird();
	}

	//鳥脱車　実行
	public void birding(){
		
		// The same reset of host and buttons as in cuting.
		GameObject masaru_f = GameObject.Find("master_f");
		masaru_f.transform.localPosition = new Vector2(-1400,masaru_f.transform.localPosition.y);
		
		GameObject cut_btn = GameObject.Find("cut_btn");
		cut_btn.transform.localScale = new Vector2(0,0);
		GameObject bird_btn = GameObject.Find("bird_btn");
		bird_btn.transform.localScale = new Vector2(0,0);
		
		// The count rises by one before setBird, so the new bird appears; 1 becomes 2 and tori_1
		// is shown.
		int bird_ = Stage.get_bird();
		bird_ ++;
		Stage.set_bird(bird_);

		this.setBird();
	}

	//鳥　実行
	public void birded(){
		// Slides master_f3 in, then pops retry in at 1.5 s and exit at 2.0 s.
		Debug.Log("おっさん登場する");
		//おっさん
		GameObject masaru_f3 = GameObject.Find("master_f3");
		masaru_f3.transform.localPosition = new Vector2(-1400,masaru_f3.transform.localPosition.y);
		iTween.MoveTo(masaru_f3, iTween.Hash("x", 0,"time",1.0f,"delay",0.5f,"easetype",iTween.EaseType.easeOutCubic,"isLocal",true));

		//リトライ
		GameObject re_ = GameObject.Find("re_btn");
		re_.transform.localScale = new Vector2(0,0);
		iTween.ScaleTo(re_, iTween.Hash("x",1,"y",1,"time",0.5f,"delay",1.5f,"easetype",iTween.EaseType.easeOutCubic));

		//じゃあね
		GameObject out_ = GameObject.Find("out_btn");
		out_.transform.localScale = new Vector2(0,0);
		iTween.ScaleTo(out_, iTween.Hash("x",1,"y",1,"time",0.5f,"delay",2.0f,"easetype",iTween.EaseType.easeOutCubic));
	}
	
	//カット　完了
	public void cuted(){
		// Same sequence as birded, but with master_f2.
		Debug.Log("おっさん登場する");
		//おっさん
		GameObject masaru_f2 = GameObject.Find("master_f2");
		masaru_f2.transform.localPosition = new Vector2(-1400,masaru_f2.transform.localPosition.y);
		iTween.MoveTo(masaru_f2, iTween.Hash("x", 0,"time",1.0f,"delay",0.5f,"easetype",iTween.EaseType.easeOutCubic,"isLocal",true));

		//リトライ
		GameObject re_ = GameObject.Find("re_btn");
		re_.transform.localScale = new Vector2(0,0);
		iTween.ScaleTo(re_, iTween.Hash("x",1,"y",1,"time",0.5f,"delay",1.5f,"easetype",iTween.EaseType.easeOutCubic));

		//じゃあね
		GameObject out_ = GameObject.Find("out_btn");
		out_.transform.localScale = new Vector2(0,0);
		iTween.ScaleTo(out_, iTween.Hash("x",1,"y",1,"time",0.5f,"delay",2.0f,"easetype",iTween.EaseType.easeOutCubic));
	}

	public void reTry(){
    	AudioClip siSE = soundControl.GetComponent<SoundControl>().btnSE;
    	soundControl.GetComponent<SoundControl>().seSound(siSE);

		// animationSetup brings back master_f and both buttons; the two finish hosts return to
		// -1400, and retry and exit shrink to zero.
		this.animationSetup();

		//おっさん
		GameObject masaru_f2 = GameObject.Find("master_f2");
		masaru_f2.transform.localPosition = new Vector2(-1400,masaru_f2.transform.localPosition.y);
		GameObject masaru_f3 = GameObject.Find("master_f3");
		masaru_f3.transform.localPosition = new Vector2(-1400,masaru_f3.transform.localPosition.y);

		//リトライ
		GameObject re_ = GameObject.Find("re_btn");
		iTween.ScaleTo(re_, iTween.Hash("x",0,"y",0,"time",0.5f,"delay",0f,"easetype",iTween.EaseType.easeOutCubic));
		//じゃあね
		GameObject out_ = GameObject.Find("out_btn");
		iTween.ScaleTo(out_, iTween.Hash("x",0,"y",0,"time",0.5f,"delay",0f,"easetype",iTween.EaseType.easeOutCubic));
	}


	public void exitBarbar(){
    	AudioClip siSE = soundControl.GetComponent<SoundControl>().btnSE;
    	soundControl.GetComponent<SoundControl>().seSound(siSE);

		// Leaves for the town scene; the coin, level and bird state stays in Stage.
		SceneManager.LoadScene("town");
	}
	// Update is called once per frame
	void Update () {
	}


}
