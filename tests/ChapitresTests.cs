using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The chapters: bubble zones, music, the heroine's choice, the house, flowers,
/// story objects and loup3.</summary>
public class ChapitresTests
{
    /// <summary>
    /// The collider's object carries the tag as both name and tag, because the bubbles react by
    /// tag.
    /// </summary>
    private static Collider2D Visiteur(string tag)
    {
        return new GameObject(tag) { tag = tag }.AddComponent<Collider2D>();
    }

    [Fact]
    public void ZonesDeBulle_HeroineEtLoupFontGrandirEtRapetisser_GargouillisSonneUneFois_DialogueLeveSonDrapeau()
    {
        Jeu.Charger("chap1");
        GameObject gargouillis = Jeu.Sprite("Gargouillis");
        gargouillis.tag = "gargouillis";
        AudioSource son = gargouillis.AddComponent<AudioSource>();
        Bulle bulleGargouillis = gargouillis.AddComponent<Bulle>();
        GameObject dialogue = Jeu.Sprite("Dialogue");
        dialogue.tag = "dialogue";
        Bulle bulleDialogue = dialogue.AddComponent<Bulle>();
        Collider2D chaperon = Visiteur("Chaperon"), loup = Visiteur("Loup"), chasseur = Visiteur("Chasseur");
        Host.Frame();

        // A "Chasseur" collider neither grows the bubble nor plays its sound.
        gargouillis.SendMessage("OnTriggerEnter2D", chasseur);
        Host.Frame();
        Assert.False(Jeu.Grande(gargouillis) || son.isPlaying);
        gargouillis.SendMessage("OnTriggerEnter2D", chaperon);
        Host.Frame();
        Assert.True(Jeu.Grande(gargouillis) && son.isPlaying);
        // An exit by a tag that never grew the bubble leaves it grown.
        gargouillis.SendMessage("OnTriggerExit2D", chasseur);
        Host.Frame();
        Assert.True(Jeu.Grande(gargouillis));
        gargouillis.SendMessage("OnTriggerExit2D", chaperon);
        Host.Frame();
        Assert.False(Jeu.Grande(gargouillis));
        // The AudioSource is still there 1.3 s on and removed by 1.5 s. A later visit therefore
        // grows the bubble without sound.
        Jeu.Attendre(1.3f);
        Assert.NotNull(gargouillis.GetComponent<AudioSource>());
        Jeu.Attendre(0.2f);
        Assert.Null(gargouillis.GetComponent<AudioSource>());
        gargouillis.SendMessage("OnTriggerEnter2D", loup);
        Host.Frame();
        Assert.True(Jeu.Grande(gargouillis));
        // Only a bubble tagged "dialogue" raises the dialogue flag.
        Assert.False(bulleGargouillis.dialogue);

        dialogue.SendMessage("OnTriggerEnter2D", loup);
        Host.Frame();
        Assert.True(Jeu.Grande(dialogue) && bulleDialogue.dialogue);
        dialogue.SendMessage("OnTriggerExit2D", loup);
        Host.Frame();
        Assert.False(Jeu.Grande(dialogue));
    }

    [Fact]
    public void Musique_Piste1AuDebut_Piste2QuandLeDialogueCommence_SansRetour()
    {
        Chap1 chap1 = Jeu.NouveauChap1();
        Assert.True(chap1.musique.audioSource1.isPlaying);
        Assert.False(chap1.musique.audioSource2.isPlaying);
        chap1.EntrerDansLaZone();
        Host.Frame();
        Assert.False(chap1.musique.audioSource1.isPlaying);
        Assert.True(chap1.musique.audioSource2.isPlaying);
        // Track 2 keeps playing after the dialogue ends. Track 1 never comes back.
        FinirLeDialogue(chap1);
        Assert.False(chap1.musique.audioSource1.isPlaying);
        Assert.True(chap1.musique.audioSource2.isPlaying);
    }

