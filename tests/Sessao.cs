using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One player's machine: a PlayerPrefs file of its own, and the Player started on it as often as a test needs.
public sealed class Sessao : IDisposable
{
	readonly string arquivo = Path.Combine(Path.GetTempPath(), "pigments-" + Guid.NewGuid().ToString("N") + ".json");

	public Sessao(string prefs = null, string textos = "")
	{
		// With no prefs no file is written, and the Player starts as on a new machine. Dispose
		// still works because File.Delete ignores a missing file.
		if (prefs != null) File.WriteAllText(arquivo, "{\"int\":{" + prefs + "},\"string\":{" + textos + "}}");
	}

	// After the walk (job 3), in English.
	public static Sessao DepoisDoPasseio(string mais = "", string textos = "")
	{
		return new Sessao("\"Lingua\":0,\"Primeirojogo\":5" + mais, textos);
	}

	// Starts the Player on the scene with these commands; what the game printed, with no error line in it.
	// A command may be a sequence that is read only when its turn comes, as a player looks at the board.
	public string Roda(string cena, params object[] comandos)
	{
		// This is set before every run, so each start reads what the last one saved.
		Environment.SetEnvironmentVariable("PIGMENTS_PLAYERPREFS", arquivo);
		StringWriter saida = new StringWriter();
		TextWriter antes = Console.Out;
		Console.SetOut(saida);
		try { Jogador.Executa(cena, new Comandos(comandos)); }
		finally { Console.SetOut(antes); }
		string texto = saida.ToString();
		Assert.DoesNotContain("Error:", texto);
		Assert.DoesNotContain("Player: cannot run", texto);
		return texto;
	}

	sealed class Comandos : TextReader
	{
		readonly IEnumerator<string> linhas;
		public Comandos(object[] comandos) { linhas = Linhas(comandos).GetEnumerator(); }
		/// <summary>
		/// Null ends the input, as ReadLine does at the end of a stream.
		/// </summary>
		public override string ReadLine() { return linhas.MoveNext() ? linhas.Current : null; }

		/// <summary>
		/// Sequences are enumerated only when the reader reaches them, so a Passo runs between the
		/// commands around it.
		/// </summary>
		static IEnumerable<string> Linhas(object[] comandos)
		{
			foreach (object c in comandos)
				if (c is string linha) yield return linha;
				else foreach (string l in (IEnumerable<string>)c) yield return l;
		}
	}

	// A look at the game between two commands (a check, or a value noted), as a player looks at the screen.
	public static IEnumerable<string> Passo(Action acao)
	{
		acao();
		// It yields no command, so the Player sees nothing of the step.
		yield break;
	}

	// A command made when its turn comes, from what the game shows then.
	public static IEnumerable<string> Lazy(Func<string> comando)
	{
		yield return comando();
	}

	public static T Script<T>(string objeto) where T : Component
	{
		return (T)GameObject.Find(objeto).GetComponent(typeof(T));
	}

	public void Dispose()
	{
		File.Delete(arquivo);
	}
}
