/*
 * Writes one-letter state codes into the Ctr component on the object named ctr: L, R, G or N go to
 * stateComp through the first four methods, and the same codes go to statePlayer through the
 * P-suffixed ones.
 */
using UnityEngine;

public class Effect : MonoBehaviour
{
//---------------------------------------------
// ブロックエフェクト用
//---------------------------------------------
    private GameObject ctr;
    void Start()
    {
        // ctr is resolved only here, so these methods work only after Start has run.
        ctr = GameObject.Find("ctr");
    }

    void Update()
    {
        
    }

    public void leftOn(){
        ctr.GetComponent<Ctr>().stateComp = "L";
    }
    public void rightOn(){
        ctr.GetComponent<Ctr>().stateComp = "R";

    }
    public void guardOn(){
        ctr.GetComponent<Ctr>().stateComp = "G";

    }
    public void off(){
        ctr.GetComponent<Ctr>().stateComp = "N";

    }

    public void leftOnP(){
        ctr.GetComponent<Ctr>().statePlayer = "L";
    }
    public void rightOnP(){
        ctr.GetComponent<Ctr>().statePlayer = "R";

    }
    public void offP(){
        ctr.GetComponent<Ctr>().statePlayer = "N";

    }
    public void guardOnP(){
        ctr.GetComponent<Ctr>().statePlayer = "G";
    }
}
