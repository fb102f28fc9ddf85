/*
 * Plays a one-shot hit popup and then removes it. The object grows from 0.3 to full scale while
 * its txt child grows from zero, both over 0.5 s. A fade starting at 0.4 s ends together with them
 * at 0.5 s.
 */
using UnityEngine;

public class Hit_effects : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        GameObject text = transform.Find("txt").gameObject;
        this.gameObject.transform.localScale = new Vector3 (0.3f, 0.3f, 1);
        iTween.ScaleTo(this.gameObject,iTween.Hash(
                            "x",1.0f,
                            "y",1.0f,
                            "time", 0.5f,
                            "delay",0f,
                            "easetype", iTween.EaseType.linear
                        ));
        
        text.transform.localScale = new Vector3 (0, 0, 1);
        iTween.ScaleTo(text,iTween.Hash(
                            "x",1.0f,
                            "y",1.0f,
                            "time", 0.5f,
                            "delay",0f,
                            "easetype", iTween.EaseType.linear
                        ));
        // With no oncompletetarget, iTween calls end on the faded object itself, which is this
        // one, so the popup destroys itself.
        iTween.FadeTo(this.gameObject,iTween.Hash(
                            "alpha",0,
                            "time", 0.1f,
                            "delay",0.4f,
                            "easetype", iTween.EaseType.easeOutCirc,
                            "oncomplete","end"
                        ));
    }

    void end(){
        Destroy(this.gameObject);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
