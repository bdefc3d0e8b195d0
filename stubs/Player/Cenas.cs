// Stand-in for the Unity player's scenes (no scene files here): each scene is built in code from the names the
// scripts look up, with the scripts on the objects that carry them and the inspector values they read.
// Fonts, materials and textures are blank placeholders.
using System;
using System.Collections.Generic;
using UnityEngine;

static class Cenas
{
	// Labels of the Pigments scene (TextMesh), in the order their scripts start.
	static readonly string[] rotulos = {
		"LblGreetings", "LblVersion", "LblPigments", "LblSwipeToPlay", "LblSwipeMultiplayer", "LblSwipeZenMode", "LblZoomOut", "LblNavigate",
		"LblTUT01", "LblTUT02", "LblTUT03", "LblTUT04", "LblTUT05", "LblTUT06", "LblTUT07", "LblTUT08", "LblTUT09", "LblTUT10", "LblTUT11",
		"LblTutorial", "LblTutorial01", "LblTutorial02", "LblTutorial03", "BtnTutorial04", "LblTutorial07", "LblTutorial08", "LblTutorial09",
		"LblConfig", "LblTapToChange", "BtnCONColorset", "LblPlayerName", "LblGuestName", "BtnCONWiggle", "BtnCONSmudge", "BtnCONMusic", "BtnCONSound",
		"BtnCONReset", "BtnCONResetCounter", "BtnCONEN", "BtnCONPT", "BtnCONES",
		"LblShop", "SP_LblPontosAcumulados", "SP_TextTintaTot", "SP_BtnEarnPaint", "LblDropsRemaining", "LblMudadoPUcor02",
		"MP_Lbl2Players", "MP_LblVsPlayer", "MP_LblVsGuest", "MP_TextPontosPlayer", "MP_TextPontosGuest",
		"LblPause", "LblPullDownToReplay", "LblPullDownToPlayer2", "LblPullDownToReplayMultiplayer", "LblPullUpToResumePlay", "LblSwipeRightToQuit", "LblSwipeToPause",
		"TextPontos", "TextTempo", "TextAddPontos", "TextAddTempo", "TextIncZenMode", "TextGameMode",
		"LblAbout", "LblCreditTitle", "LblCreditNames", "LblCreditThanks", "LblCreditThanksNames01", "LblCreditThanksNames02",
		"LbQuit", "BtnMENUNo", "BtnMENUYes", "LblRate", "BtnRateYes", "BtnRateNever", "LblSocHello", "LblShare", "BtnShare", "LblSocThanks",
		"LblScore", "LblSwipeUpToPlay", "LblTapToFacebook", "LblValidate", "LblPigmentsScore",
	};

	// Objects without text: logos, buttons drawn as paint, the quit box.
	static readonly string[] imagens = {
		"QuitRequester", "CorLOGO02Score", "MarcaBP", "MarcaFB_BP", "MarcaII", "MarcaFB_II", "MarcaWELVONIX", "MarcaFB_WELVONIX",
	};

	// The names MenuItens tests (besides the SP_ and MP_ items).
	static readonly HashSet<string> comMenuItens = new HashSet<string> {
		"LblGreetings", "TextPontos", "TextTempo", "TextAddPontos", "TextAddTempo", "TextIncZenMode", "TextGameMode", "BtnCONMusic", "BtnCONSound",
		"BtnCONWiggle", "BtnCONSmudge", "BtnCONReset", "BtnCONColorset", "LblTutorial08", "BtnTutorial04", "BtnMENUNo", "BtnMENUYes",
		"BtnCONEN", "BtnCONPT", "BtnCONES", "MarcaBP", "MarcaFB_BP", "MarcaII", "MarcaFB_II", "MarcaWELVONIX", "MarcaFB_WELVONIX",
		"BtnRateYes", "BtnRateNever", "LblTapToFacebook", "BtnShare", "LblSwipeToPause", "LblPullDownToPlayer2", "LblPullDownToReplayMultiplayer",
		"LblPullUpToResumePlay", "LblPullDownToReplay", "LblSwipeRightToQuit", "LblPause", "LblShop",
	};

	static readonly string[] powerUps = { "SP_PU_BtnTimePowerUp", "SP_PU_BtnRndClrPowerUp", "SP_PU_BtnColor02PowerUp" };

