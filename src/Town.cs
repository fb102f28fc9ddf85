/*
 * Sets up the town scene when it starts and handles its buttons. Start loads the saved level into
 * Stage.afloLevel, shows the menu bar with its top part hidden, and finds the scene objects by
 * name. It then shows and places the tori birds and swaps the kao and back sprites to match that
 * level. ring and barbar play the button sound, then load another scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Town : MonoBehaviour
{
    /// <summary>
    /// Found in Start; ring and barbar read its SoundControl component for the button sound.
    /// </summary>
    GameObject soundControl;

    GameObject kao;
    GameObject back;
    public GameObject[] toriList;


    /// <summary>
    /// Rows are indexed by Stage.afloLevel (0–6) and columns by tori index (0–2), so levels above 6
    /// fall outside the table. For example, level 2 with tori 1 gives x 0.674.
    /// </summary>
    public float[,] toriX = new float[,]
    {
        { -0.57f,0.49f,-0.036f},//0
        { -0.57f,0.49f,-0.036f},//1
        { -0.825f,0.674f,-0.036f},//2
        { -0.825f,0.674f,-0.036f},
        { -0.825f,0.674f,-0.036f},
        { -0.825f,0.674f,-0.036f},
        { -0.825f,0.674f,-0.036f}
};
    /// <summary>
    /// Paired with toriX by the same indices: level 2 with tori 1 gives y 3.748, which places
    /// tori_1 at (0.674, 3.748).
    /// </summary>
    public float[,] toriY = new float[,]
    {
        { 3.71f,3.73f,3.902f},//0
        { 3.71f,3.73f,3.902f},//1
        { 3.756f,3.748f,4.162f},//2
        { 3.756f,3.748f,4.162f},
        { 3.756f,3.748f,4.162f},
        { 3.756f,3.748f,4.162f},
        { 3.756f,3.748f,4.162f}
};

    // Start is called before the first frame update
    void Start()
    {
        soundControl = GameObject.Find("soundControl");
        // Loads the saved level before setBird and setAflo read Stage.afloLevel.
        Stage.get_afloLevel();
        GameObject menuBar=GameObject.Find("menuBar");
        menuBar.GetComponent<Menu>().showMenu(true);
        menuBar.GetComponent<Menu>().showTop(false);

        kao=GameObject.Find("kao");
        back=GameObject.Find("back");

        //鳥
        toriList = new GameObject[3];
        // Expects exactly three objects named tori_0 to tori_2; setBird indexes this array up to
        // Stage.bird.
        for (int i = 0; i < 3; i++)
        {
            toriList[i] = GameObject.Find("tori_" + i);
        }
        // Runs only after toriList is filled and the level is loaded, because it reads both.
        setBird();
        //鳥ここまで

        setAflo();
    }
    /// <summary>
    /// Opens an external web page in the system browser through Application.OpenURL.
    /// </summary>
    public void pp()
    {
        Application.OpenURL("http://studio.example/boxing/pp/");
    }


    /// <summary>
    /// Hides all three birds by zeroing their scale, then shows and places the first Stage.bird of
    /// them. For example, bird 2 shows tori_0 and tori_1, and bird 0 leaves all three hidden.
    /// </summary>
    void setBird()
    {
        for (int i = 0;i < 3; i++)
        {
            toriList[i].transform.localScale = new Vector2(0f, 0f);
        }
        for (int i = 0; i < Stage.bird; i++)
        {
            if (i == 1)
            {
                // The negative x scale mirrors tori_1 so it faces the other way.
                toriList[i].transform.localScale = new Vector2(-0.15f, 0.15f);
            }
            else
            {
                toriList[i].transform.localScale = new Vector2(0.15f, 0.15f);
            }

            toriList[i].transform.localPosition = new Vector2(toriX[Stage.afloLevel, i], toriY[Stage.afloLevel, i]);
        }
    }

    /// <summary>
    /// Chooses the kao and back sprites by level from Resources paths; a level outside 0–6 leaves
    /// both unchanged.
    /// </summary>
    void setAflo()
    {
        SpriteRenderer kaoSR = kao.GetComponent<SpriteRenderer>();
        Sprite kaoSP;
        SpriteRenderer backSR = back.GetComponent<SpriteRenderer>();
        Sprite backSP;
        if (Stage.afloLevel == 0)
        {
            kaoSP = Resources.Load<Sprite>("barbar/kao_00");
            kaoSR.sprite = kaoSP;
            backSP = Resources.Load<Sprite>("None");
            backSR.sprite = backSP;
        }
        else if (Stage.afloLevel == 1)
        {
            kaoSP = Resources.Load<Sprite>("barbar/kao_01");
            kaoSR.sprite = kaoSP;
            backSP = Resources.Load<Sprite>("barbar/back_01");
            backSR.sprite = backSP;
        }
        else if (Stage.afloLevel == 2)
        {
            kaoSP = Resources.Load<Sprite>("barbar/kao_02");
            kaoSR.sprite = kaoSP;
            backSP = Resources.Load<Sprite>("barbar/back_02");
            backSR.sprite = backSP;
        }
        else if (Stage.afloLevel == 3)
        {
            kaoSP = Resources.Load<Sprite>("barbar/kao_03");
            kaoSR.sprite = kaoSP;
            backSP = Resources.Load<Sprite>("barbar/back_03");
            backSR.sprite = backSP;
        }
        else if (Stage.afloLevel == 4)
        {
            kaoSP = Resources.Load<Sprite>("barbar/kao_04");
            kaoSR.sprite = kaoSP;
            backSP = Resources.Load<Sprite>("barbar/back_04");
            backSR.sprite = backSP;
        }else if (Stage.afloLevel == 5)
        {
            kaoSP = Resources.Load<Sprite>("barbar/kao_05");
            kaoSR.sprite = kaoSP;
            backSP = Resources.Load<Sprite>("barbar/back_05");
            backSR.sprite = backSP;
            // Only level 5 also raises back to y 4.4.
            back.transform.localPosition = new Vector3(0f, 4.4f, 0f);
        }else if (Stage.afloLevel == 6)
        {
            // GameObject.Find sees only active objects, so hito, ashi_L and ashi_R must still be
            // active when level 6 hides them.
            kao.SetActive(false);
            GameObject hito = GameObject.Find("hito");
            hito.SetActive(false);
            kao.SetActive(false);
            GameObject leg = GameObject.Find("ashi_L");
            leg.SetActive(false); ;
            GameObject leg2 = GameObject.Find("ashi_R");
            leg2.SetActive(false);
            backSP = Resources.Load<Sprite>("barbar/hito_06");
            backSR.sprite = backSP;
            // At level 6, back shows the hito_06 sprite and is moved down and shrunk to 0.6.
            back.transform.localPosition = new Vector3(0f, 1f, 0f);
            back.transform.localScale = new Vector2(0.6f,0.6f);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Plays the button sound, then switches to the menu scene.
    /// </summary>
    public void ring()
    {
        AudioClip btnSE = soundControl.GetComponent<SoundControl>().btnSE;
        soundControl.GetComponent<SoundControl>().seSound(btnSE);
        SceneManager.LoadScene("menu");
    }

    /// <summary>
    /// Same as ring, but loads the barbar scene.
    /// </summary>
    public void barbar()
    {
        AudioClip btnSE = soundControl.GetComponent<SoundControl>().btnSE;
        soundControl.GetComponent<SoundControl>().seSound(btnSE);
        SceneManager.LoadScene("barbar");
    }

}
