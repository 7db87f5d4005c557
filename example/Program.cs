// The start: it plays the host's part, since Unity and the game's scenes are not here. It builds the
// Menu and presses its loadChaperon button, then builds chap1 from GameObjects and the game's own
// scripts and plays it, through the engine stand-in, to the click on the heroine that loads chap2.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

// The active scene starts as Menu, so the scene name printed after the press can only come from
// loadChaperon.
SceneManager.LoadScene("Menu");
MenuScript boutonsMenu = new GameObject("Menu").AddComponent<MenuScript>();
// A frame passes before the press, as it would between loading the menu and a player's first
// click.
Host.Frame();
boutonsMenu.loadChaperon();
Console.WriteLine($"Menu, loadChaperon pressed: scene {SceneManager.GetActiveScene().name}");

Chap1 chap1 = new Chap1();
// Music track 1 starts during chap1's first frame, so it is checked only after this frame.
Host.Frame();
Console.WriteLine($"chap1 starts: music track 1 playing {chap1.musique.audioSource1.isPlaying}");
Host.HoldKey("right");
// Held keys are read during a frame, so holding right changes nothing until a frame runs.
Host.Frame();
Console.WriteLine($"right held: walking right {chap1.controller.isWalkingRight}, velocity x {chap1.chaperon.GetComponent<Rigidbody2D>().velocity.x}");
Host.ReleaseKey("right");
// Right is released and a frame passes, so the heroine has stopped before she enters the zone.
Host.Frame();
chap1.EntrerDansLaZone();
// The start of the dialogue and the switch to music track 2 both wait for this frame.
Host.Frame();
Console.WriteLine($"zone entered: dialogue begun {chap1.bulleManager.beginDialog}, music track 2 playing {chap1.musique.audioSource2.isPlaying}");
// A destroyed GameObject tests false, so the loop ends once both bubbles are destroyed. appui only
// numbers the printed presses.
for (int appui = 1; chap1.bulle1 || chap1.bulle2; appui++)
{
    // Each release of space, followed by a frame, moves the bubbles on by one step.
    Host.ReleaseKey("space");
    Host.Frame();
    Console.WriteLine($"space {appui}: bubble 1 {Chap1.Etat(chap1.bulle1)}, bubble 2 {Chap1.Etat(chap1.bulle2)}");
}
// The heroine and the choice show one frame after the last bubble goes.
Host.Frame();
Console.WriteLine($"both bubbles gone: heroine shown {chap1.chaperon.GetComponent<SpriteRenderer>().enabled}, choice shown {chap1.choix.GetComponent<SpriteRenderer>().enabled}");
// Hover sets the hand cursor only once the choice shows. Before that it leaves the cursor unset.
chap1.chaperon.SendMessage("OnMouseOver");
Console.WriteLine($"mouse over the heroine: hand cursor {Cursor.texture == chap1.chaperonScript.cursorTexture}");
chap1.chaperon.SendMessage("OnMouseDown");
Console.WriteLine($"click on the heroine: scene {SceneManager.GetActiveScene().name}");

/// <summary>The chap1 scene, built as its scene file joins the game's scripts.</summary>
public class Chap1
{
    public MenuEnJeu menu;
    public GameObject chaperon;
    public ChapController controller;
    public Chaperon chaperonScript;
    public GameObject bulle1;
    public GameObject bulle2;
    public GameObject choix;
    public GameObject zone;
    public BulleManager bulleManager;
    public Musique musique;

