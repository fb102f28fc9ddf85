/*
 * Runs the header menu that persists across scenes. Start keeps it across scene loads, fills the
 * coin count and bird image through Stage.setMenu, caches the header and top button, and hides the
 * header. Other code shows parts of it through showMenu and showTop, and goTop returns to the town
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Menu : MonoBehaviour
{
    private GameObject soundControl;
    
    public GameObject header;
    public GameObject top_btn;

    public bool DontDestroyEnabled = true;


    // Start is called before the first frame update
    void Start()
    {
        soundControl = GameObject.Find("soundControl");

         if (DontDestroyEnabled) {
            DontDestroyEnabled = false;
            DontDestroyOnLoad (this);
        }

        // Stage.setMenu finds header with GameObject.Find, which only returns active objects, so
        // this must run before showMenu(false) deactivates it.
        setMenu();

        header = transform.Find("header").gameObject;
        top_btn = header.transform.Find ("top_btn").gameObject;

        showMenu(false);
    }

    void setMenu(){
        Stage.setMenu();
    }

    public void showMenu(bool flg){
        header.SetActive(flg);
    }
    public void showTop(bool flg){
        top_btn.SetActive(flg);
    }

     // Update is called once per frame
    void Update()
    {
        
    }
    public void goTop(){
        GameObject coinImg = GameObject.Find("coin_bg");
        GameObject target = coinImg.transform.Find ("icon").gameObject;
        if (target != null) {
            iTween.Stop(target);
        }; 
        AudioClip  se;
        se = soundControl.GetComponent<SoundControl>().btnSE;
		soundControl.GetComponent<SoundControl>().seSound(se);
        SceneManager.LoadScene("town");
    }    
}
