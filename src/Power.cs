/*
 * Drifts a short-lived marker down while it sways and fades. leftCount or rightCount records a
 * side and raises that counter on Ctr. crash, called by iTween once the fade ends, lowers the same
 * counter and destroys the object.
 */
using UnityEngine;
using UnityEngine.UI;


public class Power : MonoBehaviour
{
    private float posX;
    public string mode = string.Empty;
    private GameObject ctr;
    void Start()
    {
        float delay = Random.Range(0.5f,0.8f);
        iTween.FadeTo(this.gameObject,iTween.Hash(
            "alpha",0,
            "time", 0.5f,
            "delay",delay,
            "easetype", iTween.EaseType.linear,
            "oncomplete","crash","oncompletetarget",this.gameObject
        ));
        posX = transform.position.x;
        
    }

    public void leftCount(){
        mode = "LFET";
        ctr = GameObject.Find("ctr");
        ctr.GetComponent<Ctr>().leftCountUP();
    }
    public void rightCount(){
        mode = "RIGHT";
        ctr = GameObject.Find("ctr");
        ctr.GetComponent<Ctr>().rightCountUP();
    }

    // Update is called once per frame
    void Update()
    {
        float r = Random.Range(0.08f,0.16f);
        // PingPong keeps x between posX and posX + 0.1, while y drops by a random 0.08 to 0.16
        // each frame.
        transform.position = new Vector3(posX + Mathf.PingPong(Time.time, 0.1f), transform.position.y -  r, transform.position.z );
    }

    void crash(){
        // Any mode other than LFET, including the empty default when neither count method ran,
        // lowers the right counter.
        if(mode == "LFET"){
            ctr = GameObject.Find("ctr");
            ctr.GetComponent<Ctr>().leftCountDown();
        }else{
            ctr = GameObject.Find("ctr");
            ctr.GetComponent<Ctr>().rightCountDown();
        }
        Destroy(this.gameObject);
    }
}
