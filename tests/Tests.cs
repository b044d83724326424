// One test for each thing the game does, then the rules those rest on; all through example/'s scenes and commands.
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// Each test builds a Play, which clears PlayerPrefs unless told to keep them, seeds Random with 7,
/// sends every Engine.Print line into play.lines and starts the game before running its commands.
/// Tests then read the printed lines, scene objects found by name, Global statics and PlayerPrefs.
/// Because this state is static and shared, Play's assembly attribute runs the tests one at a time.
/// A test that builds a second Play continues in the same static world, so both runs are checked
/// together.
/// </summary>
public class Tests {
	/// <summary>
	/// Menu commands that start a run with a given candidate; tests drop them into command lists.
	/// </summary>
	const string Macri = "click MenuSceneClicks loadGame Macri", Scioli = "click MenuSceneClicks loadGame Scioli";

	/// <summary>
	/// Keeps only scene-change lines, in order, and strips the six-character "scene " prefix, so
	/// "scene MenuScene" becomes "MenuScene".
	/// </summary>
	static string[] Scenes(Play play) => play.lines.Where(l => l.StartsWith("scene ")).Select(l => l[6..]).ToArray();

	[Fact]
	public void MenuOpensSignedInAndEscapeQuits() {
		var play = new Play("wait 0");
		Assert.Contains("analytics Inicio", play.lines);
		Assert.NotNull(PlayGamesPlatform.Instance);
		Assert.True(Social.localUser.authenticated);
		play.Do("key Escape");
		Assert.Equal("quit", play.lines.Last());
		Assert.True(Engine.quit);
	}

	[Fact]
	public void MusicTurnedOffStaysOffWhenTheMenuOpensAgainAndAfterARestart() {
		var play = new Play("click SetMusicController SetMusic true", "click MenuSceneClicks goTo SaladaScene", "wait 0.1", "key Escape", "wait 0");
		// [^4] is the fourth line from the end and [^1] the last, so the menu scene must load and
		// music off must be the final line printed.
		Assert.Equal(("scene MenuScene", "music off"), (play.lines[^4], play.lines[^1]));
		Assert.Equal((false, null, true), (Global.enable_music, Find("btnMusicOn"), Find("btnMusicOff").activeSelf));
		// The static flag is set back to true and the second Play keeps prefs, so for music to be
		// off in that run, the setting has to come from the stored PlayerPrefs.
		Global.enable_music = true;
		play = new Play(true, "wait 0", Macri, "wait 0.1", "hit ciudadano");
		Assert.Contains("music off", play.lines);
		Assert.DoesNotContain(play.lines, l => l.StartsWith("sound") || l == "music on");
	}

	[Fact]
	public void ChoosingACandidateRunsThroughLoadingWithTheirRunnerAndImage() {
		var play = new Play("click MenuSceneClicks loadGame Massa", "wait 0.1");
		Assert.Equal(new[] { "MenuScene", "LoadingScene", "GameScene" }, Scenes(play));
		Assert.Equal("Massa", Find("Player").GetComponent<Animator>().state);
		Assert.NotNull(Find("imgMassa"));
		Assert.Null(Find("imgMacri"));
		Assert.Null(Find("imgScioli"));
	}

	[Fact]
	public void LevelIsLaidOutAndPaced() {
		var play = new Play(Macri, "wait 0.1");
		// Spawned objects end in "(Clone)", seven characters, which [..^7] removes. Sorting by x
		// gives the patterns in the order the runner meets them.
		var patterns = Engine.Objects.Where(o => o.name.StartsWith("patron")).OrderBy(o => o.transform.position.x).Select(o => o.name[..^7]).ToArray();
		Assert.Equal(150, patterns.Length);
		Assert.Equal(("patronSolo", "patronUrnas", "patronBoss", "patronTrapito"), (patterns[0], patterns[11], patterns[13], patterns[35]));
		// The tuples compare element by element: one citizen and one coin for each patron1, two
		// bosses and one urn.
		Assert.Equal((Count("patron1"), Count("patron1"), 2, 1), (Count("ciudadano"), Count("moneda"), Count("boss"), Count("urna")));
		var background = Find("background").GetComponent<Renderer>().material;
		float offset = background.mainTextureOffset.x;
		play.Jumping(1);
		// After about one second of play, speed is 660 and the score text still reads 0, since
		// Jumping only taps and collects nothing on purpose.
		Assert.Equal((660, "0"), (Global._GameSpeed, Text("txtCitizens")));
		play.Jumping(6);
		Assert.Equal(760, Global._GameSpeed);
		// After about seven seconds the speed has risen to 760 and the distance is 60 to 62.
		Assert.InRange(Global._userDistance, 60, 62);
		play.Jumping(4);
		Assert.Contains(Text("fraseFrase").Trim('"'), GameSceneController.frases);
		play.Jumping(4);
		Assert.Null(Find("contenedorFrase"));
		Assert.NotEqual(offset, background.mainTextureOffset.x);
	}

