using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One player's machine: a PlayerPrefs file of its own, and the Player started on it as often as a test needs.
public sealed class Sessao : IDisposable
{
	readonly string arquivo = Path.Combine(Path.GetTempPath(), "pigments-" + Guid.NewGuid().ToString("N") + ".json");

	public Sessao(string prefs = null)
	{
		if (prefs != null) File.WriteAllText(arquivo, "{\"int\":{" + prefs + "},\"string\":{}}");
	}

	// After the walk (job 3), in English.
	public static Sessao DepoisDoPasseio(string mais = "")
	{
		return new Sessao("\"Lingua\":0,\"Primeirojogo\":5" + mais);
	}

	// Starts the Player on the scene with these commands; what the game printed, with no error line in it.
	public string Roda(string cena, params string[] comandos)
	{
		Environment.SetEnvironmentVariable("PIGMENTS_PLAYERPREFS", arquivo);
		StringWriter saida = new StringWriter();
		TextWriter antes = Console.Out;
		Console.SetOut(saida);
		try { Jogador.Executa(cena, new StringReader(string.Join("\n", comandos))); }
		finally { Console.SetOut(antes); }
		string texto = saida.ToString();
		Assert.DoesNotContain("Error:", texto);
		Assert.DoesNotContain("Player: cannot run", texto);
		return texto;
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
