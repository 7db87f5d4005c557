/*
 * Reacts to objects tagged Chaperon or Loup entering or leaving this trigger. Entering sets the
 * animator's isBig flag. It also plays a one-shot sound when this object is tagged gargouillis,
 * and raises the public dialogue flag when it is tagged dialogue. Leaving clears isBig. bulleIntro
 * reads and clears the dialogue flag, and Chaperon reads it.
 */
using UnityEngine;

public class Bulle : MonoBehaviour
{   
    private Animator animator;

    public bool dialogue;

    private Rigidbody2D loupBody;

    private AudioSource audio;

    // Start is called before the first frame update
    void Start()
    {
        this.animator = this.GetComponent<Animator>();
        if (this.tag == "gargouillis"){
            this.audio = this.GetComponent<AudioSource>();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D target){
        if (target.gameObject.tag == "Chaperon" || target.gameObject.tag == "Loup"){
            if (this.tag == "gargouillis" && this.audio){
                this.audio.Play();
                // The AudioSource is removed 1.5 seconds after it starts. The null check above
                // therefore lets the sound play only on the first entries.
                Destroy(this.audio, 1.5f);
            }
            this.animator.SetBool("isBig", true);
            if (this.tag == "dialogue"){
                this.dialogue = true;
            }
        }
    }

    void OnTriggerExit2D(Collider2D target){
        if (target.gameObject.tag == "Chaperon" || target.gameObject.tag == "Loup"){
            this.animator.SetBool("isBig", false);
            
        }
    }

}