	public static void Constroi(string nome)
	{
		// A name other than these three throws ArgumentException here, while Unity's player logs
		// an error for a scene that is not in the build.
		if (nome == "Splash") Splash();
		else if (nome == "Pigments") Pigments();
		else if (nome == "FlurryAnalyticsTest") FlurryAnalyticsTeste();
		else throw new ArgumentException("No scene named " + nome);
	}

	static GameObject Objeto(string nome, bool texto)
	{
		GameObject go = new GameObject(nome);
		go.AddComponent<Renderer>();
		go.AddComponent<Collider>();
		if (texto) go.AddComponent<TextMesh>();
		return go;
	}

	static Texture[] Texturas(int quantas)
	{
		Texture[] t = new Texture[quantas];
		for (int i = 0; i < quantas; i++) t[i] = new Texture2D { name = "Textura" + i };
		return t;
	}

	static Material Mat(string nome) { return new Material { name = nome }; }

	static void Splash()
	{
		foreach (string n in new[] { "BtnCONENsplash", "BtnCONPTsplash", "BtnCONESsplash" }) Objeto(n, true).AddComponent<SplashControl>();
		Objeto("LblPigmentssplash", true);
		Objeto("CorLOGOsplash", false);
		Objeto("LangFaixa", false);
	}

	static void FlurryAnalyticsTeste()
	{
		GameObject go = new GameObject("FlurryAnalyticsTest");
		go.AddComponent<FlurryAnalyticsTest>();
		go.AddComponent<C_helper>();
	}

