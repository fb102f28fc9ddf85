/*
 * Runs one boxing bout between the player and a computer opponent, from scene setup to the return
 * to the town scene. Start finds the scene objects and applies the stage skins, then a chain of
 * callbacks (two downloads, an optional guide, the Fight banner) ends in StartBoxing, which sets
 * gameFlg and opens play. While gameFlg is set, Update sways both fighters and runs the computer's
 * attack timer. Every frame it compares the shared state strings stateComp and statePlayer to
 * decide hits and blocks. Damage shrinks the two health values compDamage and playerDamage until
 * win or lose starts an iTween chain that ends by loading the town scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
 
public class Ctr : MonoBehaviour {
    public GameObject load;
    GameObject player;
    GameObject soundControl;
    GameObject comp;
    GameObject compBody;
    GameObject compLeft;
    GameObject compRight;  
    GameObject playerBody;
    GameObject compHead;
    GameObject playerHead; 
    /// <summary>
    /// Each health gauge has a red bar that eases down after a delay and a green bar that is set at
    /// once, so the gap shows the damage just taken.
    /// </summary>
    GameObject gage_comp;
    GameObject gage_comp_red;
    GameObject gage_comp_green;
    GameObject gage_player;
    GameObject gage_player_red;
    GameObject gage_player_green;
    GameObject winText;
    GameObject loseText; 
    /// <summary>
    /// Shadowed in Update by a local of the same name, so the value set here does not drive the
    /// sway.
    /// </summary>
    float speed;
    float compBodyY;
    float playerBodyY;
    float compHeadZ;
    float headSpeed;
	float slideSpeed;
	/// <summary>
	/// Current horizontal offset of the computer fighter, centred on -1.9; hit tests in Update
	/// compare the opponent's x against that centre.
	/// </summary>
	float slideX;
    /// <summary>
    /// Seconds since the computer's last action; it only grows while gameFlg is true and is reset
    /// when action fires.
    /// </summary>
    float compTimer;
    float actionTimer;
    float actionMax;
    float actionMin;  
    /// <summary>
    /// Remaining computer health as a fraction starting at 1; it is also written straight into the
    /// green gauge's x scale.
    /// </summary>
    float compDamage = 1;  
    /// <summary>
    /// Remaining player health, starting at 1 and used the same way for the player's gauge.
    /// </summary>
    float playerDamage = 1;
    /// <summary>
    /// Update tests this for "L", "R" and "G"; this class itself only ever writes "N" back to it
    /// after resolving a punch.
    /// </summary>
    public string stateComp = "N";//comp action
    /// <summary>
    /// Tested by Update the same way as stateComp; redHit and redG reset it to "N" so a punch is
    /// resolved once.
    /// </summary>
    public string statePlayer = "N";//player action 
	Animator compAnimation;
	Animator playerAnimation;  
	public GameObject red_hit;
	public GameObject STAR_RED;
	public GameObject blue_hit;
	public GameObject STAR_BLUE; 
	public GameObject BLOCK_RED;
	public GameObject BLOCK_BLUE; 
	public GameObject kemuri;
    /// <summary>
    /// False until StartBoxing and again after win or lose; it gates input, the sway, the attack
    /// timer and most hit checks.
    /// </summary>
    bool gameFlg;
    /// <summary>
    /// Set when a press starts during play and cleared by blueHit, guardP and guardR, so a
    /// cancelled press does not throw a punch on release.
    /// </summary>
    bool mouseFlg;//mouse 
    GameObject L_off;
    GameObject L_on;
    GameObject R_off;
    GameObject R_on;
    GameObject L_BG;
    GameObject R_BG; 
    Image leftImage;
    Image rightImage;  
    GameObject rGage;
    GameObject lGage; 
    GameObject rIro;
    GameObject lIro; 
    GameObject hurueL;
    GameObject hurueR;
    GameObject hurueL_P;
    GameObject hurueR_P;
    GameObject admob;
    int adCount; 
    int rewardCount;
    GameObject guide; 
    //固定値
    public float[,] toriX = new float[,]{
        {-1.81F,  1.94F, 0.03F},
        {-1.81F,  1.94F, 0.03F},
        {-2.94F,  2.29F, 0.02F},
        {-2.94F,  2.29F, 0.02F},
        {-2.94F,  2.29F, 0.02F},
        {-2.94F,  2.29F, 0.02F},
        {-2.94F,  2.29F, 0.02F},
    };
    /// <summary>
    /// Together with toriX above, holds the local positions of the three tori objects: rows are
    /// chosen by Stage.afloLevel (0 to 6) and columns by tori index 0 to 2.
    /// </summary>
    public float[,] toriY = new float[,]{
        {6.86F,  6.86F,  7.54F},
        {6.86F,  6.86F,  7.54F},
        {6.82F,  6.87F,  7.76F},
        {6.82F,  6.87F,  7.76F},
        {6.82F,  6.87F,  7.76F},
        {6.82F,  6.87F,  7.76F},
        {6.82F,  6.87F,  7.76F},
    };  
    /// <summary>
    /// "right" or "left", chosen by which half of the screen the press started on; "right" drives
    /// the left gauge and leftP.
    /// </summary>
    string dragMode = string.Empty;
    float dragX;
    float dragY;
    public GameObject [] leftList;//パンチリストL
    public GameObject [] rightList;//パンチリストR
    public float panchPower;
    /// <summary>
    /// Accumulated punch strength built up by drag each frame; redHit turns it into damage, stars
    /// and coins.
    /// </summary>
    float panchSpeed;
    public GameObject power;
    /// <summary>
    /// Compared against the power count in powerUP; these two counters only change through the
    /// public count methods and are zeroed only in Start.
    /// </summary>
    public int leftCount;
    public int rightCount;  
    public GameObject coin; 
    public int coinPoint;//現在のcoin
    public int coinCount;//1戦で取得したコインの数
    /// <summary>
    /// Progress counter of the step-by-step coin animation in coins, reset to 0 once it reaches
    /// coinCount.
    /// </summary>
    public int countUP;//1個ずつインクリメント
	GameObject coin_bg;//画面表示用 
	GameObject coinText;//コインの数
	GameObject coin_icon;//コインのアイコン
	GameObject coin_big;//画面表示用 
    public GameObject[] toriList;
    GameObject mainCamera;
    int aInt; 
    /// <summary>
    /// Finds and caches the scene objects, hides everything that should not show before play, and
    /// reads saved coin and ad counters; the closing setStage call starts the download chain that
    /// eventually enables play.
    /// </summary>
    void Start() { 
        GameObject fight = GameObject.Find("Fight");
        // The Fight banner starts collapsed; gameStart later scales it up and back down.
        fight.transform.localScale = new Vector2(0F, 0F);  
		//coin関連
        mainCamera = GameObject.Find("Main Camera");

        coin_big = GameObject.Find("coin_big");
        coin_big.transform.localScale = new Vector2(0F, 0F); 
        // Coins earned in this bout are added on top of this stored total and written back through
        // Stage.set_coin.
        coinPoint = Stage.get_coin();
        leftCount = 0;
        rightCount = 0;
        coin_bg = GameObject.Find("coin_bg");
        coinText = coin_bg.transform.Find("Text").gameObject;
        coin_icon = coin_bg.transform.Find("icon").gameObject;
        //パンチゲージ
        rGage = GameObject.Find("rGage"); 
        lGage = GameObject.Find("lGage");
        GameObject r_mask = rGage.transform.Find("mask").gameObject;
        GameObject l_mask = lGage.transform.Find("mask").gameObject;
        rIro = r_mask.transform.Find("iro").gameObject;
        lIro = l_mask.transform.Find("iro").gameObject;
        rGage.SetActive(false); 
        lGage.SetActive(false); 
        // Nine slots each, though nothing in this class fills them.
        leftList = new GameObject[9];
        rightList = new GameObject[9];
            
        admob = GameObject.Find("admob");

        guide = GameObject.Find("guide");
        guide.SetActive(false); 
        adCount = PlayerPrefs.GetInt("adCount", 0);
        rewardCount = PlayerPrefs.GetInt("rewardCount", 0);

        soundControl = GameObject.Find("soundControl");
        load = GameObject.Find("load"); 
        // The loading cover is shown at full size until getKao hides it after both downloads
        // finish.
        load.transform.localScale = new Vector2(1F,1F);
        gameFlg = false;
        //leftright
        L_off = GameObject.Find("L_off");
        L_on = GameObject.Find("L_on");
        R_off = GameObject.Find("R_off");
        R_on = GameObject.Find("R_on");
        L_BG = GameObject.Find("L_BG");
        R_BG = GameObject.Find("R_BG");
              
        // Picks the first computer action delay now, before any Update runs, so the timer check
        // has a bound from the first frame.
        actionSpan();//最初の攻撃までの時間
        speed = 3.2F;
        headSpeed = 5F;
		slideSpeed = 2F;
		comp = GameObject.Find("comp");
        player = GameObject.Find("player");
        compBody = comp.transform.Find("body").gameObject;
        compHead = comp.transform.Find("kao").gameObject;
        playerBody = player.transform.Find("body").gameObject;
        playerHead = player.transform.Find("kao").gameObject;
        // Cached animators; states such as "left", "guard" and "leftPlayer" are played on them by
        // name.
        compAnimation = comp.GetComponent(typeof(Animator)) as Animator;
        playerAnimation = player.GetComponent(typeof(Animator)) as Animator;
       
        gage_comp = GameObject.Find("gage_comp");
        gage_comp_red = gage_comp.transform.Find("aka").gameObject;
        gage_comp_green = gage_comp.transform.Find("midori").gameObject;
        gage_comp.SetActive(false);
        gage_player = GameObject.Find("gage_player");
        gage_player_red = gage_player.transform.Find("aka").gameObject;
        gage_player_green = gage_player.transform.Find("midori").gameObject;
        gage_player.SetActive(false);
        hurueL = comp.transform.Find("hurue_L2").gameObject;
        hurueR = comp.transform.Find("hurue_R").gameObject;
        hurueL_P = player.transform.Find("hurue_L2").gameObject;
        hurueR_P = player.transform.Find("hurue_R").gameObject;
        hurueL.SetActive(false);
        hurueR.SetActive(false);
        hurueL_P.SetActive(false);
        hurueR_P.SetActive(false);
        winText = GameObject.Find("win"); 
        loseText = GameObject.Find("lose"); 
        winText.SetActive(false); 
        loseText.SetActive(false); 
		toriList = new GameObject[3];
		// The tori objects are looked up by the names tori_0 to tori_2, so exactly three must
		// exist in the scene.
		for(int i=0; i<3; i++){
			toriList[i] = GameObject.Find("tori_"+i);
		}
        //skin変更
        setBird();
        // setStage must stay last, since its coroutines finish the setup and start the game.
        setAfro();
        setStage();
    }

    /// <summary>
    /// Hides all three tori objects, then shows the first Stage.bird of them at 0.7 scale (index 1
    /// mirrored through a negative x) at the positions for the current afloLevel row, and launches
    /// them.
    /// </summary>
    void setBird(){ 
        Stage.get_afloLevel(); 
        for(int i=0; i<3; i++){
			toriList[i].transform.localScale= new Vector2(0F,0F);
		}
		for(int i=0; i<Stage.bird; i++){
			if(i==1){
				toriList[i].transform.localScale= new Vector2(-0.7F,0.7F);
			}else{
				toriList[i].transform.localScale= new Vector2(0.7F,0.7F);
			} 
			toriList[i].transform.localPosition = new Vector2( toriX[Stage.afloLevel,i], toriY[Stage.afloLevel,i] );
		}
		birdAttack();
	}
	/// <summary>
	/// Each shown tori flies to y 13.32 over 1 s, one after another: delays are 2.5, 3.5 and 4.5 s
	/// for indices 0, 1 and 2.
	/// </summary>
	void birdAttack(){
		for(int i=0; i<Stage.bird; i++){
			// The target x is slideX as read at the moment of this call; when reached from Start,
			// before any Update, that is still the field's default of 0.
			iTween.MoveTo(toriList[i], iTween.Hash(
                "x", slideX, "y", 13.32F, "isLocal",true,"time", 1F,"delay", 1.5F + (i+1), "easetype", iTween.EaseType.easeInQuad ,
                "onstart", "toriStart", "onstartparams", toriList[i],"onstarttarget", gameObject,
                "oncomplete", "toriEnd", "oncompleteparams", toriList[i],"oncompletetarget", gameObject
            ));
		}
    }
	/// <summary>
	/// iTween onstart callback: plays the fly animation and the fly sound as each tori begins
	/// moving.
	/// </summary>
	void toriStart(GameObject tori){
		Animator toriAnimation = tori.GetComponent(typeof(Animator)) as Animator;
		toriAnimation.Play("fly");

        AudioClip audioClip = soundControl.GetComponent<SoundControl>().birdFly;
        soundControl.GetComponent<SoundControl>().seSound(audioClip);
    }
	/// <summary>
	/// iTween oncomplete callback: lands a fixed-strength hit on the computer and removes the tori.
	/// </summary>
	void toriEnd(GameObject tori){
        // panchSpeed is forced to 500 only for this redHit call, giving floor(500/60) = 8 stars
        // and coins and 0.2 damage plus the stamina term; it is zeroed right after so the player's
        // next punch starts from nothing.
        panchSpeed = 500;
        // redHit does not check gameFlg, so this hit counts whenever the flight ends.
        redHit(); 
        panchSpeed = 0;
		Destroy(tori);
		// Clears the stored tori count, so later bouts start without them.
		Stage.set_bird(0);
	}
    /// <summary>
    /// Applies the player's head overlay for the current level: level 0 hides it, level 6 uses the
    /// full sprite, and any other level loads a numbered one, e.g. level 3 loads "barbar/back_03".
    /// </summary>
    void setAfro(){
        int aLevel = Stage.get_afloLevel(); 
        GameObject aflo = playerHead.transform.Find("aflo").gameObject; 
        SpriteRenderer spriteRenderer = aflo.GetComponent<SpriteRenderer>();
         
        if(aLevel == 0){
            aflo.SetActive(false);
        }else{
            Sprite sprite;
            if(aLevel==6){
                sprite = Resources.Load<Sprite>("barbar/back_full");
                spriteRenderer.sprite = sprite;
            }else{
                sprite = Resources.Load<Sprite>("barbar/back_0"+aLevel);
                spriteRenderer.sprite = sprite;
            }
        }
    }
    
    public void leftCountUP(){//左カウント制御
        leftCount++;
    }
    public void rightCountUP(){//右カウント制御
        rightCount++;
    }
    public void leftCountDown(){
        leftCount--;
    }
    public void rightCountDown(){
        rightCount--;
    }

    /// <summary>
    /// Swaps a sprite loaded from a Resources path into the target's SpriteRenderer.
    /// </summary>
    void changeSkin(GameObject target, string path){
        SpriteRenderer spriteRenderer = target.GetComponent<SpriteRenderer>();
        Sprite sprite = Resources.Load<Sprite>(path);
        spriteRenderer.sprite = sprite;
    } 
    /// <summary>
    /// Skins the computer fighter from Stage.skin and Stage.globe, then starts the background
    /// download that leads into play.
    /// </summary>
    void setStage(){ 
        string[] globeName = new string[]{"ao1","ki2","midori1","pink"}; 
        string skin = Stage.skin;   
        // Stage.globe is 1-based, so values 1 to 4 pick the four entries of globeName.
        int glob = Stage.globe-1;
        //body∼手
        changeSkin(compBody,   "skin/body_"+skin);
        // The left-side limbs below reuse the "_r_" sprite sets, so both sides of the computer
        // look the same.
        GameObject body_tranks =            comp.transform.Find("tranks").gameObject;
        changeSkin(body_tranks,"globe/pants_"+globeName[glob]);
        GameObject body_kata_l_y =          compBody.transform.Find("kata_l_y").gameObject;
        changeSkin(body_kata_l_y,          "skin/kata_r_"+skin);
        GameObject kata_l_y_ude_l_y =       body_kata_l_y.transform.Find("ude_l_y").gameObject;
        changeSkin(kata_l_y_ude_l_y,        "skin/ude_r_"+skin);
        GameObject ude_l_y_te1_l_ao1 =      kata_l_y_ude_l_y.transform.Find("te1_l_ao1").gameObject;
        changeSkin(ude_l_y_te1_l_ao1,      "globe/te1_r_"+globeName[glob]);
        GameObject ude_l_y_te2_l_ao1 =      kata_l_y_ude_l_y.transform.Find("te2_l_ao1").gameObject;
        changeSkin(ude_l_y_te2_l_ao1,      "globe/te2_r_"+globeName[glob]);
        GameObject body_asi_l_y =           comp.transform.Find("asi_l_y").gameObject;
        changeSkin(body_asi_l_y,            "skin/asi_r_"+skin);
        GameObject body_kata_r_y =          compBody.transform.Find("kata_r_y").gameObject;
        changeSkin(body_kata_r_y,           "skin/kata_r_"+skin);
        GameObject kata_r_y_ude_r_y =       body_kata_r_y.transform.Find("ude_r_y").gameObject;
        changeSkin(kata_r_y_ude_r_y,        "skin/ude_r_"+skin);
        GameObject ude_r_y_te1_r_ao1 =      kata_r_y_ude_r_y.transform.Find("te1_r_ao1").gameObject;
        changeSkin(ude_r_y_te1_r_ao1,      "globe/te1_r_"+globeName[glob]);
        GameObject ude_r_y_te2_r_ao1 =      kata_r_y_ude_r_y.transform.Find("te2_r_ao1").gameObject;
        changeSkin(ude_r_y_te2_r_ao1,      "globe/te2_r_"+globeName[glob]);
        GameObject body_asi_r_y =           comp.transform.Find("asi_r_y").gameObject;
        changeSkin(body_asi_r_y,            "skin/asi_r_"+skin);
        // The two downloads run one after the other: getBG starts getKao when it finishes.
        StartCoroutine(getBG());
    }
    /// <summary>
    /// Downloads the ring background and turns the whole texture into a centre-pivoted sprite for
    /// the "bg" object.
    /// </summary>
    IEnumerator getBG() { 
        WWW www = new WWW("http://assets.example/boxing/bg/"+Stage.lingBG );
        // Suspends until the request completes before reading its texture.
        yield return www;
        GameObject bg = GameObject.Find("bg");
        SpriteRenderer spriteRenderer = bg.GetComponent<SpriteRenderer>();
        Texture2D tex = www.texture;
        spriteRenderer.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
        www.Dispose();
        StartCoroutine(getKao());
    }
    /// <summary>
    /// Downloads the computer's face into compHead the same way, then removes the loading cover and
    /// moves on to the guide or the fight.
    /// </summary>
    IEnumerator getKao() { 
        WWW www = new WWW("http://assets.example/boxing/kao/"+Stage.kao );
        yield return www;
        SpriteRenderer spriteRenderer = compHead.GetComponent<SpriteRenderer>();
        Texture2D tex = www.texture;
        spriteRenderer.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
        www.Dispose();
		load.SetActive(false);
        guideChk();
	}
    void guideChk() {
        // Only stage 1 shows the guide; guideStart does not call gameStart itself, which is public
        // so it can be called once the guide is done.
        if (Stage.nowStage == 1)
        {
            guideStart();
        }
        else
        {
            gameStart();
        }
    }
    /// <summary>
    /// Plays the start sound and pops the Fight banner, which shrinks away after 1 s over 0.5 s;
    /// its completion callback StartBoxing opens play.
    /// </summary>
    public void gameStart() {
        guide.SetActive(false);
        AudioClip audioClip = soundControl.GetComponent<SoundControl>().startSE;
        soundControl.GetComponent<SoundControl>().seSound(audioClip);

        GameObject Fight = GameObject.Find("Fight");
        Fight.transform.localScale = new Vector2(1F, 1F);
        iTween.ScaleTo(Fight, iTween.Hash(
            "x", 0, "y", 0, "time", 0.5F, "delay", 1F, "easetype", iTween.EaseType.easeOutQuad,
            "oncomplete", "StartBoxing", "oncompletetarget", gameObject
        ));
    }
    /// <summary>
    /// Enables input and gameFlg together, the point from which Update's sway, timer and hit checks
    /// run.
    /// </summary>
    void StartBoxing() {
        mouseFlg = true;
        gameFlg = true;
        GameObject Fight = GameObject.Find("Fight");
        Fight.SetActive(false);
    }
    void guideStart() {
        guide.SetActive(true);
        Animator guideAnimation = guide.GetComponent(typeof(Animator)) as Animator;
        guideAnimation.Play("guide");
    } 
    /// <summary>
    /// Sets the random wait before the computer's next action from Stage.technique: action = 11 -
    /// technique, max = 0.35 * action + 0.1 and min = 0.15 * action + 0.1, so technique 10 waits
    /// 0.25 to 0.45 s and technique 1 waits 1.6 to 3.6 s.
    /// </summary>
    void actionSpan(){//actionタイマー
        float action = Stage.technique;
        action = 10F - action + 1;
        actionMax = 3.5F * (action/10) + 0.1F;
        actionMin = 1.5F * (action/10) + 0.1F;
        actionTimer = Random.Range(actionMin, actionMax);
    }
    /// <summary>
    /// Starts a punch charge: the side comes from the press x in screen pixels (below 250 is
    /// "right"), and the start position, charge values and gauge fills are reset.
    /// </summary>
    void firstTouch(){  
        if(gameFlg==true){
            Debug.Log(Input.mousePosition.x);
            if(Input.mousePosition.x < 250F){
                dragMode = "right";
                Debug.Log("右");
            }else{
                dragMode = "left";
                Debug.Log("左");
            }
            dragX = Input.mousePosition.x;
            dragY = Input.mousePosition.y; 
            mouseFlg = true;
            panchSpeed = 0;
            panchPower = 0;
            // -755 is the empty position of the gauge fill; drag raises it by panchSpeed.
            lIro.transform.localPosition = new Vector3(0F, -755F, 0F);
            rIro.transform.localPosition = new Vector3(0F, -755F, 0F);
        }
    }
    /// <summary>
    /// Runs every frame the press is held: how far the pointer sits below the start is added into
    /// panchSpeed each frame, so holding 160 px down adds 2 per frame, 120 after 60 frames.
    /// </summary>
    void drag(){
        if(mouseFlg == true){
            float dy = Input.mousePosition.y - dragY;
            panchSpeed += (dy / 80F)*-1;
            Debug.Log("panchSpeed:"+panchSpeed);
            // panchPower grows by elapsed time and is capped at 1.5.
            panchPower = panchPower + (1F * Time.deltaTime);
            if(panchPower > 1.5F){
                panchPower = 1.5F;
            }
            // The gauge, shake and power effects only appear once the pointer is more than 100 px
            // below where the press started.
            if((dy*-1)>100F){
                if(dragMode=="right"){
                    playerAnimation.Play("left_stay");
                    lGage.SetActive(true);
                    hurueL_P.SetActive(true);
                    // The fill stops following panchSpeed once it reaches y 0, so the gauge tops
                    // out while panchSpeed keeps growing.
                    if(lIro.transform.localPosition.y < 0){
                        lIro.transform.localPosition = new Vector3(0F, -755F + panchSpeed, 0);
                    }

                }else{
                    playerAnimation.Play("right_stay");
                    rGage.SetActive(true);
                    hurueR_P.SetActive(true);
                    if(rIro.transform.localPosition.y < 0){
                        rIro.transform.localPosition = new Vector3(0F, -755F + panchSpeed, 0);
                    }
                } 
                powerUP(0F);
            }
        }
    } 
    /// <summary>
    /// On release the gauges and shake objects are hidden; the punch is thrown only if mouseFlg
    /// survived, i.e. no computer hit or guard cleared it during the press.
    /// </summary>
    void dragStop(){
        rGage.SetActive(false);
        lGage.SetActive(false);
        hurueL_P.SetActive(false);
        hurueR_P.SetActive(false);  

        if(mouseFlg==true){
            if(dragMode=="right"){
                leftP();
            }else{
                rightP();
            }
        }        
    }  
    /// <summary>
    /// Spawns power objects while floor(panchSpeed / 15) exceeds the matching counter: panchSpeed
    /// 47 gives 3, so an object is spawned each call until leftCount or rightCount reaches 3.
    /// </summary>
    void powerUP(float num){   
        int powerCount = Mathf.FloorToInt((panchSpeed/15));
        // Spawn points are scattered ±0.5 around x = num and y = -0.41.
        float xPosition = Random.Range(-0.5f, 0.5f);
        float yPosition = Random.Range(-0.5f, 0.5f);
        if(powerCount > leftCount){
            Vector3 pos = new Vector3((num + xPosition), (-0.41f + yPosition), 0);
            GameObject PowerC = Instantiate(power, pos, Quaternion.identity);
            PowerC.GetComponent<Power>().leftCount(); 
        } 
        if(powerCount > rightCount){
            Vector3 pos = new Vector3((num + xPosition), (-0.41f + yPosition), 0);
            GameObject PowerC = Instantiate(power, pos, Quaternion.identity);
            PowerC.GetComponent<Power>().rightCount(); 
        }  
    }   
    /// <summary>
    /// Polls input each frame and feeds touches and the mouse into the same three handlers, then
    /// drives the sway, the computer's timer and hit resolution.
    /// </summary>
    void Update() {
        //タッチ
        int count = Input.touchCount;
        if (0 < count) {
            Touch t = Input.GetTouch(0);
            if (t.phase == TouchPhase.Began) { Debug.Log("押した瞬間");  
                firstTouch(); 
                }
            if (t.phase == TouchPhase.Ended) { Debug.Log("離した瞬間"); 
                dragStop(); 
                }
            if (t.phase == TouchPhase.Moved) { Debug.Log("押しっぱなし"); 
                drag(); }
        }
        //マウス
        if (Input.GetMouseButtonDown(0)) { Debug.Log("クリックした瞬間");
            firstTouch(); 
        }

        if (Input.GetMouseButtonUp(0)) { Debug.Log("離した瞬間");
            dragStop();
        }

        if (Input.GetMouseButton(0)) { Debug.Log("クリックしっぱなし"); 
            drag();
        }

        if(gameFlg==true){
            // Both bodies bob on the same 3 rad/s sine, the computer by ±0.2 and the player by
            // ±0.15 around y -5.
            compBodyY = Mathf.Sin(Time.time * 3) * 0.2F;
			compBody.transform.localPosition = new Vector3(1.908F, compBodyY, 0);

            playerBodyY = -5F  + (Mathf.Sin(Time.time * 3) * 0.15F);
			playerBody.transform.localPosition = new Vector3(2.6F, playerBodyY, 0);

            // Both heads tilt by the same angle, up to ±3 degrees.
            compHeadZ = Mathf.Sin(Time.time * headSpeed) * 3F;
			compHead.transform.eulerAngles = new Vector3(0, 0, compHeadZ);
            playerHead.transform.eulerAngles = new Vector3(0, 0, compHeadZ);
 
            // Sway speed comes from Stage.speed as 2 * speed + 1 rad/s, e.g. 11 for speed 5; the
            // computer swings ±0.8 around x -1.9.
            float speed = Stage.speed;
            speed = 20 * (speed / 10) + 1;
			slideX = -1.9F + (Mathf.Sin(Time.time * speed) * 0.8F);
			comp.transform.localPosition = new Vector3(slideX, 0.88F, 0);
			
			compTimer += 1 * Time.deltaTime;
        }
        //CompAction
        if(actionTimer < compTimer){
            // The comparison runs every frame, but compTimer only grows while gameFlg is true, so
            // the computer stops acting after the bout ends.
            compTimer = 0;
            action();
        }
        //プレイヤーの攻撃が当たったか否か
        if(stateComp != "G"){
            // The player's right punch lands only while the computer is swayed right of -1.9 and
            // the left punch only while it is left of it; at exactly -1.9 neither side matches.
            if(comp.transform.localPosition.x > -1.9F && statePlayer == "R" && gameFlg == true){
            redHit();//コンピュータ当たり
            }
            if(comp.transform.localPosition.x < -1.9F && statePlayer == "L" && gameFlg == true){
                redHit();
            }
        }else{
            // Blocks are resolved without the gameFlg check that hits require.
            if(comp.transform.localPosition.x > -1.9F && statePlayer == "R"){
                redG();//コンピュータガード
            }
            if(comp.transform.localPosition.x < -1.9F && statePlayer == "L"){
                redG();//コンピュータガード
            }  
        }
        //コンピュータの攻撃が当たったか否か
        if(statePlayer != "G"){
            // Any computer punch hits unless statePlayer is "G"; both blueHit and blueG reset
            // stateComp so each punch counts once.
            if(stateComp == "R" && gameFlg == true){
                blueHit();//プレイヤー当たり
            }
            if(stateComp == "L" && gameFlg == true){
                blueHit();//プレイヤー当たり
            }
        }else{
            if(stateComp == "R"){
                blueG();//プレイヤーガード
            }
            if(stateComp == "L"){
                blueG();//プレイヤーガード
            }
        }
    }
    /// <summary>
    /// Schedules the next wait, then picks one of three actions evenly: Random.Range(0, 3) returns
    /// 0, 1 or 2.
    /// </summary>
    void action(){ 
        actionSpan();//次の攻撃までの時間
        int pick = Random.Range(0, 3);
        if(pick==0){   
          leftPunch();//パンチ左
        }else if(pick==1){
          rightPunch();//パンチ右
        }else{
            // The guard case only plays the animation; it sets no state here.
            compAnimation.Play("guard");
            return;//ガード
        }     
    }

    /// <summary>
    /// Shows a wind-up for the left punch whose length comes from Stage.experience as 0.05 * (10 -
    /// experience) + 0.1 s, e.g. 0.35 s for experience 5; the punch animation starts in compL when
    /// it ends.
    /// </summary>
    void leftPunch(){
        hurueL.SetActive(true);
        float punchTime = Stage.experience;
        punchTime = 10F - punchTime;
        punchTime = 0.5F * (punchTime/10) + 0.1F;
        hurueL.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
        iTween.ScaleTo(hurueL, iTween.Hash(
            "x", 1, "y", 1, "time", punchTime, "delay", 0f, "easetype", iTween.EaseType.easeOutQuad,
            "oncomplete", "compL", "oncompletetarget", gameObject
        ));
    }
    /// <summary>
    /// Clears both wind-up objects, since either punch may have left one showing, then plays the
    /// punch.
    /// </summary>
    void compL(){
        hurueL.SetActive(false);
        hurueR.SetActive(false);
        compAnimation.Play("left");
    }
    void rightPunch(){
        hurueR.SetActive(true);
        float punchTime = Stage.experience;
        punchTime = 10F - punchTime;
        punchTime = 0.5F * (punchTime/10) + 0.1F;
        // The right wind-up is mirrored with a negative x scale, which is why it scales to x -1.
        hurueR.transform.localScale = new Vector3(-0.8f, 0.8f, 1f);
        iTween.ScaleTo(hurueR, iTween.Hash(
            "x", -1, "y", 1, "time", punchTime, "delay", 0f, "easetype", iTween.EaseType.easeOutQuad,
            "oncomplete", "compR", "oncompletetarget", gameObject
        ));
    }
    void compR(){
        hurueR.SetActive(false);
        hurueL.SetActive(false);
        compAnimation.Play("right");
    }
    /// <summary>
    /// Plays the block sound and effect at the computer's sway offset (x + 1.9), with four kemuri
    /// scattered within ±1.8.
    /// </summary>
    void redG(){//プレイヤーのパンチ　コンピュータがブロック
        AudioClip audioClip = soundControl.GetComponent<SoundControl>().blockSE;
        soundControl.GetComponent<SoundControl>().seSound(audioClip);
        statePlayer = "N";

        float compX = comp.transform.localPosition.x;
        compX = compX + 1.9F;
        Vector3 tairyouP = new Vector3(compX, 2.11F, 1);
        Instantiate(BLOCK_BLUE, tairyouP, Quaternion.identity); 

        for(int i=0; i<4; i++){
            float playerX = compX + Random.Range(-1.8f, 1.8f);
            float playerY = 2.11F + Random.Range(-1.8f, 1.8f);
            tairyouP = new Vector3(playerX, playerY, 1);
            Instantiate(kemuri, tairyouP, Quaternion.identity);
        } 
    } 
    /// <summary>
    /// Same block handling for a player guard, placed at a fixed spot on the player's side.
    /// </summary>
    void blueG(){//コンピュータのパンチ　プレイヤーがブロック
        AudioClip audioClip = soundControl.GetComponent<SoundControl>().blockSE;
        soundControl.GetComponent<SoundControl>().seSound(audioClip); 

        stateComp = "N";
        float playerX = 0F;
        Vector3 tairyouC = new Vector3(playerX, -2.11F, 1);
        Instantiate(BLOCK_RED, tairyouC, Quaternion.identity); 

        for(int i=0; i<4; i++){
            float compX = Random.Range(-1.8f, 1.8f);
            float compY = -2.11F + Random.Range(-1.8f, 1.8f);
            tairyouC = new Vector3(compX, compY, 1);
            Instantiate(kemuri, tairyouC, Quaternion.identity);
        } 
    }
    /// <summary>
    /// Applies a player punch to the computer: shake, sound and head pop, then stars, coins and
    /// damage scaled by panchSpeed.
    /// </summary>
    void redHit(){//プレイヤーのパンチがコンピュータに当たった
        iTween.ShakePosition(mainCamera, iTween.Hash("x", 0.3F,"y", 0.3F,"time", 0.5F));
        AudioClip audioClip = soundControl.GetComponent<SoundControl>().hitSE;
        soundControl.GetComponent<SoundControl>().seSound(audioClip);
        compHead.transform.localScale = new Vector3(0.6f, 0.6f, 1f);
        iTween.ScaleTo(compHead, iTween.Hash(
            "x", 0.7f, "y", 0.7f, "time", 0.3f, "delay", 0f, "easetype", iTween.EaseType.easeOutQuad
        ));
        //当たった時の演出
        statePlayer = "N"; 
        float compX = comp.transform.localPosition.x;
        compX = compX + 1.9F;
        Vector3 tairyouP = new Vector3(compX, 2.45F, 1);
        Instantiate(red_hit, tairyouP, Quaternion.identity);

        // floor(panchSpeed / 60) stars and as many coin objects, so panchSpeed 300 gives 5 of each
        // and anything under 60 gives none.
        int count = Mathf.FloorToInt(panchSpeed/60);
        for(int i=0; i<count; i++){

            float playerX = compX + Random.Range(-1.8f, 1.8f);
            float playerY = 2.45F + Random.Range(-1.8f, 1.8f);
            tairyouP = new Vector3(playerX, playerY, 1);

            Instantiate(STAR_RED, tairyouP, Quaternion.identity); 
        }
        //コインのオブジェクト
        for(int i=0; i<count; i++){
            float playerX = compX + Random.Range(-1.8f, 1.8f);
            float playerY = 2.45F + Random.Range(-1.8f, 1.8f);
            tairyouP = new Vector3(playerX, playerY, 1);

            Instantiate(coin, tairyouP, Quaternion.identity);
        }


        gage_comp.SetActive(true);
        float damage = Stage.stamina;
        damage = 10F - damage;
        // Damage = 0.1 * ((10 - stamina) / 50) + panchSpeed / 2500; stamina 5 and panchSpeed 300
        // give 0.01 + 0.12 = 0.13.
        damage = 0.1F * (damage/50) + (panchSpeed/2500f )*1;

        compDamage = compDamage - damage;
        // The win threshold is health below 0.01; the gauge is still updated after win starts.
        if(0.01F > compDamage){
            win();
        } 
        gage_comp_green.transform.localScale = new Vector3(compDamage, 1F, 1F);
        // The red bar follows after 0.5 s; the hit's panchSpeed is stored in the tween as its
        // oncomplete argument, so compChk sees that hit's speed and not whatever panchSpeed holds
        // later.
        iTween.ScaleTo(gage_comp_red, iTween.Hash(
           "x", compDamage, "time", 0.5F, "delay", 0.5F, "easetype", iTween.EaseType.easeOutQuad,
           "oncomplete", "compChk", "oncompleteparams", panchSpeed, "oncompletetarget", gameObject
        ));
    } 
    /// <summary>
    /// Runs when the red gauge finishes: hides the gauge and works out how many coin steps this hit
    /// earns.
    /// </summary>
    void compChk(float hitSpeed){
        gage_comp.SetActive(false);

        // The speed is the one of the hit, since a new press or a bird resets panchSpeed first.
        int count = Mathf.FloorToInt((hitSpeed/60));
        // count is an int, so this halves rounding down, and any non-zero count adds one: hitSpeed
        // 300 gives count 5 and 3 steps, 100 gives 1 step, under 60 gives none.
        coinCount = Mathf.FloorToInt((count/2));
        if(count!=0){
            coinCount ++;
        }
        Debug.Log("coinCount:"+coinCount);
        coins();
    }
   /// <summary>
   /// Counts up the reward one step at a time: each step adds 5 to 9 coins, pops the icon, and
   /// calls itself again from the tween's oncomplete until countUP reaches coinCount, so 3 steps
   /// add 15 to 27.
   /// </summary>
   void coins(){//コインの数の表示
      if(coinCount > countUP){
         countUP++;
         coinPoint += Random.Range(5, 10);
         coinText.GetComponent<Text>().text = coinPoint.ToString();
         coin_icon.transform.localScale = new Vector2(2F,2F);
         iTween.ScaleTo(coin_icon, iTween.Hash(
           "x", 1, "y", 1, "time", 0.2F, "delay", 0F, "easetype", iTween.EaseType.easeOutQuad,
           "oncomplete", "coins", "oncompletetarget", gameObject
         ));
      }else{
         // The total is saved only once the steps are done.
         countUP = 0;
         Stage.set_coin(coinPoint);
      }
      
   }
    /// <summary>
    /// Ends the bout as a win: clearing gameFlg freezes the sway and timer, the player moves up and
    /// the computer drops out, and the drop's completion starts the coin reward.
    /// </summary>
    void win(){
        GameObject top_btn = GameObject.Find("top_btn");
        top_btn.SetActive(false);
        // Both win and lose raise the stored afloLevel by one.
        int aLevel = Stage.get_afloLevel() + 1;
        Stage.set_afloLevel(aLevel);

        AudioClip audioClip = soundControl.GetComponent<SoundControl>().endSE;
        soundControl.GetComponent<SoundControl>().seSound(audioClip);
        winText.SetActive(true);
        gameFlg = false;
        iTween.MoveTo(player, iTween.Hash(
            "x", -2.7f, "y", 2.1f, "time", 1f, "delay", 0.5f, "easetype", iTween.EaseType.easeOutQuad
        ));        
        iTween.ScaleTo(player, iTween.Hash(
            "x", 1.1f, "y", 1.1f, "time", 1, "delay", 0.5F, "easetype", iTween.EaseType.easeOutQuad
        ));
        iTween.MoveTo(comp, iTween.Hash(
            "y", -6.54f, "time", 1f, "delay", 0.5f, "easetype", iTween.EaseType.easeInQuad,
            "oncomplete", "winCoinAnimation", "oncompletetarget", gameObject
        ));
    }
    /// <summary>
    /// Shows the large coin, moves it for 1 s after 1.5 s and shrinks it away from 2 s on;
    /// finishing the move triggers coinWin.
    /// </summary>
    void winCoinAnimation(){ 
       coin_big.transform.localScale = new Vector2(1F, 1F);
       iTween.MoveTo(coin_big, iTween.Hash(
            "x", 1.36F, "y", 4.49F, "time", 1f, "delay", 1.5f, "easetype", iTween.EaseType.easeOutCirc,
            "oncomplete", "coinWin", "oncompletetarget", gameObject
        ));
       iTween.ScaleTo(coin_big, iTween.Hash(
           "x", 0, "y", 0, "time", 0.5F, "delay", 2f, "easetype", iTween.EaseType.easeOutCirc
       ));
    }
    void coinWin(){
        // The win bonus is 150 + 5 per stage number, e.g. 165 on stage 3.
        coinPoint += 150 + (Stage.nowStage * 5);
        coinText.GetComponent<Text>().text = coinPoint.ToString();
        coin_icon.transform.localScale = new Vector2(2F,2F);
        iTween.ScaleTo(coin_icon, iTween.Hash(
             "x", 1, "y", 1, "time", 0.2F, "delay", 0.5F, "easetype", iTween.EaseType.easeOutQuad,
             "oncomplete", "reStartWin", "oncompletetarget", gameObject
         ));
        Stage.set_coin(coinPoint);

    }
     
    /// <summary>
    /// Applies a computer punch to the player and cancels any charge in progress, so releasing
    /// afterwards throws nothing.
    /// </summary>
    void blueHit(){//コンピュータのパンチがプレイヤーに当たった
        playerAnimation.Play("player");
        iTween.ShakePosition(mainCamera, iTween.Hash("x", 0.3F,"y", 0.3F,"time", 0.5F));

        mouseFlg = false;
        rGage.SetActive(false);
        lGage.SetActive(false);
        hurueL_P.SetActive(false);
        hurueR_P.SetActive(false);  
        AudioClip audioClip = soundControl.GetComponent<SoundControl>().hitSE;
        soundControl.GetComponent<SoundControl>().seSound(audioClip);
        playerHead.transform.localScale = new Vector3(0.4f, 0.4f, 1f);
         
        iTween.ScaleTo(playerHead, iTween.Hash(
            "x", 0.5f, "y", 0.5f, "time", 0.3f, "delay", 0f, "easetype", iTween.EaseType.easeOutQuad
        ));

        stateComp = "N";
        float playerX =  0F;
        Vector3 tairyouC = new Vector3(playerX, -1.2F, 1);
        Instantiate(blue_hit, tairyouC, Quaternion.identity);

        for(int i=0; i<4; i++){
            float blueX = Random.Range(-1.8f, 1.8f);
            float blueY = -1.2F + Random.Range(-1.8f, 1.8f);
            tairyouC = new Vector3(blueX, blueY, 1);

            Instantiate(STAR_BLUE, tairyouC, Quaternion.identity);
        }
        
        gage_player.SetActive(true);
        float damage = Stage.power;
        // Damage is 0.08 * power + 0.1, so power 5 takes 0.5 per hit and a full bar is lost on the
        // second hit.
        damage = 0.8F * (damage/10) + 0.1F;

        playerDamage = playerDamage - damage;
        // The player loses below 0.1, a higher threshold than the computer's 0.01.
        if(0.1F > playerDamage){
            lose();
        } 
        gage_player_green.transform.localScale = new Vector3(playerDamage, 1F, 1F);
        iTween.ScaleTo(gage_player_red, iTween.Hash(
           "x", playerDamage, "time", 0.5F, "delay", 0.5F, "easetype", iTween.EaseType.easeOutQuad,
           "oncomplete", "playerChk", "oncompletetarget", gameObject
        ));
    } 
    void playerChk(){
        gage_player.SetActive(false);
    }
    /// <summary>
    /// Ends the bout as a loss, mirroring win: the computer moves forward and the player drops, and
    /// the drop's completion calls reStartLose.
    /// </summary>
    void lose(){
        GameObject top_btn = GameObject.Find("top_btn");
        top_btn.SetActive(false);
        int aLevel = Stage.get_afloLevel() + 1;
        Stage.set_afloLevel(aLevel);
        
        AudioClip audioClip = soundControl.GetComponent<SoundControl>().endSE;
        soundControl.GetComponent<SoundControl>().seSound(audioClip);

        loseText.SetActive(true);
        gameFlg = false; 
        iTween.MoveTo(comp, iTween.Hash(
            "x", -2f, "y", -1.1f, "time", 1f, "delay", 0.5f, "easetype", iTween.EaseType.easeOutQuad
        ));
        iTween.ScaleTo(comp, iTween.Hash(
            "x", 1.1f, "y", 1.1f, "time", 1, "delay", 0.5F, "easetype", iTween.EaseType.easeOutQuad
        ));
        iTween.MoveTo(player, iTween.Hash(
            "y", -6.54f, "time", 1f, "delay", 0.5f, "easetype", iTween.EaseType.easeInQuad,
            "oncomplete", "reStartLose", "oncompletetarget", gameObject
        ));
    }
     
    //画面表示用
    public void leftP(){
        // leftP and rightP are public and only play the punch while gameFlg is true.
        if(gameFlg==true){
            playerAnimation.Play("leftPlayer");
        }
    }
    void leftGage(float val){
        leftImage.fillAmount = val;
    }
    void leftEND(){
        leftImage.fillAmount = 0;
        L_off.SetActive(false);
        L_on.SetActive(true);
    }
     
    public void rightP(){ 
        if(gameFlg==true){
            playerAnimation.Play("rightPlayer");
        }
    }
    void rightGage(float val){
        rightImage.fillAmount = val;
    }
    void rightEND(){
        rightImage.fillAmount = 0;
        R_off.SetActive(false);
        R_on.SetActive(true);
    }
    
    public void guardP(){
        if(gameFlg==true){
            // Guarding clears mouseFlg, so a press in progress is not thrown on release.
            mouseFlg = false;
            playerAnimation.Play("guardPlayer");
        }
    }
    public void guardR(){
        mouseFlg = false;
    }  
    
	/// <summary>
	/// Last step of a win: sets Stage.victory to "win", plays the player's guts animation and
	/// shrinks the win text after 3 s before loading the town scene.
	/// </summary>
	void reStartWin(){

        AudioClip audioClip = soundControl.GetComponent<SoundControl>().kanseiSE;
        soundControl.GetComponent<SoundControl>().seSound(audioClip);

        Stage.victory = "win";
        playerAnimation.Play("guts");
        iTween.ScaleTo(winText, iTween.Hash(
            "x", 0, "y", 0, "time", 0.5F, "delay", 3F, "easetype", iTween.EaseType.easeOutQuad,
            "oncomplete", "reStart", "oncompletetarget", gameObject
        ));
	}
	/// <summary>
	/// Last step of a loss, mirroring reStartWin, but it ends through reStartAD.
	/// </summary>
	void reStartLose(){

        AudioClip audioClip = soundControl.GetComponent<SoundControl>().kanseiSE;
        soundControl.GetComponent<SoundControl>().seSound(audioClip);

        Stage.victory = "lose";
        compAnimation.Play("guts");
        
        // Writes back the adCount read in Start; this class does not change it.
        PlayerPrefs.SetInt("adCount", adCount);
        iTween.ScaleTo(loseText, iTween.Hash(
            "x", 0, "y", 0, "time", 0.5F, "delay", 3F, "easetype", iTween.EaseType.easeOutQuad,
            "oncomplete", "reStartAD", "oncompletetarget", gameObject
        ));
    }
    //contimue用 
    void startContimue(){ 
        iTween.ValueTo( 
            gameObject, iTween.Hash(
                "from", 0F, "to", 1F, "time", 7f, "delay", 0F, "easetype", iTween.EaseType.linear,
            "onUpdate", "tvGage", "oncomplete", "tvEND"
        ));
    }
    public void showAD(){
        admob.GetComponent<Admob_inter>()._interstitial.Show();
    }
    /// <summary>
    /// Counts bouts that end through here in the saved "aInt" value and shows the interstitial on
    /// every third, resetting the count to 0.
    /// </summary>
    public void reStartAD(){
        aInt = PlayerPrefs.GetInt("aInt", 0);
        aInt++;
        if (aInt == 3) {
            aInt = 0;
            showAD();
        }
        PlayerPrefs.SetInt("aInt", aInt);
        reStart();      
    }
    /// <summary>
    /// Loads the town scene by name, which ends this bout and this controller with it.
    /// </summary>
    public void reStart(){//もう一度ボタン
        SceneManager.LoadScene("town");
    }
}
