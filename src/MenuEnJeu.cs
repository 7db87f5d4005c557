using UnityEngine;

/// <summary>
/// Escape pause menu; other scripts read visible to ignore input while it is open.
/// </summary>
public class MenuEnJeu : MonoBehaviour
{
    public bool visible;
    public GameObject buttons;

    // Start is called before the first frame update
    void Start()
    {
        this.buttons.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp("escape")){
            // Buttons and flag flip together so they stay in step.
            this.buttons.SetActive(!this.visible);
            this.visible = !this.visible;
        }
    }
}
