using UnityEngine;

/// <summary>
/// Tapping this object plays the "kuma" clip on the kuma Animator, and it needs a collider to
/// receive taps.
/// </summary>
public class Ana : MonoBehaviour
{
    Animator animator;
    // Start is called before the first frame update
    void Start()
    {
       GameObject target = GameObject.Find("kuma");
       animator = target.GetComponent(typeof (Animator)) as Animator;
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    
    private void OnMouseDown()
        {
           animator.Play ("kuma"); 
        }
    
    
}
