using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The player's and the host's part, shared by the tests.</summary>
public static class Jeu
{
    /// <summary>Loads the scene by name, with no key held, before the test builds it.</summary>
    public static void Charger(string scene)
    {
        SceneManager.LoadScene(scene);
        foreach (string touche in new[] { "space", "escape", "left", "right" })
        {
            Host.ReleaseKey(touche);
        }
        Host.Frame();
    }

    /// <summary>chap1 as the example builds it, after its first frame.</summary>
    public static Chap1 NouveauChap1()
    {
        Charger("chap1");
        Chap1 chap1 = new Chap1();
        Host.Frame();
        return chap1;
    }

    public static void Appuyer(string touche = "space")
    {
        Host.ReleaseKey(touche);
        Host.Frame();
    }

    public static void Attendre(float secondes)
    {
        for (double fin = Host.time + secondes; Host.time < fin;)
        {
            Host.Frame();
        }
    }

    public static MenuEnJeu NouveauMenu()
    {
        MenuEnJeu menu = new GameObject("MenuEnJeu").AddComponent<MenuEnJeu>();
        menu.buttons = new GameObject("Boutons");
        return menu;
    }

    /// <summary>An object with a SpriteRenderer, hidden or shown, and an Animator for bubbles.</summary>
    public static GameObject Sprite(string nom, bool visible = false)
    {
        GameObject objet = new GameObject(nom);
        objet.AddComponent<Animator>();
        objet.AddComponent<SpriteRenderer>().enabled = visible;
        return objet;
    }

    public static clickable Cliquable(string tag, MenuEnJeu menu, GameObject loup)
    {
        clickable cliquable = new GameObject(tag) { tag = tag }.AddComponent<clickable>();
        cliquable.cursorTexture = new Texture2D();
        cliquable.menu = menu;
        cliquable.loup = loup;
        return cliquable;
    }

    public static string Scene => SceneManager.GetActiveScene().name;

    public static bool Visible(GameObject objet) => objet.GetComponent<SpriteRenderer>().enabled;

    public static bool Grande(GameObject bulle) => bulle.transform.lossyScale.x == 15;
}
