/*
 * Runs the bird loading step. endBird calls birding on the Barbar component of ctl, swaps msg3 for
 * msg4 and grows loading_bg2 to full size. When that tween ends, iTween calls birded here, which
 * hides bird_loading, makes msg3 visible again, hides msg4 and calls Barbar.birded.
 */
using UnityEngine;

public class Tori_animation : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void endBird(){
        GameObject barbarCtr = GameObject.Find("ctl");
        barbarCtr.GetComponent<Barbar>().birding();

        GameObject msg3 = GameObject.Find("msg3");
        GameObject msg4 = GameObject.Find("msg4");
        msg3.transform.localScale = new Vector2(0,0);
        msg4.transform.localScale = new Vector2(1,1);
        
        GameObject loadingbg = GameObject.Find("loading_bg2");

        // With a 0.5 s delay and a 0.5 s duration, birded runs about one second after endBird.
        iTween.ScaleTo(loadingbg,iTween.Hash(
                            "x",1,
                            "y",1,
                            "time", 0.5f,
                            "delay",0.5f,
                            "easetype", iTween.EaseType.easeOutCubic,
                            "oncomplete","birded","oncompletetarget",this.gameObject
                        ));
    }

    public void birded(){
        GameObject loading = GameObject.Find("bird_loading");
        loading.transform.localScale = new Vector2(0,0);
        GameObject msg3 = GameObject.Find("msg3");
        GameObject msg4 = GameObject.Find("msg4");
        msg3.transform.localScale = new Vector2(1,1);
        msg4.transform.localScale = new Vector2(0,0);
        GameObject barbarCtr = GameObject.Find("ctl");
        barbarCtr.GetComponent<Barbar>().birded();
    }
}
