using UnityEngine;

public class Shake : MonoBehaviour
{
    private float xpos;
    private float ypos;
    // Start is called before the first frame update
    void Start()
    {
        // The base position is fixed here, so each frame jitters around it instead of drifting.
        xpos = this.gameObject.transform.localPosition.x;
        ypos = this.gameObject.transform.localPosition.y;
    }

    // Update is called once per frame
    void Update()
    {
        float xr = Random.Range(0.05f,-0.05f);
        float yr = Random.Range(0.05f,-0.05f);
        this.gameObject.transform.localPosition = new Vector2(xpos + xr , ypos + yr);
    }
}
