using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Each job through the levels that the example builds, with frames stepped and input given as a
/// player would; then the rules that the jobs rest on.
/// </summary>
public class GameTests {
	const float FRAME = 0.02f;

	static void Load(object level){
		UnityEngine.Random.seed = 1;
		Levels.Register();
		Engine.Load(level);
	}

	/// <summary>The arena with one objective to pick, after its first frame.</summary>
	static GameHandler Arena<T>() where T : AbstractObiettivoHandler {
		Load("Arena");
		GameHandler gh = Get<GameHandler>("globalScripts");
		gh.vettoreObiettiviHandler = new AbstractObiettivoHandler[] { Get<T>("obiettivoHandlers") };
		Engine.Step(FRAME);
		return gh;
	}

	static void Run(float seconds){
		for (int i = (int)Math.Round(seconds / FRAME); i > 0; i--) {
			Engine.Step(FRAME);
		}
	}

	static void Press(string name){
		Input.Press(name);
		Engine.Step(FRAME);
	}

	static void Click(float x, float y){
		GUI.click = new Vector2(x, y);
		Engine.Step(FRAME);
	}

	static T Get<T>(string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}

	static string SpriteOf(string name){
		Sprite s = Get<SpriteRenderer>(name).sprite;
		return s == null ? null : s.name;
	}

	/// <summary>What a prints, logs included.</summary>
	static string Printed(Action a){
		TextWriter was = Console.Out, logs = Console.Error;
		StringWriter w = new StringWriter();
		Console.SetOut(w);
		Console.SetError(w);
		try {
			a();
		} finally {
			Console.SetOut(was);
			Console.SetError(logs);
		}
		return w.ToString();
	}

	[Fact]
	public void SplashButtonLoadsTheTutorial(){
		Load(0);
		Engine.Step(FRAME);
		Click(10, 10);
		Assert.Equal("Splash", Application.loadedLevelName);
		Click(400, 300);
		Assert.Equal("Tutorial", Application.loadedLevelName);
	}

	[Fact]
	public void TutorialStepsThroughItsImagesIntoTheArena(){
		Load(1);
		foreach (string intro in new string[] { "intro1", "intro2", "intro3" }) {
			Press("space");
			Assert.Equal(intro, SpriteOf("schermo"));
		}
		Press("space");
		string printed = Printed(() => {
			Engine.Step(FRAME);
			Assert.Equal("what1", SpriteOf("schermo"));
			Run(1.1f);
			Assert.Equal("what2", SpriteOf("schermo"));
			Run(1f);
			Assert.Equal("what3", SpriteOf("schermo"));
		});
		Assert.Contains("sound tutorialMusic", printed);
		Press("space");
		Assert.Equal("Arena", Application.loadedLevelName);
	}

	[Fact]
	public void RoundsCountDownThenTheIkaLeadsToTheNextObjective(){
		GameHandler gh = Arena<ShotRaceObiettivoHandler>();
		Assert.Equal(Obiettivo.SHOT, gh.getObCorrente().id);
		Run(gh.tempoCorrente - 2.95f);
		Assert.Equal("semaforoRosso3", SpriteOf("lanterna"));
		Run(1f);
		Assert.Equal("semaforoRosso2", SpriteOf("lanterna"));
		Run(1f);
		Assert.Equal("semaforoRosso1", SpriteOf("lanterna"));
		gh.vettoreObiettiviHandler = new AbstractObiettivoHandler[] { Get<TsunamiObiettivoHandler>("obiettivoHandlers") };
		Assert.Contains("sound ika", Printed(() => Run(1f)));
		Assert.NotNull(GameObject.Find("ikaTsunami(Clone)"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("platform"));
		Run(2f);
		Assert.Null(GameObject.Find("ikaTsunami(Clone)"));
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("platform").Length);
	}

	static void Take(string player, GameObject coin){
		GameObject.Find(player).transform.position = coin.transform.position;
		Engine.Step(FRAME);
		Press("Fire" + player);
	}

