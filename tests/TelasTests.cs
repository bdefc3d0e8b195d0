/*
 * Checks the configuration, tutorial, about, share and score screens in the Player, and that
 * choices made there are saved to PlayerPrefs and read back by a later run on the same Sessao.
 * Most tests reach a screen by swipes from the menu, tap named objects, print their labels with
 * show, and use Passo to inspect scripts between commands. Asserts then match the printed labels,
 * analytics events and opened addresses, and read the stored prefs.
 */
using UnityEngine;
using Xunit;

// Jobs 11 to 15: configuration, tutorial screen, about, share, score sharing.
public class TelasTests
{
	static Principal Prin() { return Tabuleiro.Principal(); }
	static System.Collections.Generic.IEnumerable<string> Passo(System.Action acao) { return Sessao.Passo(acao); }

	[Fact]
	public void ConfiguracaoMudaCadaItemEGuarda()
	{
		using Sessao s = Sessao.DepoisDoPasseio();
		Texture textura = null;
		// The texture is noted before the colour-set tap so NotSame can prove the material was
		// swapped. The name keyboard opens with "Stranger". One tap on each toggle leaves camera
		// scale 0, the menu music stopped and sound off, and with smudging off the playfield
		// starts with an empty tracoL.
		string saida = s.Roda("Pigments", "wait 1.5", "swipe down", "wait 1",
			Passo(() => textura = GameObject.Find("CorCON00").renderer.material.mainTexture),
			"tap BtnCONColorset", Passo(() => Assert.NotSame(textura, GameObject.Find("CorCON00").renderer.material.mainTexture)),
			"tap BtnCONNome", Passo(() => Assert.Equal("Stranger", Sessao.Script<EntraNome>("BtnCONNome").keyboard.text)),
			"type Ana", "show BtnCONNome LblGreetings MP_LblVsPlayer",
			"tap BtnCONWiggle", "tap BtnCONSmudge", "tap BtnCONMusic", "tap BtnCONSound", "wait 1",
			"show BtnCONWiggle BtnCONSmudge BtnCONMusic BtnCONSound",
			Passo(() =>
			{
				Assert.Equal(0, Sessao.Script<CameraScript>("ControlaCamera").scale);
				Assert.False(Sessao.Script<SonsScript>("Sons").temaMenu.isPlaying);
				Assert.False(Sessao.Script<SonsScript>("Sons").soundOn);
			}),
			"swipe up", "wait 1", "swipe left", "wait 1.5", Passo(() => Assert.Empty(Sessao.Script<IniciaNivel>("Main").tracoL)));
		Assert.Contains("BtnCONNome \"Ana\" shown\nLblGreetings \"", saida);
		Assert.Matches("LblGreetings \"[A-Za-z ]+, Ana\\.\"", saida);
		Assert.Contains("MP_LblVsPlayer \"Ana\"", saida);
		Assert.Contains("BtnCONWiggle \"Steady\" shown\nBtnCONSmudge \"Clean\" shown\nBtnCONMusic \"Silent\" shown\nBtnCONSound \"Quiet\" shown", saida);
		Assert.Equal(1, PlayerPrefs.GetInt("ColorSet"));
		Assert.Equal("Ana", PlayerPrefs.GetString("PlayerName"));
		// The stored values after one tap on each toggle: Wiggle 0, Smudge 0, Musica 1 and Som 1.
		Assert.Equal(new[] { 0, 0, 1, 1 }, new[] { PlayerPrefs.GetInt("Wiggle"), PlayerPrefs.GetInt("Smudge"), PlayerPrefs.GetInt("Musica"), PlayerPrefs.GetInt("Som") });

		// On a second run with the same prefs, two more colour-set taps take the stored value from
		// 1 back to 0, and switching language keeps the typed name while the labels turn
		// Portuguese.
		saida = s.Roda("Pigments", "wait 1.5", "swipe down", "wait 1", "tap BtnCONColorset", "tap BtnCONColorset", "tap BtnCONPT", "wait 1.5", "show BtnCONNome BtnCONReset");
		Assert.Contains("Flurry event Settings {Language:Portuguese}", saida);
		Assert.Contains("BtnCONNome \"Ana\" shown\nBtnCONReset \"Resetar jogo\" shown", saida);
		Assert.Equal(0, PlayerPrefs.GetInt("ColorSet"));
		Assert.Equal(1, PlayerPrefs.GetInt("Lingua"));
	}

