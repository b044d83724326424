// Test helper: starts the game through example/ and plays typed commands, keeping what it prints.
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Play {
	/// <summary>The server stand-in, started once for all tests on a free port of this machine.</summary>
	public static readonly string server = StartServer();
	public readonly List<string> lines = new();

	public Play(params string[] commands) : this(false, commands) { }

	public Play(bool keepPrefs, params string[] commands) {
		Global.callUrl = server;
		if (!keepPrefs) PlayerPrefs.DeleteAll();
		UnityEngine.Random.InitState(7);
		Engine.Print = lines.Add;
		Game.Start();
		Do(commands);
	}

	public Play Do(params string[] commands) {
		foreach (var command in commands) Game.Run(command);
		return this;
	}

	/// <summary>Plays the run for some seconds, tapping as a player would before each gap (and wall) and when falling into one.</summary>
	public Play Jumping(float seconds, bool overWalls = true) {
		for (float t = 0; t < seconds && Find("Player"); t += Time.deltaTime) {
			var body = Find("Player").GetComponent<Rigidbody2D>();
			bool gapAhead = !Physics2D.OverlapCircle(new Vector2(body.position.x + 1.5f, -1.2f), 0.1f, 1 << 9);
			bool wallAhead = overWalls && Physics2D.OverlapCircle(new Vector2(body.position.x + 1.5f, -0.5f), 0.1f, 1 << 9);
			bool falling = body.position.y < -0.6f && body.velocity.y < 0;
			Game.Run(gapAhead || wallAhead || falling ? "tap" : "wait 0");
		}
		return this;
	}

	public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name);

	public static int Count(string name) => Engine.Objects.Count(o => o.name == name + "(Clone)");

	public static string Text(string name) => Find(name).GetComponent<Text>().text;

	static string StartServer() {
		var free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		int port = ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		CallServer.Start(port);
		return $"http://127.0.0.1:{port}/call.php";
	}
}
