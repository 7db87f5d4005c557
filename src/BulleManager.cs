/*
 * Drives a two-bubble intro dialogue. beginDialog is raised by a trigger entry from Chaperon or
 * Loup, or, when loup3 is set, by loup3.finBulle once bulle1's world x scale is exactly 15. While
 * beginDialog is set, each space release advances both bubbles through bulleIntro.changeSize. The
 * bubbles' tags set the dialogue and maison modes. Once both bubbles are destroyed, the character
 * sprite and the choice sprite are shown, and maison also stops the character and sets end.
 * Musique reads beginDialog to switch tracks.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BulleManager : MonoBehaviour
{
    public GameObject bulle1;
    public GameObject bulle2;
    public GameObject choix;

    private SpriteRenderer choixRenderer;

    private bulleIntro bulle1intro;
    private bulleIntro bulle2intro;

    public GameObject chaperon;

    public bool beginDialog;
    private SpriteRenderer chapRenderer;
    private bool dialogue;
    private bool maison;
    public bool end;
    public CursorMode cursorMode;

    private Rigidbody2D chapBody;
    private RigidbodyConstraints2D constraints;

    private Scene scene;

    public loup3 loup3;

    private SpriteRenderer bulle1Renderer;
    private SpriteRenderer bulle2Renderer;

    private Animator anim;

    public MenuEnJeu menu;

    // Start is called before the first frame update
    void Start()
    {
        this.bulle1intro = this.bulle1.GetComponent<bulleIntro>();
        this.bulle2intro = this.bulle2.GetComponent<bulleIntro>();
        this.chapRenderer = this.chaperon.GetComponent<SpriteRenderer>();
        this.choixRenderer = this.choix.GetComponent<SpriteRenderer>();
        Cursor.SetCursor(null, Vector2.zero, cursorMode);
        this.chapBody = this.chaperon.GetComponent<Rigidbody2D>();
        this.constraints = chapBody.constraints;

        this.scene = SceneManager.GetActiveScene();
        this.bulle1Renderer = this.bulle1.GetComponent<SpriteRenderer>();
        this.bulle2Renderer = this.bulle2.GetComponent<SpriteRenderer>();

        this.anim = this.bulle1.GetComponent<Animator>();

        
    }

    // Update is called once per frame
    void Update()
    {
        // In the loup3 path, beginDialog is reset to false every frame. It is set again only on
        // frames where bulle1's world x scale is exactly 15, so space releases do nothing while
        // the grow animation runs.
        if (this.loup3 && this.loup3.finBulle && this.bulle1 && this.bulle2){
            this.beginDialog = false;
            this.bulle1Renderer.enabled = true;
            this.bulle2Renderer.enabled = true;
            this.anim.SetBool("isBig", true);
            if (this.bulle1.transform.lossyScale.x == 15){
                this.beginDialog = true;
            }
        }

        // bulleIntro destroys its own object after its last sprite. Unity's overloaded == reports
        // destroyed objects as null, which these checks rely on.
        if (Input.GetKeyUp("space") && beginDialog && !this.menu.visible){
            if(this.bulle1 != null){
                this.bulle1intro.changeSize();
            }
            if(this.bulle2 != null){
                this.bulle2intro.changeSize();
            }
        }

        // Tags are read every frame while the bubbles exist, so these flags keep their values
        // after the bubbles are destroyed.
        if (this.bulle1 && this.bulle1.tag == "dialogue"){
            this.dialogue = true;
        }

        if (this.bulle2 && this.bulle2.tag == "maison"){
            this.maison = true;
        }

        if (this.bulle2 == null && this.maison){
            this.chapRenderer.enabled = true;
        }

        // Runs every frame once both bubbles are gone, so the renderers are re-enabled and the
        // velocity zeroed continuously. The scene named loup3 is excluded.
        if (this.bulle1 == null && this.bulle2 == null && this.scene.name != "loup3"){
            if (this.chapRenderer){
                this.chapRenderer.enabled = true;
            }
            if (this.dialogue){
                this.choixRenderer.enabled = true;
            }
            if (this.maison){
                this.end = true;
                this.chapBody.velocity = new Vector2(0, 0);
                this.choixRenderer.enabled = true;
            }
        }
    }

    /// <summary>
    /// Without loup3, a touch by Chaperon or Loup starts the dialogue. With loup3, any trigger
    /// entry clears beginDialog and leaves Update to set it.
    /// </summary>
    void OnTriggerEnter2D(Collider2D target){
        if (!this.loup3)
        {
            if (target.gameObject.tag == "Chaperon" || target.gameObject.tag == "Loup"){
            beginDialog = true;
            }
        }
        if (this.loup3)
        {
            this.beginDialog = false;
        }
    }

}
