/*
 * Checks how the game starts: the language choice on Splash at first start, and the move from
 * Splash to Pigments once a language is saved. It also checks the menu's themes and labels, and
 * the upgrade question counted by fazUpgrade. Each Roda in a test runs a scene again, starting
 * from what earlier runs saved in PlayerPrefs.
 */
using System;
using UnityEngine;
using Xunit;

// Jobs 1 and 2: the language at first start, the menu at start.
public class InicioTests
{
	[Fact]
	public void PrimeiroInicioPedeLinguaEAbreEmPortugues()
	{
		using Sessao s = new Sessao();
		// Tapping LangFaixa, which is not a language button, must neither log an event nor save
		// Lingua.
		string saida = s.Roda("Splash", "show BtnCONENsplash BtnCONPTsplash BtnCONESsplash", "tap LangFaixa", "show LangFaixa");
		Assert.Contains("BtnCONENsplash \"\" shown\nBtnCONPTsplash \"\" shown\nBtnCONESsplash \"\" shown", saida);
		Assert.DoesNotContain("Flurry", saida);
		Assert.False(PlayerPrefs.HasKey("Lingua"));

		saida = s.Roda("Splash", "tap BtnCONPTsplash", "show LblSwipeToPlay");
		Assert.Contains("Flurry event Settings {Language:Portuguese}", saida);
		Assert.Contains("LblSwipeToPlay \"Deslize à esquerda para jogar.\"", saida);
		// Portuguese is saved as 1.
		Assert.Equal(1, PlayerPrefs.GetInt("Lingua"));

		// With Lingua saved, Splash gives way to Pigments after more than 0.9 s and within 1.1 s.
		// After that, the splash buttons are gone and the Portuguese label is shown.
		s.Roda("Splash", "wait 0.9");
		Assert.Null(GameObject.Find("Main"));
		saida = s.Roda("Splash", "wait 1.1", "show BtnCONPTsplash LblSwipeToPlay");
		Assert.Contains("BtnCONPTsplash: no such object", saida);
		Assert.Contains("LblSwipeToPlay \"Deslize à esquerda para jogar.\"", saida);
	}

	[Fact]
	public void MenuSaudaTocaOsTemasEMostraVersaoETinta()
	{
		using Sessao s = Sessao.DepoisDoPasseio(",\"TintaTotal\":4321");
		// Half a second in, only the intro theme plays and Scr_Menu is not yet logged. A run of
		// 1.1 s reaches the menu, its theme and the event.
		string saida = s.Roda("Pigments", "wait 0.5");
		Assert.True(Sessao.Script<SonsScript>("Sons").temaIntro.isPlaying);
		Assert.False(Sessao.Script<SonsScript>("Sons").temaMenu.isPlaying);
		Assert.DoesNotContain("Scr_Menu", saida);
		saida = s.Roda("Pigments", "wait 1.1", "show LblGreetings LblVersion SP_TextTintaTot");
		// Any of five greetings may appear, and the default name is Stranger.
		Assert.Matches("LblGreetings \"(Hello|Greetings|Welcome Back|Missed you|Hi), Stranger\\.\" shown", saida);
		Assert.Contains("LblVersion \"v 1.0.0\" shown", saida);
		Assert.Contains("SP_TextTintaTot \"4321\" shown", saida);
		Assert.Contains("Flurry event Scr_Menu", saida);
		Assert.True(Sessao.Script<SonsScript>("Sons").temaMenu.isPlaying);
		Assert.True(PlayerPrefs.HasKey("destacaZen"));
	}

	[Fact]
	public void QuintoInicioPerguntaPelaNovaVersao()
	{
		using Sessao s = Sessao.DepoisDoPasseio(",\"fazUpgrade\":4");
		// When the store has the app's own version, a counter at 4 only prints the message and
		// goes back to 0.
		Assert.Contains("No new version available.", s.Roda("Pigments", "wait 1.1"));
		Assert.Equal(0, PlayerPrefs.GetInt("fazUpgrade"));
		Environment.SetEnvironmentVariable("PIGMENTS_STORE_VERSION", "9.9.9");
		try
		{
			// Four starts pass without an alert and the fifth shows it. Button 3 leaves the
			// counter at 0, while button 1 opens the store page and sets -1, after which no start
			// asks again.
			for (int i = 1; i < 5; i++) Assert.DoesNotContain("Alert", s.Roda("Pigments", "wait 1.1"));
			string saida = s.Roda("Pigments", "wait 1.1", "alert 3");
			Assert.Contains("Alert: New version available!", saida);
			Assert.Contains("other3", saida);
			Assert.Equal(0, PlayerPrefs.GetInt("fazUpgrade"));
			for (int i = 1; i < 5; i++) s.Roda("Pigments", "wait 1.1");
			saida = s.Roda("Pigments", "wait 1.1", "alert 1");
			Assert.Contains("OpenURL: market://details?id=com.dorvilin.pigments", saida);
			Assert.Equal(-1, PlayerPrefs.GetInt("fazUpgrade"));
			for (int i = 0; i < 6; i++) Assert.DoesNotContain("Alert", s.Roda("Pigments", "wait 1.1"));
		}
		finally { Environment.SetEnvironmentVariable("PIGMENTS_STORE_VERSION", null); }
	}
}
