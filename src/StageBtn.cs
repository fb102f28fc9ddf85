using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class StageBtn : MonoBehaviour
{
    private GameObject soundControl;
    
    // Start is called before the first frame update
    void Start()
    {
        soundControl = GameObject.Find("soundControl");
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Plays the button sound, then starts the stage named by the parent object.
    /// </summary>
    public void stageGO(){

        
        AudioClip  se;
        se = soundControl.GetComponent<SoundControl>().btnSE;
		soundControl.GetComponent<SoundControl>().seSound(se);
 
        GameObject ctrl = GameObject.Find("ctr");
        // The parent is the prefab root, which Stage named with the 1-based stage number.
        GameObject parent = transform.parent.gameObject;
        ctrl.GetComponent<Stage>().stageON(int.Parse(parent.name));
    }
}
