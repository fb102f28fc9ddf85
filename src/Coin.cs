/*
 * Pops a coin into view and flies it off: Start grows it from zero scale after a random 0.5 to 0.8
 * s delay, coinAnimation moves it to a fixed point while shrinking it, and crash destroys it, each
 * step chained through iTween's oncomplete.
 */
using UnityEngine;

public class Coin : MonoBehaviour
{
    void Start()
    {
        if(this.gameObject != null){
            float delay = Random.Range(0.5f,0.8f);
            this.gameObject.transform.localScale = new Vector2(0,0);
            iTween.ScaleTo(this.gameObject,iTween.Hash(
            "x",1,
            "y",1,
            "time", 0.3f,
            "delay",delay,
            "easetype", iTween.EaseType.linear,
            "oncomplete","coinAnimation","oncompletetarget",this.gameObject
            ));
        }
    }

    void coinAnimation(){
        if(this.gameObject != null){
            iTween.MoveTo(this.gameObject,iTween.Hash(
                "x",1.36f,
                "y",4.49f,
                "time", 0.2f,
                "delay",0f,
                "easetype", iTween.EaseType.easeOutCirc,
                "oncomplete","crash","oncompletetarget",this.gameObject
            ));
            // Shrinking starts 0.1 s in and lasts 0.1 s, so it ends together with the 0.2 s move
            // that triggers crash.
            iTween.ScaleTo(this.gameObject,iTween.Hash(
                "x",0,
                "y",0,
                "time", 0.1f,
                "delay",0.1f,
                "easetype", iTween.EaseType.easeOutCirc
            ));
        }
    }
    void Update()
    {
        
    }

    void crash(){
        Destroy(this.gameObject);
    }
}
