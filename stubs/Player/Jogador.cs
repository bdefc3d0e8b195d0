// Stand-in for the Unity player (not the real one): loads a scene, runs the frames and turns typed commands into
// touches, keys and keyboard text. What the game prints goes to the output as it happens.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Jogador
{
	static Vector3 centro { get { return new Vector3(Screen.width / 2f, Screen.height / 2f, 0); } }
	static readonly HashSet<string> teclasPresas = new HashSet<string>();

	// Runs the scene with the commands of the reader, one a line, until quit or the end of the input.
	public static void Executa(string cena, TextReader entrada)
	{
		string tela = Environment.GetEnvironmentVariable("PIGMENTS_SCREEN");
		if (!string.IsNullOrEmpty(tela))
		{
			string[] wh = tela.Split('x');
			// Unity's Screen.width and Screen.height are read-only, but here PIGMENTS_SCREEN,
			// given as width x height such as 720x1280, sets them.
			Screen.width = int.Parse(wh[0]);
			Screen.height = int.Parse(wh[1]);
		}
		Application.targetFrameRate = -1;
		Motor.tempo = 0;
		Motor.quadro = 0;
		Motor.saiu = false;
		Motor.construtorDeCena = Cenas.Constroi;
		PlayerPrefs.Carrega();
		MobileNative.alertaAberto = null;
		TouchScreenKeyboard.aberto = null;
		teclasPresas.Clear();
		Dedo(false, centro, null);
		Motor.CarregaCena(cena);
		Quadros(1);
		string linha;
		while (!Motor.saiu && (linha = entrada.ReadLine()) != null)
		{
			linha = linha.Trim();
			if (linha == "" || linha.StartsWith("#")) continue;
			if (linha == "quit") break;
			try { Comando(linha); }
			catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
			{
				Console.Out.WriteLine("Player: cannot run '" + linha + "': " + e.Message);
			}
		}
		if (Motor.saiu) Console.Out.WriteLine("Player: the game quit.");
		PlayerPrefs.Save();
	}

	static void Comando(string linha)
	{
		string[] p = linha.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (p[0])
		{
			case "tap": Toque(p); break;
			case "swipe": Desliza(p[1], p.Length > 2 ? int.Parse(p[2]) : 1); break;
			case "drag": Arrasta(p); break;
			case "doubletap":
				Clique(centro, null, 0);
				Clique(centro, null, 0.5);
				break;
			case "hold":
				Dedo(true, centro, null);
				Espera(Numero(p[1]));
				Dedo(false, centro, null);
				Quadros(1);
				Espera(0.5);
				break;
			case "key":
				if (p[1] == "escape")
				{
					Input.teclasDesceram.Add(KeyCode.Escape);
					Quadros(1);
					Espera(0.5);
				}
				else if (p[1] == "m" || p[1] == "z" || p[1] == "d") teclasPresas.Add(p[1]);
				else throw new ArgumentException("no key " + p[1]);
				break;
			case "wait": Espera(Numero(p[1])); break;
			case "type":
				if (TouchScreenKeyboard.aberto == null) throw new ArgumentException("no keyboard is open");
				// On a device the text arrives from the on-screen keyboard as it is typed. Here
				// everything after "type " becomes the text at once, and the keyboard is marked
				// done and closed.
				TouchScreenKeyboard.aberto.text = linha.Length > 5 ? linha.Substring(5) : "";
				TouchScreenKeyboard.aberto.done = true;
				TouchScreenKeyboard.aberto = null;
				Quadros(1);
				Espera(0.5);
				break;
			case "alert":
				if (MobileNative.alertaAberto == null) throw new ArgumentException("no alert is open");
				Action botao = MobileNative.alertaAberto[int.Parse(p[1]) - 1];
				MobileNative.alertaAberto = null;
				try { botao(); }
				catch (Exception e) { Motor.Erro(e); }
				Quadros(1);
				break;
			case "show":
				for (int i = 1; i < p.Length; i++) Mostra(p[i]);
				break;
			case "scene":
				Application.LoadLevel(p[1]);
				Quadros(1);
				break;
			default: throw new ArgumentException("unknown command");
		}
	}

	static double Numero(string s) { return double.Parse(s, CultureInfo.InvariantCulture); }

	static void Dedo(bool pressionado, Vector3 posicao, GameObject sob, int toques = 1)
	{
		Input.botao = pressionado;
		Input.posicao = posicao;
		Input.sobODedo = sob;
		Input.toques = toques;
		Input.teclasSeguradas.Clear();
		Input.teclasSeguradas.UnionWith(teclasPresas);
	}

	static void Quadros(int n)
	{
		for (int i = 0; i < n && !Motor.saiu; i++) Motor.Quadro();
	}

	static void Espera(double segundos)
	{
		double fim = Motor.tempo + segundos - 1e-6;
		while (Motor.tempo < fim && !Motor.saiu) Motor.Quadro();
	}

	// Finger down, up two frames later, then the wait.
	static void Clique(Vector3 posicao, GameObject sob, double depois)
	{
		Dedo(true, posicao, sob);
		Quadros(2);
		Dedo(false, posicao, sob);
		Quadros(1);
		Espera(depois);
		Dedo(false, posicao, null);
	}

	static void Toque(string[] p)
	{
		GameObject sob = null;
		Vector3 posicao = centro;
		foreach (string a in new ArraySegment<string>(p, 1, p.Length - 1))
		{
			if (a.Contains(','))
			{
				string[] xy = a.Split(',');
				posicao = new Vector3((float)Numero(xy[0]), (float)Numero(xy[1]), 0);
			}
			else
			{
				sob = GameObject.Find(a);
				if (!sob) throw new ArgumentException("no object named " + a);
			}
		}
		Clique(posicao, sob, 0.5);
		teclasPresas.Clear();
	}

	static void Desliza(string direcao, int dedos)
	{
		Vector3 passo;
		switch (direcao)
		{
			case "left": passo = new Vector3(-200, 0, 0); break;
			case "right": passo = new Vector3(200, 0, 0); break;
			case "up": passo = new Vector3(0, 200, 0); break;
			case "down": passo = new Vector3(0, -200, 0); break;
			default: throw new ArgumentException("no direction " + direcao);
		}
		Dedo(true, centro, null, dedos);
		Quadros(1);
		int n = (int)Math.Ceiling(0.2 / Time.deltaTime);
		for (int i = 1; i <= n; i++)
		{
			Dedo(true, centro + passo * ((float)i / n), null, dedos);
			Quadros(1);
		}
		Dedo(false, centro + passo, null, dedos);
		Quadros(1);
		teclasPresas.Clear();
		Dedo(false, centro + passo, null);
	}

	static GameObject Pingo(string indice)
	{
		int i = int.Parse(indice);
		foreach (GameObject go in GameObject.FindGameObjectsWithTag("Pingo"))
			if (go.name == "Cor(Clone)" && go.GetComponent(typeof(CorScript)) is CorScript c && c.indice == i) return go;
		throw new ArgumentException("no drop " + indice);
	}

	static Vector3 NaTela(GameObject go)
	{
		return Camera.main.WorldToScreenPoint(go.transform.position);
	}

	// Finger down on the first drop, over each of the others, then up.
	static void Arrasta(string[] p)
	{
		GameObject sob = Pingo(p[1]);
		Dedo(true, NaTela(sob), sob);
		Quadros(2);
		for (int i = 2; i < p.Length; i++)
		{
			sob = Pingo(p[i]);
			Dedo(true, NaTela(sob), sob);
			Quadros(3);
		}
		Dedo(false, NaTela(sob), sob);
		Quadros(1);
		Espera(0.5);
		Dedo(false, Input.posicao, null);
	}

	static void Mostra(string nome)
	{
		if (nome == "drops")
		{
			// The board, one line a row of six, in drag's order: each drop's colour, or '.' where none is.
			for (int linha = 0; linha < 6; linha++)
			{
				string cores = "";
				for (int i = linha * 6 + 1; i <= linha * 6 + 6; i++)
				{
					try { cores += ((CorScript)Pingo(i.ToString()).GetComponent(typeof(CorScript))).cor; }
					catch (ArgumentException) { cores += "."; }
				}
				Console.Out.WriteLine("drops " + cores);
			}
			return;
		}
		GameObject go = GameObject.Find(nome);
		if (!go)
		{
			Console.Out.WriteLine(nome + ": no such object");
			return;
		}
		TextMesh t = (TextMesh)go.GetComponent(typeof(TextMesh));
		Renderer r = go.renderer;
		bool visivel = r && r.enabled && r.material != null && r.material.color.a > 0;
		string texto = t ? "\"" + t.text.Replace("\n", "\\n").Replace("\r", "") + "\"" : "(no text)";
		string fonte = t && t.font ? " (" + t.font.name + ")" : "";
		Console.Out.WriteLine(nome + " " + texto + " " + (visivel ? "shown" : "hidden") + fonte);
	}
}
