using UnityEngine;

/// <summary>
/// Plays the first track, then switches to the second once the dialogue begins.
/// </summary>
public class Musique : MonoBehaviour
{
    public AudioSource audioSource1;
    public AudioSource audioSource2;

    public BulleManager bulleManager;
    // Start is called before the first frame update
    void Start()
    {
        this.audioSource1.Play();
    }

    // Update is called once per frame
    void Update()
    {
        // The isPlaying check makes the switch happen only once.
        if (this.bulleManager.beginDialog && this.audioSource1 && this.audioSource1.isPlaying){
            this.audioSource1.Stop();
            this.audioSource2.Play();
        }
        
    }
}
