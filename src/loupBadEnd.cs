/*
 * Runs a cutscene that moves forward one space press at a time. Once the BulleManager's first
 * bubble is gone, a narration and an image appear. Then grandMere is removed, the wolf's three
 * bubbles grow and shrink in turn, loup is swapped for the loupGM sprite, and two Chaperon bubbles
 * follow before "loupBadEnd2" loads. Each bubble is shown through its SpriteRenderer and grown or
 * shrunk through the Animator bool "isBig", and every press is ignored while menu.visible is true.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class loupBadEnd : MonoBehaviour
{
    public GameObject image;
    private SpriteRenderer imageRenderer;

    public BulleManager bulleManager;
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
    /// Latches once the closet view has been shown, so the block that shows it runs a single time;
    /// without it the narration and image would be switched back on every frame after space hides
    /// them.
    /// </summary>
    private bool dansPlacard;
    public GameObject grandMere;

    public GameObject loupGM;
    private SpriteRenderer loupGMRenderer;

    public GameObject loup;

    public GameObject bulleChap;
    private SpriteRenderer bulleChapRenderer;
    private Animator bulleChapAnim;

    public GameObject bulleChap2;
    private SpriteRenderer bulleChapRenderer2;
    private Animator bulleChapAnim2;

    public MenuEnJeu menu;

    public GameObject narration;
    private SpriteRenderer narrationRenderer;

    // Start is called before the first frame update
    void Start()
    {
        imageRenderer = image.GetComponent<SpriteRenderer>();

        renderer1 = bulle1.GetComponent<SpriteRenderer>();
        animator1 = bulle1.GetComponent<Animator>();

        renderer2 = bulle2.GetComponent<SpriteRenderer>();
        animator2 = bulle2.GetComponent<Animator>();

        renderer3 = bulle3.GetComponent<SpriteRenderer>();
        animator3 = bulle3.GetComponent<Animator>();

        loupGMRenderer = loupGM.GetComponent<SpriteRenderer>();

        bulleChapRenderer = bulleChap.GetComponent<SpriteRenderer>();
        bulleChapAnim = bulleChap.GetComponent<Animator>();

        bulleChapRenderer2 = bulleChap2.GetComponent<SpriteRenderer>();
        bulleChapAnim2 = bulleChap2.GetComponent<Animator>();

        narrationRenderer = narration.GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        //Dans le placard, uniquement lorsque la dernière bulle a disparu. Disparition de la grand mère
        if(bulleManager.bulle1 == null && !dansPlacard)
        {
            narrationRenderer.enabled = true;
            imageRenderer.enabled = true;
            dansPlacard = true;
        }

        // Only while grandMere is still there: Destroy on an already destroyed object throws.
        if(dansPlacard && grandMere && Input.GetKeyUp("space") && !menu.visible)
        {
            imageRenderer.enabled = false;
            narrationRenderer.enabled = false;
            // Unity removes the object at the end of the frame, so grandMere only tests as null
            // from the next frame on; the wolf's first bubble therefore needs a further space
            // press rather than opening on this one.
            Destroy(grandMere.gameObject);
        }

        //Entrée du loup dans le placard
        if(grandMere == null && bulle1 && Input.GetKeyUp("space") && !menu.visible)
        {
            renderer1.enabled = true;
            animator1.SetBool("isBig", true);
        }
        
        //Couler de la bulle
        if(bulle1)
        {
            Vector3 size1 = bulle1.transform.lossyScale;
            // A bubble can be dismissed only once its world scale x is exactly 15, so a press
            // while it is still growing does nothing.
            if(size1.x == 15 && Input.GetKeyUp("space") && !menu.visible)
            {
                animator1.SetBool("isBig", false);
                // The 1.2 second delay keeps bulle1 non-null while the shrink animation plays, and
                // the next bubble waits until it is gone.
                Destroy(bulle1, 1.2f);
            }
        }
        //Fin de la bulle

        //Si la première bulle a disparu, la deuxième apparait
        if(bulle2 && bulle1 == null && !renderer2.enabled)
        {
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

        if(bulle3 && bulle2 == null && !renderer3.enabled)
        {
            renderer3.enabled = true;
            animator3.SetBool("isBig", true);
        }

        if(bulle3)
        {
            Vector3 size3 = bulle3.transform.lossyScale;

            if(size3.x == 15 && Input.GetKeyUp("space") && !menu.visible)
            {
                animator3.SetBool("isBig", false);
                Destroy(bulle3, 1.2f);
            }
        }

        //Loup disparait, loup de grand mère apparait
        if(bulle3 == null && loup && Input.GetKeyUp("space") && !menu.visible)
        {
            // Only after the wolf's last bubble is gone does a press replace loup with the loupGM
            // sprite.
            Destroy(loup);
            loupGMRenderer.enabled = true;
        }

        //Bulles du chaperon
        if(bulleChap && loupGMRenderer.enabled && Input.GetKeyUp("space") && !menu.visible)
        {
            // This check follows the swap in the same Update, so the press that enables
            // loupGMRenderer also opens this bubble.
            bulleChapRenderer.enabled = true;
            bulleChapAnim.SetBool("isBig", true);
        }

        if(bulleChap)
        {
            Vector3 size4 = bulleChap.transform.lossyScale;
            if(size4.x == 15 && Input.GetKeyUp("space") && !menu.visible)
            {
                bulleChapAnim.SetBool("isBig", false);
                Destroy(bulleChap, 1.2f);
            }
        }

        if(bulleChap2 && bulleChap == null)
        {
            // There is no key press or renderer guard here: once bulleChap is destroyed, this
            // second bubble is enabled and told to grow on every frame until the scene changes.
            bulleChapRenderer2.enabled = true;
            bulleChapAnim2.SetBool("isBig", true);
        }

        if(bulleChap2)
        {
            Vector3 size5 = bulleChap2.transform.lossyScale;
            if(size5.x == 15 && Input.GetKeyUp("space") && !menu.visible)
            {
                // The scene loads as soon as a press lands on the full-size bubble, without
                // playing its shrink animation.
                SceneManager.LoadScene("loupBadEnd2");
            }
        }
    }
}
