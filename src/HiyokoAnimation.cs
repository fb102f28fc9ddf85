using UnityEngine;

/// <summary>
/// The chick on hiyoko_3. Ahiru passes the oya_hiyoko clip's events here to start and stop its
/// "hiyoko" clip.
/// </summary>
public class HiyokoAnimation : MonoBehaviour
{
    Animator animator;
    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent(typeof (Animator)) as Animator;
    }

    public void startAnimation(){
        animator.enabled = true;
        animator.Play ("hiyoko",0,0.0f);
    }
    public void stopAnimation(){
        animator.enabled = false;
    }
}
