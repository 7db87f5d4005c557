/*
 * A clickable object that shows a custom cursor while hovered. When the pause menu is hidden, a
 * click loads chap3 from chap2 or loup3 from loup2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Maison : MonoBehaviour
{
    public Texture2D cursorTexture;
    public CursorMode cursorMode;

    private Scene scene;

    public MenuEnJeu menu;
    // Start is called before the first frame update
    void Start()
    {
        this.scene = SceneManager.GetActiveScene();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnMouseDown(){
        if (!this.menu.visible){
            if (this.scene.name == "chap2"){
                SceneManager.LoadScene("chap3");
            }else if(this.scene.name == "loup2"){
                SceneManager.LoadScene("loup3");
            }
            // The cursor is reset on every click while the menu is hidden, even in scenes where
            // nothing is loaded, because hovering set the custom texture.
            Cursor.SetCursor(null, Vector2.zero, cursorMode);
        }
    }

    void OnMouseOver(){
        Cursor.SetCursor(this.cursorTexture, Vector2.zero, this.cursorMode); 
    }

    void OnMouseExit(){
        Cursor.SetCursor(null, Vector2.zero, this.cursorMode); 
        
    }

}
