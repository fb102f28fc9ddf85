using UnityEngine;

/// <summary>
/// Tapping plays oya_hiyoko, while startAnimation and stopAnimation pass through to HiyokoAnimation
/// on hiyoko_3.
/// </summary>
public class Ahiru : MonoBehaviour
{
    Animator animator;
    GameObject hiyoko;
    Animator animator2;
    // Start is called before the first frame update
    void Start()
    {
        GameObject target = GameObject.Find("oya_hiyoko");
        animator = target.GetComponent(typeof (Animator)) as Animator;
        hiyoko = GameObject.Find("hiyoko_3");
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// OnMouseDown fires only if this object has a collider.
    /// </summary>
    private void OnMouseDown()
        {
           animator.Play ("oya_hiyoko"); 
        }
    public void startAnimation(){
        hiyoko.GetComponent<HiyokoAnimation>().startAnimation();
    }    
    public void stopAnimation(){
        hiyoko.GetComponent<HiyokoAnimation>().stopAnimation();
    }   
}
