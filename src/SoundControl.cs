/*
 * Holds the sound-effect clips assigned in the inspector and plays them on the AudioSource of the
 * same object; other scripts find the object named soundControl and pass a clip to seSound.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundControl : MonoBehaviour
{    
    private AudioSource audioSource;
    public AudioClip btnSE;
    public AudioClip blockSE;
    public AudioClip hitSE;
    public AudioClip startSE;
    public AudioClip endSE;
    public AudioClip kanseiSE;
    public AudioClip okSE;
    public AudioClip openSE;
    public AudioClip birdLoading;
    public AudioClip cutLoading;
    public AudioClip birdFly;
    public bool soundFlg = true;
    public bool DontDestroyEnabled = true;

     void Start ()
    {
            audioSource = this.gameObject.GetComponent<AudioSource>();
        
            if (DontDestroyEnabled) {
                DontDestroyEnabled = false;
                DontDestroyOnLoad (this);
            }
    }
    
    // Update is called once per frame
    void Update()
    {
        
    }

    public void seSound(AudioClip SE){
        // PlayOneShot lets overlapping effects mix instead of cutting each other off.
        audioSource.PlayOneShot(SE);
    }
}