	[Fact]
	public void TapAndTouchJumpOnceMoreInTheAirThenNotUntilLanding() {
		var play = new Play(Macri, "wait 0.1", "tap");
		var body = Find("Player").GetComponent<Rigidbody2D>();
		float camera = Find("Main Camera").transform.position.x;
		// A tap sets vertical speed to exactly 12. The touch in the air resets it to 12 again, but
		// the third press does not, so gravity keeps it below 11 until the runner lands.
		Assert.Equal(12, body.velocity.y);
		play.Do("wait 0.1", "touch");
		Assert.Equal(12, body.velocity.y);
		play.Do("wait 0.1", "tap");
		Assert.True(body.velocity.y < 11);
		play.Do("wait 2.6", "tap");
		Assert.Equal(12, body.velocity.y);
		Assert.True(Find("Main Camera").transform.position.x > camera + 7);
	}

	[Fact]
	public void CitizensRaiseScoreAndCrowdCoinsRaiseMoney() {
		var play = new Play(Scioli, "wait 0.1", "hit ciudadano", "hit moneda", "wait 1.1");
		var crowd = Find("txtHordaPlayer").GetComponent<TextMesh>();
		Assert.Equal(("1", "1", "x1", 40), (Text("txtCitizens"), Text("txtCoins"), crowd.text, crowd.fontSize));
		Assert.Contains("sound fxConvertir", play.lines);
		Assert.Contains("sound fxAgarrar", play.lines);
		Assert.True(Find("politicoHudScioli").GetComponent<Animation>().isPlaying);
		Assert.True(Find("monedaHud").GetComponent<Animation>().isPlaying);
		for (int i = 0; i < 9; i++) play.Do("hit ciudadano");
		play.Do("wait 0.1");
		// With ten citizens the crowd label reads x10 and its font shrinks from 40 to 25.
		Assert.Equal(("x10", 25), (crowd.text, crowd.fontSize));
	}

	[Fact]
	public void HazardsCostTheCrowdAndGoOffScreen() {
		var play = new Play(Macri, "wait 0.1", "hit ciudadano", "hit ciudadano", "hit patron2");
		Assert.Equal(3, Count("auto"));
		play.Do("hit choque");
		Assert.Equal((1, 1, 2), (Global._horde, Count("explosion"), Count("auto")));
		Assert.Contains("sound fxChoque", play.lines);
		play.Do("hit trapito", "wait 0.15");
		// SkipWhile finds the music off line, and ElementAt(1) is the line right after it.
		Assert.Equal("sound cumbia", play.lines.SkipWhile(l => l != "music off").ElementAt(1));
		Assert.False(Find("trapito(Clone)").GetComponent<Renderer>().enabled);
		var flyer = Engine.Objects.First(o => o.name is "lilita(Clone)" or "avion(Clone)").transform;
		float x = flyer.position.x;
		play.Jumping(25);
		Assert.Equal(0, Count("trapito"));
		Assert.True(flyer.position.x < x - 5);
		// This plane is built by hand rather than spawned. With deltaTime raised to 0.1, one
		// second of waiting moves it to about x = -2, compared to one decimal place. deltaTime is
		// static, so it is set back to 0.02 to keep later steps at their usual pace.
		var avion = new GameObject("avion").AddComponent<AvionController>().transform;
		Time.deltaTime = 0.1f;
		play.Do("wait 1");
		Time.deltaTime = 0.02f;
		Assert.Equal(-2, avion.position.x, 1);
		Assert.DoesNotContain(Engine.Objects, o => o.name == "ciudadano(Clone)" && o.transform.position.x < Find("Main Camera").transform.position.x - 9);
		// Up to ten patron3 hits, stopping once a kirchner appears; the outcome depends on the
		// seeded Random.
		for (int i = 0; i < 10 && Count("kirchner") == 0; i++) play.Do("hit patron3");
		play.Do("hit kirchner", "hit kirchner");
		Assert.Equal(0, Global._horde);
	}

