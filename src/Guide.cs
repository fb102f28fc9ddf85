using UnityEngine;

public class Guide : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Called when the guide animation ends, and starts the match through Ctr.
    /// </summary>
    public void endGuide(){
        GameObject ctrl = GameObject.Find("ctr");
        ctrl.GetComponent<Ctr>().gameStart();
    }
}
