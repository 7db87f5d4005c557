/*
 * Toggles a bubble's isBig animator flag on each changeSize call. Each time the bubble grows it
 * swaps in the next sprite from the list, and it destroys the bubble when it shrinks after the
 * last sprite. BulleManager and BullesFin call changeSize on space releases.
 */
using System.Collections.Generic;
using UnityEngine;

public class bulleIntro : MonoBehaviour
{

    private Animator animator;
    public bool beginBig;


    public List<Sprite> sprites = new List<Sprite>();
    private SpriteRenderer spriteRenderer;
    private int nextSpriteIndex = 0;
    private Bulle bulleScript;
    // Start is called before the first frame update
    void Start()
    {
        this.animator = GetComponent<Animator>();
        this.animator.SetBool("isBig", this.beginBig);
        this.spriteRenderer = GetComponent<SpriteRenderer>();
        this.bulleScript = GetComponent<Bulle>();
    }

    // Update is called once per frame
    void Update() 
    {

    }

    public void changeSize(){
        bool isBig =  animator.GetBool("isBig");

        // isBig was read before this point, so the true set here is overwritten by the toggle
        // below. Only the cleared dialogue flag lasts.
        if (this.bulleScript && this.bulleScript.dialogue){
            animator.SetBool("isBig", true);
            this.bulleScript.dialogue = false;
        }
        
        
        animator.SetBool("isBig", !isBig);

        // Example with two sprites, starting small: calls 1 and 3 grow and show sprites 0 and 1,
        // and call 2 shrinks. Call 4 shrinks with the index at 2, equal to Count, so the object is
        // destroyed. With an empty list, the first shrink destroys it.
        if(!isBig && nextSpriteIndex < sprites.Count){
            this.spriteRenderer.sprite = this.sprites[nextSpriteIndex];
            nextSpriteIndex += 1;
        }

        if (isBig && nextSpriteIndex == sprites.Count){
            Destroy(this.gameObject);   
        }
        
    }
    
}
