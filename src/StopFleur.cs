using UnityEngine;

/// <summary>
/// Tagged "fleur": vanishes once all three flowers are destroyed. Tagged "arbre": removing fleur1
/// takes the tree and the other two flowers with it.
/// </summary>
public class StopFleur : MonoBehaviour
{
    public GameObject fleur1;
    public GameObject fleur2;
    public GameObject fleur3;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (this.tag == "fleur"){
            if (fleur1 == null && fleur2 == null && fleur3 == null){
            Destroy(this.gameObject);
            }
        }else if (this.tag == "arbre"){
            if (fleur1 == null){
                Destroy(this.gameObject);
                // fleur2 or fleur3 may already have been picked.
                if (fleur2 != null){
                    Destroy(this.fleur2.gameObject);
                }
                if (fleur3 != null){
                    Destroy(this.fleur3.gameObject);
                }
            }
        }
        
    }
}