	static void Pigments()
	{
		Font danielFont = new Font { name = "Daniel" }, danielbdFont = new Font { name = "Daniel Bold" }, tahomaFont = new Font { name = "Tahoma" };
		Material danielFontM = Mat("Daniel"), danielbdFontM = Mat("Daniel Bold"), tahomaFontM = Mat("Tahoma");
		Material cor00 = Mat("Cor00"), cor01 = Mat("Cor01"), cor02 = Mat("Cor02");

		GameObject main = new GameObject("Main");
		main.transform.position = new Vector3(110, 0, 0);
		main.AddComponent<Localizacao>();
		main.AddComponent<Principal>();
		ClicaNaTela clica = main.AddComponent<ClicaNaTela>();
		IniciaNivel inicia = main.AddComponent<IniciaNivel>();
		Scores scores = main.AddComponent<Scores>();
		Navegacao navegacao = main.AddComponent<Navegacao>();
		main.AddComponent<ZenAnimaTxt>();
		scores.scoresPT = new int[11];
		scores.scoresNM = new string[11];
		scores.danielFont = danielFont; scores.danielbdFont = danielbdFont; scores.danielFontM = danielFontM; scores.danielbdFontM = danielbdFontM;
		navegacao.swipeTime = 0.5f;
		navegacao.swipeDist = 50;
		navegacao.danielFont = danielFont; navegacao.danielFontM = danielFontM;
		clica.somGame = new AudioSource[7];
		for (int i = 0; i < 7; i++) clica.somGame[i] = main.AddComponent<AudioSource>();
		clica.tomMax = 0.5f;
		clica.volumeTons = 0.5f;
		clica.danielFont = danielFont; clica.danielFontM = danielFontM; clica.tahomaFont = tahomaFont; clica.tahomaFontM = tahomaFontM;

		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		Camera cam = camera.AddComponent<Camera>();
		camera.AddComponent<bf>().fadeOutTexture = new Texture2D();
		new GameObject("ControlaCamera").AddComponent<CameraScript>();

		GameObject sons = new GameObject("Sons");
		SonsScript sonsScr = sons.AddComponent<SonsScript>();
		AudioSource[] temas = new AudioSource[5];
		for (int i = 0; i < 5; i++) temas[i] = sons.AddComponent<AudioSource>();
		// intro, menu, gameplay, time theme (Principal takes the fourth), alarm
		sonsScr.temaIntro = temas[0]; sonsScr.temaMenu = temas[1]; sonsScr.temaGameplay = temas[2]; sonsScr.somAlarme = temas[4];

		Objeto("FundoPauseOver", false).AddComponent<PauseScript>();
		new GameObject("Null PauseOver").transform.position = new Vector3(0, 60, 0);
		new GameObject("Null Tutorial").AddComponent<Tutorial>();
		Objeto("Null Config", false);

		GameObject risco = Objeto("RiscoDinamico", false);
		risco.collider.enabled = false;
		RiscoScript riscoScr = risco.AddComponent<RiscoScript>();
		riscoScr.cam = cam;
		riscoScr.main = main;
		clica.riscoDinamico = risco;

		GameObject pingo = Objeto("Cor", false);
		pingo.tag = "Pingo";
		CorScript corScr = pingo.AddComponent<CorScript>();
		corScr.materialCor00 = cor00; corScr.materialCor01 = cor01; corScr.materialCor02 = cor02;
		corScr.texture00 = Texturas(18); corScr.texture01 = Texturas(18); corScr.texture02 = Texturas(18);
		corScr.corRisco = new Color[9];
		for (int i = 0; i < 9; i++) corScr.corRisco[i] = new Color(0.3f + 0.2f * (i % 3), 0.8f - 0.2f * (i % 3), 0.2f + 0.25f * (i / 3), 1);
		Motor.TornaPrefab(pingo);
		GameObject traco = Objeto("Traco", false);
		traco.collider.enabled = false;
		Motor.TornaPrefab(traco);
		inicia.pingo = pingo;
		inicia.traco = traco;
		GameObject tracoNull = Objeto("TracoNull", false);
		tracoNull.collider.enabled = false;
		inicia.tracoNull = tracoNull;

		foreach (string n in new[] { "BtnCONNome", "BtnCONConvidado", "BtnWhosPlaying" }) Objeto(n, true).AddComponent<EntraNome>();

		foreach (string n in rotulos) ComMenuItens(Objeto(n, true));
		foreach (string n in imagens) ComMenuItens(Objeto(n, false));
		for (int i = 0; i < 10; i++) Objeto("Score" + i, true).tag = "Score";
		GameObject.Find("SP_BtnEarnPaint").AddComponent<UnityAdsButton>();

		AudioSource tomPowerUp = main.AddComponent<AudioSource>();
		foreach (string n in powerUps)
		{
			PowerUp(ComMenuItens(Objeto(n, false)), tomPowerUp);
			PowerUp(ComMenuItens(Objeto(n + "A", true)), tomPowerUp);
			PowerUp(ComMenuItens(Objeto(n + "B", true)), tomPowerUp);
		}
		PowerUp(Objeto("BtnContPUcor02", true), tomPowerUp);

		List<GameObject> pingosCON = new List<GameObject>();
		foreach (string n in new[] { "CorCON00", "CorCON01", "CorCON02", "CorCONreset", "CorLOGO02" })
		{
			GameObject go = Objeto(n, false);
			CorConfig c = go.AddComponent<CorConfig>();
			c.materialCor00 = cor00; c.materialCor01 = cor01; c.materialCor02 = cor02;
			c.texture00 = Texturas(18); c.texture01 = Texturas(18); c.texture02 = Texturas(18);
			if (n.StartsWith("CorCON0")) pingosCON.Add(go);
		}
		((MenuItens)GameObject.Find("BtnCONColorset").GetComponent(typeof(MenuItens))).PingosCON = pingosCON.ToArray();

		for (int i = 1; i <= 6; i++)
		{
			TutorialCor t = Objeto("CorTUT0" + i, false).AddComponent<TutorialCor>();
			t.materialCor00 = cor00; t.materialCor01 = cor01; t.materialCor02 = cor02;
			t.texture00 = Texturas(18); t.texture01 = Texturas(18); t.texture02 = Texturas(18);
		}

		foreach (string n in new[] { "HandPointMenu", "HandPointConfig", "HandPointHTP", "HandPointZoomOut", "HandPointPlay", "HandPointTut" })
			Objeto(n, false).AddComponent<Animator>();
	}

	static GameObject ComMenuItens(GameObject go)
	{
		if (comMenuItens.Contains(go.name) || go.name.Contains("SP_") || go.name.Contains("MP_"))
		{
			go.tag = "MenuItens";
			go.AddComponent<MenuItens>();
		}
		return go;
	}

	static void PowerUp(GameObject go, AudioSource tom)
	{
		PowerUps p = go.AddComponent<PowerUps>();
		p.texture00 = Texturas(6); p.texture01 = Texturas(6); p.texture02 = Texturas(6);
		p.tocaCor = tom;
	}
}
