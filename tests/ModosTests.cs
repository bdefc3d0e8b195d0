/*
 * Drives the game's Player through scripted runs to check three modes chosen by swiping left from
 * the menu: two turns played on one starting board, a mode with no clock whose points are counted
 * apart, and a drunk mode whose sway grows with the score. Each test starts from prefs written as
 * if the first-start walk were done. It hands Roda plain commands mixed with Passo checks, which
 * run only when the Player reaches them. Tabuleiro.Corrente recolours a path to one colour just
 * before dragging it, so every link is sure to hold.
 */
using UnityEngine;
using Xunit;

// Jobs 9 and 10: multiplayer, Zen mode and Zen drunk.
public class ModosTests
{
	static Principal Prin() { return Tabuleiro.Principal(); }
	static System.Collections.Generic.IEnumerable<string> Passo(System.Action acao) { return Sessao.Passo(acao); }
	/// <summary>
	/// All 36 cells of the 6x6 board, row by row, with the direction flipping on each row (1 to 6,
	/// then 12 down to 7, and so on), so each step reaches a neighbour as Tabuleiro.Vizinhos
	/// defines it; the checks below find it worth 36 Zen points.
	/// </summary>
	static readonly int[] serpente = { 1, 2, 3, 4, 5, 6, 12, 11, 10, 9, 8, 7, 13, 14, 15, 16, 17, 18, 24, 23, 22, 21, 20, 19, 25, 26, 27, 28, 29, 30, 36, 35, 34, 33, 32, 31 };

	[Fact]
	public void MultiplayerDaOMesmoTabuleiroAoConvidado()
	{
		using Sessao s = Sessao.DepoisDoPasseio(",\"TintaTotal\":500");
		// Filled inside Passo callbacks, so they stay null until the Player reaches those steps.
		int[] inicial = null, convidado = null;
		// The second mode to the left shows "Multiplay!"; the host links 3 drops and waits out the
		// turn, a pull down hands the board to the guest, who links 2, and a second pull down
		// starts a replay whose board must differ from the first.
		string saida = s.Roda("Pigments", "wait 1.5", "swipe left 2", "wait 0.3", "show TextGameMode MP_TextPontosPlayer SP_TextTintaTot", "wait 1",
			Passo(() => inicial = Tabuleiro.Cores()), Tabuleiro.Corrente(13, 14, 15), "wait 70",
			"show MP_TextPontosPlayer LblPullDownToPlayer2", "swipe down", "wait 1.5",
			Passo(() => { convidado = Tabuleiro.Cores(); Assert.Equal(2, Prin().multiPlayer); }), Tabuleiro.Corrente(13, 14), "wait 70",
			"show MP_TextPontosGuest LblPullDownToReplayMultiplayer", "swipe down", "wait 1.5", "show MP_TextPontosPlayer MP_TextPontosGuest",
			Passo(() => Assert.NotEqual(inicial, Tabuleiro.Cores())));
		// Cell by cell, with -1 for an empty cell, the guest must start from the host's board.
		Assert.Equal(inicial, convidado);
		Assert.Contains("TextGameMode \"Multiplay!\" shown\nMP_TextPontosPlayer \"0\" shown\nSP_TextTintaTot \"500\" hidden", saida);
		// Linking three drops scores 3 for the host.
		Assert.Contains("Player:1P}\nMP_TextPontosPlayer \"3\" shown\nLblPullDownToPlayer2 \"Pull down to guest turn.\" shown", saida);
		// Linking two drops scores 1 for the guest.
		Assert.Contains("Player:2P}\nMP_TextPontosGuest \"1\" shown\nLblPullDownToReplayMultiplayer \"Pull down to replay multiplayer.\" shown", saida);
		// The replay clears both scores.
		Assert.Contains("MP_TextPontosPlayer \"0\" shown\nMP_TextPontosGuest \"0\" shown", saida);
		// Multiplayer leaves the stored paint total as the prefs set it and saves no ScorePT0
		// entry.
		Assert.Equal(500, PlayerPrefs.GetInt("TintaTotal"));
		Assert.False(PlayerPrefs.HasKey("ScorePT0"));
	}

	[Fact]
	public void ZenNaoTemRelogioEIncentivaDos50Pontos()
	{
		using Sessao s = Sessao.DepoisDoPasseio();
		ClicaNaTela clica = null;
		// After 70 seconds the clock still reads 60 and jogando is still 2, so no timer ran. The
		// serpent gives 36 Zen points with no animation, and the next 14-drop path brings the
		// total to 36 + 14 = 50, which sets animDaVez to 1 and shows TextIncZenMode while ordinary
		// pontos stays 0.
		string saida = s.Roda("Pigments", "wait 1.5", "swipe left 3", "wait 0.3", "show TextGameMode TextTempo TextPontos", "wait 70",
			Passo(() => { Assert.Equal(60, Prin().tempo); Assert.Equal(2, Prin().jogando); clica = Sessao.Script<ClicaNaTela>("Main"); }),
			Tabuleiro.Corrente(serpente), "wait 1", Passo(() => { Assert.Equal(36, Prin().pontosZen); Assert.Equal(0, clica.animDaVez); }),
			Tabuleiro.Corrente(13, 14, 15, 16, 17, 18, 24, 23, 22, 21, 20, 19, 25, 26), "wait 0.2", "show TextIncZenMode",
			Passo(() => { Assert.Equal(50, Prin().pontosZen); Assert.Equal(1, clica.animDaVez); Assert.Equal(0, Prin().pontos); }),
			"swipe down", "wait 1", "swipe right", "wait 2");
		Assert.Contains("TextGameMode \"Zen Mode\" shown\nTextTempo \"60\" hidden\nTextPontos \"0\" hidden", saida);
		Assert.Matches("TextIncZenMode \"[^\"]+\" shown", saida);
		// The quit event puts 50 points in the 0 to 100 band and the play time between 61 and 90
		// seconds.
		Assert.Contains("Flurry event ZenMode {Ending:Quit, Score:00000 - 00100, Duration:0061 – 0090, Player:Player}", saida);
	}

	[Fact]
	public void ZenBebadoBalancaMaisComOsPontos()
	{
		using Sessao s = Sessao.DepoisDoPasseio();
		CameraScript camera = null;
		// drunkLevel starts at 10 and the camera scale copies it; the 36-point serpent raises both
		// to 13, and 14 more points raise them to 15.
		string saida = s.Roda("Pigments", "wait 1.5", "swipe left 4", "wait 0.3", "show TextGameMode", "wait 2",
			Passo(() => { camera = Sessao.Script<CameraScript>("ControlaCamera"); Assert.Equal(10, Prin().drunkLevel); Assert.Equal(10, camera.scale); }),
			Tabuleiro.Corrente(serpente), "wait 1.5", Passo(() => { Assert.Equal(13, Prin().drunkLevel); Assert.Equal(13, camera.scale); }),
			Tabuleiro.Corrente(13, 14, 15, 16, 17, 18, 24, 23, 22, 21, 20, 19, 25, 26), "wait 1.5",
			Passo(() => { Assert.Equal(15, Prin().drunkLevel); Assert.Equal(15, camera.scale); }),
			"swipe down", "wait 1", "swipe right", "wait 2");
		Assert.Contains("TextGameMode \"Zen Drunk!\" shown", saida);
		Assert.Contains("Flurry event ZenDrunk {Ending:Quit", saida);
	}
}
