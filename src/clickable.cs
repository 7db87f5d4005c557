using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Sits on a clickable scene object; its tag decides what a click does, and the cursor changes only
/// while a story condition holds.
/// </summary>
public class clickable : MonoBehaviour
{
    public Texture2D cursorTexture;
    public CursorMode cursorMode;

    public BulleManager bulleEnd;

    public GameObject choix;
    private SpriteRenderer choixRenderer;

    private Scene scene;
    public GameObject loup;
    private SpriteRenderer loupRenderer;

    public loup3 loup3;
    public MenuEnJeu menu;

    // Start is called before the first frame update
    void Start()
    {
        // Cached once, so the scene-name test in OnMouseDown uses the scene active when this
        // object started.
        scene = SceneManager.GetActiveScene();
        // The loup field must be assigned in every scene using this script, even where tag-based
        // logic never reads it, or Start throws.
        loupRenderer = loup.GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    //Curseur de la souris par dessus
    void OnMouseOver()
    {
        //Quand les bulles de fin sont passées
        if (bulleEnd && bulleEnd.end)
        {
            Cursor.SetCursor(cursorTexture, Vector2.zero, cursorMode);
        }

        //S'il y a un choix, le curseur de la souris change lorsqu'on passe au dessus
        if (choix)
        {
            // Looked up again on every hover frame, so a choice renderer enabled later by loup3 is
            // seen without restarting.
            choixRenderer = choix.GetComponent<SpriteRenderer>();
            if (choixRenderer && choixRenderer.enabled)
            {
                Cursor.SetCursor(cursorTexture, Vector2.zero, cursorMode);
            }
        }
        //Curseur de la souris change s'il n'y avait pas de choix et qu'on passe la souris au dessus de nouveau
        if(loup3 && loup3.finBulle && choix == null && !loupRenderer.enabled)
        {
            Cursor.SetCursor(cursorTexture, Vector2.zero, cursorMode);
        }
        
        if(loup3 && loup3.choixBool)
        {
            Cursor.SetCursor(cursorTexture, Vector2.zero, cursorMode);
        }
    }

    //Le curseur de la souris revient à la normal lorsqu'on quitte le gameobjet
    void OnMouseExit()
    {
        // A null texture restores the system cursor; this runs on exit whichever hover rule set
        // the custom cursor.
        Cursor.SetCursor(null, Vector2.zero, cursorMode);
    }

    void OnMouseDown()
    {
        // Clicks are ignored while the in-game menu is open; menu must be assigned on every
        // clickable or this throws.
        if (!menu.visible)
        {
            //Quand le joueur utilise la porte dans loup, change
            if (tag == "porte")
            {
                // In loup3, before a choice exists, the door reveals the wolf and removes itself;
                // any other door click goes to the bad ending.
                if (loup && scene.name == "loup3" && choix == null)
                {
                    //Active le loup gm
                    loupRenderer.enabled = true;
                    Destroy(gameObject);
                }
                else
                {
                    SceneManager.LoadScene("chapBadEnd");
                }
            }
            // Not chained with the else-if below, so a tag matching both checks would trigger
            // both; tags are single, so only one applies.
            if (tag == "Lit")
            {
                //End of chaperon
                SceneManager.LoadScene("chapEnd");
            }

            //Changement de scene
            if (tag == "Chaperon")
            {
                SceneManager.LoadScene("chap2");
            }
            else if (tag == "Chasseur")
            {
                SceneManager.LoadScene("chasseur2");
            }
            else if (tag == "Loup")
            {
                SceneManager.LoadScene("loup2");
            }
            else if (tag == "fleur")
            {
                Destroy(gameObject);
                //Le curseur de la souris revient à la normale
                Cursor.SetCursor(null, Vector2.zero, cursorMode);
            }

            //Changement de scene pour le choix
            else if (loup3 && loup3.choixBool && tag == "placard")
            {
                SceneManager.LoadScene("loupBadEnd");
            }
            else if (loup3 && loup3.choixBool && tag == "GM")
            {
                SceneManager.LoadScene("loupEnd");
            }
        }
    }
}
