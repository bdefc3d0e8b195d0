/*
 * Plays Pigments through Sessao, mixing player commands with Passo steps that read or set the
 * game's state between them. Tabuleiro helpers reach drops by their number, 1 to 36. The tests
 * cover mixing, clearing chains for points, time and paint, the score table, pause and replay,
 * power-ups and the paint video. Most asserts compare printed lines exactly, so texts, fonts and
 * dash characters must match to the character.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Jobs 5 to 8: the timed game, pause, power-ups, earning paint.
public class JogoTests
{
	static Principal Prin() { return Tabuleiro.Principal(); }
	static IEnumerable<string> Passo(System.Action acao) { return Sessao.Passo(acao); }

	[Fact]
	public void PartidaMisturaLimpaEEntraNaTabela()
	{
		using Sessao s = Sessao.DepoisDoPasseio(",\"TintaTotal\":100,\"ScorePT0\":50,\"ScorePT1\":7", "\"ScoreNM0\":\"Ana\",\"ScoreNM1\":\"Bia\"");
		int[] par = null;
		string saida = s.Roda("Pigments", "wait 1.5", "show Score0 Score1", "swipe left", "wait 1", "show TextTempo",
			Passo(() =>
			{
				int[] cores = Tabuleiro.Cores();
				for (int i = 1; i <= 36; i++) Assert.InRange(cores[i], 0, 1);
				Assert.Equal(36, GameObject.FindGameObjectsWithTag("Pingo").Length);
				// par is still null when the command list is built, so the following drag is
				// written as a Sessao.Lazy lambda over it.
				par = Tabuleiro.ParParaMisturar();
			}),
			Sessao.Lazy(() => "drag " + par[0] + " " + par[1]),
			Passo(() => Assert.Equal(2, Tabuleiro.Pingo(par[1]).cor)),
			Tabuleiro.Corrente(19, 20, 21),
			Passo(() =>
			{
				// A chain of three scores 3 and adds the same 3 to the paint, taking 100 to 103.
				// The stroke at index 20 + 21 is left visible.
				Assert.Equal(3, Prin().pontos);
				Assert.Equal(103, Prin().tintaTot);
				Assert.True(Sessao.Script<IniciaNivel>("Main").tracoL[20 + 21].renderer.material.color.a > 0);
			}),
			"show TextPontos TextAddPontos SP_TextTintaTot",
			Tabuleiro.Corrente(26, 27, 28, 29, 30),
			"show TextAddTempo", Passo(() => Assert.Equal(8, Prin().pontos)),
			"wait 70", "show Score0 Score1 Score2 LblValidate LblTapToFacebook TextTempo");
		// Before the game, the table holds Ana 50 and Bia 7.
		Assert.Contains("Score0 \"Ana 50\" shown\nScore1 \"Bia 7\" shown", saida);
		Assert.Contains("TextTempo \"60\" shown", saida);
		// The five-drop chain 26 to 30 adds 5 seconds and 5 points, making 8.
		Assert.Contains("TextAddTempo \"+5\"", saida);
		Assert.Contains("TextPontos \"3\" shown\nTextAddPontos \"+3\" hidden\nSP_TextTintaTot \"103\" shown", saida);
		// Wait 70 ends the game by time. With the 5 added seconds it lasted past 60, so it is
		// logged in the 0061 – 0090 duration band.
		Assert.Contains("Flurry event Game {Ending:Time, Score:00000 – 00100, Duration:0061 – 0090, Player:Player}\nFlurry event Scr_Score", saida);
		// The new 8 enters at place 1, in Daniel Bold, under the default name Stranger. The older
		// entries keep Daniel.
		Assert.Contains("Score0 \"Ana 50\" shown (Daniel)\nScore1 \"Stranger 8\" shown (Daniel Bold)\nScore2 \"Bia 7\" shown (Daniel)\nLblValidate \"49\" shown", saida);
		Assert.Contains("LblTapToFacebook \"Tap here to share your score!\\nUse #PigmentsHiScore\" shown", saida);
		Assert.Contains("TextTempo \"1:06\"", saida);
		Assert.Equal(8, Prin().telaAtiva);
		// The 8 points also went into the saved paint, 100 + 8 = 108, and the next start still
		// lists Stranger 8.
		Assert.Equal(108, PlayerPrefs.GetInt("TintaTotal"));
		Assert.Contains("Score1 \"Stranger 8\" shown", s.Roda("Pigments", "wait 1.5", "show Score1"));
	}

	[Fact]
	public void ArrastoQueNaoMisturaDeixaAsCores()
	{
		using Sessao s = Sessao.DepoisDoPasseio();
		int[] antes = null;
		int a = 0, b = 0, c = 0;
		s.Roda("Pigments", "wait 1.5", "swipe left", "wait 1",
			Passo(() =>
			{
				// Drops 6 and 7 have consecutive numbers, but 6 ends the first row and 7 starts
				// the second. Giving them different colours sets up the last drag, which must not
				// mix across rows.
				if (Tabuleiro.Pingo(7).cor == Tabuleiro.Pingo(6).cor) Tabuleiro.Pingo(7).MudaCorPU(1 - Tabuleiro.Pingo(6).cor);
				antes = Tabuleiro.Cores();
				for (a = 1; a <= 36; a++)
				{
					b = 0;
					// b ends as the last same-coloured neighbour of a, or 0 if there is none.
					foreach (int v in Tabuleiro.Vizinhos(a)) if (antes[v] == antes[a]) b = v;
					// c is a drop of the other colour two columns away in a's row, for example a 8
					// and c 10. If there is none, c ends at 37.
					for (c = 1; c <= 36; c++) if (antes[c] != antes[a] && System.Math.Abs(c - a) == 2 && (c - 1) / 6 == (a - 1) / 6) break;
					// The search stops at the first a that has both. The drags then try same
					// colours, a lone drop, and two drops with one between.
					if (b > 0 && c <= 36) break;
				}
			}),
			Sessao.Lazy(() => "drag " + a + " " + b), Sessao.Lazy(() => "drag " + a), Sessao.Lazy(() => "drag " + a + " " + c), "drag 6 7",
			Passo(() => Assert.Equal(antes, Tabuleiro.Cores())), Tabuleiro.Corrente(6, 7));
		// None of those drags, nor the chain over 6 and 7, may change a colour or score.
		Assert.Equal(0, Prin().pontos);
	}

	[Fact]
	public void DesativaContaPontosETempoPeloTamanhoDaCorrente()
	{
		using Sessao s = Sessao.DepoisDoPasseio();
		// This maps chain length to points and seconds. Seconds only start at five drops, and
		// points are not ordered by length: 20 drops give 130 but 35 give 100.
		int[] tamanhos = { 2, 3, 4, 5, 10, 11, 20, 35, 36 };
		int[] pontos = { 1, 3, 4, 5, 30, 40, 130, 100, 300 };
		int[] segundos = { 0, 0, 0, 5, 10, 11, 20, 40, 60 };
		s.Roda("Pigments", "wait 1.5", "swipe left", "wait 1", Passo(() =>
		{
			ClicaNaTela clica = Sessao.Script<ClicaNaTela>("Main");
			for (int i = 0; i < tamanhos.Length; i++)
			{
				int p = Prin().pontos, t = Prin().tintaTot;
				float tempo = Prin().tempo;
				// Desativa takes the length from contaCor02, adds it to pontos and tintaTot alike
				// along with the time, and puts contaCor02 back to 1.
				clica.contaCor02 = tamanhos[i];
				clica.Desativa();
				Assert.Equal(pontos[i], Prin().pontos - p);
				Assert.Equal(pontos[i], Prin().tintaTot - t);
				Assert.Equal(segundos[i], Prin().tempo - tempo);
				Assert.Equal(1, clica.contaCor02);
			}
		}));
	}

	[Fact]
	public void EncerraJogoDizAFaixaDePontosEDuracao()
	{
		using Sessao s = Sessao.DepoisDoPasseio();
		// Each value sits on a band edge: 100 is the top of the first score band and 101 the
		// bottom of the next. Past 30000 points and 3600 seconds the band is open-ended and
		// written with plain hyphens.
		int[] pontos = { 100, 101, 7001, 30001 };
		int[] duracoes = { 60, 61, 901, 3601 };
		string[] faixas = { "Score:00000 – 00100, Duration:0000 – 0060", "Score:00101 – 00300, Duration:0061 – 0090",
			"Score:07001 – 10000, Duration:0901 – 1200", "Score:30000 - ..., Duration:3601 - ..." };
		List<object> comandos = new List<object> { "wait 1.5", "swipe left", "wait 1" };
		for (int i = 0; i < pontos.Length; i++)
		{
			// k copies i because the lambdas run later, during Roda, when the shared i has already
			// reached pontos.Length.
			int k = i;
			comandos.Add(Passo(() =>
			{
				Prin().pontos = pontos[k];
				Prin().tempoTotal = duracoes[k];
				// EncerraJogo(3) logs its ending as Reset.
				Prin().StartCoroutine(Prin().EncerraJogo(3));
			}));
			comandos.Add("wait 0.1");
		}
		string saida = s.Roda("Pigments", comandos.ToArray());
		foreach (string f in faixas) Assert.Contains("Flurry event Game {Ending:Reset, " + f + ", Player:Player}", saida);
	}

	[Fact]
	public void TabelaRecebeNoTopoOuNaoRecebeEValidaPelaParidade()
	{
		string tabela = "";
		// The table holds 100, 90 and so on down to 20 in places 0 to 8, with 11 in place 9.
		for (int i = 0; i < 9; i++) tabela += ",\"ScorePT" + i + "\":" + (100 - 10 * i);
		using Sessao s = Sessao.DepoisDoPasseio(tabela + ",\"ScorePT9\":11");
		string saida = s.Roda("Pigments", "wait 1.5",
			Passo(() => Sessao.Script<Scores>("Main").ArrumaScores(5)), "show Score9 LblTapToFacebook LblValidate",
			Passo(() => Sessao.Script<Scores>("Main").ArrumaScores(111)), "show Score0 Score1 Score9 LblTapToFacebook LblValidate");
		// 5 is below the last score, 11, so nothing enters, the share label stays hidden and
		// LblValidate reads 151.
		Assert.Contains("Score9 \"Stranger 11\" shown (Daniel)\nLblTapToFacebook \"Tap here to share your score!\\nUse #PigmentsHiScore\" hidden\nLblValidate \"151\"", saida);
		// 111 enters at the top in bold, the rest move down one place, 11 falls off, and 20 is now
		// last.
		Assert.Contains("Score0 \"Stranger 111\" shown (Daniel Bold)\nScore1 \"Stranger 100\" shown (Daniel)\nScore9 \"Stranger 20\" shown (Daniel)", saida);
		Assert.Contains("LblTapToFacebook \"Tap here to share your score!\\nUse #PigmentsHiScore\" shown\nLblValidate \"51\"", saida);
	}

	[Fact]
	public void PausaRetomaRecomecaESai()
	{
		using Sessao s = Sessao.DepoisDoPasseio();
		float tempo = 0;
		// Pausing stops the clock, and after swipe up it is still frozen 0.5 s later but one
		// second lower a second after that. Escape also pauses (jogando 1), and swipe down from
		// pause replays with a fresh clock (jogando 2, 59 to 60 s). Swipe right from pause quits.
		string saida = s.Roda("Pigments", "wait 1.5", "swipe left", "wait 3", "swipe down", "wait 1",
			"show LblPause LblPullUpToResumePlay LblPullDownToReplay LblSwipeRightToQuit",
			Passo(() => tempo = Prin().tempo), "wait 3", Passo(() => Assert.Equal(tempo, Prin().tempo)),
			"swipe up", "wait 0.5", Passo(() => Assert.Equal(tempo, Prin().tempo)), "wait 1", "show LblPause",
			Passo(() => Assert.Equal(tempo - 1, Prin().tempo)),
			"key escape", "wait 1", Passo(() => Assert.Equal(1, Prin().jogando)), "swipe down", "wait 1",
			Passo(() => { Assert.Equal(2, Prin().jogando); Assert.InRange(Prin().tempo, 59, 60); }),
			"swipe down", "wait 1", "swipe right", "wait 3");
		Assert.Contains("Flurry event Scr_Pause\nLblPause \"Paused\" shown\nLblPullUpToResumePlay \"Pull up to resume.\" shown\n" +
			"LblPullDownToReplay \"Pull down to replay.\" shown\nLblSwipeRightToQuit \"Swipe right to quit.\" shown", saida);
		Assert.Contains("LblPause \"Paused\" hidden", saida);
		Assert.Contains("Flurry event Game {Ending:Reset, Score:00000 – 00100, Duration:0000 – 0060, Player:Player}", saida);
		// Each ending logs a Game event, Reset for the replay and Quit for leaving, and the quit
		// returns to the menu, screen 4.
		Assert.EndsWith("Flurry event Game {Ending:Quit, Score:00000 – 00100, Duration:0000 – 0060, Player:Player}\nFlurry event Scr_Menu\n", saida);
		Assert.Equal(4, Prin().telaAtiva);
		// Escape twice during play pauses and then quits to the menu.
		saida = s.Roda("Pigments", "wait 1.5", "swipe left", "wait 2", "key escape", "key escape", "wait 2");
		Assert.EndsWith("Ending:Quit, Score:00000 – 00100, Duration:0000 – 0060, Player:Player}\nFlurry event Scr_Menu\n", saida);
	}

	[Fact]
	public void PowerUpsGastamTintaUmaVezPorPartida()
	{
		using Sessao s = Sessao.DepoisDoPasseio(",\"TintaTotal\":30000");
		int comuns = 0, raras = 0;
		string saida = s.Roda("Pigments", "wait 1.5", "swipe left", "wait 2", "swipe down", "wait 1",
			Passo(() => Assert.Equal(57, Prin().tempoPausa)),
			"tap SP_PU_BtnTimePowerUp", "tap SP_PU_BtnTimePowerUp", "show TextTempo SP_TextTintaTot",
			Passo(() =>
			{
				// The time power-up adds 15 seconds, 57 to 72, only once per game, and costs 3000
				// paint (30000 to 27000).
				Assert.Equal(72, Prin().tempoPausa);
				int[] cores = Tabuleiro.Cores();
				foreach (int c in cores) if (c == 0) comuns++; else if (c == 1) raras++;
				// comuns is made the larger of the two counts, whichever colour it belongs to.
				if (raras > comuns) { int t = raras; raras = comuns; comuns = t; }
			}),
			"tap SP_PU_BtnRndClrPowerUp",
			Passo(() =>
			{
				int zeros = 0;
				foreach (int c in Tabuleiro.Cores()) if (c == 0) zeros++;
				// The random power-up turns ten drops of the commoner colour into the other. Zeros
				// therefore lose ten if 0 was the commoner colour and gain ten if it was the rarer
				// one.
				Assert.Contains(zeros, new[] { comuns - 10, raras + 10 });
			}),
			"tap SP_PU_BtnColor02PowerUp", "wait 1", "show LblMudadoPUcor02 LblDropsRemaining SP_TextTintaTot",
			Passo(() => Assert.Equal(3, Prin().jogando)),
			Passo(() => { for (int i = 1; i <= 3; i++) if (Tabuleiro.Pingo(i).cor == 2) Tabuleiro.Pingo(i).MudaCorPU(0); }),
			"drag 1", "drag 2", "drag 3", "show LblMudadoPUcor02",
			Passo(() => { for (int i = 1; i <= 3; i++) Assert.Equal(2, Tabuleiro.Pingo(i).cor); }),
			"tap BtnContPUcor02", "wait 2.1", "show LblDropsRemaining",
			Passo(() => { Assert.Equal(2, Prin().jogando); Assert.Equal(70, Prin().tempo); }));
		Assert.Contains("Flurry event Power_Ups {Which:05_Sec}\nTextTempo \"72\" shown\nSP_TextTintaTot \"27000\" shown", saida);
		Assert.Contains("Flurry event Power_Ups {Which:10_Rnd}", saida);
		// Random and mix cost 8000 and 15000, taking 27000 down to 4000. The mix mode, jogando 3,
		// asks for 15 drops.
		Assert.Contains("Flurry event Power_Ups {Which:15_Mix}\nLblMudadoPUcor02 \"15\" shown\nLblDropsRemaining \"drops ramaining.\" shown\nSP_TextTintaTot \"4000\" shown", saida);
		// Drops 1 to 3 were first made not colour 2, and each tapped one turns to 2, so the count
		// falls to 12.
		Assert.Contains("LblMudadoPUcor02 \"12\" shown", saida);
		// BtnContPUcor02 ends the mode, putting jogando back to 2 with the clock at 70.
		Assert.Contains("LblDropsRemaining \"drops ramaining.\" hidden", saida);
		Assert.Equal(4000, PlayerPrefs.GetInt("TintaTotal"));
	}

	[Fact]
	public void PowerUpsAcendemPelaTintaEUmaVezPorPartida()
	{
		using Sessao s = Sessao.DepoisDoPasseio(",\"TintaTotal\":2999");
		string saida = s.Roda("Pigments", "wait 1.5", "swipe left", "wait 2", "swipe down", "wait 1", "tap SP_PU_BtnTimePowerUp",
			Passo(() =>
			{
				Assert.Equal(2999, Prin().tintaTot);
				// The values sit just below and at each unlock: time at 3000 paint, random at
				// 8000, mix at 15000.
				int[] limites = { 2999, 3000, 7999, 8000, 14999, 15000 };
				bool[,] acesos = { { false, false, false }, { true, false, false }, { true, false, false }, { true, true, false }, { true, true, false }, { true, true, true } };
				for (int i = 0; i < limites.Length; i++)
				{
					Prin().tintaTot = limites[i];
					Prin().HabilitaPowerUp(0);
					Assert.Equal(acesos[i, 0], Prin().timerPU);
					Assert.Equal(acesos[i, 1], Prin().randomPU);
					Assert.Equal(acesos[i, 2], Prin().cor02PU);
				}
				// A power-up already used this game stays off whatever the paint, and zenMode 1
				// also keeps the time one off.
				Prin().timerPUusou = Prin().randomPUusou = Prin().cor02PUusou = true;
				Prin().HabilitaPowerUp(0);
				Assert.False(Prin().timerPU || Prin().randomPU || Prin().cor02PU);
				Prin().timerPUusou = false;
				Prin().zenMode = 1;
				Prin().HabilitaPowerUp(0);
				Assert.False(Prin().timerPU);
			}));
		// With 2999 paint, the tap on the time power-up changes nothing and logs no Power_Ups
		// event.
		Assert.DoesNotContain("Power_Ups", saida);
	}

	[Fact]
	public void VideoDaMilTintasNaLojaENaPausaMenosNoMultiplayer()
	{
		using Sessao s = Sessao.DepoisDoPasseio(",\"TintaTotal\":500");
		// The first tap on the video is in the menu and the second in a paused game. The third is
		// in a paused game started with two fingers (swipe left 2).
		string saida = s.Roda("Pigments", "wait 1.5", "swipe down", "wait 1", "swipe left", "wait 1", "tap SP_BtnEarnPaint", "show SP_TextTintaTot",
			"swipe right", "wait 1", "swipe up", "wait 1", "swipe left", "wait 2", "swipe down", "wait 1", "tap SP_BtnEarnPaint", "show SP_TextTintaTot",
			"swipe right", "wait 2", "swipe left 2", "wait 2", "swipe down", "wait 1", "tap SP_BtnEarnPaint");
		Assert.Contains("Advertisement: a video ran to the end\nFlurry event Video_Reward {When:Menu}\nSP_TextTintaTot \"1500\" shown", saida);
		Assert.Contains("Advertisement: a video ran to the end\nFlurry event Video_Reward {When:Pause}\nSP_TextTintaTot \"2500\" shown", saida);
		// The two-finger game offers no video, so only two rewards are logged and 500 + 2 × 1000 =
		// 2500 is saved.
		Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(saida, "Video_Reward").Count);
		Assert.Equal(2500, PlayerPrefs.GetInt("TintaTotal"));
	}
}
