using UnityEngine;
using UnityEngine.SceneManagement;

public class Opn : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Slides to x = 0 over 2 s after a 0.5 s delay, then loads the town scene.
        iTween.MoveTo(this.gameObject,iTween.Hash(
            "x",0f,
            "time",2f,
            "delay",0.5f,
            "easetype", iTween.EaseType.easeInQuad,
            "oncomplete","goMenu","oncompletetarget",this.gameObject
        ));
        
        
    }
    public void goMenu(){
        SceneManager.LoadScene("town");
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
