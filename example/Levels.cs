using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's levels, built in code with what their scripts look up, as the scenes would hold them:
/// 0 the splash, 1 the tutorial, 2 the results and "Arena". Art and sound are named blank placeholders.
/// </summary>
public static class Levels {
	public static void Register(){
		Engine.Reset();
		Engine.AddLevel("Splash", Splash);
		Engine.AddLevel("Tutorial", TutorialLevel);
		Engine.AddLevel("Results", Results);
		Engine.AddLevel("Arena", Arena);
	}

	static GameObject Make(string name, string tag, float x, float y, string sprite){
		GameObject g = new GameObject(name);
		g.tag = tag;
		g.transform.position = new Vector3(x, y, 0);
		if (sprite != null) {
			g.AddComponent<SpriteRenderer>().sprite = new Sprite(sprite);
		}
		return g;
	}

	/// <summary>A view 26.7 by 20 units on an 800 by 600 screen.</summary>
	static void MainCamera(){
		GameObject g = Make("Main Camera", "MainCamera", 0, 0, null);
		g.transform.position.z = -10;
		g.AddComponent<Camera>().orthographicSize = 10;
	}

	static void Splash(){
		MainCamera();
		SplashScreenGUI gui = Make("splash", "Untagged", 0, 0, "splash").AddComponent<SplashScreenGUI>();
		gui.buttonCenterVP = new Vector2(0.5f, 0.5f);
		gui.buttonExtendsVP = new Vector2(0.2f, 0.1f);
		GameObject nuvola = Make("nuvola", "Untagged", 12, 6, "nuvola");
		nuvola.AddComponent<Rigidbody2D>();
		nuvola.AddComponent<MoveScript>();
	}

	static void TutorialLevel(){
		Tutorial t = Make("tutorial", "Untagged", 0, 0, null).AddComponent<Tutorial>();
		t.oggettoDaCambiare = Make("schermo", "Untagged", 0, 0, "nero");
		t.elencoImmaginiInizio = new Sprite[] { new Sprite("intro1"), new Sprite("intro2"), new Sprite("intro3") };
		t.elencoImmaginiWhat = new Sprite[] { new Sprite("what1"), new Sprite("what2"), new Sprite("what3") };
		t.tutorialMusic = new AudioClip("tutorialMusic");
	}

	static void Results(){
		MainCamera();
		Make("victory_trex", "Untagged", -40, 0, "victory_trex");
		Make("victory_polpo", "Untagged", 40, 0, "victory_polpo");
		Make("victory_nonnina", "Untagged", 0, 40, "victory_nonnina");
		GameObject results = Make("results", "Untagged", 0, 0, null);
		results.AddComponent<WinnerImageHelper>();
		TheWinnerIsGUI gui = results.AddComponent<TheWinnerIsGUI>();
		gui.buttonCenterVP = new Vector2(0.5f, 0.2f);
		gui.buttonExtendsVP = new Vector2(0.15f, 0.08f);
	}

