/*
 * Each ending script is driven through its sequence by simulated key presses and timed waits, with
 * checks after every step on which sprites are shown, which objects are destroyed and which scene
 * is active. Every test first loads its scene with Jeu.Charger, which also releases the keys. It
 * then builds the ending component on a new GameObject and wires its fields to objects made by
 * Jeu.Sprite or Jeu.NouveauBulleManager. One Host.Frame runs before any input. The endings wired
 * to a BulleManager need Jeu.JouerIntro first, because their first image appears only after both
 * intro bubbles are destroyed.
 */
using UnityEngine;
using Xunit;

/// <summary>The endings: loupBadEnd, loupEnd, chapEnd, loupBadEnd2, badEnd and goodEnd.</summary>
public class FinsTests
{
    [Fact]
    public void LoupBadEnd_ImageEtNarration_GrandMereRetiree_TroisBullesDuLoup_LoupGM_BullesDuChaperon_PuisLoupBadEnd2()
    {
        Jeu.Charger("loupBadEnd");
        MenuEnJeu menu = Jeu.NouveauMenu();
        BulleManager intro = Jeu.NouveauBulleManager(menu);
        loupBadEnd fin = new GameObject("loupBadEnd").AddComponent<loupBadEnd>();
        (fin.menu, fin.bulleManager, fin.image, fin.narration, fin.grandMere) = (menu, intro, Jeu.Sprite("Image"), Jeu.Sprite("Narration"), Jeu.Sprite("GrandMere", true));
        (fin.bulle1, fin.bulle2, fin.bulle3, fin.bulleChap, fin.bulleChap2) = (Jeu.Sprite("1"), Jeu.Sprite("2"), Jeu.Sprite("3"), Jeu.Sprite("Chap1"), Jeu.Sprite("Chap2"));
        (fin.loup, fin.loupGM) = (Jeu.Sprite("Loup", true), Jeu.Sprite("LoupGM"));
        Host.Frame();
        Assert.False(Jeu.Visible(fin.image));
        // JouerIntro sends OnTriggerEnter2D with the heroine's collider and presses space twice,
        // then asserts that both intro bubbles are destroyed.
        Jeu.JouerIntro(intro);
        Assert.True(Jeu.Visible(fin.image) && Jeu.Visible(fin.narration));
        Jeu.Appuyer();
        // grandMere was created visible, so this check on the object itself means it was
        // destroyed, not just hidden, because a destroyed Unity object converts to false.
        Assert.False(Jeu.Visible(fin.image) || Jeu.Visible(fin.narration) || fin.grandMere);
        Jeu.Appuyer();
        // Before its press, each bubble must be shown at scale 15. A wait of 1.3 seconds of frames
        // must then be enough for that bubble to be destroyed.
        Jeu.FermerBulles(1.3f, fin.bulle1, fin.bulle2, fin.bulle3);
        Assert.False(Jeu.Visible(fin.loupGM));
        Jeu.Appuyer();
        // !fin.loup requires the visible wolf to be destroyed by the time the disguised wolf
        // appears.
        Assert.True(Jeu.Visible(fin.loupGM) && !fin.loup);
        Jeu.FermerBulles(1.3f, fin.bulleChap);
        // The last heroine bubble is not closed through FermerBulles, because its press loads the
        // next scene instead of destroying it.
        Assert.True(Jeu.Visible(fin.bulleChap2) && Jeu.Grande(fin.bulleChap2));
        Jeu.Appuyer();
        Assert.Equal("loupBadEnd2", Jeu.Scene);
    }

    [Fact]
    public void LoupEnd_Attaque_TroisBulles_LoupGM_TroisBullesDuChaperon_PuisChapEnd()
    {
        Jeu.Charger("loupEnd");
        MenuEnJeu menu = Jeu.NouveauMenu();
        BulleManager intro = Jeu.NouveauBulleManager(menu);
        loupEnd fin = new GameObject("loupEnd").AddComponent<loupEnd>();
        (fin.menu, fin.bulleManager, fin.attaqueLoup, fin.narration, fin.grandMere) = (menu, intro, Jeu.Sprite("Attaque"), Jeu.Sprite("Narration"), Jeu.Sprite("GrandMere", true));
        (fin.bulle1, fin.bulle2, fin.bulle3, fin.loup, fin.loupGM) = (Jeu.Sprite("1"), Jeu.Sprite("2"), Jeu.Sprite("3"), Jeu.Sprite("Loup", true), Jeu.Sprite("LoupGM"));
        (fin.bulleChap1, fin.bulleChap2, fin.bulleChap3, fin.chaperon) = (Jeu.Sprite("Chap1"), Jeu.Sprite("Chap2"), Jeu.Sprite("Chap3"), Jeu.Sprite("Chaperon"));
        Host.Frame();
        Assert.False(Jeu.Visible(fin.attaqueLoup));
        Jeu.JouerIntro(intro);
        Assert.True(Jeu.Visible(fin.attaqueLoup) && Jeu.Visible(fin.narration));
        Jeu.Appuyer();
        // Here grandMere is only required to be hidden, unlike in loupBadEnd where it is
        // destroyed.
        Assert.False(Jeu.Visible(fin.attaqueLoup) || Jeu.Visible(fin.narration) || Jeu.Visible(fin.grandMere));
        Jeu.FermerBulles(1.3f, fin.bulle1, fin.bulle2, fin.bulle3);
        // In this ending the wolf is hidden rather than destroyed.
        Assert.True(Jeu.Visible(fin.loupGM) && !Jeu.Visible(fin.loup));
        Jeu.Appuyer();
        Jeu.FermerBulles(1.3f, fin.bulleChap1, fin.bulleChap2);
        Assert.True(Jeu.Visible(fin.chaperon));
        // After two of the three heroine bubbles, the scene is still loupEnd. Only closing the
        // third bubble loads chapEnd.
        Assert.Equal("loupEnd", Jeu.Scene);
        Jeu.FermerBulles(1.3f, fin.bulleChap3);
        Assert.Equal("chapEnd", Jeu.Scene);
    }

