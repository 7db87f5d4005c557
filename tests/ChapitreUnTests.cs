using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The menu and chap1, played in the scene that the example builds.</summary>
public class ChapitreUnTests
{
    [Fact]
    public void MenuPrincipal_ChaqueBoutonChargeSaSceneEtQuitDemandeLaSortie()
    {
        (string bouton, string scene)[] boutons =
        {
            ("loadChaperon", "chap1"), ("loadChaperon2", "chap2"), ("loadChaperon3", "chap3"),
            ("loadLoup", "loup1"), ("loadLoup2", "loup2"), ("loadLoup3", "loup3"),
            ("loadChasseur", "chasseur1"), ("menu", "Menu"),
        };
        // Each button starts from a fresh Menu load, so no button inherits the previous button's
        // scene.
        foreach ((string bouton, string scene) in boutons)
        {
            Jeu.Charger("Menu");
            // SendMessage calls the button method whose name is in the table.
            new GameObject("Menu").AddComponent<MenuScript>().gameObject.SendMessage(bouton);
            Assert.Equal(scene, Jeu.Scene);
        }
        bool quitte = false;
        System.Action quitter = () => quitte = true;
        // Quit is seen only through Application.quitting. The handler is removed afterwards so
        // later quits cannot set this local.
        Application.quitting += quitter;
        new GameObject("Menu").AddComponent<MenuScript>().quit();
        Application.quitting -= quitter;
        Assert.True(quitte);
    }

    [Fact]
    public void MenuPause_EchapMontreEtCacheLesBoutons_EtLaPauseIgnoreTouchesEtClics()
    {
        Chap1 chap1 = Jeu.NouveauChap1();
        // The pause buttons start hidden.
        Assert.False(chap1.menu.buttons.activeSelf);
        // The zone is entered first so bubble 1 is grown, and a space press that was not ignored
        // would show in the bubbles.
        chap1.EntrerDansLaZone();
        Jeu.Appuyer("escape");
        Assert.True(chap1.menu.visible);
        Assert.True(chap1.menu.buttons.activeSelf);

        // While paused, a held right key, a space press and a click on the heroine must all change
        // nothing.
        Host.HoldKey("right");
        Jeu.Appuyer("space");
        Assert.False(chap1.controller.isWalkingRight);
        Assert.Equal(0, chap1.chaperon.GetComponent<Rigidbody2D>().velocity.x);
        Assert.True(chap1.bulle1.GetComponent<Animator>().GetBool("isBig"));
        Assert.False(chap1.bulle2.GetComponent<Animator>().GetBool("isBig"));
        chap1.chaperon.SendMessage("OnMouseDown");
        Assert.Equal("chap1", Jeu.Scene);

        Jeu.Appuyer("escape");
        Assert.False(chap1.menu.visible);
        Assert.False(chap1.menu.buttons.activeSelf);
        // Right is still held, so a single frame after unpausing starts the walk again.
        Host.Frame();
        Assert.True(chap1.controller.isWalkingRight);
    }

    [Fact]
    public void Marche_DroiteGaucheEtArret()
    {
        Chap1 chap1 = Jeu.NouveauChap1();
        Rigidbody2D corps = chap1.chaperon.GetComponent<Rigidbody2D>();
        Animator animator = chap1.chaperon.GetComponent<Animator>();
        Host.HoldKey("right");
        // The y velocity is set to 1 to show that only x is driven: 30 to the right, -25 to the
        // left, 0 when stopped, while y is kept.
        corps.velocity = new Vector2(0, 1);
        Host.Frame();
        Assert.True(animator.GetBool("isWalkingRight"));
        Assert.Equal(30, corps.velocity.x);
        Assert.Equal(1, corps.velocity.y);
        Host.ReleaseKey("right");
        Host.HoldKey("left");
        Host.Frame();
        Assert.True(animator.GetBool("isWalkingLeft"));
        Assert.False(animator.GetBool("isWalkingRight"));
        Assert.Equal(-25, corps.velocity.x);
        Host.ReleaseKey("left");
        Host.Frame();
        Assert.False(animator.GetBool("isWalkingLeft") || animator.GetBool("isWalkingRight"));
        Assert.Equal(0, corps.velocity.x);
    }

    [Fact]
    public void DialogueIntro_ChaqueEspaceAlterneLesBulles_PuisLeChoixEtLeClicChargentChap2()
    {
        Chap1 chap1 = Jeu.NouveauChap1();
        // The heroine is hidden first, to show that the end of the dialogue shows her again.
        chap1.chaperon.GetComponent<SpriteRenderer>().enabled = false;
        chap1.EntrerDansLaZone();
        Host.Frame();
        Assert.True(chap1.bulleManager.beginDialog);
        bulleIntro intro2 = chap1.bulle2.GetComponent<bulleIntro>();

        // Bubble 1 was grown by the entry; bubble 2 grows on the first press, with its first sprite.
        Jeu.Appuyer();
        Assert.False(chap1.bulle1.GetComponent<Animator>().GetBool("isBig"));
        Assert.True(chap1.bulle2.GetComponent<Animator>().GetBool("isBig"));
        Assert.Same(intro2.sprites[0], chap1.bulle2.GetComponent<SpriteRenderer>().sprite);
        // The bubbles alternate, so two more presses bring bubble 2 back with its second sprite.
        Jeu.Appuyer();
        Jeu.Appuyer();
        Assert.Same(intro2.sprites[1], chap1.bulle2.GetComponent<SpriteRenderer>().sprite);
        Assert.False(Jeu.Visible(chap1.choix));
        // Once bubble 2 has shown its last sprite, the next press destroys it. Bubble 1 is then
        // left on its own last sprite.
        Jeu.Appuyer();
        Assert.True(chap1.bulle2 == null);
        Assert.Same(chap1.bulle1.GetComponent<bulleIntro>().sprites.Last(), chap1.bulle1.GetComponent<SpriteRenderer>().sprite);
        Jeu.Appuyer();
        Assert.True(chap1.bulle1 == null);
        // The heroine and the choice show one frame after the last bubble is destroyed.
        Host.Frame();
        Assert.True(Jeu.Visible(chap1.chaperon));
        Assert.True(Jeu.Visible(chap1.choix));

        chap1.chaperon.SendMessage("OnMouseDown");
        Assert.Equal("chap2", Jeu.Scene);
    }
}
