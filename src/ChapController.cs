using UnityEngine;

/// <summary>
/// Turns arrow keys into walking flags, with right taking priority; no menu or an open pause menu
/// means standing still.
/// </summary>
public class ChapController : MonoBehaviour
{
    public bool isWalkingRight;
    public bool isWalkingLeft;

    public MenuEnJeu menu;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (this.menu && Input.GetKey("right") && !this.menu.visible){
            this.isWalkingRight = true;
            this.isWalkingLeft = false;
        }else if (this.menu && Input.GetKey("left") && !this.menu.visible){
            this.isWalkingLeft = true;
            this.isWalkingRight = false;
        }else{
            this.isWalkingLeft = false;
            this.isWalkingRight = false;
        }
        
    }
}