	[Fact]
	public void ShotRaceCoinsGoToWhoTookTheMostAndTiesAllWin(){
		// A coin under trex before any objective, through a first frame long enough for several
		// physics steps.
		Load("Arena");
		GameObject first = (GameObject)UnityEngine.Object.Instantiate(Get<ShotRaceObiettivoHandler>("obiettivoHandlers").coinPrefab);
		first.transform.position = GameObject.Find("trex").transform.position;
		Assert.DoesNotContain("NullReferenceException", Printed(() => Engine.Step(0.1f)));

		GameHandler gh = Arena<ShotRaceObiettivoHandler>();
		GameObject[] coins = GameObject.FindGameObjectsWithTag("coin");
		GameObject.Find("trex").transform.position = coins[0].transform.position;
		Engine.Step(FRAME);
		// Pressed in a frame too short for a physics step: the next step takes the coin.
		Input.Press("Firetrex");
		Engine.Step(FRAME / 2);
		Engine.Step(FRAME / 2);
		Take("polpo", coins[5]);
		PlayerModel trex = Get<PlayerModel>("trex");
		Assert.Equal(1, trex.oggettiPresi);
		Assert.Equal(1, trex.getPunteggio());
		Run(1.1f);
		Assert.True(coins[0] == null);
		Run(gh.tempoCorrente + 0.1f);
		Assert.Equal(2, trex.getPunteggio());
		Assert.Equal(2, Get<PlayerModel>("polpo").getPunteggio());
		Assert.Equal(0, Get<PlayerModel>("nonnina").getPunteggio());
		Assert.Empty(GameObject.FindGameObjectsWithTag("coin"));
		Assert.Equal(0, trex.oggettiPresi);
	}

	[Fact]
	public void TsunamiSavesWhoReachesAPlatformAndHitsTheOthers(){
		GameHandler gh = Arena<TsunamiObiettivoHandler>();
		TsunamiObiettivoHandler h = Get<TsunamiObiettivoHandler>("obiettivoHandlers");
		GameObject trex = GameObject.Find("trex"), polpo = GameObject.Find("polpo");
		// Above every platform, still in the wave's way.
		polpo.transform.position = new Vector3(0, 9.5f, 0);
		polpo.GetComponent<PlayerModel>().addPunteggio(3);
		Vector3 p = h.platform1.transform.position;
		trex.transform.position = new Vector3(p.x - 3.5f, p.y, 0);
		Input.SetAxis("Horizontaltrex", 1);
		Run(0.1f);
		Input.SetAxis("Horizontaltrex", 0);
		Run(0.5f);
		Assert.True(trex.GetComponent<PlayerScript>().salvatoDalTsunami);
		Assert.Equal(p.x, trex.transform.position.x, 3);
		Assert.Equal(p.y, trex.transform.position.y, 3);

		Run(h.tsunamiTimer + 0.8f);
		Assert.NotNull(GameObject.FindGameObjectWithTag("tsunami"));
		Assert.False(polpo.GetComponent<PlayerMovimentoScript>().enabled);
		Assert.Equal(1, polpo.GetComponent<PlayerModel>().getPunteggio());
		Run(1f);
		Assert.True(polpo.GetComponent<PlayerMovimentoScript>().enabled);
		Run(gh.tempoCorrente + 0.1f);
		Assert.Equal(1, trex.GetComponent<PlayerModel>().getPunteggio());
		Assert.Equal(1, polpo.GetComponent<PlayerModel>().getPunteggio());
	}

	[Fact]
	public void DashSpeedsUpAndFreezesWhoItTouches(){
		Arena<TsunamiObiettivoHandler>();
		PlayerMovimentoScript trex = Get<PlayerMovimentoScript>("trex");
		trex.transform.position = new Vector3(-5, 9.5f, 0);
		GameObject.Find("polpo").transform.position = new Vector3(-1, 9.5f, 0);
		Press("Firetrex");
		Assert.True(trex.speed.x > 70f);
		Input.SetAxis("Horizontaltrex", 1);
		Run(0.1f);
		Assert.False(Get<PlayerMovimentoScript>("polpo").enabled);
		Run(1f);
		Assert.InRange(trex.speed.x, 19f, 20f);
	}

