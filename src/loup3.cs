using UnityEngine;

/// <summary>
/// Drives the loup3 dialogue: a first chain of five bubbles, then, once the wolf is shown, three
/// more that end in a choice.
/// </summary>
public class loup3 : MonoBehaviour
{
    //BULLES

    public GameObject bulle1;
    private SpriteRenderer renderer1;
    private Animator animator1;

    public GameObject bullenulle;

    public bool finBulle;

    public GameObject bulle2;
    private SpriteRenderer renderer2;
    private Animator animator2;

    public GameObject bulle3;
    private SpriteRenderer renderer3;
    private Animator animator3;

    public GameObject bulle4;
    private SpriteRenderer renderer4;
    private Animator animator4;

    public GameObject bulle5;
    private SpriteRenderer renderer5;
    private Animator animator5;

    public GameObject loup;
    private SpriteRenderer loupRenderer;
    
    public GameObject bulle6;
    private SpriteRenderer renderer6;
    private Animator animator6;

    public GameObject bulle7;
    private SpriteRenderer renderer7;
    private Animator animator7;
    
    public GameObject bulle8;
    private SpriteRenderer renderer8;
    private Animator animator8;

    public bool choixBool;

    public GameObject choix;
    private SpriteRenderer choixRenderer;

    public MenuEnJeu menu;

    // Start is called before the first frame update
    void Start()
    {
        renderer1 = bulle1.GetComponent<SpriteRenderer>();
        animator1 = bulle1.GetComponent<Animator>();

        renderer2 = bulle2.GetComponent<SpriteRenderer>();
        animator2 = bulle2.GetComponent<Animator>();

        renderer3 = bulle3.GetComponent<SpriteRenderer>();
        animator3 = bulle3.GetComponent<Animator>();

        renderer4 = bulle4.GetComponent<SpriteRenderer>();
        animator4 = bulle4.GetComponent<Animator>();

        renderer5 = bulle5.GetComponent<SpriteRenderer>();
        animator5 = bulle5.GetComponent<Animator>();

        loupRenderer = loup.GetComponent<SpriteRenderer>();
        
        renderer6 = bulle6.GetComponent<SpriteRenderer>();
        animator6 = bulle6.GetComponent<Animator>();

        renderer7 = bulle7.GetComponent<SpriteRenderer>();
        animator7 = bulle7.GetComponent<Animator>();
        
        renderer8 = bulle8.GetComponent<SpriteRenderer>();
        animator8 = bulle8.GetComponent<Animator>();

        choixRenderer = choix.GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        //La plus ancienne bulle de la chaine apparait si la plus récente a complètement disparu
        if(bullenulle == null && bulle1 && !renderer1.enabled)
        {
            renderer1.enabled = true;
            animator1.SetBool("isBig", true);
        }

        //Couler de la bulle
        if(bulle1)
        {
            Vector3 size1 = bulle1.transform.lossyScale;
            // A bubble counts as fully open only when its world x scale is exactly 15, the grown
            // size; mid-animation scales never match.
            if(size1.x == 15 && Input.GetKeyUp("space") && !menu.visible)
            {
                animator1.SetBool("isBig", false);
                // The 0.2 s delay leaves time for the shrink animation before the object goes.
                Destroy(bulle1, 0.2f);
            }
        }
        //Fin de la bulle

        //Si la première bulle a disparu, la deuxième apparait
        if(bulle1 == null && bulle2 && !renderer2.enabled)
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
                Destroy(bulle2, 0.2f);

                //La bulle 3 apparait à ce moment
                renderer3.enabled = true;
                animator3.SetBool("isBig", true);
            }
        }
        //Fin de la bulle

        //Si la deuxième bulle a disparu, la troisième apparait
        if(bulle3)
        {
            Vector3 size3 = bulle3.transform.lossyScale;
            if(size3.x == 15 && Input.GetKeyUp("space") && !menu.visible)
            {
                animator3.SetBool("isBig", false);
                Destroy(bulle3, 0.2f);

                renderer4.enabled = true;
                animator4.SetBool("isBig", true);
            }
        }
        //Fin de la bulle

        //Si la quatrième bulle disparait, la cinquième apparait
        if(bulle4)
        {
            Vector3 size4 = bulle4.transform.lossyScale;
            if(size4.x == 15 && Input.GetKeyUp("space") && !menu.visible)
            {
                animator4.SetBool("isBig", false);
                Destroy(bulle4, 0.2f);

                renderer5.enabled = true;
                animator5.SetBool("isBig", true);
            }
        }
        //Fin de la bulle

        //Si la bulle coule, active le bool finBulle pour le curseur
        if(bulle5)
        {
            Vector3 size5 = bulle5.transform.lossyScale;
            if(size5.x == 15 && Input.GetKeyUp("space") && !menu.visible)
            {
                animator5.SetBool("isBig", false);
                Destroy(bulle5, 0.2f);
                // Read by clickable to allow the cursor over the door once the first dialogue is
                // over.
                finBulle = true;
            }
        }
        //Fin de la bulle

        //Deuxième partie du dialogue avec le loup
        //S'il y a le loup, qu'il est enable, et s'il y a la première bulle de la deuxième partie
        if(loup && loupRenderer.enabled && bulle6)
        {
            //La première bulle apparait si le loup est actif, et le joueur appuie sur espace
            if(Input.GetKeyUp("space") && !menu.visible)
            {    
                renderer6.enabled = true;
                animator6.SetBool("isBig", true);
            }

            //Couler de la bulle
            if(bulle6)
            {
                Vector3 size6 = bulle6.transform.lossyScale;

                if(size6.x == 15 && Input.GetKeyUp("space") && !menu.visible)
                {
                    animator6.SetBool("isBig", false);
                    Destroy(bulle6, 0.2f);

                    renderer7.enabled = true;
                    animator7.SetBool("isBig", true);
                }
            }
            //Fin de la bulle
        }

        //Si le loup est actif, la deuxième bulle de sa partie coule
        if(loup && loupRenderer.enabled && bulle7)
        {
            Vector3 size7 = bulle7.transform.lossyScale;
            if(size7.x == 15 && Input.GetKeyUp("space") && !menu.visible)
            {
                animator7.SetBool("isBig", false);
                Destroy(bulle7, 0.2f);

                renderer8.enabled = true;
                animator8.SetBool("isBig", true);
            }
        }

        //Si le loup est actif, la dernière bulle de sa partie coule
        if(loup && loupRenderer.enabled && bulle8)
        {
            Vector3 size8 = bulle8.transform.lossyScale;
            if(size8.x == 15 && Input.GetKeyUp("space") && !menu.visible)
            {
                animator8.SetBool("isBig", false);
                Destroy(bulle8, 0.2f);
                // Both flags gate clickable: choixBool unlocks the placard and GM endings and the
                // hover cursor.
                choixBool = true; //active le bool pour le changement du curseur

                choixRenderer.enabled = true; //Apparition du choix
            }
        }
        
    }
}