	static void Arena(){
		MainCamera();
		GameObject global = Make("globalScripts", "globalScripts", 0, 0, null);
		GameHandler gh = global.AddComponent<GameHandler>();
		gh.ikaSound = new AudioClip[] { new AudioClip("ika1"), new AudioClip("ika2") };
		gh.semaforoNormale = new Sprite("semaforoNormale");
		gh.layerRosso = new Sprite("layerRosso");
		gh.semaforoRosso3 = new Sprite("semaforoRosso3");
		gh.semaforoRosso2 = new Sprite("semaforoRosso2");
		gh.semaforoRosso1 = new Sprite("semaforoRosso1");
		gh.ikaShotSpritePrefab = Ika("ikaShot");
		gh.ikaTsunamiSpritePrefab = Ika("ikaTsunami");
		gh.pointsToWin = 10;
		global.AddComponent<ObiettiviModel>();
		global.AddComponent<GUIScript>();

		Make("punteggi", "scriptToPreservare", 0, 0, null).AddComponent<ModelPunteggioGlobale>();

		GameObject handlers = Make("obiettivoHandlers", "obiettivoHandlers", 0, 0, null);
		ShotRaceObiettivoHandler shot = handlers.AddComponent<ShotRaceObiettivoHandler>();
		shot.coinPrefab = Prefab("coin", 1.5f, 1.5f);
		shot.coinInstantiated = new List<GameObject>();
		Titoli(shot, "shotRace");
		TsunamiObiettivoHandler tsunami = handlers.AddComponent<TsunamiObiettivoHandler>();
		tsunami.platformPrefab = Prefab("platform", 4, 3);
		// Spawned right of the view and 24 tall, the wave covers the view's height from where it
		// stands, sweeps 40 units left in 2 s and comes back.
		tsunami.tsunamiPrefab = Prefab("tsunami", 4, 24);
		TsnunamiMove onda = tsunami.tsunamiPrefab.AddComponent<TsnunamiMove>();
		onda.animationSpeed = 4;
		onda.a = 10;
		tsunami.tsunamiSound = new AudioClip("tsunami");
		Titoli(tsunami, "tsunami");

		Player("trex", -8, -5);
		Player("polpo", 0, -5);
		Player("nonnina", 8, -5);

		Make("titoloObiettivo", "titoloObiettivo", -4, 9, null).AddComponent<SpriteRenderer>();
		Make("titoloAzione", "titoloAzione", 4, 9, null).AddComponent<SpriteRenderer>();
		Make("lanterna", "lanterna", 12, 8, null).AddComponent<SpriteRenderer>();
		Make("layerRosso", "layerRosso", 0, 0, null).AddComponent<SpriteRenderer>();

		PunteggioBarScript barre = Make("punteggioBar", "Untagged", 0, 0, null).AddComponent<PunteggioBarScript>();
		barre.punteggioBarMaxBoundsViewPort = new Rect(0.5f, 0.9f, 0.4f, 0.05f);
		barre.trexBar = Bar("trexBar");
		barre.polpoBar = Bar("polpoBar");
		barre.nonninaBar = Bar("nonninaBar");
		barre.overlayer = Bar("overlay");
		barre.trexIcon = Make("trexIcon", "Untagged", 0, 0, "trexIcon");
		barre.polpoIcon = Make("polpoIcon", "Untagged", 0, 0, "polpoIcon");
		barre.nonninaIcon = Make("nonninaIcon", "Untagged", 0, 0, "nonninaIcon");
	}

	static void Player(string nome, float x, float y){
		GameObject p = Make(nome, nome, x, y, nome);
		PlayerScript ps = p.AddComponent<PlayerScript>();
		ps.nome = nome;
		ps.grab = new AudioClip[] { new AudioClip("grab") };
		ps.dash = new AudioClip("dash");
		ps.damage = new AudioClip("damage");
		p.AddComponent<PlayerModel>();
		p.AddComponent<PlayerMovimentoScript>();
		p.AddComponent<PlayerAzione>();
		p.AddComponent<DamageStateHelper>();
		p.AddComponent<JumpHelper>();
		p.AddComponent<Animator>();
		p.AddComponent<Rigidbody2D>();
		p.AddComponent<BoxCollider2D>().size = new Vector2(2, 2);
	}

	/// <summary>A trigger kept out of the level, tagged with its name.</summary>
	static GameObject Prefab(string name, float width, float height){
		GameObject g = Make(name, name, 0, 0, name);
		BoxCollider2D box = g.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = true;
		Engine.MakePrefab(g);
		return g;
	}

	static GameObject Ika(string name){
		GameObject g = Make(name, "Untagged", 0, 0, name);
		g.AddComponent<IkaScript>();
		Engine.MakePrefab(g);
		return g;
	}

	static void Titoli(AbstractObiettivoHandler h, string nome){
		h.titoloNormale = new Sprite(nome);
		h.titoloAzione = new Sprite(nome + "Azione");
		h.rosso3 = new Sprite(nome + "Rosso3");
		h.rosso2 = new Sprite(nome + "Rosso2");
		h.rosso1 = new Sprite(nome + "Rosso1");
	}

	static GameObject Bar(string name){
		GameObject g = Make(name, "Untagged", 0, 0, null);
		g.AddComponent<GUITexture>();
		return g;
	}
}