	[Fact]
	public void AnAxisMovesThePlayerAndSetsItsWalkFlags(){
		Arena<ShotRaceObiettivoHandler>();
		Transform trex = Get<Transform>("trex");
		Animator animator = Get<Animator>("trex");
		float x = trex.position.x;
		Input.SetAxis("Horizontaltrex", 1);
		Run(0.5f);
		Assert.InRange(trex.position.x - x, 9f, 10f);
		Assert.True(animator.GetBool("trexRight"));
		Input.SetAxis("Horizontaltrex", 0);
		Engine.Step(FRAME);
		Assert.False(animator.GetBool("trexRight"));
		Assert.True(animator.GetBool("trexStopRight"));
	}

	[Fact]
	public void TheHudFollowsTheScores(){
		Arena<ShotRaceObiettivoHandler>();
		Get<PlayerModel>("trex").addPunteggio(4);
		Engine.Step(FRAME);
		Assert.Equal(-192f, Get<GUITexture>("trexBar").pixelInset.width);
		Assert.Equal(-320f, Get<GUITexture>("polpoBar").pixelInset.width);
		Assert.Contains("label trex:4 polpo:0 nonnina:0False", GUI.drawn);
	}

	[Fact]
	public void ReachingPointsToWinShowsTheWinnerAndTheReplayStartsAfresh(){
		Arena<ShotRaceObiettivoHandler>();
		Get<PlayerModel>("polpo").addPunteggio(10);
		Engine.Step(FRAME);
		Assert.Equal("Results", Application.loadedLevelName);
		Engine.Step(FRAME);
		Assert.Equal("(0.0, 0.0, 0.0)", Get<Transform>("victory_polpo").position.ToString());
		Assert.NotEqual("(0.0, 0.0, 0.0)", Get<Transform>("victory_trex").position.ToString());
		Click(400, 480);
		Assert.Equal("Tutorial", Application.loadedLevelName);
		Assert.Null(GameObject.FindGameObjectWithTag("scriptToPreservare"));
	}

	[Fact]
	public void MoveScriptMovesAtSpeedTimesDirection(){
		Load(0);
		Run(0.1f);
		Transform nuvola = Get<Transform>("nuvola");
		Vector3 before = nuvola.position;
		Engine.Step(FRAME);
		Assert.Equal(-200f * FRAME, nuvola.position.x - before.x, 3);
		Assert.Equal(0f, nuvola.position.y - before.y, 3);
	}

	[Fact]
	public void PodioGoesByScoreWithTiesInTheOrderTrexNonninaPolpo(){
		Arena<ShotRaceObiettivoHandler>();
		ModelPunteggioGlobale model = Get<ModelPunteggioGlobale>("punteggi");
		model.players["polpo"] = 3;
		model.players["trex"] = 1;
		model.players["nonnina"] = 1;
		Assert.Equal(new string[] { "polpo", "trex", "nonnina" }, model.getPodio());
		model.players["polpo"] = 1;
		Assert.Equal(new string[] { "trex", "nonnina", "polpo" }, model.getPodio());
	}

	[Fact]
	public void ScoreNeverGoesBelowZero(){
		PlayerModel model = new GameObject("p").AddComponent<PlayerModel>();
		model.addPunteggio(1);
		model.addPunteggio(-2);
		Assert.Equal(0, model.getPunteggio());
	}

	[Theory]
	[InlineData(ClasseTempo.VERYFAST, 4f, 6f)]
	[InlineData(ClasseTempo.FAST, 6f, 10f)]
	[InlineData(ClasseTempo.MEDIUM, 10f, 15f)]
	[InlineData(ClasseTempo.LONG, 15f, 30f)]
	public void RoundLengthsFollowTheTimeClass(ClasseTempo classe, float min, float max){
		MethodInfo length = typeof(GameHandler).GetMethod("getTimeFromClasseTempo", BindingFlags.NonPublic | BindingFlags.Instance);
		GameHandler gh = new GameObject("g").AddComponent<GameHandler>();
		for (int i = 0; i < 50; i++) {
			Assert.InRange((float)length.Invoke(gh, new object[] { classe }), min, max);
		}
	}
}
