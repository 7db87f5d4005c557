/*
 * Plays an ending cutscene step by step on space presses, ignoring input while menu.visible is
 * true. When both of the BulleManager's first two bubbles are gone, an attack image and narration
 * appear. Later presses hide them and the grandmother and open three bubbles that follow each
 * other. After those, loup is swapped for loupGM and three Chaperon bubbles follow before
 * "chapEnd" loads. Each bubble grows when its Animator bool "isBig" is set, can be dismissed only
 * at world scale x of exactly 15, and is destroyed 1.2 seconds after shrinking so the next step
 * waits for the animation.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class loupEnd : MonoBehaviour
{
    public GameObject attaqueLoup;
    private SpriteRenderer attaqueRenderer;
    public BulleManager bulleManager;

    public GameObject grandMere;
    private SpriteRenderer grandMereRenderer;

    public GameObject bulle1;
    private SpriteRenderer renderer1;
    private Animator animator1;
    public GameObject bulle2;
    private SpriteRenderer renderer2;
    private Animator animator2;
    public GameObject bulle3;
    private SpriteRenderer renderer3;
    private Animator animator3;

    /// <summary>
    /// Latches the attack reveal so it happens once; it also gates the two press steps below so
    /// they cannot fire before the reveal.
    /// </summary>
    private bool attaque;

    public MenuEnJeu menu;

    public GameObject narration;
    private SpriteRenderer narrationRenderer;

    public GameObject loup;
    private SpriteRenderer loupRenderer;

    public GameObject loupGM;
    private SpriteRenderer loupGMRenderer;

    public GameObject bulleChap1;
    private SpriteRenderer bulleRenderer1;
    private Animator bulleAnim1;
    public GameObject bulleChap2;
    private SpriteRenderer bulleRenderer2;
    private Animator bulleAnim2;
    public GameObject bulleChap3;
    private SpriteRenderer bulleRenderer3;
    private Animator bulleAnim3;

    public GameObject chaperon;
    private SpriteRenderer chapRenderer;

    // Start is called before the first frame update
    void Start()
    {
        attaqueRenderer = attaqueLoup.GetComponent<SpriteRenderer>();
        grandMereRenderer = grandMere.GetComponent<SpriteRenderer>();
        loupRenderer = loup.GetComponent<SpriteRenderer>();
        loupGMRenderer = loupGM.GetComponent<SpriteRenderer>();

        renderer1 = bulle1.GetComponent<SpriteRenderer>();
        animator1 = bulle1.GetComponent<Animator>();

        renderer2 = bulle2.GetComponent<SpriteRenderer>();
        animator2 = bulle2.GetComponent<Animator>();

        renderer3 = bulle3.GetComponent<SpriteRenderer>();
        animator3 = bulle3.GetComponent<Animator>();

        narrationRenderer = narration.GetComponent<SpriteRenderer>();

        bulleRenderer1 = bulleChap1.GetComponent<SpriteRenderer>();
        bulleAnim1 = bulleChap1.GetComponent<Animator>();

        bulleRenderer2 = bulleChap2.GetComponent<SpriteRenderer>();
        bulleAnim2 = bulleChap2.GetComponent<Animator>();

        bulleRenderer3 = bulleChap3.GetComponent<SpriteRenderer>();
        bulleAnim3 = bulleChap3.GetComponent<Animator>();

        chapRenderer = chaperon.GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        // The attack image waits until both of the BulleManager's first two bubbles have been
        // destroyed.
        if(bulleManager.bulle1 == null && bulleManager.bulle2 == null && !attaque)
        {
            attaqueRenderer.enabled = true;
            attaque = true;
            narrationRenderer.enabled = true;
        }

        if(attaque && bulle1 && !renderer1.enabled && Input.GetKeyUp("space") && !menu.visible)
        {
            // The !renderer1.enabled test limits this to the time before the first bubble opens.
            attaqueRenderer.enabled = false;
            narrationRenderer.enabled = false;
            grandMereRenderer.enabled = false;
        }

        // This runs after the block above in the same Update, so one press both hides the
        // grandmother and opens the first bubble, because the renderer it tests was disabled a few
        // lines earlier.
        if(attaque && grandMereRenderer.enabled == false && bulle1 && !renderer1.enabled && Input.GetKeyUp("space") && !menu.visible)
        {
            renderer1.enabled = true;
            animator1.SetBool("isBig", true);
        }
        
        //Couler de la bulle
        if(bulle1)
        {
            Vector3 size1 = bulle1.transform.lossyScale;
            if(size1.x == 15 && Input.GetKeyUp("space") && !menu.visible)
            {
                animator1.SetBool("isBig", false);
                // The 1.2 second delay keeps bulle1 non-null while it shrinks, so bulle2 opens
                // only once that animation has had time to play.
                Destroy(bulle1, 1.2f);
            }
        }
        //Fin de la bulle

        if(bulle1 == null && bulle2 && !renderer2.enabled)
        {
            // Bubbles two and three open on their own when the one before is destroyed; the
            // renderer check stops the grow trigger from being sent again each frame.
            renderer2.enabled = true;
            animator2.SetBool("isBig", true);
        }

        //Couler de la bulle
        if(bulle2)
        {
            Vector3 size2 = bulle2.transform.lossyScale;

            if(size2.x == 15 && Input.GetKeyUp("space") && !menu.visible)
            {
                animator2.SetBool("isBig", false);
                Destroy(bulle2, 1.2f);
            }
        }
        //Fin de la bulle

        //Si la deuxième bulle a disparu, la troisième apparait
        if(bulle2 == null && bulle3 && !renderer3.enabled)
        {
            renderer3.enabled = true;
            animator3.SetBool("isBig", true);
        }

        //Couler de la bulle
        if(bulle3)
        {
            Vector3 size3 = bulle3.transform.lossyScale;
            if(size3.x == 15 && Input.GetKeyUp("space") && !menu.visible)
            {
                animator3.SetBool("isBig", false);
                Destroy(bulle3, 1.2f);
            }
        }
        //Fin de la bulle

        if(bulle3 == null)
        {
            //La scene du GM apparait après avoir fini les dialogues
            loupRenderer.enabled = false;

            // This block runs every frame once bulle3 is gone, keeping loup hidden and loupGM
            // shown; the Chaperon bubbles below depend on loupGMRenderer being enabled.
            loupGMRenderer.enabled = true;
        }

        if(loupGMRenderer.enabled && bulleChap1 && Input.GetKeyUp("space") && !menu.visible)
        {
            bulleRenderer1.enabled = true;
            bulleAnim1.SetBool("isBig", true);
        }

        //Couler de la bulle
        if(bulleChap1)
        {
            Vector3 size1 = bulleChap1.transform.lossyScale;
            if(size1.x == 15 && Input.GetKeyUp("space") && !menu.visible)
            {
                bulleAnim1.SetBool("isBig", false);
                Destroy(bulleChap1, 1.2f);
            }
        }
        //Fin de la bulle

        if(bulleChap1 == null && bulleChap2 && !bulleRenderer2.enabled)
        {
            bulleRenderer2.enabled = true;
            bulleAnim2.SetBool("isBig", true);
        }

        //Couler de la bulle
        if(bulleChap2)
        {
            Vector3 size2 = bulleChap2.transform.lossyScale;

            if(size2.x == 15 && Input.GetKeyUp("space") && !menu.visible)
            {
                bulleAnim2.SetBool("isBig", false);
                Destroy(bulleChap2, 1.2f);
            }
        }
        //Fin de la bulle

        //Si la deuxième bulle a disparu, la troisième apparait
        if(bulleChap2 == null && bulleChap3 && !bulleRenderer3.enabled)
        {
            // The Chaperon sprite is revealed together with the third Chaperon bubble.
            chapRenderer.enabled = true;
            bulleRenderer3.enabled = true;
            bulleAnim3.SetBool("isBig", true);
        }

        //Couler de la bulle
        if(bulleChap3)
        {
            Vector3 size3 = bulleChap3.transform.lossyScale;
            if(size3.x == 15 && Input.GetKeyUp("space") && !menu.visible)
            {
                bulleAnim3.SetBool("isBig", false);
                Destroy(bulleChap3, 1.2f);
            }
        }
        //Fin de la bulle

        if(bulleChap3 == null)
        {
            // No key press is needed here: as soon as bulleChap3 has been destroyed, 1.2 seconds
            // after the press that shrinks it, chapEnd loads.
            SceneManager.LoadScene("chapEnd");
        }
    }
}