    /// <summary>
    /// Two bubbles are made with the given sprite counts, a visible background and a heroine that
    /// has a Rigidbody2D. Both bubbles start hidden so the test can see which one the component
    /// shows first.
    /// </summary>
    private static BullesFin NouveauBullesFin(string scene, int spritesBulle1, int spritesBulle2)
    {
        Jeu.Charger(scene);
        BullesFin fin = new GameObject("BullesFin").AddComponent<BullesFin>();
        (fin.menu, fin.fond, fin.chaperon) = (Jeu.NouveauMenu(), Jeu.Sprite("Fond", true), Jeu.Sprite("Chaperon"));
        fin.chaperon.AddComponent<Rigidbody2D>();
        (fin.bulle1, fin.bulle2) = (Chap1.NouvelleBulle("1", spritesBulle1), Chap1.NouvelleBulle("2", spritesBulle2));
        fin.bulle1.GetComponent<SpriteRenderer>().enabled = false;
        fin.bulle2.GetComponent<SpriteRenderer>().enabled = false;
        return fin;
    }

    [Fact]
    public void ChapEnd_LesDeuxBullesPassentLeursSprites_PuisEspaceChargeGoodEnd()
    {
        // bulle1 gets one sprite and bulle2 gets two, so separate presses can be checked to move
        // bulle2 from its first sprite to its second.
        BullesFin fin = NouveauBullesFin("chapEnd", 1, 2);
        Host.Frame();
        Assert.True(Jeu.Visible(fin.bulle1));
        Assert.False(Jeu.Visible(fin.bulle2));
        bulleIntro intro2 = fin.bulle2.GetComponent<bulleIntro>();
        Jeu.Appuyer();
        Assert.True(Jeu.Visible(fin.bulle2) && Jeu.Grande(fin.bulle2) && Jeu.Grande(fin.bulle1));
        Assert.Same(intro2.sprites[0], fin.bulle2.GetComponent<SpriteRenderer>().sprite);
        Jeu.Appuyer();
        // The second press destroys bulle1 while bulle2 stays.
        Assert.False(fin.bulle1);
        Jeu.Appuyer();
        Assert.Same(intro2.sprites[1], fin.bulle2.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal("chapEnd", Jeu.Scene);
        // After bulle2's last sprite, one press destroys bulle2 and a further press loads goodEnd.
        Jeu.Appuyer();
        Assert.False(fin.bulle2);
        Assert.Equal("chapEnd", Jeu.Scene);
        Jeu.Appuyer();
        Assert.Equal("goodEnd", Jeu.Scene);
    }

    [Fact]
    public void LoupBadEnd2_LeLoupEtTroisBulles_PuisBadEnd()
    {
        // This ending uses bubbles with no sprites. A third bubble and the wolf are wired in
        // before the first frame.
        BullesFin fin = NouveauBullesFin("loupBadEnd2", 0, 0);
        (fin.bulle3, fin.loup) = (Jeu.Sprite("3"), Jeu.Sprite("Loup"));
        Host.Frame();
        Jeu.Appuyer();
        Assert.True(Jeu.Visible(fin.loup));
        Jeu.FermerBulles(1.3f, fin.bulle1, fin.bulle2);
        Assert.True(Jeu.Visible(fin.bulle3) && Jeu.Grande(fin.bulle3));
        Jeu.Appuyer();
        Assert.Equal("badEnd", Jeu.Scene);
    }

    [Fact]
    public void BadEnd_ChaqueEtapeDansLOrdre_LeSonDuChasseurJoueEtRetire_PuisBadEnd_RienEnPause()
    {
        Jeu.Charger("badEnd");
        badEnd fin = new GameObject("badEnd").AddComponent<badEnd>();
        // The AudioSource sits on the ending's own object, so it is the sound that the hunter step
        // must play and the final step must remove.
        AudioSource son = fin.gameObject.AddComponent<AudioSource>();
        (fin.menu, fin.bulle1, fin.bulle2, fin.fond, fin.narration1) = (Jeu.NouveauMenu(), Jeu.Sprite("1", true), Jeu.Sprite("2"), Jeu.Sprite("Fond"), Jeu.Sprite("Narration1"));
        (fin.chasseur, fin.bulleChasseur, fin.bulleChap, fin.fin) = (Jeu.Sprite("Chasseur"), Jeu.Sprite("BulleChasseur"), Jeu.Sprite("BulleChap"), Jeu.Sprite("Fin"));
        (fin.narration, fin.aventure) = (Jeu.Sprite("Narration"), Jeu.Sprite("Aventure"));
        Host.Frame();
        // The escape presses bracket a space press and a 1.4 s wait. bulle1 must still exist at
        // scale 15 afterwards, so neither input moved the sequence on.
        Jeu.Appuyer("escape");
        Jeu.Appuyer();
        Jeu.Attendre(1.4f);
        Assert.True(fin.bulle1 && Jeu.Grande(fin.bulle1));
        Jeu.Appuyer("escape");

        Jeu.FermerBulles(1.4f, fin.bulle1);
        Assert.True(Jeu.Visible(fin.bulle2) && Jeu.Grande(fin.bulle2));
        Jeu.Appuyer();
        Assert.True(Jeu.Visible(fin.narration1) && Jeu.Visible(fin.fond));
        Jeu.Attendre(1.3f);
        // bulle2 is destroyed after the wait, but the hunter still waits for a further press.
        Assert.False(fin.bulle2 || Jeu.Visible(fin.chasseur));
        Jeu.Appuyer();
        Assert.True(Jeu.Visible(fin.chasseur) && Jeu.Visible(fin.bulleChasseur) && son.isPlaying);
        Jeu.Appuyer();
        Assert.True(Jeu.Visible(fin.bulleChap));
        Assert.False(Jeu.Visible(fin.fin));
        Jeu.Appuyer();
        // !son means the AudioSource component itself is destroyed here, not merely stopped.
        Assert.True(Jeu.Visible(fin.narration) && Jeu.Visible(fin.fin) && !son);
        Jeu.Attendre(1.3f);
        Assert.False(fin.bulleChap || Jeu.Visible(fin.aventure));
        Jeu.Appuyer();
        Assert.True(Jeu.Visible(fin.aventure) && !Jeu.Visible(fin.narration));
        Jeu.Appuyer();
        Assert.Equal("badEnd", Jeu.Scene);
        // The final press keeps the scene at badEnd and destroys the badEnd component.
        Assert.False(fin);
    }

    [Fact]
    public void ChapGoodEnd_AttaqueApresLaBulle_LeChasseurEtSonSon_PuisLImageFinaleEtLeSonRetire()
    {
        Jeu.Charger("goodEnd");
        MenuEnJeu menu = Jeu.NouveauMenu();
        BulleManager intro = Jeu.NouveauBulleManager(menu);
        // fin.bulle is the intro's first bubble, so the attack image depends on that bubble being
        // destroyed during JouerIntro.
        chapGoodEnd fin = new GameObject("chapGoodEnd").AddComponent<chapGoodEnd>();
        AudioSource son = fin.gameObject.AddComponent<AudioSource>();
        (fin.menu, fin.bulle, fin.attaque, fin.narration, fin.narration2) = (menu, intro.bulle1, Jeu.Sprite("Attaque"), Jeu.Sprite("Narration"), Jeu.Sprite("Narration2"));
        (fin.chasseur, fin.bulleChasseur, fin.fin) = (Jeu.Sprite("Chasseur"), Jeu.Sprite("BulleChasseur"), Jeu.Sprite("Fin"));
        Host.Frame();
        Assert.False(Jeu.Visible(fin.attaque));
        Jeu.JouerIntro(intro);
        Assert.True(Jeu.Visible(fin.attaque) && Jeu.Visible(fin.narration));
        Jeu.Appuyer();
        Assert.True(Jeu.Visible(fin.narration2) && Jeu.Visible(fin.chasseur) && Jeu.Visible(fin.bulleChasseur) && son.isPlaying);
        Assert.False(Jeu.Visible(fin.narration) || Jeu.Visible(fin.fin));
        Jeu.Appuyer();
        Assert.True(Jeu.Visible(fin.fin));
        // The sound outlives the final image by 1.1 s and is gone 0.1 s later. Its removal
        // therefore falls between about 1.1 and 1.2 s after the last press, within one frame of
        // Attendre's overshoot.
        Jeu.Attendre(1.1f);
        Assert.True(son);
        Jeu.Attendre(0.1f);
        Assert.False(son);
    }
}
