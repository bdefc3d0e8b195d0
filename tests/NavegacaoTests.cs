/*
 * Checks moving between the game's screens in the Player: the first-start walk, swipes between
 * neighbouring screens with bounces at the edges, the zoomed-out view where a tap picks a screen,
 * the quit prompt on escape, and a small screen turning smudging off. Screens are told apart by
 * Principal.telaAtiva and by the analytics event the game prints last.
 */
using UnityEngine;
using Xunit;

// Jobs 3, 4, 16 and 17: the first-start walk, navigation and zoom, quitting, small screens.
public class NavegacaoTests
{
	static Principal Principal() { return Tabuleiro.Principal(); }
	static Tutorial Tutorial() { return Sessao.Script<Tutorial>("Null Tutorial"); }

	[Fact]
	public void PasseioDoPrimeiroInicioTerminaNoMenu()
	{
		using Sessao s = new Sessao("\"Lingua\":0");
		// This first run swipes up and right instead of following the prompt, which leaves
		// primeiroJogo at 1 on the menu.
		string saida = s.Roda("Pigments", "wait 9", "show LblTUT05", "swipe up", "swipe right", "wait 1");
		Assert.Contains("LblTUT05 \"First, swipe down to go to\\nthe configuration screen.\" shown", saida);
		Assert.Equal(1, Tutorial().primeiroJogo);
		Assert.Equal(4, Principal().telaAtiva);

		// The second run reuses the same prefs file and follows each prompt, so the walk completes
		// and stores the same Primeirojogo value that DepoisDoPasseio writes.
		saida = s.Roda("Pigments", "wait 9", "swipe down", "wait 4", "show LblTUT07", "swipe right", "wait 15", "show LblTUT09",
			"doubletap", "wait 3", "show LblTUT11", "tap", "wait 4", "show LblSwipeToPlay");
		Assert.Contains("LblTUT07 \"But, right now, swipe right\\nto learn how to play.\" shown", saida);
		Assert.Contains("LblTUT09 \"There will be some game tips\\nhere when you come back.\" shown", saida);
		Assert.Contains("LblTUT11 \"Tap the center of the screen\\nto go to the main menu\\nand end this little walk.\" shown", saida);
		Assert.Contains("LblSwipeToPlay \"Swipe left to play.\" shown", saida);
		Assert.Equal(4, Principal().telaAtiva);
		Assert.Equal(5, PlayerPrefs.GetInt("Primeirojogo"));
	}

	[Fact]
	public void DeslizaEntreAsTelasEQuicaNasBordas()
	{
		using Sessao s = Sessao.DepoisDoPasseio();
		string[] passos = { "swipe down", "swipe down", "swipe up", "swipe right", "swipe right", "swipe left", "swipe up", "swipe up", "swipe left", "swipe left" };
		// Parallel to passos: the screen expected after each swipe. A null in eventos marks a
		// bounce off an edge, where the camera must not move, as with the second swipe down
		// staying on screen 1.
		int[] telas = { 1, 1, 4, 3, 3, 4, 7, 7, 8, 8 };
		string[] eventos = { "Scr_Config", null, "Scr_Menu", "Scr_About_1", null, "Scr_Menu", "Scr_Share", null, "Scr_Score", null };
		System.Collections.Generic.List<string> comandos = new System.Collections.Generic.List<string> { "wait 1.5" };
		Vector3 antes = new Vector3(0, 0, 0);
		for (int i = 0; i < passos.Length; i++)
		{
			comandos.Add(passos[i]);
			comandos.Add("wait 1");
			// The list grows by one swipe per loop and each run starts the Player afresh, so run i
			// replays every earlier swipe and ends on step i.
			string saida = s.Roda("Pigments", comandos.ToArray());
			Vector3 agora = GameObject.Find("Main Camera").transform.position;
			Assert.Equal(telas[i], Principal().telaAtiva);
			// The camera position is compared with where the previous run ended.
			if (eventos[i] != null) Assert.EndsWith("Flurry event " + eventos[i] + "\n", saida);
			else Assert.Equal(antes, agora);
			antes = agora;
		}
	}

