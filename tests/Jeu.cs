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

    /// <summary>A BulleManager with two one-sprite bubbles, its hidden choice and its heroine.</summary>
    public static BulleManager NouveauBulleManager(MenuEnJeu menu)
    {
        BulleManager manager = new GameObject("BulleManager").AddComponent<BulleManager>();
        (manager.bulle1, manager.bulle2, manager.choix) = (Chap1.NouvelleBulle("Intro1", 1), Chap1.NouvelleBulle("Intro2", 1), Sprite("Choix"));
        manager.chaperon = Sprite("Chaperon");
        manager.chaperon.tag = "Chaperon";
        manager.chaperon.AddComponent<Rigidbody2D>();
        manager.chaperon.AddComponent<Collider2D>();
        manager.menu = menu;
        return manager;
    }

    /// <summary>The heroine enters the zone and space plays both bubbles until they are gone.</summary>
    public static void JouerIntro(BulleManager manager)
    {
        manager.gameObject.SendMessage("OnTriggerEnter2D", manager.chaperon.GetComponent<Collider2D>());
        Appuyer();
        Appuyer();
        Host.Frame();
        Assert.False(manager.bulle1 || manager.bulle2);
    }

    /// <summary>Space on each bubble in turn, each one shown and at 15, then the wait for its destroy.</summary>
    public static void FermerBulles(float attente, params GameObject[] bulles)
    {
        foreach (GameObject bulle in bulles)
        {
            Assert.True(Visible(bulle) && Grande(bulle));
            Appuyer();
            Attendre(attente);
            Assert.False(bulle);
        }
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
