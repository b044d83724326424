// Stand-in for the rest of the Unity API (UnityEngine) that the game's scripts call: math, time, input,
// plain 2D physics, sound, text, prefs, web requests and the sign-in service. Sounds, music and
// other things a player would see or hear print one line each through Engine.Print.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;

namespace UnityEngine {

public struct Vector2 {
	public float x, y;
	public Vector2(float x, float y) { this.x = x; this.y = y; }
	public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
}

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
}

public struct Quaternion {
	public static readonly Quaternion identity;
}

public struct LayerMask {
	public int value;
	public static implicit operator LayerMask(int value) => new LayerMask { value = value };
}

public static class Mathf {
	public static float Abs(float f) => Math.Abs(f);
}

public static class Time {
	public static float time;
	public static float deltaTime = 0.02f;
}

public static class Random {
	static System.Random random = new System.Random();
	public static void InitState(int seed) => random = new System.Random(seed);
	public static int Range(int min, int max) => max > min ? random.Next(min, max) : min;
	public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
}

public enum KeyCode { Escape }
public enum TouchPhase { Began }
public struct Touch { public TouchPhase phase; }

/// <summary>What the host sets for one frame: mouse button 0, a key, the touches that began.</summary>
public static class Input {
	public static bool mouseButton0;
	public static KeyCode? keyDown;
	public static Touch[] touches = new Touch[0];
	public static int touchCount => touches.Length;
	public static bool GetMouseButtonDown(int button) => button == 0 && mouseButton0;
	public static bool GetKeyDown(KeyCode key) => keyDown == key;
}

public class Rigidbody2D : Component {
	public Vector2 velocity;
	public float gravityScale = 1;
	public Vector2 position => transform.position;
}

/// <summary>A box collider; a solid one (not a trigger) on an object without a body stops bodies.</summary>
public class Collider2D : Component {
	public Vector2 size = new Vector2(1, 1);
	public bool isTrigger;
}

public static class Physics2D {
	internal static readonly HashSet<(int, int)> ignored = new();

	public static void IgnoreLayerCollision(int layer1, int layer2) {
		ignored.Add((layer1, layer2));
		ignored.Add((layer2, layer1));
	}

	public static Collider2D OverlapCircle(Vector2 point, float radius, LayerMask layerMask) =>
		Solids().FirstOrDefault(s => (layerMask.value & 1 << s.gameObject.layer) != 0
			&& Math.Abs(point.x - s.transform.position.x) <= s.size.x / 2 + radius
			&& Math.Abs(point.y - s.transform.position.y) <= s.size.y / 2 + radius);

	static IEnumerable<Collider2D> Solids() => Engine.Live<Collider2D>().Where(c => !c.isTrigger && c.GetComponent<Rigidbody2D>() == null);

	/// <summary>Gravity and velocity move each body; a solid box pushes a body's box out along the shallower axis.</summary>
	internal static void Step() {
		var solids = Solids().ToArray();
		foreach (var body in Engine.Live<Rigidbody2D>()) {
			body.velocity.y -= 9.81f * body.gravityScale * Time.deltaTime;
			Vector3 p = body.transform.position;
			p.x += body.velocity.x * Time.deltaTime;
			p.y += body.velocity.y * Time.deltaTime;
			var box = body.GetComponent<Collider2D>();
			foreach (var s in solids) {
				if (box == null || box.isTrigger || ignored.Contains((body.gameObject.layer, s.gameObject.layer))) continue;
				Vector3 q = s.transform.position;
				float dx = p.x - q.x, dy = p.y - q.y;
				float ox = (box.size.x + s.size.x) / 2 - Math.Abs(dx), oy = (box.size.y + s.size.y) / 2 - Math.Abs(dy);
				if (ox <= 0 || oy <= 0) continue;
				if (oy < ox) {
					p.y += Math.Sign(dy) * oy;
					if (body.velocity.y * dy < 0) body.velocity.y = 0;
				} else {
					p.x += Math.Sign(dx) * ox;
					if (body.velocity.x * dx < 0) body.velocity.x = 0;
				}
			}
			body.transform.position = p;
		}
	}
}

public class Camera : Component {
	public float orthographicSize = 5, aspect = 16f / 9;
}

public class Animator : Component {
	public string state;
	public float speed = 1;
	Dictionary<string, object> parameters;
	public void Play(string stateName) => state = stateName;
	public void SetBool(string name, bool value) => (parameters ??= new())[name] = value;
	public void SetFloat(string name, float value) => (parameters ??= new())[name] = value;
}

public class Animation : Component {
	public bool isPlaying;
	public void Play() => isPlaying = true;
}

public class AudioClip : Object { }

public class AudioSource : Component {
	public float volume = 1;
	public void Play() => Engine.Print("music on");
	public void Stop() => Engine.Print("music off");
	public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) => Engine.Print("sound " + clip.name);
}

public class Material {
	public Vector2 mainTextureOffset;
}

public class Renderer : Component {
	public bool enabled = true;
	public Material material = new Material();
	internal bool seen;
}

public class TextMesh : Component {
	public string text;
	public int fontSize;
}

public class WaitForSeconds {
	internal readonly float seconds;
	public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public static class Application {
	public static void LoadLevel(string name) => Engine.pending = name;
	public static void OpenURL(string url) => Engine.Print("open " + url);
	public static void Quit() {
		Engine.Print("quit");
		Engine.quit = true;
	}
}

public static class Debug {
	public static void Log(object message) => Engine.Print("log " + message);
}

/// <summary>Kept in the file at path (set by the host), or in memory while path is null.</summary>
public static class PlayerPrefs {
	public static string path;
	static Dictionary<string, int> prefs;

	static Dictionary<string, int> Prefs => prefs ??= path != null && File.Exists(path)
		? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
		: new Dictionary<string, int>();

	public static int GetInt(string key) => Prefs.TryGetValue(key, out int value) ? value : 0;

	public static void SetInt(string key, int value) {
		Prefs[key] = value;
		if (path != null) File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
	}

	public static void DeleteAll() => prefs = null;
}

/// <summary>A real HTTP GET, made in the constructor; yielding it resumes the next frame.</summary>
public class WWW {
	static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
	public string text, error;

	public WWW(string url) {
		try {
			var response = client.GetAsync(url).Result;
			text = response.Content.ReadAsStringAsync().Result;
			if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
		} catch (Exception e) {
			error = e.GetBaseException().Message;
		}
	}

	public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
}

/// <summary>A plain stand-in for the sign-in service: the local player signs in at once.</summary>
public static class Social {
	public static SocialPlatforms.LocalUser localUser = new SocialPlatforms.LocalUser();

	public static void ReportScore(long score, string board, Action<bool> callback) {
		Engine.Print($"score {score} to {board}");
		callback(true);
	}
}
}

namespace UnityEngine.SocialPlatforms {
public class LocalUser {
	public bool authenticated;

	public void Authenticate(Action<bool> callback) {
		authenticated = true;
		callback(true);
	}
}
}

namespace UnityEngine.UI {
public class Text : Component {
	public string text;
}
}
