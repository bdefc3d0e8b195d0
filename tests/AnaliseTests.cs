/*
 * Drives the FlurryAnalyticsTest scene with taps at screen points and compares the whole printed
 * output: three lines of the app's identity, then one line for each logged event.
 */
using Xunit;

// Job 18: the analytics test screen of 001_Assets.
public class AnaliseTests
{
	[Fact]
	public void BotoesDoTesteRegistramSeusEventos()
	{
		using Sessao s = new Sessao();
		string saida = s.Roda("FlurryAnalyticsTest", "tap 123,1150", "tap 360,1150", "tap 600,1150", "tap 360,1050", "tap 123,1050",
			"wait 2", "tap 600,1050", "key escape", "tap 123,1150");
		// Each tap waits half a second after its frames, so a timed event lasts 0.55 s, and wait 2
		// makes the second one 2.55 s. The last tap comes after key escape has quit the game, so
		// it prints nothing.
		Assert.Equal("com.dorvilin.pigments\n1.0.0\nPigments\n" +
			"Flurry event TEST_EVENT_NO_PARAMS_LinuxPlayer\n" +
			"Flurry event TEST_EVENT_WITH_PARAMS_LinuxPlayer {key0:val0, key1:val1, key2:val2}\n" +
			"Flurry timed event TEST_EVENT_TIMED_LinuxPlayer started\n" +
			"Flurry timed event TEST_EVENT_TIMED_LinuxPlayer ended after 0.55 s\n" +
			"Flurry timed event TEST_EVENT_TIMED_LinuxPlayer {key0:val0, key1:val1, key2:val2} started\n" +
			"Flurry timed event TEST_EVENT_TIMED_LinuxPlayer {end_key0:end_val0, end_key1:end_val1, end_key2:end_val2} ended after 2.55 s\n" +
			"Player: the game quit.\n", saida);
	}

	[Fact]
	public void ToqueEntreOsBotoesNaoRegistraNada()
	{
		using Sessao s = new Sessao();
		// Points between and beside the buttons must log nothing.
		string saida = s.Roda("FlurryAnalyticsTest", "tap 360,1110", "tap 240,1150", "tap 10,10", "tap 360,640");
		Assert.Equal("com.dorvilin.pigments\n1.0.0\nPigments\n", saida);
	}
}