	[Fact]
	public void NomeLongoECortadoVazioEPadraoEOConvidadoPontuaComOSeu()
	{
		using Sessao s = Sessao.DepoisDoPasseio();
		// A long name is cut to its first ten characters, and an empty guest entry falls back to
		// "Guest". Naming the guest and tapping BtnWhosPlaying makes the guest the scorer, so the
		// 1 point from two linked drops is saved under the guest's name.
		string saida = s.Roda("Pigments", "wait 1.5", "swipe down", "wait 1", "tap BtnCONNome", "type Maximiliano Silva", "tap BtnCONConvidado", "type",
			"show BtnCONNome BtnCONConvidado", "tap BtnCONConvidado", "type Bia", "tap BtnWhosPlaying", "wait 1", "show BtnWhosPlaying LblGreetings",
			Passo(() => Assert.Equal(1f, GameObject.Find("BtnWhosPlaying").renderer.material.color.a)),
			"swipe up", "wait 1", "swipe left", "wait 1", Tabuleiro.Corrente(13, 14), "wait 70", "show Score0");
		Assert.Contains("BtnCONNome \"Maximilian\" shown\nBtnCONConvidado \"Guest\" shown", saida);
		Assert.Matches("BtnWhosPlaying \"Your guest is scoring.\" shown\nLblGreetings \"[A-Za-z ]+, Bia\\.\"", saida);
		Assert.Contains("Player:Guest}", saida);
		Assert.Contains("Score0 \"Bia 1\"", saida);
		Assert.Equal(1, PlayerPrefs.GetInt("Guest"));
	}

	[Fact]
	public void ResetPedeConfirmacaoNaContagem()
	{
		using Sessao s = Sessao.DepoisDoPasseio(",\"TintaTotal\":700,\"ScorePT0\":9");
		// The first reset tap arms a countdown from 5; with no second tap within 6 seconds it
		// disarms, hides the counter, logs no reset and keeps the saved score.
		string saida = s.Roda("Pigments", "wait 1.5", "swipe down", "wait 1", "tap BtnCONReset", "wait 1", "show BtnCONReset BtnCONResetCounter",
			"wait 6", "show BtnCONReset BtnCONResetCounter");
		Assert.Contains("BtnCONReset \"Really        reset?\" shown\nBtnCONResetCounter \"5\" shown", saida);
		Assert.Contains("BtnCONReset \"Reset game\" shown\nBtnCONResetCounter \"0\" hidden", saida);
		Assert.DoesNotContain("Reset_Game", saida);
		Assert.Equal(9, PlayerPrefs.GetInt("ScorePT0"));

		// A second tap within the count resets: it logs Reset_Game, deletes the scores, language
		// and walk progress so the language splash shows, and keeps TintaTotal.
		saida = s.Roda("Pigments", "wait 1.5", "swipe down", "wait 1", "tap BtnCONReset", "wait 2", "tap BtnCONReset", "wait 1", "show BtnCONPTsplash");
		Assert.Contains("Flurry event Reset_Game\nBtnCONPTsplash \"\" shown", saida);
		Assert.False(PlayerPrefs.HasKey("ScorePT0") || PlayerPrefs.HasKey("Lingua") || PlayerPrefs.HasKey("Primeirojogo"));
		Assert.Equal(700, PlayerPrefs.GetInt("TintaTotal"));
	}

	[Fact]
	public void TutorialAnimaEAsDicasDaoAVolta()
	{
		using Sessao s = Sessao.DepoisDoPasseio();
		Tutorial tutorial = null;
		// While the tutorial animates, tutorial is 1; after the replay tap and 14 seconds it is 0,
		// and the demo drops hold other materials.
		string saida = s.Roda("Pigments", "wait 1.5", "swipe down", "wait 1", "swipe right", "wait 3",
			Passo(() =>
			{
				tutorial = Sessao.Script<Tutorial>("Null Tutorial");
				Assert.Equal(1, tutorial.tutorial);
				Assert.Equal("Cor02", GameObject.Find("CorTUT04").renderer.material.name);
			}),
			"tap BtnTutorial04", "wait 14", "show LblTutorial02 LblTutorial03 BtnTutorial04",
			Passo(() =>
			{
				Assert.Equal(0, tutorial.tutorial);
				Assert.Equal("Cor01", GameObject.Find("CorTUT04").renderer.material.name);
				Assert.Equal("Cor00", GameObject.Find("CorTUT05").renderer.material.name);
			}),
			"tap LblTutorial08 600,640", "show LblTutorial07 LblTutorial08", "tap LblTutorial08 100,640", "tap LblTutorial08 100,640", "show LblTutorial07 LblTutorial08",
			"tap LblTutorial08 600,640", "show LblTutorial07", "tap BtnTutorial04", Passo(() => Assert.Equal(1, tutorial.tutorial)));
		Assert.Contains("LblTutorial02 \"Link mixed colors to clear them\" shown\nLblTutorial03 \"and earn points and time.\" shown\nBtnTutorial04 \"Tap here to replay.\" shown", saida);
		Assert.Contains("LblTutorial07 \"≈ Tip 2 of 17 ≈\" shown\nLblTutorial08 \"Wipe large streaks of", saida);
		Assert.Contains("LblTutorial07 \"≈ Tip 17 of 17 ≈\" shown\nLblTutorial08 \"Be nice ;-)\" shown", saida);
		Assert.EndsWith("LblTutorial07 \"≈ Tip 1 of 17 ≈\" shown\n", saida);
	}