    [Fact]
    public void ChoixHeroine_ClicApresLaBulleDialogue_CurseurSeulementAvecLeChoix()
    {
        Chap1 chap1 = Jeu.NouveauChap1();
        // Before the zone is entered, a click loads nothing and hover sets no cursor.
        chap1.chaperon.SendMessage("OnMouseDown");
        Assert.Equal("chap1", Jeu.Scene);
        chap1.chaperon.SendMessage("OnMouseOver");
        Assert.Null(Cursor.texture);
        chap1.EntrerDansLaZone();
        Host.Frame();
        // After the entry, the click still does nothing while either bubble remains.
        chap1.chaperon.SendMessage("OnMouseDown");
        Assert.Equal("chap1", Jeu.Scene);
        FinirLeDialogue(chap1);
        chap1.chaperon.SendMessage("OnMouseOver");
        Assert.Same(chap1.chaperonScript.cursorTexture, Cursor.texture);
        chap1.chaperon.SendMessage("OnMouseExit");
        Assert.Null(Cursor.texture);
        chap1.chaperon.SendMessage("OnMouseDown");
        Assert.Equal("chap2", Jeu.Scene);

        chap1 = Jeu.NouveauChap1();
        // A zone tagged "choixPerso" sends the heroine's click to loup2 instead of chap2.
        chap1.zone.tag = "choixPerso";
        chap1.EntrerDansLaZone();
        Host.Frame();
        FinirLeDialogue(chap1);
        chap1.chaperon.SendMessage("OnMouseDown");
        Assert.Equal("loup2", Jeu.Scene);
    }

    /// <summary>
    /// Presses until both bubbles are destroyed, then lets one frame show the heroine and the
    /// choice. It never ends if a bubble is never destroyed.
    /// </summary>
    private static void FinirLeDialogue(Chap1 chap1)
    {
        while (chap1.bulle1 || chap1.bulle2)
        {
            Jeu.Appuyer();
        }
        Host.Frame();
    }

    [Fact]
    public void Maison_Chap2VersChap3_Loup2VersLoup3_CurseurAuSurvol_RienEnPause()
    {
        Jeu.Charger("chap2");
        MenuEnJeu menu = Jeu.NouveauMenu();
        Maison maison = new GameObject("Maison").AddComponent<Maison>();
        maison.cursorTexture = new Texture2D();
        maison.menu = menu;
        Host.Frame();
        maison.gameObject.SendMessage("OnMouseOver");
        Assert.Same(maison.cursorTexture, Cursor.texture);
        maison.gameObject.SendMessage("OnMouseExit");
        Assert.Null(Cursor.texture);
        // While paused, a click on the house is ignored. The second escape unpauses.
        Jeu.Appuyer("escape");
        maison.gameObject.SendMessage("OnMouseDown");
        Assert.Equal("chap2", Jeu.Scene);
        Jeu.Appuyer("escape");
        maison.gameObject.SendMessage("OnMouseDown");
        Assert.Equal("chap3", Jeu.Scene);

        // The same Maison leads from loup2 to loup3. No cursor texture is set because only the
        // click is checked here.
        Jeu.Charger("loup2");
        maison = new GameObject("Maison").AddComponent<Maison>();
        maison.menu = Jeu.NouveauMenu();
        Host.Frame();
        maison.gameObject.SendMessage("OnMouseDown");
        Assert.Equal("loup3", Jeu.Scene);
    }

    [Fact]
    public void Fleurs_TroisFleursCueilliesFontPartirLaFleur_LaPremiereFaitPartirLArbre()
    {
        // Under a tree, flower 2 may be picked before flower 1.
        foreach ((string tag, int[] cueillies) in new[] { ("fleur", new[] { 0, 1, 2 }), ("arbre", new[] { 0 }), ("arbre", new[] { 1, 0 }) })
        {
            Jeu.Charger("chap2");
            MenuEnJeu menu = Jeu.NouveauMenu();
            GameObject loup = Jeu.Sprite("Loup");
            // With the "fleur" tag all three flowers must be picked. With "arbre", picking flower
            // 1 is enough, even after flower 2.
            StopFleur stop = new GameObject("StopFleur") { tag = tag }.AddComponent<StopFleur>();
            clickable[] fleurs = { Jeu.Cliquable("fleur", menu, loup), Jeu.Cliquable("fleur", menu, loup), Jeu.Cliquable("fleur", menu, loup) };
            (stop.fleur1, stop.fleur2, stop.fleur3) = (fleurs[0].gameObject, fleurs[1].gameObject, fleurs[2].gameObject);
            Host.Frame();
            foreach (clickable fleur in cueillies.Select(i => fleurs[i]))
            {
                Assert.True(stop);
                // The cursor is set by hand so that the click's reset of it to null can be seen.
                Cursor.SetCursor(fleur.cursorTexture, Vector2.zero, CursorMode.Auto);
                fleur.gameObject.SendMessage("OnMouseDown");
                Assert.Null(Cursor.texture);
                Host.Frame();
                // A picked flower is destroyed by the next frame.
                Assert.False(fleur);
            }
            Host.Frame();
            // When the StopFleur goes, the flowers still standing go with it.
            Assert.False(stop || fleurs[1] || fleurs[2]);
        }
    }

