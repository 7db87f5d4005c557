using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Moves the heroine from the controller flags and loads the next chapter when she is clicked as a
/// choice.
/// </summary>
public class Chaperon : MonoBehaviour
{
    private Animator animator;
    private ChapController controller;

    private Rigidbody2D rigidbody;

    public Bulle bulleScript;

    private bool end;

    public bool choixPerso;

    private SpriteRenderer rendererChoix;

    public BulleManager bulleManager;

    public Texture2D cursorTexture;
    public CursorMode cursorMode;

    // Start is called before the first frame update
    void Start()
    {
        this.controller = this.GetComponent<ChapController>();
        this.animator = this.GetComponent<Animator>();
        this.rigidbody = this.GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        this.animator.SetBool("isWalkingRight", this.controller.isWalkingRight);

        if (this.controller.isWalkingRight){
            // Right walks at 30 and keeps the vertical velocity; otherwise velocity, vertical
            // included, is set to zero each frame.
            this.rigidbody.velocity = new Vector2(30f, rigidbody.velocity.y);
        }else{
            this.rigidbody.velocity = new Vector2(0f, 0f);
        }

        this.animator.SetBool("isWalkingLeft", this.controller.isWalkingLeft);

        // Runs after the right/idle step, so walking left overrides the zero velocity with -25.
        if (this.controller.isWalkingLeft){
            this.rigidbody.velocity = new Vector2(-25f, rigidbody.velocity.y);
        }

        if (this.bulleScript && this.bulleScript.dialogue){
            // end only needs a SpriteRenderer on the choice object; a click also waits for it to
            // be visible.
            this.rendererChoix = this.bulleManager.choix.GetComponent<SpriteRenderer>();
            if (this.rendererChoix){
                this.end = true;
            }
        }

        // The tag checked is on the BulleManager object, not on this one.
        if (this.bulleManager && this.bulleManager.tag == "choixPerso"){
            this.choixPerso = true;
        }
        
    }
    /// <summary>
    /// If both flags are set, chap2 is loaded before loup2 is asked for.
    /// </summary>
    void OnMouseDown(){
        // Clicks are ignored while the pause menu is open.
        if (this.controller.menu && this.controller.menu.visible){
            return;
        }
        if (this.end && this.rendererChoix.enabled){
            SceneManager.LoadScene("chap2");
            if (this.choixPerso){
                SceneManager.LoadScene("loup2");
            }
        }
    }

    void OnMouseOver(){
        if (this.bulleManager){
            this.rendererChoix = this.bulleManager.choix.GetComponent<SpriteRenderer>();
            // Shows the hand cursor only while the choice sprite is visible.
            if(this.rendererChoix.enabled){
                Cursor.SetCursor(this.cursorTexture, Vector2.zero, this.cursorMode);
            }    
        }
        
    }

    void OnMouseExit(){
        Cursor.SetCursor(null, Vector2.zero, this.cursorMode);
    }
        
}
