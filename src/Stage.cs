/*
 * Builds the stage-select screen and carries the chosen opponent into the game scene. Start reads
 * saved progress, fetches a stage XML, unlocks the next stage after a win, and lays out one prefab
 * button per entry, downloading face images in loadImg. A button's stageON call fills the static
 * opponent fields from the XML and loads the game scene. The static getters and setters mirror
 * coin, bird and afloLevel to PlayerPrefs, and two of them also refresh the header.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;

public class Stage : MonoBehaviour
{
    private GameObject soundControl;
    public GameObject btnPlfb;

    public static int maxStage = 0;
    public static int nowStage;
    public static int nowBoxer;
    public GameObject btn_set;
    public GameObject load;
    public GameObject next_stage;
    public GameObject caming_stage;
    private XmlNodeList boxerList;
    private XmlNodeList player;
    private XmlNodeList bgList;
    public static string name;
    
    public static string lingBG;
    public static string kao;
    public static string skin;
    public static int globe;
    public static float power;
    public static float stamina;
    public static float speed;
    public static float technique;
    public static float experience;
    public static string victory;
    private int loadCount;
    private int stageCount;
    
    public static int coin;
    public static int afloLevel;
    public static int bird;

    public static int get_afloLevel(){
      afloLevel = PlayerPrefs.GetInt("afloLevel", 0);
      return afloLevel;
    }

    /// <summary>
    /// Values above 6 are stored as 6; there is no lower bound.
    /// </summary>
    public static void set_afloLevel(int num){
      if(num > 6){
        num = 6;
      }
      afloLevel = num;
       
      PlayerPrefs.SetInt("afloLevel",afloLevel);
    }
    public static int get_coin(){
      coin = PlayerPrefs.GetInt("coin", 0);
      return coin;
    }
    public static void set_coin(int num){
      coin = num;
      PlayerPrefs.SetInt("coin",coin);
    }
    /// <summary>
    /// Also swaps the header bird image to common/bard_ plus the number, and GameObject.Find needs
    /// header to be active for that.
    /// </summary>
    public static void set_bird(int num){
      bird = num;
      PlayerPrefs.SetInt("bird",bird);
      GameObject header = GameObject.Find("header");
      GameObject target = header.transform.Find ("bird_bg").gameObject;
      Image img = target.GetComponent<Image> ();
      img.sprite = Resources.Load<Sprite>("common/bard_" + bird.ToString()); 

    }
    public static int get_bird(){
      bird = PlayerPrefs.GetInt("bird", 0);
      return bird;
    }
    /// <summary>
    /// Reloads both values from PlayerPrefs before drawing them, so any unsaved static coin or bird
    /// value is overwritten.
    /// </summary>
    public static void setMenu(){
      get_coin();
      get_bird();
      GameObject header = GameObject.Find("header");
      GameObject coinBg = header.transform.Find ("coin_bg").gameObject;
      GameObject  coinText = coinBg.transform.Find ("Text").gameObject;
      coinText.GetComponent<Text>().text = coin.ToString();
      GameObject birdBg = header.transform.Find ("bird_bg").gameObject;
      Image img = birdBg.GetComponent<Image> ();
      img.sprite = Resources.Load<Sprite>("common/bard_" + bird); 
    }
    // Start is called before the first frame update
    void Start()
    {

        GameObject mBar = GameObject.Find("menuBar");
        mBar.GetComponent<Menu>().showTop(true);

        loadCount = 0;
        soundControl = GameObject.Find("soundControl");
        load = GameObject.Find("load");
        next_stage = GameObject.Find("next_stage");
        caming_stage = GameObject.Find("caming_stage");
        btn_set = GameObject.Find("btn_set");


       // A missing key defaults to 1, so the first stage is unlocked.
       maxStage = PlayerPrefs.GetInt("maxStage", 1);
       afloLevel = PlayerPrefs.GetInt("afloLevel", 0);
       
       //　承前スクロール位置指定
       float scrollNum = Mathf.Floor((maxStage - 1)/3);
        // Scrolls one 460-unit row per three unlocked stages: maxStage 7 gives (7 - 1) / 3 = 2
        // rows, which puts the content at y = 920.
        GameObject scrollView = GameObject.Find("Content");
        float target = 460 * scrollNum ;
        scrollView.transform.localPosition = new Vector3(0 , target,0);

       Debug.Log("scrollNum:" + scrollNum);
        string url = "http://game-host.example/boxing/stage.xml";
        XmlDocument xmldoc = new XmlDocument ();
        XmlReaderSettings settings = new XmlReaderSettings();
        settings.DtdProcessing = DtdProcessing.Ignore;
        // Synchronous read: Start blocks until the XML arrives.
        using (XmlReader reader = XmlReader.Create(url, settings)) {
            xmldoc.Load (reader);
        }
        XmlNodeList nodeList = xmldoc.GetElementsByTagName ("data");
        // Only the first stage and bg elements are used, and stageCount counts every child node of
        // that stage element, one button per node.
        boxerList = nodeList[0].SelectNodes ("stage");
        bgList = nodeList[0].SelectNodes ("bg");
        player = boxerList[0].SelectNodes("boxer");
        stageCount = boxerList[0].ChildNodes.Count;

        // Unlocks only when the stage just won is the highest unlocked one; at the last entry
        // maxStage becomes stageCount + 1, so 10 entries and maxStage 10 give 11.
        if(victory == "win" && maxStage == nowStage ){
            if(stageCount > maxStage){
                maxStage ++;
                PlayerPrefs.SetInt("maxStage", maxStage);
                Debug.Log("Clear");
            }else{
                Debug.Log("Coming SONN");
                maxStage = stageCount + 1;
                PlayerPrefs.SetInt("maxStage", maxStage);
            }
        }
        float maxYY = 0;
        for (int i = 0; i < stageCount; i++) {
            // Three columns 380 units apart and rows 460 units apart, starting at (50, -600); i =
            // 4 lands at (430, -1060).
            int xx = i % 3 * 380 + 50;
            int yy = Mathf.FloorToInt(i / 3) * 460 * -1 - 600;
            maxYY = yy;
            Vector3 pos = new Vector3(xx, yy, 0);
            GameObject btn_pfb = Instantiate(btnPlfb, pos, Quaternion.identity);
            btn_pfb.transform.SetParent(btn_set.transform , false);
            // The name is the 1-based stage number that StageBtn parses and passes to stageON.
            btn_pfb.name = (i + 1).ToString();
            string num = string.Empty;
            // Pads to two digits: i = 0 gives 01 and i = 9 gives 10.
            if(i < 9){
                num = "0" + (i + 1);
            }else{
                num = (i + 1).ToString();
            }

            GameObject b_on = btn_pfb.transform.Find("btn_on").gameObject;
            GameObject b_off = btn_pfb.transform.Find("btn_off").gameObject;
            GameObject sn = btn_pfb.transform.Find ("soon").gameObject;
            GameObject txt_on = b_on.transform.Find ("Text").gameObject; 
            GameObject img_on = b_on.transform.Find ("img").gameObject; 
            txt_on.GetComponent<Text>().text = num;
            GameObject txt_off = b_off.transform.Find ("Text").gameObject; 
            txt_off.GetComponent<Text>().text = num;
            GameObject txt_sn = sn.transform.Find ("Text").gameObject; 
            txt_sn.GetComponent<Text>().text = num;
            
            // 非表示設定
            b_off.SetActive(false);
            b_on.SetActive(true);
            sn.SetActive(false);
            txt_on.GetComponent<Text>().color = new Color(1,1,1,1);

            // The last entry gets no image because it only shows the soon marker.
            if(i < stageCount - 1){
                // イメージの設定
                StartCoroutine(loadImg(player[i].SelectNodes("img")[0].InnerText,img_on));
            }
            // 連戦制御
            if(maxStage < (i + 1)){
                // Stages beyond maxStage show the off button, hide the face and grey the label.
                b_off.SetActive(true);
                b_on.SetActive(false);
                img_on.SetActive(false);
                txt_on.GetComponent<Text>().color = new Color(0.7f,0.7f,0.7f,1);
            }

            // Soonの場合
            if(i == stageCount - 1){
                // The last entry overrides both states and shows only the soon marker, whatever
                // maxStage is.
                b_on.SetActive(false);
                b_off.SetActive(false);
                sn.SetActive(true);
            }
        }

        // maxYY ends as the last row's y, so the cell height is that depth plus 1500: 10 entries
        // put the last row at -1980 and the height at 3480.
        scrollView.GetComponent<GridLayoutGroup>().cellSize = new Vector2(100,maxYY * -1 + 1500);
       
    }

    private IEnumerator loadImg(string imgUrl, GameObject target)
    {
        //WWW を使い、指定のURL から データをダウンロードします
        WWW www = new WWW("http://game-host.example/boxing/kao_mini/" + imgUrl);
        //ダウンロードが終わるまで待ちます
        yield return www;


        RawImage image = target.GetComponent<RawImage>();

        image.texture = www.textureNonReadable;
        www.Dispose();
        // The overlay hides once stageCount - 1 images have arrived, which is the number of
        // downloads Start begins.
        loadCount ++;
        if(stageCount - 1 == loadCount){
            load.SetActive(false);
        }

    }
    public void goGame(){
        soundControl = GameObject.Find("soundControl");
        AudioClip  se;
        se = soundControl.GetComponent<SoundControl>().btnSE;
		soundControl.GetComponent<SoundControl>().seSound(se);
        SceneManager.LoadScene("game");
    }
    public void stageON(int stageNum){
      nowStage = stageNum;
      setStage();

    }

    private void setStage(){
      // The integer overload of Random.Range excludes its upper bound, so the index runs from 0 to
      // count - 1.
      int bgStageNum = UnityEngine.Random.Range(0, bgList[0].ChildNodes.Count);
      Debug.Log(bgStageNum);

      lingBG = bgList[0].SelectNodes("img")[bgStageNum].InnerText;
      Debug.Log(lingBG);
      // nowStage is 1-based, so nowStage - 1 selects the boxer node.
      kao = player[nowStage - 1].SelectNodes("img")[0].InnerText;
      skin = player[nowStage - 1].SelectNodes("skin")[0].InnerText;
      globe = int.Parse(player[nowStage - 1].SelectNodes("globe")[0].InnerText);
      // InvariantCulture makes a value like 1.5 parse the same on devices whose locale uses a
      // comma as the decimal separator.
      power = float.Parse(player[nowStage - 1].SelectNodes("power")[0].InnerText, CultureInfo.InvariantCulture);
      stamina = float.Parse(player[nowStage - 1].SelectNodes("stamina")[0].InnerText, CultureInfo.InvariantCulture);
      speed = float.Parse(player[nowStage - 1].SelectNodes("speed")[0].InnerText, CultureInfo.InvariantCulture);
      technique = float.Parse(player[nowStage - 1].SelectNodes("technique")[0].InnerText, CultureInfo.InvariantCulture);
      experience = float.Parse(player[nowStage - 1].SelectNodes("experience")[0].InnerText, CultureInfo.InvariantCulture);

      // The fields are static, so the game scene can still read them after goGame loads it.
      goGame();
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