    [Fact]
    public void ObjetsDuRecit_ChaqueTagChargeSaScene_CurseurQuandLaFinOuLeChoixEstLa()
    {
        // In chap3 the clickable's tag alone decides which scene it loads.
        foreach ((string tag, string scene) in new[] { ("Lit", "chapEnd"), ("porte", "chapBadEnd"), ("Chaperon", "chap2"), ("Chasseur", "chasseur2"), ("Loup", "loup2") })
        {
            Jeu.Charger("chap3");
            clickable objet = Jeu.Cliquable(tag, Jeu.NouveauMenu(), Jeu.Sprite("Loup"));
            Host.Frame();
            objet.gameObject.SendMessage("OnMouseDown");
            Assert.Equal(scene, Jeu.Scene);
        }

        // The bulleEnd BulleManager ends with a "maison" second bubble: the heroine stops and the
        // choice shows.
        Jeu.Charger("chap3");
        MenuEnJeu menu = Jeu.NouveauMenu();
        BulleManager bulleEnd = Jeu.NouveauBulleManager(menu);
        // A second bubble tagged "maison" is what makes the end stop the heroine and show the
        // choice.
        bulleEnd.bulle2.tag = "maison";
        Rigidbody2D corps = bulleEnd.chaperon.GetComponent<Rigidbody2D>();
        // A starting x velocity of 30 shows that the end sets it to 0.
        corps.velocity = new Vector2(30, 0);
        clickable lit = Jeu.Cliquable("Lit", menu, Jeu.Sprite("Loup"));
        lit.bulleEnd = bulleEnd;
        Host.Frame();
        lit.gameObject.SendMessage("OnMouseOver");
        // Before the end, hover on the bed sets no cursor.
        Assert.Null(Cursor.texture);
        Jeu.JouerIntro(bulleEnd);
        Assert.True(bulleEnd.end && Jeu.Visible(bulleEnd.choix));
        Assert.Equal(0, corps.velocity.x);
        lit.gameObject.SendMessage("OnMouseOver");
        Assert.Same(lit.cursorTexture, Cursor.texture);
        lit.gameObject.SendMessage("OnMouseExit");
        Assert.Null(Cursor.texture);

        Jeu.Charger("chap2");
        clickable loupChoisi = Jeu.Cliquable("Loup", Jeu.NouveauMenu(), Jeu.Sprite("Loup"));
        loupChoisi.choix = Jeu.Sprite("Choix");
        Host.Frame();
        loupChoisi.gameObject.SendMessage("OnMouseOver");
        // The Loup sets its cursor only while the choice's renderer is enabled.
        Assert.Null(Cursor.texture);
        loupChoisi.choix.GetComponent<SpriteRenderer>().enabled = true;
        loupChoisi.gameObject.SendMessage("OnMouseOver");
        Assert.Same(loupChoisi.cursorTexture, Cursor.texture);
    }

    /// <summary>The loup3 scene, built as its scene file joins the scripts.</summary>
    private class SceneLoup3
    {
        public loup3 loup3;
        public BulleManager bulleManager;
        public clickable porte;
        public clickable placard;
        public clickable gm;

        public SceneLoup3()
        {
            Jeu.Charger("loup3");
            MenuEnJeu menu = Jeu.NouveauMenu();
            this.loup3 = new GameObject("loup3").AddComponent<loup3>();
            (this.loup3.menu, this.loup3.loup, this.loup3.choix, this.loup3.bullenulle) = (menu, Jeu.Sprite("Loup"), Jeu.Sprite("Choix"), new GameObject("bullenulle"));
            (this.loup3.bulle1, this.loup3.bulle2, this.loup3.bulle3, this.loup3.bulle4) = (Jeu.Sprite("1"), Jeu.Sprite("2"), Jeu.Sprite("3"), Jeu.Sprite("4"));
            (this.loup3.bulle5, this.loup3.bulle6, this.loup3.bulle7, this.loup3.bulle8) = (Jeu.Sprite("5"), Jeu.Sprite("6"), Jeu.Sprite("7"), Jeu.Sprite("8"));
            this.bulleManager = Jeu.NouveauBulleManager(menu);
            // The manager's bubbles start hidden and show once loup3's first five bubbles are
            // done.
            this.bulleManager.bulle1.GetComponent<SpriteRenderer>().enabled = false;
            this.bulleManager.bulle2.GetComponent<SpriteRenderer>().enabled = false;
            this.bulleManager.loup3 = this.loup3;
            this.porte = Jeu.Cliquable("porte", menu, this.loup3.loup);
            this.placard = Jeu.Cliquable("placard", menu, this.loup3.loup);
            this.gm = Jeu.Cliquable("GM", menu, this.loup3.loup);
            foreach (clickable cliquable in new[] { this.porte, this.placard, this.gm })
            {
                cliquable.loup3 = this.loup3;
            }
            Host.Frame();
        }