    /// <summary>
    /// The menu is built first because the controller and the bubble manager both hold it. Its
    /// Boutons object stays inactive until escape is pressed.
    /// </summary>
    public Chap1()
    {
        this.menu = new GameObject("MenuEnJeu").AddComponent<MenuEnJeu>();
        this.menu.buttons = new GameObject("Boutons");

        // The "Chaperon" tag is what lets the bubbles grow for this collider.
        this.chaperon = new GameObject("Chaperon") { tag = "Chaperon" };
        this.controller = this.chaperon.AddComponent<ChapController>();
        this.controller.menu = this.menu;
        this.chaperonScript = this.chaperon.AddComponent<Chaperon>();
        // Hover sets this texture as the cursor. It is an instance of its own so checks can
        // compare it by reference.
        this.chaperonScript.cursorTexture = new Texture2D();
        this.chaperon.AddComponent<Animator>();
        this.chaperon.AddComponent<Rigidbody2D>();
        this.chaperon.AddComponent<SpriteRenderer>();
        // EntrerDansLaZone sends this collider to both triggers.
        this.chaperon.AddComponent<Collider2D>();

        this.bulle1 = Chap1.NouvelleBulle("Bulle1", 2);
        // The "dialogue" tag makes this Bulle raise its dialogue flag. The heroine's click waits
        // for this bubble's script, not for bulle2.
        this.bulle1.tag = "dialogue";
        this.bulle1.AddComponent<Collider2D>();
        this.chaperonScript.bulleScript = this.bulle1.AddComponent<Bulle>();
        this.bulle2 = Chap1.NouvelleBulle("Bulle2", 2);
        this.choix = new GameObject("Choix");
        // The choice starts hidden and shows only after both bubbles are destroyed.
        this.choix.AddComponent<SpriteRenderer>().enabled = false;

        this.zone = new GameObject("ZoneDialogue");
        this.zone.AddComponent<Collider2D>();
        this.bulleManager = this.zone.AddComponent<BulleManager>();
        this.bulleManager.bulle1 = this.bulle1;
        this.bulleManager.bulle2 = this.bulle2;
        this.bulleManager.choix = this.choix;
        this.bulleManager.chaperon = this.chaperon;
        this.bulleManager.menu = this.menu;
        this.chaperonScript.bulleManager = this.bulleManager;

        GameObject musiqueObjet = new GameObject("Musique");
        this.musique = musiqueObjet.AddComponent<Musique>();
        // Both sources sit on one object. Track 1 plays from the start and track 2 once
        // bulleManager's dialogue begins, with no return to track 1.
        this.musique.audioSource1 = musiqueObjet.AddComponent<AudioSource>();
        this.musique.audioSource2 = musiqueObjet.AddComponent<AudioSource>();
        this.musique.bulleManager = this.bulleManager;
    }

    /// <summary>A bulleIntro bubble with an Animator, a SpriteRenderer and blank sprites.</summary>
    public static GameObject NouvelleBulle(string nom, int nombreDeSprites)
    {
        GameObject bulle = new GameObject(nom);
        bulle.AddComponent<Animator>();
        bulle.AddComponent<SpriteRenderer>();
        bulleIntro intro = bulle.AddComponent<bulleIntro>();
        for (int i = 0; i < nombreDeSprites; i++)
        {
            intro.sprites.Add(new Sprite { name = $"{nom} sprite {i + 1}" });
        }
        return bulle;
    }

    /// <summary>The heroine walks into the dialogue zone and the "dialogue" bubble's trigger.</summary>
    public void EntrerDansLaZone()
    {
        // The zone and bubble 1 get the same heroine collider, as when she enters both at once.
        Collider2D collider = this.chaperon.GetComponent<Collider2D>();
        this.zone.SendMessage("OnTriggerEnter2D", collider);
        this.bulle1.SendMessage("OnTriggerEnter2D", collider);
    }

    public static string Etat(GameObject bulle)
    {
        // A destroyed bubble tests false and is reported as gone.
        if (!bulle)
        {
            return "gone";
        }
        SpriteRenderer renderer = bulle.GetComponent<SpriteRenderer>();
        // The sprite can be unset, so it is checked before its name is read.
        string sprite = renderer.sprite ? renderer.sprite.name : "no sprite";
        return bulle.GetComponent<Animator>().GetBool("isBig") ? $"grown ({sprite})" : $"shrunk ({sprite})";
    }
}