	[Fact]
	public void UrnShowsTheFireButtonItsBallotDestroysABossAndAnOddBossHidesIt() {
		var play = new Play(Macri, "wait 0.1", "click btnUrnaController fireBoleta");
		// Clicking a hidden button prints a refusal line instead of firing.
		Assert.Equal(("refused: btnUrna is hidden", 0), (play.lines.Last(), Count("boleta")));
		play.Do("hit urna", "click btnUrnaController fireBoleta");
		Assert.Equal(1, Count("boleta"));
		play.Do("wait 0.3");
		Assert.Equal(0, Count("boleta"));
		play.Do("click btnUrnaController fireBoleta", "hit boss boleta");
		// A ballot that hits a boss destroys both, leaving one explosion, and the fire button
		// stays at scale 1.
		Assert.Equal((1, 0, 1, 1f), (Count("boss"), Count("boleta"), Count("explosion"), Find("btnUrna").transform.localScale.x));
		play.Do("hit ciudadano", "hit ciudadano", "hit boss");
		// With two citizens, touching a boss costs the crowd one and removes the boss, and the
		// fire button's scale drops to 0, while the run goes on in GameScene.
		Assert.Equal((0, 1, 0f), (Count("boss"), Global._horde, Find("btnUrna").transform.localScale.x));
		Assert.Equal("GameScene", Engine.sceneName);
	}

	[Theory]
	[InlineData("wait 5")]
	[InlineData("key Escape")]
	[InlineData("hit patron2", "hit choque")]
	[InlineData("hit ciudadano", "hit boss")]
	[InlineData]
	public void RunEndsOnAFallEscapeNegativeCrowdWeakBossOrTrailingTheCamera(params string[] commands) {
		var play = new Play();
		// Random is reseeded to 2 after the constructor's seed of 7 so that this layout is used.
		// An empty command list instead plays for 30 seconds without tapping for walls, leaving
		// the runner behind the camera.
		Random.InitState(2);
		play.Do(Macri, "wait 0.1").Do(commands);
		if (commands.Length == 0) play.Jumping(30, overWalls: false);
		play.Do("wait 0.1");
		// Only the last two scenes are checked: every ending goes through LoadingScene to
		// GameOverScene.
		Assert.Equal(new[] { "LoadingScene", "GameOverScene" }, Scenes(play)[^2..]);
	}

	[Fact]
	public void GameOverShowsAdScoreBestCandidateAndStoresCoins() {
		var play = new Play(Scioli, "wait 0.1", "hit ciudadano", "hit ciudadano", "hit moneda", "key Escape", "wait 0.1");
		Assert.Contains("interstitial YOUR_ADMOB_INTERSTITIAL_UNIT_ID", play.lines);
		Assert.Contains("score 2 to YOUR_LEADERBOARD_ID", play.lines);
		// Two citizens make the score and the best score, and the one coin collected is stored
		// under monedasAcumuladas.
		Assert.Equal(("2", "2", 1), (Text("txtScore"), Text("txtBestScore"), PlayerPrefs.GetInt("monedasAcumuladas")));
		Assert.NotNull(Find("imgScioli"));
		Assert.Null(Find("imgMassa"));
		play.Do("key Escape", "click MenuSceneClicks goTo SaladaScene", "wait 0.1", "key Escape");
		Assert.Equal(new[] { "GameOverScene", "MenuScene", "LoadingScene", "SaladaScene", "MenuScene" }, Scenes(play)[^5..]);
	}

	[Fact]
	public void RankingShowsTheServersTotalsAfterARunPostsItsScore() {
		var play = new Play("click MenuSceneClicks loadGame Massa", "wait 0.1", "hit ciudadano", "hit ciudadano", "key Escape", "wait 0.1",
			"key Escape", "click MenuSceneClicks goTo RankingScene", "wait 0.1");
		Assert.Equal("2 votos", Text("txtMassa"));
		play.Do("click RankingSceneClicks volverHome", "wait 0.1", "click MenuSceneClicks rankingGooglePlay");
		// The leaderboard call is checked as the second-to-last printed line.
		Assert.Equal(("MenuScene", "leaderboard LEADERBOARD_ID_PLACEHOLDER"), (Engine.sceneName, play.lines[^2]));
	}