	[Fact]
	public void AfastaEToqueNumNonoVaiAEssaTela()
	{
		using Sessao s = Sessao.DepoisDoPasseio();
		string saida = s.Roda("Pigments", "wait 1.5", "doubletap", "wait 1");
		Assert.EndsWith("Flurry event Scr_Zoom_Out\n", saida);
		// A double tap zooms out to screen 10; a 0.6-second hold does the same.
		Assert.Equal(10, Principal().telaAtiva);
		Assert.EndsWith("Flurry event Scr_Zoom_Out\n", s.Roda("Pigments", "wait 1.5", "hold 0.6"));
		string[] pontos = { "100,1200", "600,1200", "100,100", "600,100", "360,640", "600,640" };
		// Taps land in six different ninths of the 720x1280 screen the last test restores; with y
		// counted from the bottom, the results read as a 3x3 grid numbered row by row from the top
		// left, so (100,1200) gives 0 and (600,100) gives 8.
		int[] telas = { 0, 2, 6, 8, 4, 5 };
		string[] eventos = { "Scr_Tutorial", "Scr_Loja", "Scr_About_2", "Scr_Score", "Scr_Menu", "Scr_Playfield" };
		for (int i = 0; i < pontos.Length; i++)
		{
			saida = s.Roda("Pigments", "wait 1.5", "doubletap", "wait 1", "tap " + pontos[i], "wait 1");
			Assert.EndsWith("Flurry event " + eventos[i] + "\n", saida);
			Assert.Equal(telas[i], Principal().telaAtiva);
		}
		// Reaching the playfield through the zoomed view does not start a game: jogando is 0 and
		// no drops exist.
		Assert.Equal(0, Principal().jogando);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Pingo"));
	}

	[Fact]
	public void EscapeNoMenuPerguntaSeSai()
	{
		using Sessao s = Sessao.DepoisDoPasseio();
		string saida = s.Roda("Pigments", "wait 1.5", "key escape", "show QuitRequester LbQuit BtnMENUNo BtnMENUYes",
			"tap BtnMENUNo", "wait 1", "show LbQuit LblSwipeToPlay");
		Assert.Contains("QuitRequester (no text) shown\nLbQuit \"Quit?\" shown\nBtnMENUNo \"No\" shown\nBtnMENUYes \"Yes\" shown", saida);
		Assert.Contains("LbQuit \"Quit?\" hidden\nLblSwipeToPlay \"Swipe left to play.\" shown", saida);
		Assert.DoesNotContain("the game quit", saida);
		// Yes quits the game.
		Assert.Contains("Player: the game quit.", s.Roda("Pigments", "wait 1.5", "key escape", "tap BtnMENUYes", "show LbQuit"));
		// A second escape while the prompt is open also quits.
		saida = s.Roda("Pigments", "wait 1.5", "key escape", "key escape", "show LbQuit");
		Assert.EndsWith("Player: the game quit.\n", saida);
	}

	[Fact]
	public void TelaPequenaDesligaOBorrao()
	{
		using Sessao s = Sessao.DepoisDoPasseio(",\"Smudge\":1");
		// The Player reads this size when it starts; at 400x700 the stored smudge setting of 1 is
		// turned off, saved as 0, and the frame rate drops to 30.
		System.Environment.SetEnvironmentVariable("PIGMENTS_SCREEN", "400x700");
		try
		{
			Assert.Contains("BtnCONSmudge \"Clean\" hidden", s.Roda("Pigments", "wait 1.5", "show BtnCONSmudge"));
			Assert.Equal(0, PlayerPrefs.GetInt("Smudge"));
			Assert.Equal(30, Application.targetFrameRate);
		}
		finally
		{
			// Restored in finally so later runs and tests get the full size even when an assert
			// above fails.
			System.Environment.SetEnvironmentVariable("PIGMENTS_SCREEN", "720x1280");
		}
		// At full size the button shows again, reading "Clean" from the stored 0, and the frame
		// rate is 60.
		Assert.Contains("BtnCONSmudge \"Clean\" shown", s.Roda("Pigments", "wait 1.5", "show BtnCONSmudge"));
		Assert.Equal(60, Application.targetFrameRate);
	}
}
