/*
 * Pops a star in and out, then destroys it: Start scales it from zero to full in 0.1 s, fade
 * shrinks it back to zero in 0.2 s, and end removes it, each step chained by iTween's oncomplete.
 */
using UnityEngine;

public class Star_effects : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        this.gameObject.transform.localScale = new Vector3 (0, 0, 1);
        float delay = Random.Range(0.05f,0.1f);
        iTween.ScaleTo(this.gameObject,iTween.Hash(
                            "x",1,
                            "y",1,
                            "time", 0.1f,
                            "delay",delay,
                            "easetype", iTween.EaseType.linear,
                            "oncomplete","fade"
                        ));
    }
    void fade(){
        // Each step waits its own random 0.05 to 0.1 s delay, so a star lives 0.4 to 0.5 s.
        float delay = Random.Range(0.05f,0.1f);
        iTween.ScaleTo(this.gameObject,iTween.Hash(
                            "x",0,
                            "y",0,
                            "time", 0.2f,
                            "delay",delay,
                            "easetype", iTween.EaseType.linear,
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
