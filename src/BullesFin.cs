/*
 * Plays the closing bubble sequence for two scenes, chosen by the active scene's name. In chapEnd,
 * once the fond sprite is visible, space releases step bulle1 and bulle2 through
 * bulleIntro.changeSize; after both are destroyed, a further release loads goodEnd. In
 * loupBadEnd2, a space release reveals the loup sprite and bulle1. Each bubble whose world x scale
 * is exactly 15 shrinks and is destroyed on the next release, which reveals the following bubble,
 * and dismissing bulle3 loads badEnd. Every space check is skipped while the pause menu is
 * visible.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BullesFin : MonoBehaviour
{
    public GameObject bulle1;
    public GameObject bulle2;
    public GameObject bulle3;

    private bulleIntro bulle1intro;
    private bulleIntro bulle2intro;
    public GameObject fond;
    private SpriteRenderer spriteFond;

    public GameObject chaperon;
    private Rigidbody2D chapBody;

    private SpriteRenderer bulle1Renderer;
    private SpriteRenderer bulle2Renderer;
    private SpriteRenderer bulle3Renderer;

    private Scene scene;
    private Animator animator1;
    private Animator animator2;
    private Animator animator3;
    public GameObject loup;
    private SpriteRenderer loupRenderer;
    public MenuEnJeu menu;


    // Start is called before the first frame update
    void Start()
    {
        this.bulle1intro = this.bulle1.GetComponent<bulleIntro>();
        this.bulle2intro = this.bulle2.GetComponent<bulleIntro>();
        this.spriteFond = this.fond.GetComponent<SpriteRenderer>();
        this.chapBody = this.chaperon.GetComponent<Rigidbody2D>();
        // Stops the character once, when the scene starts.
        this.chapBody.velocity = new Vector2 (0,0);
        this.bulle1Renderer = this.bulle1.GetComponent<SpriteRenderer>();
        this.bulle2Renderer = this.bulle2.GetComponent<SpriteRenderer>();
        // bulle3 and loup are optional, so their components are looked up only when those objects
        // are assigned.
        if (this.bulle3){
            this.bulle3Renderer = this.bulle3.GetComponent<SpriteRenderer>();
        }
        this.scene = SceneManager.GetActiveScene();
        this.animator1 = this.bulle1.GetComponent<Animator>();
        this.animator2 = this.bulle2.GetComponent<Animator>();
        if (this.bulle3){
            this.animator3 = this.bulle3.GetComponent<Animator>();
        }
        if (this.loup){
            this.loupRenderer = this.loup.GetComponent<SpriteRenderer>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (this.scene.name == "chapEnd"){
            if (this.spriteFond.enabled){
                if (this.bulle1 && this.bulle2){
                    this.bulle1Renderer.enabled = true;
                }
            }

            // Both bubbles change size on the same release, and bulle2 is made visible then.
            // bulleIntro destroys each one when its sprite list is used up.
            if (Input.GetKeyUp("space") && this.spriteFond.enabled && !this.menu.visible){
                if (this.bulle1 != null){
                    this.bulle1intro.changeSize();
                }
                if (this.bulle2 != null){
                    this.bulle2Renderer.enabled = true;
                    this.bulle2intro.changeSize();
                }
            }

            // Destroy takes effect only at the end of the frame. The release that destroys the
            // last bubble therefore does not also load goodEnd; a later release is needed.
            if (this.bulle1 == null && this.bulle2 == null && Input.GetKeyUp("space") && !this.menu.visible){
                SceneManager.LoadScene("goodEnd");
            }
        }else if (this.scene.name == "loupBadEnd2"){
            if (this.spriteFond.enabled){
                if (this.bulle1 && this.bulle2){
                    if (Input.GetKeyUp("space") && !this.menu.visible){
                        this.loupRenderer.enabled = true;
                        this.bulle1Renderer.enabled = true;
                        this.animator1.SetBool("isBig", true);
                    }
                }
            }

            if (this.bulle1){
                Vector3 size1 = this.bulle1.transform.lossyScale;
                if (size1.x == 15 && Input.GetKeyUp("space") && !this.menu.visible){
                    this.animator1.SetBool("isBig", false);
                    // The destroy is delayed 1.2 seconds so the isBig false animation can play.
                    // bulle2 appears only after bulle1 is gone.
                    Destroy(this.bulle1, 1.2f);
                }
            }

            // Requiring bulle2's renderer to still be disabled makes this reveal run once instead
            // of every frame.
            if (this.bulle1 == null && this.bulle2 && !this.bulle2Renderer.enabled){
                this.bulle2Renderer.enabled = true;
                this.animator2.SetBool("isBig", true);
            }

            if (this.bulle2){
                Vector3 size2 = this.bulle2.transform.lossyScale;
                if (size2.x == 15 && Input.GetKeyUp("space") && !this.menu.visible){
                    this.animator2.SetBool("isBig", false);
                    Destroy(this.bulle2, 1.2f);
                }
            }

            // The same run-once pattern as for bulle2: bulle3 appears only after bulle2 has been
            // destroyed.
            if (this.bulle3 && this.bulle2 == null && !this.bulle3Renderer.enabled){
                this.bulle3Renderer.enabled = true;
                this.animator3.SetBool("isBig", true);
            }

            if (this.bulle3){
                Vector3 size3 = this.bulle3.transform.lossyScale;
                if (size3.x == 15 && Input.GetKeyUp("space") && !this.menu.visible){
                    this.animator3.SetBool("isBig", false);
                    Destroy(this.bulle3, 1.2f);
                    // badEnd is loaded on the same release, without waiting for the 1.2 second
                    // destroy.
                    SceneManager.LoadScene("badEnd");
                }
            }
        }
        
    }
}
