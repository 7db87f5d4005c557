/*
 * Runs a chained cutscene in which each space release advances one step; releases are ignored
 * while the pause menu is visible. bulle1 shrinks and is destroyed, then bulle2 grows. bulle2 at
 * world x scale 15 reveals narration1 and fond and is destroyed. Then the chasseur, its bubble and
 * a sound appear, and that bubble at scale 15 reveals bulleChap. bulleChap at scale 15 shows
 * narration and fin, removes the audio and is destroyed. Then aventure grows, and aventure at
 * scale 15 loads the badEnd scene. Each step waits for the previous object to be destroyed or for
 * a world x scale of exactly 15.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class badEnd : MonoBehaviour
{
    private Animator animator;
    private Animator animator2;
    public GameObject bulle1;
    public GameObject chasseur;
    public GameObject bulle2;
    private SpriteRenderer bulle2Renderer;
    private SpriteRenderer chasseurRenderer;
    public GameObject bulleChasseur;
    private SpriteRenderer bulleRenderer;
    private Animator bulleAnimator;
    public GameObject fond;
    private SpriteRenderer fondRenderer;
    public CursorMode cursorMode;

    public GameObject bulleChap;
    private SpriteRenderer bulleChapRenderer;
    private Animator chapAnimator;
    public GameObject fin;
    private SpriteRenderer finRenderer;

    public GameObject aventure;
    private SpriteRenderer aventureRenderer;
    private Animator aventureAnimator;

    public MenuEnJeu menu;

    public GameObject narration;
    private SpriteRenderer narrationRenderer;

    public GameObject narration1;
    private SpriteRenderer narrationRenderer1;

    private AudioSource audio;

    // Start is called before the first frame update
    void Start()
    {
        this.animator = this.bulle1.GetComponent<Animator>();
        this.animator2 = this.bulle2.GetComponent<Animator>();
        this.bulle2Renderer = this.bulle2.GetComponent<SpriteRenderer>();
        this.chasseurRenderer = this.chasseur.GetComponent<SpriteRenderer>();
        this.bulleRenderer = this.bulleChasseur.GetComponent<SpriteRenderer>();
        this.bulleAnimator = this.bulleChasseur.GetComponent<Animator>();
        this.fondRenderer = this.fond.GetComponent<SpriteRenderer>();
        Cursor.SetCursor(null, Vector2.zero, cursorMode);
        // Sets the starting bubble states: the chasseur bubble starts small and bulle1 starts big.
        this.bulleAnimator.SetBool("isBig", false);
        this.animator.SetBool("isBig", true);

        this.bulleChapRenderer = this.bulleChap.GetComponent<SpriteRenderer>();
        this.chapAnimator = this.bulleChap.GetComponent<Animator>();
        this.finRenderer = this.fin.GetComponent<SpriteRenderer>();

        this.aventureRenderer = this.aventure.GetComponent<SpriteRenderer>();
        this.aventureAnimator = this.aventure.GetComponent<Animator>();

        this.narrationRenderer = this.narration.GetComponent<SpriteRenderer>();

        this.narrationRenderer1 = this.narration1.GetComponent<SpriteRenderer>();

        this.audio = this.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (this.bulle1 && Input.GetKeyUp("space") && !this.menu.visible){
            this.animator.SetBool("isBig", false);
            Destroy(this.bulle1, 1.3f);
        }

        // Runs every frame once bulle1's delayed destroy has completed, keeping bulle2 shown and
        // its isBig flag set.
        if (this.bulle1 == null && this.bulle2){
            this.bulle2Renderer.enabled = true;
            this.animator2.SetBool("isBig", true);
        }

        if (this.bulle2){
            Vector3 size = this.bulle2.transform.lossyScale;
            if (size.x == 15 && Input.GetKeyUp("space") && !this.menu.visible){
                this.narrationRenderer1.enabled = true;
                this.fondRenderer.enabled = true;
                Destroy(this.bulle2, 1.2f);
            }
        }
        
        // The audio check stops this step once the bulleChap step removes the AudioSource. Until
        // then, every release after bulle2 is gone replays the sound from the start.
        if (this.bulle2 == null && Input.GetKeyUp("space") && !this.menu.visible && audio){
            this.chasseurRenderer.enabled = true;
            this.bulleRenderer.enabled = true;
            this.bulleAnimator.SetBool("isBig", true);
            this.audio.Play();
        }

        if (this.bulleChasseur){
            Vector3 size = this.bulleChasseur.transform.lossyScale;
            // Requires bulleChap to still exist, so this step stops once bulleChap is destroyed.
            if (size.x == 15 && this.bulleChap && Input.GetKeyUp("space") && !this.menu.visible){
                this.bulleChapRenderer.enabled = true;
                this.chapAnimator.SetBool("isBig", true);
            }
        }

        if (this.bulleChap){
            Vector3 size = this.bulleChap.transform.lossyScale;
            if (size.x == 15 && Input.GetKeyUp("space") && !this.menu.visible){
                this.narrationRenderer.enabled = true;
                // Removing the AudioSource here also disables the chasseur step above, which
                // checks audio.
                Destroy(this.audio);
                this.finRenderer.enabled = true;
                Destroy(this.bulleChap, 1.2f);
            }
        }

        // Fires on any release after bulleChap's delayed destroy has completed. It hides narration
        // and grows aventure.
        if (this.bulleChap == null && Input.GetKeyUp("space") && !this.menu.visible){
            this.narrationRenderer.enabled = false;
            this.aventureRenderer.enabled = true;
            this.aventureAnimator.SetBool("isBig", true);
        }

        // Loads badEnd on a release once aventure's world x scale is exactly 15.
        if (this.aventure.transform.lossyScale.x == 15 && Input.GetKeyUp("space") && !this.menu.visible){
            SceneManager.LoadScene("badEnd");
        }
    }
}
