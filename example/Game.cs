// The start: does Unity's part for the game's scripts and no more. It builds each scene's objects and
// prefabs in code (blank art, clips named after their fields), loads MenuScene, runs the frames and turns
// the commands typed on standard input into a player's taps, keys, button presses and contacts.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Game {
	const int PlayerLayer = 8, GroundLayer = 9;
	const float PatternY = 295.4506f, FloorY = -1.5f, RunnerY = -0.5f, StartX = 270;

	public static void Main(string[] args) {
		Global.callUrl = args.Length > 0 ? args[0] : "http://127.0.0.1:8080/call.php";
		PlayerPrefs.path = "playerprefs.txt";
		Start();
		for (string line; !Engine.quit && (line = Console.ReadLine()) != null;)
			if (line.Trim() != "") Run(line);
	}

	public static void Start() {
		Engine.scenes["MenuScene"] = MenuScene;
		Engine.scenes["LoadingScene"] = () => { };
		Engine.scenes["GameScene"] = GameScene;
		Engine.scenes["GameOverScene"] = GameOverScene;
		Engine.scenes["RankingScene"] = RankingScene;
		Engine.scenes["SaladaScene"] = SaladaScene;
		Engine.Start("MenuScene");
	}

	/// <summary>One command: wait S, tap, touch, key KEY, click TYPE METHOD [ARG], hit NAME [OTHER] or show.</summary>
	public static void Run(string command) {
		var words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words[0]) {
			case "wait":
				for (int i = 1; i < float.Parse(words[1], CultureInfo.InvariantCulture) / Time.deltaTime; i++) Engine.Frame();
				break;
			case "tap": Input.mouseButton0 = true; break;
			case "touch": Input.touches = new[] { new Touch { phase = TouchPhase.Began } }; break;
			case "key": Input.keyDown = Enum.Parse<KeyCode>(words[1]); break;
			case "click": Click(words); break;
			case "hit": Hit(words); break;
			case "show": Show(); return;
			default: Engine.Print("unknown command: " + command); return;
		}
		Engine.Frame();
	}

	static void Click(string[] words) {
		var target = Engine.Objects.SelectMany(o => o.GetComponents<Component>()).FirstOrDefault(c => c.GetType().Name == words[1]);
		var method = target?.GetType().GetMethod(words[2]);
		if (method == null) Engine.Print($"no button {words[1]} {words[2]} here");
		else if (target.transform.localScale.x == 0) Engine.Print($"refused: {target.gameObject.name} is hidden");
		else method.Invoke(target, words.Length < 4 ? null
			: new object[] { method.GetParameters()[0].ParameterType == typeof(bool) ? bool.Parse(words[3]) : words[3] });
	}

	/// <summary>A contact: each of the two objects gets OnTriggerEnter2D with the other's collider.</summary>
	static void Hit(string[] words) {
		var a = Nearest(words[1]);
		var b = words.Length > 2 ? Nearest(words[2]) : GameObject.FindWithTag("Player");
		if (a == null || b == null) {
			Engine.Print("nothing to hit");
			return;
		}
		Engine.SendMessage(a, "OnTriggerEnter2D", b.GetComponent<Collider2D>());
		Engine.SendMessage(b, "OnTriggerEnter2D", a.GetComponent<Collider2D>());
	}

	static GameObject Nearest(string name) {
		var player = GameObject.FindWithTag("Player");
		Vector3 from = player ? player.transform.position : new Vector3();
		return Engine.Objects.Where(o => o.name.StartsWith(name))
			.OrderBy(o => Math.Abs(o.transform.position.x - from.x) + Math.Abs(o.transform.position.y - from.y)).FirstOrDefault();
	}

	static void Show() {
		Engine.Print("scene " + Engine.sceneName);
		foreach (var o in Engine.Objects) {
			var text = o.GetComponent<Text>()?.text ?? o.GetComponent<TextMesh>()?.text;
			if (text != null) Engine.Print($"{o.name}: {text}");
			if (o.GetComponent<Animator>()?.state is string state) Engine.Print($"{o.name}: animator {state}");
			if (o.transform.localScale.x == 0) Engine.Print($"{o.name}: hidden");
			if (o.name.StartsWith("img")) Engine.Print($"{o.name}: shown");
		}
		Engine.Print("clones: " + string.Join(", ", Engine.Objects.Where(o => o.name.EndsWith("(Clone)"))
			.GroupBy(o => o.name[..^7]).Select(g => g.Key + " " + g.Count())));
	}

	static void MenuScene() {
		var cam = MainCamera("Main Camera", 0);
		var menu = Make("Menu");
		menu.AddComponent<MenuSceneController>().googleAnalytics = menu.AddComponent<GoogleAnalyticsV3>();
		menu.AddComponent<MenuSceneClicks>();
		var music = menu.AddComponent<SetMusicController>();
		music.btnMusicOn = Make("btnMusicOn");
		music.btnMusicOff = Make("btnMusicOff");
		music.btnMusicOff.SetActive(false);
		music.camMenuScene = cam;
	}

	static void GameScene() {
		var player = Make("Player", StartX, RunnerY);
		player.tag = "Player";
		player.layer = PlayerLayer;
		player.AddComponent<Rigidbody2D>();
		player.AddComponent<Animator>();
		Box(player, 1, false);
		var runner = player.AddComponent<PoliticoController>();
		runner.groundCheck = Make("groundCheck", 0, -0.5f, player).transform;
		runner.whatIsGround = 1 << GroundLayer;
		runner.fxSaltar = Clip("fxSaltar");

		var cam = MainCamera("Main Camera", StartX);
		cam.tag = "mainCamera";
		var follow = cam.AddComponent<Camera>();
		follow.player = follow.target = player.transform;
		var background = Make("background", 0, 0, cam);
		background.AddComponent<Renderer>();
		background.AddComponent<BackgroundScroll>();

		// The start platform ends where GameSceneController's first gap begins.
		var platform = Make("platform", 270.4f, FloorY);
		platform.layer = GroundLayer;
		Box(platform, 20.8f, false);

		Make("ObjectsInstances").AddComponent<ObjectsInstances>();
		foreach (var tag in new[] { "monedaHud", "politicoHudMassa", "politicoHudMacri", "politicoHudScioli" }) {
			var hud = Make(tag);
			hud.tag = tag;
			hud.AddComponent<Animation>();
		}

		var explosion = Sprite("explosion");
		explosion.AddComponent<DestroyObject>();
		Engine.Prefab(explosion);

		var boleta = Sprite("boleta", body: true);
		boleta.tag = "urnaBullet";
		boleta.GetComponent<Rigidbody2D>().gravityScale = 0;
		boleta.AddComponent<UrnaController>();
		var button = Make("btnUrna");
		button.tag = "btnUrna";
		var fire = button.AddComponent<btnUrnaController>();
		fire.Player = player;
		fire.Boleta = Engine.Prefab(boleta);

		var game = Make("GameSceneController").AddComponent<GameSceneController>();
		game.txtCitizens = Label("txtCitizens");
		game.txtCoins = Label("txtCoins");
		game.txtHordaPlayer = Make("txtHordaPlayer", 0, 1, player);
		game.txtHordaPlayer.AddComponent<TextMesh>();
		game.contenedorFrase = Make("contenedorFrase");
		game.fraseFrase = Label("fraseFrase", game.contenedorFrase);
		game.platform = platform;
		game.imgMassa = Make("imgMassa");
		game.imgMacri = Make("imgMacri");
		game.imgScioli = Make("imgScioli");
		game.cam = cam;

		var ciudadano = Sprite("ciudadano");
		ciudadano.AddComponent<CiudadanoController>().fxConvertir = Clip("fxConvertir");
		var moneda = Sprite("moneda");
		moneda.AddComponent<MonedaController>().fxAgarrar = Clip("fxAgarrar");
		var patron1 = Pattern("patron1", 23.5f);
		var citizens = patron1.AddComponent<Patron1Controller>();
		citizens.spawn1 = Spot(patron1, 12);
		citizens.objetos = new[] { Engine.Prefab(ciudadano) };
		var coins = patron1.AddComponent<CoinsSpawnController>();
		coins.spawns = new[] { Spot(patron1, 6).gameObject, Spot(patron1, 18).gameObject };
		coins.moneda = Engine.Prefab(moneda);
		game.patron1 = Engine.Prefab(patron1);

		var auto = Sprite("auto", solid: true, body: true);
		auto.AddComponent<AutoMovimientoController>();
		var choque = Make("choque", 0, 0, auto).AddComponent<AutoMovimientoCollider>();
		Box(choque.gameObject, 1, true);
		choque.auto = auto;
		choque.explosion = explosion;
		choque.fxChoque = Clip("fxChoque");
		var patron2 = Pattern("patron2", 47);
		patron2.AddComponent<Renderer>();
		var cars = patron2.AddComponent<Patron2Controller>();
		cars.spawnAutoStart1 = Spot(patron2, 25);
		cars.spawnAutoStart2 = Spot(patron2, 33);
		cars.spawnAutoStart3 = Spot(patron2, 41);
		cars.autos = new[] { Engine.Prefab(auto) };
		var wall = Make("pared", 8, RunnerY - PatternY, patron2);
		wall.layer = GroundLayer;
		Box(wall, 1, false);
		game.patron2 = Engine.Prefab(patron2);

		var kirchner = Sprite("kirchner", body: true);
		kirchner.AddComponent<KirchnerController>();
		var patron3 = Pattern("patron3", 2);
		var trigger = patron3.AddComponent<KirchnerTrigger>();
		trigger.spawnSalida = Spot(patron3, 1, -3).gameObject;
		trigger.kirchner = Engine.Prefab(kirchner);
		game.patron3 = Engine.Prefab(patron3);

		var lilita = Sprite("lilita", solid: true, body: true);
		lilita.AddComponent<LilitaController>();
		var avion = Sprite("avion");
		avion.AddComponent<AvionController>();
		var patron4 = Pattern("patron4", 23.5f);
		var flyers = patron4.AddComponent<Patron1Controller>();
		flyers.spawn1 = Spot(patron4, 12);
		flyers.objetos = new[] { Engine.Prefab(lilita), Engine.Prefab(avion) };
		game.patron4 = Engine.Prefab(patron4);

		var trapito = Sprite("trapito", solid: true, body: true);
		trapito.AddComponent<TrapitoController>().cumbia = Clip("cumbia");
		var patronTrapito = Pattern("patronTrapito", 23);
		var trapitos = patronTrapito.AddComponent<PatronTrapitoController>();
		trapitos.spawn1 = Spot(patronTrapito, 12);
		trapitos.trapito = Engine.Prefab(trapito);
		game.patronTrapito = Engine.Prefab(patronTrapito);

		game.patronSolo = Engine.Prefab(Pattern("patronSolo", 45));

		var boss = Sprite("boss");
		boss.tag = "boss";
		boss.AddComponent<Animator>();
		boss.AddComponent<BossController>().explosion = explosion;
		var patronBoss = Pattern("patronBoss", 23);
		var bosses = patronBoss.AddComponent<PatronBossController>();
		bosses.spawn = new[] { Spot(patronBoss, 8), Spot(patronBoss, 16) };
		bosses.boss = Engine.Prefab(boss);
		game.patronBoss = Engine.Prefab(patronBoss);

		var urna = Sprite("urna");
		urna.AddComponent<UrnaItemController>();
		var patronUrnas = Pattern("patronUrnas", 23);
		var urnas = patronUrnas.AddComponent<PatronUrnaController>();
		urnas.spawns = new[] { Spot(patronUrnas, 8).gameObject, Spot(patronUrnas, 16).gameObject };
		urnas.urna = Engine.Prefab(urna);
		game.patronUrnas = Engine.Prefab(patronUrnas);
	}

	static void GameOverScene() {
		var over = Make("GameOver");
		over.AddComponent<GameOverClicks>();
		var controller = over.AddComponent<GameOverController>();
		controller.txtScore = Label("txtScore");
		controller.txtBestScore = Label("txtBestScore");
		controller.imgMassa = Make("imgMassa");
		controller.imgMacri = Make("imgMacri");
		controller.imgScioli = Make("imgScioli");
		controller.cam = MainCamera("Main Camera", 0);
	}

	static void RankingScene() {
		var ranking = Make("Ranking");
		ranking.AddComponent<RankingSceneClicks>();
		var controller = ranking.AddComponent<RankingController>();
		controller.txtScioli = Label("txtScioli", text: "- votos");
		controller.txtMacri = Label("txtMacri", text: "- votos");
		controller.txtMassa = Label("txtMassa", text: "- votos");
		controller.cam = MainCamera("Main Camera", 0);
	}

	static void SaladaScene() {
		var salada = Make("Salada");
		salada.AddComponent<SaladaSceneController>();
		salada.AddComponent<SaladaSceneClicks>();
	}

	static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null) {
		var o = new GameObject(name);
		o.transform.parent = parent?.transform;
		o.transform.localPosition = new Vector3(x, y, 0);
		return o;
	}

	static GameObject MainCamera(string name, float x) {
		var cam = Make(name, x, Global._cameraY);
		cam.AddComponent<UnityEngine.Camera>();
		cam.AddComponent<AudioSource>();
		return cam;
	}

	static Text Label(string name, GameObject parent = null, string text = "") {
		var label = Make(name, 0, 0, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	static void Box(GameObject o, float width, bool trigger) {
		var box = o.AddComponent<Collider2D>();
		box.size = new Vector2(width, 1);
		box.isTrigger = trigger;
	}

	static AudioClip Clip(string name) => new AudioClip { name = name };

	/// <summary>A blank sprite with a box; solid ones rest on the ground.</summary>
	static GameObject Sprite(string name, bool solid = false, bool body = false) {
		var o = Make(name);
		o.AddComponent<Renderer>();
		Box(o, 1, !solid);
		if (body) o.AddComponent<Rigidbody2D>();
		return o;
	}

	/// <summary>A pattern whose solid ground is as wide as GameSceneController places it.</summary>
	static GameObject Pattern(string name, float width) {
		var pattern = Make(name);
		var ground = Make("ground", width / 2, FloorY - PatternY, pattern);
		ground.layer = GroundLayer;
		Box(ground, width, false);
		return pattern;
	}

	/// <summary>A spawn point in a pattern, at the runner's height unless told.</summary>
	static Transform Spot(GameObject pattern, float x, float y = RunnerY) => Make("spawn", x, y - PatternY, pattern).transform;
}
