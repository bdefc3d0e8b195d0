/*
 * Runs the game's round cycle. It loads saved settings and scene references at wake-up, counts a
 * 60-second round down once per second, and ends rounds with analytics and screen changes. It also
 * drives the quit-confirmation fade on the menu. A round flows IniciaJogo → IniciaTimer → repeated
 * Contagem ticks → EncerraJogo, and PausaTimer and ReiniciaTimer save and restore the clock in
 * between. The shared int jogando is what Update's Escape handler reads: IniciaTimer and
 * ReiniciaTimer set it to 2, PausaTimer and the multiplayer end paths set 1, and ParaTimer and the
 * menu paths set 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Principal : MonoBehaviour
{
	public GUIStyle style;
	public GUIStyle style1;
	public GUIStyle style2;
	public GUIStyle styleAzul;
	public GUIStyle styleRoxo;
	public GUIStyle styleBranco;
	public string guiOutput;
	public string[] guiArray = new string[3];
	public float corDebug0;
	public float corDebug1;
	private TextMesh pontosTXT;
	private TextMesh tempoTXT;
	public AudioSource temaTempo;
	/// <summary>
	/// Round score; EncerraJogo buckets it for analytics and copies it into pontosP1 or pontosP2 at
	/// the end of a multiplayer turn.
	/// </summary>
	public int pontos;
	/// <summary>
	/// Total ink loaded from the "TintaTotal" preference; HabilitaPowerUp compares it against the
	/// power-up thresholds.
	/// </summary>
	public int tintaTot;
	/// <summary>
	/// Seconds left in the round; it starts at 60 and only ever changes by whole steps, so the
	/// equality test against -1 in Contagem is exact.
	/// </summary>
	public float tempo;
	public int tempoPausa;
	public bool temTempo;
	/// <summary>
	/// Number of Contagem ticks in the current round, counted in zen mode too; IniciaJogo resets it
	/// and EncerraJogo formats it as elapsed time.
	/// </summary>
	public int tempoTotal;
	public int pontosP1;
	public int pontosP2;
	public int pontosZen;
	public int wiggle;
	public int smudge;
	/// <summary>
	/// Set to 1 while the quit confirmation is up, so a second Escape quits the application;
	/// NaoSaiu sets it back to 0.
	/// </summary>
	public int pausaMenu;
	public int drunkLevel;
	/// <summary>
	/// A power-up is offered when its PU flag is true; the matching usou flag keeps it off until
	/// EncerraJogo clears it at the end of a round.
	/// </summary>
	public bool timerPU;
	public bool randomPU;
	public bool cor02PU;
	public bool timerPUusou;
	public bool randomPUusou;
	public bool cor02PUusou;
	public GameObject cam;
	public GameObject controle;
	public GameObject pausa;
	public GameObject som;
	/// <summary>
	/// Play state read by Update: 2 while a round runs, 1 while paused or between multiplayer
	/// turns, 0 when idle on a menu.
	/// </summary>
	public int jogando;
	/// <summary>
	/// Current screen; 4 is set when returning to the menu, 8 on the score screen, and Sai treats
	/// 10 specially when moving the camera.
	/// </summary>
	public int telaAtiva = 4;
	/// <summary>
	/// 0 is a single-player round; 1 and 2 are the first and second player's turns, which Contagem
	/// maps to EncerraJogo codes 4 and 5.
	/// </summary>
	public int multiPlayer;
	/// <summary>
	/// When 1, Contagem stops decrementing tempo, so the round never ends by running out of time.
	/// </summary>
	public int zenMode;
	public float seedPerlin;
	public int modTex;
	public int qtdTex = 6;
	public bf movCam;
	public SonsScript somScr;
	public ClicaNaTela clicaScr;
	/// <summary>
	/// Camera depth for the menu view, scaled by the screen aspect ratio in Awake.
	/// </summary>
	private float cameraBaixa;
	private float cameraY;
	/// <summary>
	/// Launch counter for the update prompt; -1 stops counting for good once the player chooses
	/// update or skip.
	/// </summary>
	public int fazUpgrade;
	private string[] flurryParam = new string[4];
	public string pontoFlurry;
	public string tempoFlurry;
	public string endinFlurry;
	public string playerFlurry;
	
	public void Awake()
	{
		// The default wiggle level of 2 is written only on first launch, so a saved choice is
		// kept.
		if (!PlayerPrefs.HasKey("Wiggle"))
		{
			PlayerPrefs.SetInt("Wiggle", 2);
		}
		wiggle = PlayerPrefs.GetInt("Wiggle");
		// Screens narrower than 480 or shorter than 800 lose the smudge option. The Smudge button
		// is hidden and disabled, smudge is forced off and saved, the Wiggle button is moved to x
		// = 0, and the frame rate is capped at 30 instead of 60.
		if (Screen.width < 480 || Screen.height < 800)
		{
			GameObject.Find("BtnCONSmudge").renderer.enabled = false;
			GameObject.Find("BtnCONSmudge").collider.enabled = false;
			smudge = 0;
			PlayerPrefs.SetInt("Smudge", 0);
			PlayerPrefs.Save();
			Vector3 posWiggle = GameObject.Find("BtnCONWiggle").transform.position;
			posWiggle.x = 0;
			GameObject.Find("BtnCONWiggle").transform.position = posWiggle;
			Application.targetFrameRate = 30;
		}
		else
		{
			if (!PlayerPrefs.HasKey("Smudge"))
			{
				PlayerPrefs.SetInt("Smudge", 1);
			}
			smudge = PlayerPrefs.GetInt("Smudge");
			Application.targetFrameRate = 60;
		}
		modTex = PlayerPrefs.GetInt("ColorSet");
		tintaTot = PlayerPrefs.GetInt("TintaTotal");
		pontosTXT = (TextMesh)GameObject.Find("TextPontos").GetComponent(typeof(TextMesh));
		tempoTXT = (TextMesh)GameObject.Find("TextTempo").GetComponent(typeof(TextMesh));
		cam = GameObject.Find("Main Camera");
		controle = GameObject.Find("ControlaCamera");
		pausa = GameObject.Find("FundoPauseOver");
		som = GameObject.Find("Sons");
		// Takes the fourth AudioSource on the Sons object, so that object must carry at least
		// four.
		temaTempo = som.GetComponents(typeof(AudioSource))[3] as AudioSource;
		movCam = (bf)cam.GetComponent(typeof(bf));
		somScr = (SonsScript)som.GetComponent(typeof(SonsScript));
		clicaScr = (ClicaNaTela)GetComponent(typeof(ClicaNaTela));
		// Multiplying by 1f forces floating-point division; with plain ints 480/800 would give 0.
		// For a 480×800 screen the aspect is 0.6, so cameraBaixa is -94.5 / 0.6 = -157.5.
		cameraBaixa = 94.5f / (Screen.width * 1f / Screen.height) * -1f;
		// Same aspect-scaled approach: for 0.6, (0.62 / 0.6 + 0.08) × 165 ≈ 183.7, used as the
		// downward camera offset on the score screen.
		cameraY = (0.62f / (Screen.width * 1f / Screen.height) + 0.08f) * 165;
	}
	
	/// <summary>
	/// Runs as a coroutine. It styles the debug GUI, computes power-ups, starts the camera wiggle
	/// with the saved level and shows total ink. After one second it logs the menu screen once the
	/// tutorial counter reaches 5, then handles the update prompt.
	/// </summary>
	public IEnumerator Start()
	{
		style.normal.textColor = Color.red;
		style1.fontSize = 24;
		style1.normal.textColor = Color.blue;
		style2.normal.textColor = Color.green;
		styleAzul.normal.textColor = Color.blue;
		styleRoxo.normal.textColor = Color.magenta;
		styleBranco.normal.textColor = Color.gray;
		HabilitaPowerUp(0);
		StartCoroutine_Auto(((CameraScript)controle.GetComponent(typeof(CameraScript))).Wiggle(wiggle));
		((TextMesh)GameObject.Find("SP_TextTintaTot").GetComponent(typeof(TextMesh))).text = tintaTot.ToString();
		yield return new WaitForSeconds(1);
		telaAtiva = 4;
		if (((Tutorial)GameObject.Find("Null Tutorial").GetComponent(typeof(Tutorial))).primeiroJogo >= 5)
		{
			FlurryAnalytics.Instance().LogEvent("Scr_Menu");
			guiOutput = "Scr_Menu";
		}
		if (!PlayerPrefs.HasKey("fazUpgrade"))
		{
			PlayerPrefs.SetInt("fazUpgrade", 0);
		}
		fazUpgrade = PlayerPrefs.GetInt("fazUpgrade");
		// Counts launches while the counter is not -1; -1 means the player already answered update
		// or skip, so it stays -1 and never reaches 5 again.
		if (fazUpgrade >= 0)
		{
			fazUpgrade++;
		}
		PlayerPrefs.SetInt("fazUpgrade", fazUpgrade);
		PlayerPrefs.Save();
		// On the fifth counted launch a version check runs. If it reports no new version, the
		// counter drops to 0 and the check recurs five launches later.
		if (fazUpgrade == 5)
		{
			if (MobileNative.UpgradeTest(null, null, null, null, null, null))
			{
				fazUpgrade = 0;
				PlayerPrefs.SetInt("fazUpgrade", fazUpgrade);
				PlayerPrefs.Save();
				print("No new version available.");
			}
			else
			{
				print("Prompt for upgrading.");
				// The dialog answers later, so each callback writes fazUpgrade and saves
				// preferences itself. Update and skip set -1 to stop prompting, and ask-later sets
				// 0 to restart the five-launch count.
				MobileNative.Alert("New version available!", "Do you want to update?", "Yes", delegate
				{
					fazUpgrade = -1;
					PlayerPrefs.SetInt("fazUpgrade", fazUpgrade);
					PlayerPrefs.Save();
					Application.OpenURL("market://details?id=com.dorvilin.pigments");
					print("ok3");
				}, "Skip this version", delegate
				{
					fazUpgrade = -1;
					PlayerPrefs.SetInt("fazUpgrade", fazUpgrade);
					PlayerPrefs.Save();
					print("cancel3");
				}, "Aks me later", delegate
				{
					fazUpgrade = 0;
					PlayerPrefs.SetInt("fazUpgrade", fazUpgrade);
					PlayerPrefs.Save();
					print("other3");
				});
			}
		}
	}
	
	/// <summary>
	/// Resets the clock display to 60 and the score to 0 at once. The first Contagem tick is
	/// scheduled with the same delay as the wait, so ticking starts about when the level is built
	/// and jogando becomes 2.
	/// </summary>
	public IEnumerator IniciaTimer(float delay)
	{
		tempo = 60;
		temTempo = true;
		pontosTXT.text = "0";
		tempoTXT.text = (tempo.ToString("0") + string.Empty);
		InvokeRepeating("Contagem", delay, 1);
		yield return new WaitForSeconds(delay);
		((IniciaNivel)GetComponent(typeof(IniciaNivel))).BuildLevel();
		jogando = 2;
	}
	
	/// <summary>
	/// jogando and the timer stop at once, but multiPlayer and zenMode are only cleared after the
	/// delay, so code running in between still sees the round's mode.
	/// </summary>
	public IEnumerator ParaTimer(float delay)
	{
		temTempo = false;
		jogando = 0;
		CancelInvoke("Contagem");
		yield return new WaitForSeconds(delay);
		multiPlayer = 0;
		zenMode = 0;
	}
	
	public void PausaTimer()
	{
		// Saves whole seconds; ReiniciaTimer restores this value, so any fraction of tempo is
		// dropped across a pause.
		tempoPausa = (int)tempo;
		CancelInvoke("Contagem");
		jogando = 1;
	}
	
	public IEnumerator ReiniciaTimer()
	{
		tempo = tempoPausa;
		// Ticking resumes one second later, the same moment jogando returns to 2.
		InvokeRepeating("Contagem", 1, 1);
		yield return new WaitForSeconds(1);
		jogando = 2;
	}
	
	public void Contagem()
	{
		// The text is written before the decrement, so the display shows the value the tick
		// started with. From 60 the 61st tick shows 0 and takes tempo to -1, which ends the round
		// below.
		tempoTXT.text = (tempo.ToString("0") + string.Empty);
		if (zenMode == 0)
		{
			tempo -= 1;
		}
		tempoTotal++;
		// Every tick with 9 or fewer seconds left starts the alarm coroutine again.
		if (!(tempo > 9))
		{
			StartCoroutine_Auto(somScr.Alarme(true));
		}
		// The end code depends on the mode: 2 for single player, 4 after the first multiplayer
		// turn, 5 after the second.
		if (tempo == -1 && multiPlayer == 0)
		{
			StartCoroutine_Auto(EncerraJogo(2));
		}
		if (tempo == -1 && multiPlayer == 1)
		{
			StartCoroutine_Auto(EncerraJogo(4));
		}
		if (tempo == -1 && multiPlayer == 2)
		{
			StartCoroutine_Auto(EncerraJogo(5));
		}
	}
	
	/// <summary>
	/// Starts a new round: fades to game music, clears the level's drops, and applies the given
	/// wiggle level to the camera. It then zeroes the score, the zen score, all per-round counters
	/// on ClicaNaTela and tempoTotal before starting the timer with half a second of delay.
	/// </summary>
	public void IniciaJogo(int drunk)
	{
		StartCoroutine_Auto(somScr.FadeToGame(2));
		((IniciaNivel)GetComponent(typeof(IniciaNivel))).ApagaPingos();
		StartCoroutine_Auto(((CameraScript)controle.GetComponent(typeof(CameraScript))).Wiggle(drunk));
		tempo = 60;
		pontos = 0;
		pontosZen = 0;
		((ClicaNaTela)GetComponent(typeof(ClicaNaTela))).tierPontos = 0;
		((ClicaNaTela)GetComponent(typeof(ClicaNaTela))).dicaTempo = 0;
		((ClicaNaTela)GetComponent(typeof(ClicaNaTela))).voceConsegue = 0;
		((ClicaNaTela)GetComponent(typeof(ClicaNaTela))).poucosPontos = 0;
		((ClicaNaTela)GetComponent(typeof(ClicaNaTela))).consegueNovM = 0;
		((ClicaNaTela)GetComponent(typeof(ClicaNaTela))).consegueCont = 0;
		((ClicaNaTela)GetComponent(typeof(ClicaNaTela))).contMix = 0;
		((ClicaNaTela)GetComponent(typeof(ClicaNaTela))).quantCor00 = 0;
		((ClicaNaTela)GetComponent(typeof(ClicaNaTela))).quantCor01 = 0;
		((ClicaNaTela)GetComponent(typeof(ClicaNaTela))).quantCor02 = 0;
		((ClicaNaTela)GetComponent(typeof(ClicaNaTela))).quantCor03 = 0;
		((ClicaNaTela)GetComponent(typeof(ClicaNaTela))).contMedia = 0;
		((ClicaNaTela)GetComponent(typeof(ClicaNaTela))).animDaVez = 0;
		tempoTotal = 0;
		StartCoroutine_Auto(IniciaTimer(0.5f));
	}
	
	/// <summary>
	/// daPausa tells why the round ends: 1 quit from pause, 2 single-player time up, 3 reset, 4 and
	/// 5 end of the first or second multiplayer turn. Analytics are built first, and the screen
	/// changes for each case come after one end-of-frame wait.
	/// </summary>
	public IEnumerator EncerraJogo(int daPausa)
	{
		temaTempo.Stop();
		CancelInvoke("Contagem");
		temTempo = false;
		// Clearing the used flags makes every power-up available again in the next round, subject
		// to HabilitaPowerUp's ink thresholds.
		timerPUusou = false;
		randomPUusou = false;
		cor02PUusou = false;
		StartCoroutine_Auto(((ClicaNaTela)GetComponent(typeof(ClicaNaTela))).SilenciaCor02());
		if (zenMode == 0)
		{
			// Every check runs in turn and overwrites the label, so the smallest bound that still
			// holds wins. For 2500 points the tests down to 3000 match and 2000 does not, leaving
			// "02001 – 03000".
			pontoFlurry = "30000 - ...";
			if (pontos <= 30000) pontoFlurry = "20001 – 30000";
			if (pontos <= 20000) pontoFlurry = "15001 – 20000";
			if (pontos <= 15000) pontoFlurry = "10001 – 15000";
			if (pontos <= 10000) pontoFlurry = "07001 – 10000";
			if (pontos <= 7000) pontoFlurry = "05001 – 07000";
			if (pontos <= 5000) pontoFlurry = "03001 – 05000";
			if (pontos <= 3000) pontoFlurry = "02001 – 03000";
			if (pontos <= 2000) pontoFlurry = "01501 – 02000";
			if (pontos <= 1500) pontoFlurry = "01001 – 01500";
			if (pontos <= 1000) pontoFlurry = "00701 – 01000";
			if (pontos <= 700) pontoFlurry = "00501 – 00700";
			if (pontos <= 500) pontoFlurry = "00301 – 00500";
			if (pontos <= 300) pontoFlurry = "00101 – 00300";
			if (pontos <= 100) pontoFlurry = "00000 – 00100";
		}
		else
		{
			pontoFlurry = "30000 - ...";
			if (pontosZen <= 30000) pontoFlurry = "20001 - 30000";
			if (pontosZen <= 20000) pontoFlurry = "15001 - 20000";
			if (pontosZen <= 15000) pontoFlurry = "10001 - 15000";
			if (pontosZen <= 10000) pontoFlurry = "07001 - 10000";
			if (pontosZen <= 7000) pontoFlurry = "05001 - 07000";
			if (pontosZen <= 5000) pontoFlurry = "03001 - 05000";
			if (pontosZen <= 3000) pontoFlurry = "02001 - 03000";
			if (pontosZen <= 2000) pontoFlurry = "01501 - 02000";
			if (pontosZen <= 1500) pontoFlurry = "01001 - 01500";
			if (pontosZen <= 1000) pontoFlurry = "00701 - 01000";
			if (pontosZen <= 700) pontoFlurry = "00501 - 00700";
			if (pontosZen <= 500) pontoFlurry = "00301 - 00500";
			if (pontosZen <= 300) pontoFlurry = "00101 - 00300";
			if (pontosZen <= 100) pontoFlurry = "00000 - 00100";
		}
		// Elapsed ticks are bucketed the same way; a full 60-second round has 61 ticks, which
		// gives "0061 – 0090".
		tempoFlurry = "3601 - ...";
		if (tempoTotal <= 3600) tempoFlurry = "2701 - 3600";
		if (tempoTotal <= 2700) tempoFlurry = "1801 – 2700";
		if (tempoTotal <= 1800) tempoFlurry = "1201 – 1800";
		if (tempoTotal <= 1200) tempoFlurry = "0901 – 1200";
		if (tempoTotal <= 900) tempoFlurry = "0601 – 0900";
		if (tempoTotal <= 600) tempoFlurry = "0421 – 0600";
		if (tempoTotal <= 420) tempoFlurry = "0301 – 0420";
		if (tempoTotal <= 300) tempoFlurry = "0181 – 0300";
		if (tempoTotal <= 180) tempoFlurry = "0121 – 0180";
		if (tempoTotal <= 120) tempoFlurry = "0091 – 0120";
		if (tempoTotal <= 90) tempoFlurry = "0061 – 0090";
		if (tempoTotal <= 60) tempoFlurry = "0000 – 0060";
		if (daPausa == 1) endinFlurry = "Quit";
		if (daPausa == 2) endinFlurry = "Time";
		if (daPausa == 3) endinFlurry = "Reset";
		if (daPausa == 4) endinFlurry = "Time";
		if (daPausa == 5) endinFlurry = "Time";
		// Guest or registered player, overridden by the turn label in multiplayer.
		if (!((Scores)gameObject.GetComponent(typeof(Scores))).guest) playerFlurry = "Player";
		if (((Scores)gameObject.GetComponent(typeof(Scores))).guest) playerFlurry = "Guest";
		if (multiPlayer == 1) playerFlurry = "1P";
		if (multiPlayer == 2) playerFlurry = "2P";
		// temTempo was cleared above, so this branch is taken on every quit from a multiplayer
		// round, and no round event is logged then.
		if (daPausa == 1 && multiPlayer > 0 && !temTempo)
		{
		}
		else
		{
			if (zenMode == 1)
			{
				flurryParam = new string[]{
					("Ending:" + endinFlurry),
					("Score:" + pontoFlurry),
					("Duration:" + tempoFlurry),
					("Player:" + playerFlurry)
				};
				guiOutput = flurryParam[0] + "," + flurryParam[1] + "," + flurryParam[2] + "," + flurryParam[3];
				// Zen rounds log under one of two event names depending on drunkLevel; timed
				// rounds log under "Game".
				if (drunkLevel > 0) FlurryAnalytics.Instance().LogEvent("ZenDrunk", flurryParam, false); else FlurryAnalytics.Instance().LogEvent("ZenMode", flurryParam, false);
			}
			else
			{
				flurryParam = new string[]{
					("Ending:" + endinFlurry),
					("Score:" + pontoFlurry),
					("Duration:" + tempoFlurry),
					("Player:" + playerFlurry)
				};
				guiOutput = flurryParam[0] + "," + flurryParam[1] + "," + flurryParam[2] + "," + flurryParam[3];
				FlurryAnalytics.Instance().LogEvent("Game", flurryParam, false);
			}
		}
		yield return new WaitForEndOfFrame();
		// Quit to menu: restores the saved wiggle, records the score, fades to menu music and
		// moves the camera back to the menu depth with a random tilt of 0 to 4 (the int
		// Random.Range excludes 5). It also leaves pause and clears all mode flags.
		if (daPausa == 1)
		{
			StartCoroutine_Auto(((CameraScript)controle.GetComponent(typeof(CameraScript))).Wiggle(wiggle));
			((ClicaNaTela)GetComponent(typeof(ClicaNaTela))).animActive = false;
			telaAtiva = 4;
			((Scores)GetComponent(typeof(Scores))).ArrumaScores(pontos);
			((ClicaNaTela)GetComponent(typeof(ClicaNaTela))).Desativa();
			StartCoroutine_Auto(somScr.FadeToMenu(2));
			((TextMesh)GameObject.Find("LblSwipeUpToPlay").GetComponent(typeof(TextMesh))).renderer.enabled = true;
			StartCoroutine_Auto(movCam.MoveCamera(new Vector3(0, 0, cameraBaixa * 1.03f), new Vector3(0, UnityEngine.Random.Range(0, 5), 0), 2, false));
			StartCoroutine_Auto(((PauseScript)pausa.GetComponent(typeof(PauseScript))).SaiPausa(0.5f, 10));
			jogando = 0;
			multiPlayer = 0;
			zenMode = 0;
			StartCoroutine_Auto(((Navegacao)GetComponent(typeof(Navegacao))).BoleZenTxt(0.8f));
			FlurryAnalytics.Instance().LogEvent("Scr_Menu");
			guiOutput = "Scr_Menu";
			yield return new WaitForSeconds(0.3f);
		}
		else if (daPausa == 2)
		{
			// Time up in single player: pins the display at 0, records the score and moves the
			// camera to the score screen, shifted by cameraY. jogando is only reset after one
			// second, when power-ups are recomputed.
			StartCoroutine_Auto(((CameraScript)controle.GetComponent(typeof(CameraScript))).Wiggle(wiggle));
			((ClicaNaTela)GetComponent(typeof(ClicaNaTela))).Desativa();
			tempo = 0;
			tempoTXT.text = (tempo.ToString("0") + string.Empty);
			((Scores)GetComponent(typeof(Scores))).ArrumaScores(pontos);
			telaAtiva = 8;
			StartCoroutine_Auto(somScr.FadeToMenu(2));
			((TextMesh)GameObject.Find("LblSwipeUpToPlay").GetComponent(typeof(TextMesh))).renderer.enabled = true;
			StartCoroutine_Auto(movCam.MoveCamera(new Vector3(110, 0 - cameraY, cameraBaixa * 1.03f), new Vector3(0, 0, 0), 2, false));
			FlurryAnalytics.Instance().LogEvent("Scr_Score");
			guiOutput = "Scr_Score";
			yield return new WaitForSeconds(1);
			jogando = 0;
			HabilitaPowerUp(0);
			((TextMesh)GameObject.Find("LblSwipeToPause").GetComponent(typeof(TextMesh))).renderer.enabled = false;
		}
		else if (daPausa == 3)
		{
			((ClicaNaTela)GetComponent(typeof(ClicaNaTela))).animActive = false;
			((ClicaNaTela)GetComponent(typeof(ClicaNaTela))).Desativa();
		}
		else if (daPausa == 4)
		{
			((TextMesh)GameObject.Find("LblPullDownToPlayer2").GetComponent(typeof(TextMesh))).renderer.enabled = true;
			((TextMesh)GameObject.Find("LblSwipeRightToQuit").GetComponent(typeof(TextMesh))).renderer.enabled = true;
			((TextMesh)GameObject.Find("LblPullUpToResumePlay").GetComponent(typeof(TextMesh))).renderer.enabled = false;
			((TextMesh)GameObject.Find("LblShop").GetComponent(typeof(TextMesh))).renderer.enabled = false;
			((ClicaNaTela)GetComponent(typeof(ClicaNaTela))).Desativa();
			// End of the first multiplayer turn: stores player one's score and shows the pause
			// screen with the prompt for player two; jogando stays 1.
			tempo = 0;
			tempoTXT.text = (tempo.ToString("0") + string.Empty);
			jogando = 1;
			pontosP1 = pontos;
			((TextMesh)GameObject.Find("MP_TextPontosPlayer").GetComponent(typeof(TextMesh))).text = pontosP1.ToString();
			StartCoroutine_Auto(((PauseScript)pausa.GetComponent(typeof(PauseScript))).ChamaPausa());
		}
		else if (daPausa == 5)
		{
			((TextMesh)GameObject.Find("LblPullDownToReplayMultiplayer").GetComponent(typeof(TextMesh))).renderer.enabled = true;
			((TextMesh)GameObject.Find("LblSwipeRightToQuit").GetComponent(typeof(TextMesh))).renderer.enabled = true;
			((TextMesh)GameObject.Find("LblPullUpToResumePlay").GetComponent(typeof(TextMesh))).renderer.enabled = false;
			((TextMesh)GameObject.Find("LblShop").GetComponent(typeof(TextMesh))).renderer.enabled = false;
			((ClicaNaTela)GetComponent(typeof(ClicaNaTela))).Desativa();
			// End of the second turn, stored as pontosP2 and shown with the replay prompt.
			tempo = 0;
			tempoTXT.text = (tempo.ToString("0") + string.Empty);
			jogando = 1;
			pontosP2 = pontos;
			((TextMesh)GameObject.Find("MP_TextPontosGuest").GetComponent(typeof(TextMesh))).text = pontosP2.ToString();
			StartCoroutine_Auto(((PauseScript)pausa.GetComponent(typeof(PauseScript))).ChamaPausa());
		}
		// Reuses the clock text for elapsed time: 125 ticks gives "2:05", and 3725 gives
		// "1:02:05", with hours wrapping at 24.
		tempoTXT.text = tempoTotal.ToString();
		if (tempoTotal > 59) tempoTXT.text = (tempoTotal / 60 % 60 + ":") + (tempoTotal % 60).ToString("00");
		if (tempoTotal > 3599) tempoTXT.text = (tempoTotal / 3600 % 24 + ":") + (tempoTotal / 60 % 60).ToString("00") + ":" + (tempoTotal % 60).ToString("00");
	}
	
	/// <summary>
	/// Opens the quit confirmation. Outside the menu it first slows the music pitch and moves the
	/// camera to the menu view, passing true only from screen 10. The dialog renderers are enabled
	/// before the loop so their fade-in is visible.
	/// </summary>
	public IEnumerator Sai()
	{
		if (telaAtiva == 10)
		{
			StartCoroutine_Auto(somScr.MudaPitchSlow(6));
			StartCoroutine_Auto(movCam.MoveCamera(new Vector3(0, 0, cameraBaixa * 1.03f), new Vector3(0, 0, 0), 4, true));
		}
		else if (telaAtiva != 4)
		{
			StartCoroutine_Auto(somScr.MudaPitchSlow(6));
			StartCoroutine_Auto(movCam.MoveCamera(new Vector3(0, 0, cameraBaixa * 1.03f), new Vector3(0, 0, 0), 4, false));
		}
		telaAtiva = 4;
		GameObject.Find("QuitRequester").renderer.enabled = true;
		GameObject.Find("LbQuit").renderer.enabled = true;
		GameObject.Find("BtnMENUNo").renderer.enabled = true;
		GameObject.Find("BtnMENUYes").renderer.enabled = true;
		float val = 0;
		float to = 1f;
		// Over about eleven frames the menu labels fade out as the dialog fades in, alpha moving
		// 0.1 per frame in opposite directions.
		while (to > -0.1f)
		{
			Color cor;
			cor = GameObject.Find("LblSwipeToPlay").renderer.material.color;
			cor.a = to;
			GameObject.Find("LblSwipeToPlay").renderer.material.color = cor;
			cor = GameObject.Find("LblSwipeMultiplayer").renderer.material.color;
			cor.a = to;
			GameObject.Find("LblSwipeMultiplayer").renderer.material.color = cor;
			cor = GameObject.Find("LblSwipeZenMode").renderer.material.color;
			cor.a = to;
			GameObject.Find("LblSwipeZenMode").renderer.material.color = cor;
			cor = GameObject.Find("LblZoomOut").renderer.material.color;
			cor.a = to;
			GameObject.Find("LblZoomOut").renderer.material.color = cor;
			cor = GameObject.Find("LblNavigate").renderer.material.color;
			cor.a = to;
			GameObject.Find("LblNavigate").renderer.material.color = cor;
			cor = GameObject.Find("LbQuit").renderer.material.color;
			cor.a = val;
			GameObject.Find("LbQuit").renderer.material.color = cor;
			cor = GameObject.Find("BtnMENUNo").renderer.material.color;
			cor.a = val;
			GameObject.Find("BtnMENUNo").renderer.material.color = cor;
			cor = GameObject.Find("BtnMENUYes").renderer.material.color;
			cor.a = val;
			GameObject.Find("BtnMENUYes").renderer.material.color = cor;
			val += 0.1f;
			yield return null;
			to -= 0.1f;
		}
	}
	
	/// <summary>
	/// Cancels the quit dialog with the reverse fade. The dialog renderers are disabled only after
	/// it ends, and jogando and pausaMenu are then returned to 0, undoing what Update set before
	/// calling Sai.
	/// </summary>
	public IEnumerator NaoSaiu()
	{
		float val = 0;
		float to = 1f;
		while (to > -0.1f)
		{
			Color cor;
			cor = GameObject.Find("LblSwipeToPlay").renderer.material.color;
			cor.a = val;
			GameObject.Find("LblSwipeToPlay").renderer.material.color = cor;
			cor = GameObject.Find("LblSwipeMultiplayer").renderer.material.color;
			cor.a = val;
			GameObject.Find("LblSwipeMultiplayer").renderer.material.color = cor;
			cor = GameObject.Find("LblSwipeZenMode").renderer.material.color;
			cor.a = val;
			GameObject.Find("LblSwipeZenMode").renderer.material.color = cor;
			cor = GameObject.Find("LblZoomOut").renderer.material.color;
			cor.a = val;
			GameObject.Find("LblZoomOut").renderer.material.color = cor;
			cor = GameObject.Find("LblNavigate").renderer.material.color;
			cor.a = val;
			GameObject.Find("LblNavigate").renderer.material.color = cor;
			cor = GameObject.Find("LbQuit").renderer.material.color;
			cor.a = to;
			GameObject.Find("LbQuit").renderer.material.color = cor;
			cor = GameObject.Find("BtnMENUNo").renderer.material.color;
			cor.a = to;
			GameObject.Find("BtnMENUNo").renderer.material.color = cor;
			cor = GameObject.Find("BtnMENUYes").renderer.material.color;
			cor.a = to;
			GameObject.Find("BtnMENUYes").renderer.material.color = cor;
			val += 0.1f;
			yield return null;
			to -= 0.1f;
		}
		GameObject.Find("QuitRequester").renderer.enabled = false;
		GameObject.Find("LbQuit").renderer.enabled = false;
		GameObject.Find("BtnMENUNo").renderer.enabled = false;
		GameObject.Find("BtnMENUYes").renderer.enabled = false;
		jogando = 0;
		pausaMenu = 0;
	}
	
	/// <summary>
	/// Each power-up needs a minimum total ink (3000, 8000, 15000) and must not have been used this
	/// round. The timer power-up is also withheld in zen mode, where the clock does not run.
	/// </summary>
	public void HabilitaPowerUp(float espera)
	{
		if (tintaTot >= 3000 && (!timerPUusou) && (zenMode == 0))
		{
			timerPU = true;
		}
		else
		{
			timerPU = false;
		}
		if (tintaTot >= 8000 && !randomPUusou)
		{
			randomPU = true;
		}
		else
		{
			randomPU = false;
		}
		if (tintaTot >= 15000 && (!cor02PUusou))
		{
			cor02PU = true;
		}
		else
		{
			cor02PU = false;
		}
		int i = 0;
		// Only objects tagged MenuItens that carry a PowerUps component are told to refresh, each
		// after the given delay.
		GameObject[] itens = GameObject.FindGameObjectsWithTag("MenuItens");
		while (i < itens.Length)
		{
			if (itens[i].GetComponent(typeof(PowerUps)))
			{
				StartCoroutine_Auto(((PowerUps)itens[i].GetComponent(typeof(PowerUps))).MostraPowerUps(espera));
			}
			i++;
		}
	}
	
	public void Update()
	{
		// The checks run in sequence on the same key press. EncerraJogo changes jogando only after
		// its first yield, so a quit from pause does not also fall into the jogando == 0 branch
		// this frame.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (pausaMenu == 1)
			{
				Application.Quit();
				Debug.Break();
			}
			if (jogando == 1)
			{
				StartCoroutine_Auto(EncerraJogo(1));
				int i = 0;
				GameObject[] itens = GameObject.FindGameObjectsWithTag("MenuItens");
				while (i < itens.Length)
				{
					StartCoroutine_Auto(((MenuItens)itens[i].GetComponent(typeof(MenuItens))).RefreshPauseItens(0.3f));
					i++;
				}
			}
			if (jogando == 2)
			{
				StartCoroutine_Auto(((PauseScript)pausa.GetComponent(typeof(PauseScript))).MovePausaJogo());
			}
			// Escape on the menu opens the quit dialog, but not before the tutorial counter
			// reaches 5 or while text is being entered. jogando is set to 2 so a further Escape
			// does not reopen it, and pausaMenu is set to 1 so one does quit.
			if (jogando == 0 && (((Tutorial)GameObject.Find("Null Tutorial").GetComponent(typeof(Tutorial))).primeiroJogo >= 5) && (!((Navegacao)GameObject.Find("Main").GetComponent(typeof(Navegacao))).entrandoTexto))
			{
				jogando = 2;
				pausaMenu = 1;
				StartCoroutine_Auto(Sai());
			}
		}
	}
	
	public void OnGUI()
	{
	}
	
	public void Main()
	{
	}
}