	[Fact]
	public void RankingLabelsKeepTheirTextWhenTheServerCantBeReached() {
		var play = new Play();
		// The server URL is pointed at port 1 on loopback, where no connection is expected to
		// succeed, so the labels must keep their "- votos" text.
		Global.callUrl = "http://127.0.0.1:1/call.php";
		play.Do("click MenuSceneClicks goTo RankingScene", "wait 0.1");
		Assert.Equal(("RankingScene", "- votos", "- votos", "- votos"), (Engine.sceneName, Text("txtScioli"), Text("txtMacri"), Text("txtMassa")));
	}

	[Fact]
	public void ShareLinksCarryTheScoreAndCandidateOfTheRunShared() {
		var play = new Play(Macri, "wait 0.1", "hit ciudadano", "key Escape", "wait 0.1", "click GameOverClicks compartirFacebook", "key Escape",
			Scioli, "wait 0.1", "hit ciudadano", "hit ciudadano", "hit ciudadano", "key Escape", "wait 0.1",
			"click GameOverClicks compartirFacebook", "click GameOverClicks compartirTwitter", "click GameOverClicks compartirWhatsApp");
		var links = play.lines.Where(l => l.StartsWith("open ")).ToArray();
		Assert.Equal(4, links.Length);
		// links[0] comes from the earlier Macri run. The other three must carry Scioli's three
		// votes, with é written raw or percent-encoded and spaces written as %20 or +.
		Assert.All(links[1..], link => Assert.Matches(@"Junt(é|%C3%A9)(%20|\+)3(%20|\+)votos(%20|\+)para(%20|\+)Scioli", link));
		Assert.StartsWith("open https://www.facebook.com/dialog/feed?", links[1]);
		Assert.StartsWith("open http://twitter.com/intent/tweet?text=", links[2]);
		Assert.StartsWith("open whatsapp://send?text=", links[3]);
	}

	[Fact]
	public void SaladaOpensFromTheMenuAndGoesBackByButtonOrEscape() {
		var play = new Play("click MenuSceneClicks goTo SaladaScene", "wait 0.1", "click SaladaSceneClicks volverHome", "wait 0.1",
			"click MenuSceneClicks goTo SaladaScene", "wait 0.1", "key Escape");
		Assert.Equal(new[] { "MenuScene", "LoadingScene", "SaladaScene", "LoadingScene", "MenuScene", "LoadingScene", "SaladaScene", "MenuScene" }, Scenes(play));
	}

	[Fact]
	public void BestScoreIsKeptOnlyWhenBeaten() {
		new Play(Macri, "wait 0.1", "hit ciudadano", "hit ciudadano", "key Escape", "wait 0.1", "key Escape",
			Macri, "wait 0.1", "hit ciudadano", "key Escape", "wait 0.1");
		// The second run scores lower, so the best score stays at the first run's 2; Text reads
		// the shared scene objects without needing the Play.
		Assert.Equal(("1", "2"), (Text("txtScore"), Text("txtBestScore")));
	}

	[Theory]
	[InlineData("Macri")]
	[InlineData("Scioli")]
	[InlineData("Massa")]
	public void BossesNeverWearThePlayersCandidate(string skin) {
		new Play("click MenuSceneClicks loadGame " + skin, "wait 0.1");
		var faces = Engine.Objects.Where(o => o.name == "boss(Clone)").Select(o => o.GetComponent<Animator>().state).ToArray();
		// Two bosses with different faces, and neither face is the player's candidate with "Boss"
		// added.
		Assert.Equal(2, faces.Distinct().Count());
		Assert.DoesNotContain(skin + "Boss", faces);
	}

	[Fact]
	public void KirchnerComesOnlyPastDistance100AndASecondRunStartsFrom0() {
		// The first run passes distance 100 in about 11 seconds; escape twice goes back to the
		// menu before a second run starts.
		var play = new Play(Macri, "wait 0.1").Jumping(11).Do("key Escape", "wait 0.1", "key Escape", Macri, "wait 0.1");
		// Ten patron3 hits at the start of the second run bring no kirchner, since distance has
		// started again from 0.
		for (int i = 0; i < 10; i++) play.Do("hit patron3");
		Assert.Equal(0, Count("kirchner"));
		play.Do("wait 0.9");
		Assert.Equal(660, Global._GameSpeed);
		// After 0.9 seconds the speed is back to 660 and the distance is only 1 to 2.
		Assert.InRange(Global._userDistance, 1, 2);
	}
}
