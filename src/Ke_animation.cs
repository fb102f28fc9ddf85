/*
 * Drives four animated objects named ke0 to ke3 and the loading step that follows them. Each
 * startN replays the ke_animation state from its first frame, and each cutN switches the same
 * object to ke_end. endCut calls cuting on the Barbar component of ctl, swaps msg1 for msg2 and
 * grows loading_bg. When that tween ends, iTween calls cuted on this object, which hides
 * cut_loading and calls Barbar.cuted, about one second after cuting.
 */
using UnityEngine;

public class Ke_animation : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void start1(){
        GameObject ke = GameObject.Find("ke0");
            Animator ani = ke.GetComponent(typeof(Animator)) as Animator;
            // Layer 0 and normalized time 0 force a restart from the beginning, even when the
            // state is already playing.
            ani.Play("ke_animation",0,0.0f);
    }
    public void cut1(){
        GameObject ke = GameObject.Find("ke0");
            Animator ani = ke.GetComponent(typeof(Animator)) as Animator;
            ani.Play("ke_end");
    }
    public void start2(){
        GameObject ke = GameObject.Find("ke1");
            Animator ani = ke.GetComponent(typeof(Animator)) as Animator;
            ani.Play("ke_animation",0,0.0f);
    }
    public void cut2(){
        GameObject ke = GameObject.Find("ke1");
            Animator ani = ke.GetComponent(typeof(Animator)) as Animator;
            ani.Play("ke_end");
    }
    public void start3(){
        GameObject ke = GameObject.Find("ke2");
            Animator ani = ke.GetComponent(typeof(Animator)) as Animator;
            ani.Play("ke_animation",0,0.0f);
    }
    public void cut3(){
        GameObject ke = GameObject.Find("ke2");
            Animator ani = ke.GetComponent(typeof(Animator)) as Animator;
            ani.Play("ke_end");
    }
    public void start4(){
        GameObject ke = GameObject.Find("ke3");
            Animator ani = ke.GetComponent(typeof(Animator)) as Animator;
            ani.Play("ke_animation",0,0.0f);
    }
    public void cut4(){
        GameObject ke = GameObject.Find("ke3");
            Animator ani = ke.GetComponent(typeof(Animator)) as Animator;
            ani.Play("ke_end");
    }
    public void endCut(){
        // バーバラに知らせる
        GameObject barbarCtr = GameObject.Find("ctl");
        barbarCtr.GetComponent<Barbar>().cuting();


        // 色々非表示
        GameObject msg1 = GameObject.Find("msg1");
        GameObject msg2 = GameObject.Find("msg2");
        // Scale stands in for visibility here: zero hides msg1 and one shows msg2.
        msg1.transform.localScale = new Vector2(0,0);
        msg2.transform.localScale = new Vector2(1,1);

        GameObject loadingbg = GameObject.Find("loading_bg");

        // oncompletetarget sends the callback to this object, because cuted is defined here and
        // not on loading_bg.
        iTween.ScaleTo(loadingbg,iTween.Hash(
                            "x",1,
                            "y",1,
                            "time", 0.5f,
                            "delay",0.5f,
                            "easetype", iTween.EaseType.easeOutCubic,
                            "oncomplete","cuted","oncompletetarget",this.gameObject
                        ));
    }
    public void cuted(){
                GameObject loading = GameObject.Find("cut_loading");
                // cut_loading is hidden by scaling it to zero, the same way as the messages.
                loading.transform.localScale = new Vector2(0,0);
                // バーバラに知らせる
                GameObject barbarCtr = GameObject.Find("ctl");
                barbarCtr.GetComponent<Barbar>().cuted();
                
    }
}