        /// <summary>Space on each of loup3's bubbles from the first to the last.</summary>
        public void Dialogue(int premiere, int derniere)
        {
            GameObject[] bulles = { this.loup3.bulle1, this.loup3.bulle2, this.loup3.bulle3, this.loup3.bulle4, this.loup3.bulle5, this.loup3.bulle6, this.loup3.bulle7, this.loup3.bulle8 };
            // Bubble numbers are 1-based and inclusive, so Dialogue(6, 8) takes the slice [5..8],
            // which holds bubbles 6, 7 and 8.
            Jeu.FermerBulles(0.3f, bulles[(premiere - 1)..derniere]);
        }

        /// <summary>bullenulle goes, and bubble 1 opens to 15.</summary>
        public void Commencer()
        {
            // Destroying bullenulle starts loup3. The two frames let bubble 1 open.
            Object.Destroy(this.loup3.bullenulle);
            Host.Frame();
            Host.Frame();
        }

        public void JouerJusquAuChoix()
        {
            this.Commencer();
            this.Dialogue(1, 5);
            // The door's click shows the wolf. One press follows before bubbles 6 to 8.
            this.porte.gameObject.SendMessage("OnMouseDown");
            Jeu.Appuyer();
            this.Dialogue(6, 8);
        }
    }

    [Fact]
    public void Loup3_CinqBulles_LaPorteMontreLeLoup_TroisBulles_PuisLeChoixChargeLaFin()
    {
        SceneLoup3 scene = new SceneLoup3();
        Assert.False(Jeu.Visible(scene.loup3.bulle1));
        scene.Commencer();
        scene.Dialogue(1, 5);
        Assert.True(scene.loup3.finBulle);
        Assert.True(Jeu.Visible(scene.bulleManager.bulle1) && Jeu.Visible(scene.bulleManager.bulle2));

        // The cupboard and GM clicks load nothing before the choice shows.
        scene.placard.gameObject.SendMessage("OnMouseDown");
        scene.gm.gameObject.SendMessage("OnMouseDown");
        Assert.Equal("loup3", Jeu.Scene);
        scene.porte.gameObject.SendMessage("OnMouseOver");
        Assert.Same(scene.porte.cursorTexture, Cursor.texture);
        scene.porte.gameObject.SendMessage("OnMouseDown");
        Host.Frame();
        Assert.True(Jeu.Visible(scene.loup3.loup));
        // The door is destroyed after its click.
        Assert.False(scene.porte);
        Jeu.Appuyer();
        scene.Dialogue(6, 8);
        Assert.True(scene.loup3.choixBool && Jeu.Visible(scene.loup3.choix));
        // Once the choice shows, the cupboard loads loupBadEnd and GM loads loupEnd.
        scene.placard.gameObject.SendMessage("OnMouseDown");
        Assert.Equal("loupBadEnd", Jeu.Scene);

        scene = new SceneLoup3();
        scene.JouerJusquAuChoix();
        scene.gm.gameObject.SendMessage("OnMouseDown");
        Assert.Equal("loupEnd", Jeu.Scene);
    }

    [Fact]
    public void Regles_EnPauseEspaceEtClicsNeFontRien_UneBulleNAvanceQuATaille15()
    {
        SceneLoup3 scene = new SceneLoup3();
        Object.Destroy(scene.loup3.bullenulle);
        Host.Frame();
        // Space in the frame where bubble 1 opens: it is not at 15 yet, so it stays.
        Jeu.Appuyer();
        Jeu.Attendre(0.3f);
        Assert.True(scene.loup3.bulle1 && Jeu.Grande(scene.loup3.bulle1));

        // While paused, space does not close bubble 1.
        Jeu.Appuyer("escape");
        Jeu.Appuyer();
        Jeu.Attendre(0.3f);
        Assert.True(scene.loup3.bulle1);
        Jeu.Appuyer("escape");
        scene.Dialogue(1, 5);
        Jeu.Appuyer("escape");
        // While paused, the door click neither removes the door nor shows the wolf.
        scene.porte.gameObject.SendMessage("OnMouseDown");
        Host.Frame();
        Assert.True(scene.porte && !Jeu.Visible(scene.loup3.loup));
    }
}
