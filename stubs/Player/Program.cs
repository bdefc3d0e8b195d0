// Stand-in for the Unity player's start: dotnet run --project stubs/Player -- [Splash|Pigments|FlurryAnalyticsTest] [commands file]
// Commands come one a line from standard input, or from the file named after the scene.
using System.IO;

static class Program
{
	static void Main(string[] args)
	{
		string cena = args.Length > 0 ? args[0] : "Splash";
		using TextReader entrada = args.Length > 1 ? new StreamReader(args[1]) : System.Console.In;
		Jogador.Executa(cena, entrada);
	}
}
