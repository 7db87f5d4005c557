/*
 * Shows the attack scene once bulle is destroyed. Space releases, ignored while the pause menu is
 * visible, then bring in the chasseur and its bubble with a sound. When that bubble's world x
 * scale is exactly 15, a release shows fin and removes the AudioSource 1.2 seconds later.
 */
using UnityEngine;

public class chapGoodEnd : MonoBehaviour
{
    public GameObject attaque;
    public GameObject fin;

    private SpriteRenderer attaqueRenderer;
    private SpriteRenderer finRenderer;

    public GameObject bulle;

    public GameObject chasseur;
    private SpriteRenderer chasseurRenderer;
    public GameObject bulleChasseur;
    private SpriteRenderer bulleChasseurRenderer;
    private Animator bulleAnimator;

    public GameObject narration;
    private SpriteRenderer narrationRenderer;
    private bool narrationBool;
    public MenuEnJeu menu;

    public GameObject narration2;
    private SpriteRenderer narrationRenderer2;

    private AudioSource audio;

    // Start is called before the first frame update
    void Start()
    {
        this.attaqueRenderer = this.attaque.GetComponent<SpriteRenderer>();
        this.finRenderer = this.fin.GetComponent<SpriteRenderer>();
        this.chasseurRenderer = this.chasseur.GetComponent<SpriteRenderer>();
        this.bulleChasseurRenderer = this.bulleChasseur.GetComponent<SpriteRenderer>();
        this.bulleAnimator = this.bulleChasseur.GetComponent<Animator>();
        // narration and narration2 are optional, so their renderers are looked up only when those
        // objects are assigned.
        if (this.narration){
            this.narrationRenderer = this.narration.GetComponent<SpriteRenderer>();
        }
        if (this.narration2){
            this.narrationRenderer2 = this.narration2.GetComponent<SpriteRenderer>();
        }
        
        this.audio = this.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // narrationBool makes this reveal happen once. The next step can then hide narration
        // without it being re-enabled on the following frame.
        if (this.bulle == null && this.attaque && this.narration && !this.narrationBool)
        {
            this.attaqueRenderer.enabled = true;
            this.narrationRenderer.enabled = true;
            this.narrationBool = true;
        }

        // Until the AudioSource is removed, every release re-runs this step and restarts the
        // sound.
        if (this.attaque && this.attaqueRenderer.enabled && Input.GetKeyUp("space")  && !this.menu.visible  && this.audio){
            this.narrationRenderer.enabled = false;
            if (this.narration2){
                this.narrationRenderer2.enabled = true;
            }
            this.chasseurRenderer.enabled = true;
            this.bulleChasseurRenderer.enabled = true;
            this.bulleAnimator.SetBool("isBig", true);
            this.audio.Play();
            
        }

        if (this.bulleChasseur){
            if (this.bulleChasseur.transform.lossyScale.x == 15 && this.audio && Input.GetKeyUp("space")  && !this.menu.visible){
                this.finRenderer.enabled = true;
                // Once the AudioSource is removed, both this step and the one above stop, since
                // each requires audio.
                Destroy(this.audio, 1.2f);
            }
        }
        
    }
}