	[Fact]
	public void MarcasAbremSeusEnderecosSoNoSobre()
	{
		using Sessao s = Sessao.DepoisDoPasseio();
		// The logo taps on the menu and on the share screen open nothing; only on the about screen
		// does each tap open its page and log a Links event.
		string saida = s.Roda("Pigments", "wait 1.5", "tap MarcaBP", "swipe up", "wait 1", "tap MarcaFB_BP", "swipe right", "wait 1",
			"tap MarcaBP", "tap MarcaFB_BP", "tap MarcaII", "tap MarcaFB_II", "tap MarcaWELVONIX", "tap MarcaFB_WELVONIX");
		Assert.EndsWith("Flurry event Scr_About_2\n" +
			"OpenURL: http://www.alrotra.com\nFlurry event Links {Page:Site_BP}\nOpenURL: https://www.facebook.com/alrotra\nFlurry event Links {Page:FB_BP}\n" +
			"OpenURL: http://www.dorvilin.com.br\nFlurry event Links {Page:Site_II}\nOpenURL: https://www.facebook.com/dorvilin\nFlurry event Links {Page:FB_II}\n" +
			"OpenURL: http://www.welvonix.org.br\nFlurry event Links {Page:Site_welvoNix}\nOpenURL: https://www.facebook.com/welvonix\nFlurry event Links {Page:FB_welvoNix}\n", saida);
		// The first site's address appears once, so the earlier logo taps opened nothing.
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(saida, "alrotra.com"));
	}

	[Fact]
	public void AvaliacaoPerguntaUmaVezECompartilhaOJogo()
	{
		using Sessao s = Sessao.DepoisDoPasseio();
		// The rate button on the menu does nothing; on the share screen sharing prints the message
		// and Share_Game, and Yes logs the rating, opens the store page and hides the prompt.
		string saida = s.Roda("Pigments", "wait 1.5", "tap BtnRateYes", "swipe up", "wait 1", "show LblRate BtnRateYes BtnRateNever",
			"tap BtnShare", "tap BtnRateYes", "wait 1", "show LblRate");
		Assert.Contains("LblRate \"And if you like Pigments,", saida);
		Assert.Contains("BtnRateYes \"Yes, I will. Take me there :-)\" shown\nBtnRateNever \"Never. Don't bother me :-(\" shown", saida);
		Assert.Contains("Share message: Have you played Pigments? It's a beautiful and challenging game, free on Google Play & App Store.  www.pigments.example\nFlurry event Share_Game", saida);
		Assert.Contains("Flurry event Rating {Chosed:Rated}\nOpenURL: market://details?id=com.dorvilin.pigments", saida);
		// One Rating event shows the tap on the menu was ignored.
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(saida, "Rating"));
		Assert.Matches("LblRate \"[^\"]+\" hidden\n$", saida);
		Assert.Equal(1, PlayerPrefs.GetInt("Rate"));
		// Once rated, a new run keeps the prompt hidden.
		Assert.Matches("LblRate \"[^\"]+\" hidden\nBtnRateYes \"[^\"]+\" hidden", s.Roda("Pigments", "wait 1.5", "swipe up", "wait 1", "show LblRate BtnRateYes"));
	}

	[Fact]
	public void PontuacaoDaTabelaECompartilhadaComoImagem()
	{
		using Sessao s = Sessao.DepoisDoPasseio();
		// After a three-drop round, tapping the share label hides the prompt and shows the logo
		// and score label for the screenshot; Share_Score is logged during the 3-second wait,
		// after which the prompt returns and the logo hides.
		string saida = s.Roda("Pigments", "wait 1.5", "swipe left", "wait 1", Tabuleiro.Corrente(13, 14, 15), "wait 70",
			"tap LblTapToFacebook", "show CorLOGO02Score LblPigmentsScore LblTapToFacebook", "wait 3", "show CorLOGO02Score LblPigmentsScore LblTapToFacebook");
		Assert.Contains("Share screenshot: Hey, I just scored 3 points on Pigments  #PigmentsHiScore www.pigments.example\n" +
			"CorLOGO02Score (no text) shown\nLblPigmentsScore \"\" shown\nLblTapToFacebook \"Tap here to share your score!\\nUse #PigmentsHiScore\" hidden\n" +
			"Flurry event Share_Score\nCorLOGO02Score (no text) hidden\nLblPigmentsScore \"\" hidden\nLblTapToFacebook \"Tap here to share your score!\\nUse #PigmentsHiScore\" shown", saida);
	}
}
