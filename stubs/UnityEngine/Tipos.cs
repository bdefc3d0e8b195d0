// Stand-in for the Unity engine (not the real Unity): values, maths, time, input, screen, application, logging,
// PlayerPrefs and IMGUI, with only the members that the game's scripts call; and the UnityScript runtime helpers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static float Distance(Vector2 a, Vector2 b) { return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y)); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static float Distance(Vector3 a, Vector3 b) { Vector3 d = a - b; return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
	}

	public struct Quaternion
	{
		internal Vector3 euler;
		public static Quaternion Euler(float x, float y, float z) { return new Quaternion { euler = new Vector3(x, y, z) }; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1) { }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color red { get { return new Color(1, 0, 0, 1); } }
		public static Color green { get { return new Color(0, 1, 0, 1); } }
		public static Color blue { get { return new Color(0, 0, 1, 1); } }
		public static Color magenta { get { return new Color(1, 0, 1, 1); } }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f, 1); } }
		public static Color operator *(Color p, Color q) { return new Color(p.r * q.r, p.g * q.g, p.b * q.b, p.a * q.a); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Transform transform;
		public Vector3 point;
	}

	public static class Physics
	{
		// Hits the object the host says is under the finger when its collider is on, else the backdrop.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			GameObject alvo = Input.sobODedo;
			if (!(alvo && alvo.GetComponent(typeof(Collider)) is Collider c && c.enabled)) alvo = GameObject.Find("FundoPauseOver");
			if (!alvo) return false;
			hitInfo.transform = alvo.transform;
			// The ray is not used and the hit point is the object's position, unlike Unity, which
			// traces the ray and reports where it meets a collider.
			hitInfo.point = alvo.transform.position;
			return true;
		}
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Rad2Deg = 57.29578f;
		public static float Min(float a, float b) { return a < b ? a : b; }
		public static int Min(int a, int b) { return a < b ? a : b; }
		public static float Abs(float f) { return Math.Abs(f); }
		public static int Abs(int i) { return Math.Abs(i); }
		public static float Floor(float f) { return (float)Math.Floor(f); }
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
		public static float Cos(float f) { return (float)Math.Cos(f); }
		public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
		public static float Clamp(float v, float min, float max) { return v < min ? min : v > max ? max : v; }
		public static int Clamp(int v, int min, int max) { return v < min ? min : v > max ? max : v; }
		public static float Clamp01(float v) { return Clamp(v, 0, 1); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }

		public static float LerpAngle(float a, float b, float t)
		{
			float d = (b - a) % 360;
			if (d > 180) d -= 360;
			if (d < -180) d += 360;
			return a + d * Clamp01(t);
		}

		public static float SmoothStep(float from, float to, float t)
		{
			t = Clamp01(t);
			t = -2f * t * t * t + 3f * t * t;
			return to * t + from * (1f - t);
		}

		static int[] permutacao;

		// Improved gradient noise in [0, 1]: the same inputs always give the same value.
		public static float PerlinNoise(float x, float y)
		{
			if (permutacao == null)
			{
				int[] p = new int[256];
				for (int i = 0; i < 256; i++) p[i] = i;
				uint s = 2463534242;
				for (int i = 255; i > 0; i--) { s ^= s << 13; s ^= s >> 17; s ^= s << 5; int j = (int)(s % (uint)(i + 1)); int t = p[i]; p[i] = p[j]; p[j] = t; }
				permutacao = new int[512];
				for (int i = 0; i < 512; i++) permutacao[i] = p[i & 255];
			}
			int xi = (int)Math.Floor(x) & 255, yi = (int)Math.Floor(y) & 255;
			float xf = x - (float)Math.Floor(x), yf = y - (float)Math.Floor(y);
			float u = Suave(xf), v = Suave(yf);
			int[] P = permutacao;
			int aa = P[P[xi] + yi], ab = P[P[xi] + yi + 1], ba = P[P[xi + 1] + yi], bb = P[P[xi + 1] + yi + 1];
			float x1 = Lerp2(Gradiente(aa, xf, yf), Gradiente(ba, xf - 1, yf), u);
			float x2 = Lerp2(Gradiente(ab, xf, yf - 1), Gradiente(bb, xf - 1, yf - 1), u);
			return Clamp01((Lerp2(x1, x2, v) + 1) / 2);
		}

		static float Suave(float t) { return t * t * t * (t * (t * 6 - 15) + 10); }
		static float Lerp2(float a, float b, float t) { return a + (b - a) * t; }

		static float Gradiente(int h, float x, float y)
		{
			switch (h & 7)
			{
				case 0: return x + y;
				case 1: return -x + y;
				case 2: return x - y;
				case 3: return -x - y;
				case 4: return x;
				case 5: return -x;
				case 6: return y;
				default: return -y;
			}
		}
	}

	public static class Random
	{
		static System.Random gerador = new System.Random();
		public static int Range(int min, int max) { return min >= max ? min : gerador.Next(min, max); }
		/// <summary>
		/// NextDouble stays below 1, so this and value never return their upper end, while Unity's
		/// float Range and value can.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)gerador.NextDouble() * (max - min); }
		public static float value { get { return (float)gerador.NextDouble(); } }
	}

	public static class Time
	{
		public static float time { get { return (float)Motor.tempo; } }
		public static float deltaTime { get { return Motor.passo; } }
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 720 by 1280 unless the host sets them, not the real window size as in Unity.
		/// </summary>
		public static int width { get; internal set; } = 720;
		public static int height { get; internal set; } = 1280;
	}

	public enum RuntimePlatform { LinuxPlayer }

	public static class Application
	{
		public static int targetFrameRate = -1;
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static void LoadLevel(string name) { Motor.cenaPedida = name; }
		public static void Quit() { Motor.saiu = true; }
		/// <summary>
		/// Only logs the address, unlike Unity, which opens it.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Escreve(message == null ? "Null" : message.ToString()); }
		// In a built player Debug.Break does nothing.
		public static void Break() { }
		internal static void Escreve(string linha) { Console.Out.WriteLine(linha); }
	}

	public enum KeyCode { None = 0, Escape = 27, Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9 }

	public static class Input
	{
		internal static bool botao, botaoAntes;
		internal static Vector3 posicao;
		internal static int toques = 1;
		internal static GameObject sobODedo;
		internal static HashSet<KeyCode> teclasDesceram = new HashSet<KeyCode>();
		internal static HashSet<string> teclasSeguradas = new HashSet<string>();

		/// <summary>
		/// Only button 0 is tracked; any other button always reads as up, unlike Unity.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && botao && !botaoAntes; }
		public static bool GetMouseButton(int button) { return button == 0 && botao; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !botao && botaoAntes; }
		public static Vector3 mousePosition { get { return posicao; } }
		public static int touchCount { get { return botao ? toques : 0; } }
		public static bool GetKey(string name) { return teclasSeguradas.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { return teclasDesceram.Contains(key); }

		internal static void FimDoQuadro()
		{
			botaoAntes = botao;
			teclasDesceram.Clear();
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> inteiros;
		static Dictionary<string, string> textos;

		// The file that the setting PIGMENTS_PLAYERPREFS names, else one under the user's home.
		static string Arquivo
		{
			get
			{
				string arquivo = Environment.GetEnvironmentVariable("PIGMENTS_PLAYERPREFS");
				if (string.IsNullOrEmpty(arquivo)) arquivo = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".pigments", "playerprefs.json");
				return arquivo;
			}
		}

		internal static void Carrega()
		{
			inteiros = new Dictionary<string, int>();
			textos = new Dictionary<string, string>();
			if (!File.Exists(Arquivo)) return;
			using JsonDocument doc = JsonDocument.Parse(File.ReadAllText(Arquivo));
			foreach (JsonProperty p in doc.RootElement.GetProperty("int").EnumerateObject()) inteiros[p.Name] = p.Value.GetInt32();
			foreach (JsonProperty p in doc.RootElement.GetProperty("string").EnumerateObject()) textos[p.Name] = p.Value.GetString();
		}

		static void Garante() { if (inteiros == null) Carrega(); }

		public static bool HasKey(string key) { Garante(); return inteiros.ContainsKey(key) || textos.ContainsKey(key); }
		public static int GetInt(string key) { Garante(); return inteiros.TryGetValue(key, out int v) ? v : 0; }
		public static string GetString(string key) { Garante(); return textos.TryGetValue(key, out string v) ? v : ""; }
		public static void SetInt(string key, int value) { Garante(); textos.Remove(key); inteiros[key] = value; }
		public static void SetString(string key, string value) { Garante(); inteiros.Remove(key); textos[key] = value; }
		public static void DeleteAll() { Garante(); inteiros.Clear(); textos.Clear(); }

		public static void Save()
		{
			Garante();
			string pasta = Path.GetDirectoryName(Path.GetFullPath(Arquivo));
			Directory.CreateDirectory(pasta);
			File.WriteAllText(Arquivo, JsonSerializer.Serialize(new Dictionary<string, object> { { "int", inteiros }, { "string", textos } }));
		}
	}

	[Serializable]
	public class GUIStyleState
	{
		public Color textColor;
	}

	[Serializable]
	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public int fontSize;
	}

	public static class GUI
	{
		public static Color color = Color.white;
		public static int depth;

		// True in the frame the host's click (finger up) falls in the rect; GUI y runs down from the top.
		public static bool Button(Rect position, string text)
		{
			// Only the release is checked, so a press that began elsewhere and ends inside still
			// counts, unlike Unity, where the press must start on the button too; with height
			// 1280, a click at mouse y 1200 tests GUI y 80.
			return Input.GetMouseButtonUp(0) && position.Contains(new Vector2(Input.posicao.x, Screen.height - Input.posicao.y));
		}

		// Draws nothing: there is no renderer here.
		public static void DrawTexture(Rect position, Texture image) { }
	}

	public enum TouchScreenKeyboardType { NamePhonePad }

	public class TouchScreenKeyboard
	{
		internal static TouchScreenKeyboard aberto;
		public string text;
		public bool done;

		/// <summary>
		/// Only the starting text is kept: no keyboard appears, the other arguments are ignored and
		/// done starts false.
		/// </summary>
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure, bool alert, string textPlaceholder)
		{
			aberto = new TouchScreenKeyboard { text = text ?? "" };
			return aberto;
		}
	}
}

namespace Boo.Lang.Runtime
{
	// Stand-in for the UnityScript runtime's operator helper: string + anything.
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, string rhs) { return lhs + rhs; }
		public static string op_Addition(string lhs, object rhs) { return lhs + rhs; }
	}
}

namespace UnityScript.Lang
{
	// Stand-in for the UnityScript runtime's extension helpers.
	public static class Extensions
	{
		public static int get_length(string s) { return s.Length; }
	}
}
