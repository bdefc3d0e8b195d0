/*
 * Turns mouse and touch input into navigation across a three-by-three grid of screens. It moves
 * the camera and the sound pitch through coroutines on other components, and it keeps the active
 * screen in prinScr.telaAtiva, where a row step is 3, a column step is 1 and 10 marks the
 * zoomed-out view. Awake must run first, because it caches the scene objects and computes the
 * camera limits that every move uses. In Update, a quick drag moves one screen or bounces at an
 * edge, a double tap or a still hold zooms out, and a press while zoomed out picks a screen.
 * Reaching screen 5 starts a game whose mode depends on the key held or the finger count, and
 * screen changes are logged to Flurry.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Navegacao : MonoBehaviour {
	
	public GameObject cam;
	public GameObject controle;
	public GameObject som;
	public GameObject tutNull;
	
	/// <summary>
	/// Object hit by the ray cast on the last press, or null when the ray hit nothing; the
	/// pause-resume swipe needs it to be FundoPauseOver.
	/// </summary>
	public GameObject objetoTocado;
	public float tempoInicial;
	public float tempoFinal;
	public Vector2 posicaoInicial;
	public Vector2 posicaoFinal;
	/// <summary>
	/// Time of the last release that did not zoom; it is set to -1 after a double-tap zoom, so a
	/// third tap cannot pair with the second.
	/// </summary>
	public float doubleClk;
	public float swipeTime;
	public float swipeDist; 
	/// <summary>
	/// Set on each press and cleared once a swipe is handled, so one press moves at most one
	/// screen.
	/// </summary>
	public bool enableSwipe;
	/// <summary>
	/// Set when a swipe hits the grid edge; it blocks game start, tutorial and analytics for that
	/// swipe and is cleared right after.
	/// </summary>
	public bool bounced;
	public bool entrandoTexto;
	/// <summary>
	/// ZoomOut saves the camera position here and the screen index in telaTemp; ZoomIn restores
	/// telaTemp as its default screen and reuses telaAnt as the move target.
	/// </summary>
	public Vector3 telaAnt;
	public int telaTemp;
	public Vector3 pos;
	
	public bf movCam;
	public Principal prinScr;
	public SonsScript somScr;
	public Tutorial tutScr;
	public PauseScript pauseScr;
	
	/// <summary>
	/// Hold timer in seconds, reset to 0.5 on each press and counted down while the button is held;
	/// see the long-press check at the end of Update.
	/// </summary>
	public float count = 0.5f;
	/// <summary>
	/// Count of zen-mode starts kept in PlayerPrefs and capped at 4; above 3 Awake swaps the zen
	/// label font, and only at 0 does BoleZenTxt pulse the label.
	/// </summary>
	public int destacaZen;
	
	public Font danielFont;
	public Material danielFontM;
	
	public void Awake() {
		
		cam = GameObject.Find("Main Camera");
		controle = GameObject.Find("ControlaCamera");
		som = GameObject.Find("Sons");
		tutNull = GameObject.Find("Null Tutorial");
		
		pos = cam.transform.position;
		
		movCam = (bf) cam.GetComponent(typeof(bf));
		prinScr = (Principal) GetComponent(typeof(Principal));
		somScr = (SonsScript) som.GetComponent(typeof(SonsScript));
		tutScr = (Tutorial) tutNull.GetComponent(typeof(Tutorial));
		
		// Seeds the key on first run so GetInt below reads 0.
		if (!PlayerPrefs.HasKey("destacaZen")) {PlayerPrefs.SetInt("destacaZen", 0);}
		
		destacaZen = PlayerPrefs.GetInt("destacaZen");
		if (destacaZen > 3) {
			GameObject.Find("LblSwipeZenMode").renderer.material = danielFontM;
			((TextMesh) GameObject.Find("LblSwipeZenMode").GetComponent(typeof(TextMesh))).font = danielFont;
		}
		
		pauseScr = (PauseScript) GameObject.Find("FundoPauseOver").GetComponent(typeof(PauseScript));
		
		//valores para travar a camera
		cameraAlta = 287/(largTela/altTela)*-1;
		cameraBaixa = (94.5f/(largTela/altTela))*-1;
		cameraY = (0.62f/(largTela/altTela)+0.08f)*165;
	}

	
	/// <summary>
	/// Screen size is read when the component is created; Awake divides these two values to get the
	/// ratio.
	/// </summary>
	float largTela = Screen.width;
	float altTela = Screen.height;
	
	public float cameraAlta;
	public float cameraBaixa;
	public float cameraY;
	
	public string eventFlurry;
	
public void Update () {
		
	
		
		if(Input.GetMouseButtonDown(0)) {
			
			RaycastHit hit = new RaycastHit();
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			 
			Physics.Raycast(ray, out hit);
			objetoTocado = hit.transform ? hit.transform.gameObject : null;
			
			tempoInicial = Time.time;
			posicaoInicial = Input.mousePosition;
			enableSwipe = true;
			
			count = 0.5f;
			
			// While zoomed out (screen 10), a press zooms straight in; passing true makes ZoomIn
			// pick the screen under the pointer even if the pointer has not moved.
			if (prinScr.telaAtiva == 10 && movCam.tempo == 0 && tutScr.primeiroJogo >= 4) {
				ZoomIn(true);
			}
		}
		 
		if(Input.GetMouseButtonUp(0)) {
			tempoFinal = Time.time;
			posicaoFinal = Input.mousePosition;
			
			if (prinScr.telaAtiva == 10 && movCam.tempo == 0 && tutScr.primeiroJogo >= 4) {
				ZoomIn(false);
			}
			
			// Two releases less than 0.4 s apart zoom out, but only outside a game, not while
			// zoomed out and not during text entry. Tutorial stage 3 also advances the tutorial,
			// and stage 4 matches neither branch.
			if(prinScr.jogando == 0 & movCam.tempo == 0 && doubleClk > 0 && (Time.time - doubleClk < 0.4f) && prinScr.telaAtiva != 10 && tutScr.primeiroJogo == 3 && !entrandoTexto) { 
				ZoomOut();
				doubleClk = -1;
				StartCoroutine(tutScr.PrimeiroJogo03());
			} else if(prinScr.jogando == 0 & movCam.tempo == 0 && doubleClk > 0 && (Time.time - doubleClk < 0.4f) && prinScr.telaAtiva != 10 && tutScr.primeiroJogo >=5 && !entrandoTexto) { 
				ZoomOut();
				doubleClk = -1; 
			} else {
				// Any other release starts a new double-tap window.
				doubleClk = Time.time;
			}
			
			
		}
		
		if(Input.GetMouseButton(0)) {
			
			float deltaX = Input.mousePosition.x - posicaoInicial.x;
			float deltaY = Input.mousePosition.y - posicaoInicial.y;
			float deltaTime = Time.time - tempoInicial;
			float deltaDist = Vector2.Distance(posicaoInicial, Input.mousePosition);
			// The 20-pixel shift on deltaX tilts the sectors: a straight 100 px drag downward
			// gives atan2(-100, -20), about -101 degrees. Screen y grows upward, so -45 to -135 is
			// a downward drag, -45 to 45 rightward, 45 to 135 upward and beyond ±135 leftward.
			float radianos = Mathf.Atan2(deltaY, deltaX - 20);
			float angulo = Mathf.Rad2Deg * radianos;
			
			// A drag counts as a swipe only while it is both quicker than swipeTime and longer
			// than swipeDist.
			if (!(deltaTime >= swipeTime || deltaDist <= swipeDist ) && enableSwipe && movCam.tempo == 0 && (prinScr.telaAtiva != 10) && prinScr.jogando == 0 && !entrandoTexto) {
				
				pos = cam.transform.localPosition;
				
				// Before tutorial stage 5, only a downward drag at stage 1 and a rightward drag at
				// stage 2 are accepted.
				if(tutScr.primeiroJogo < 5) {
					if (!(angulo > -45 || angulo < -135 || pos.y >= 100) && tutScr.primeiroJogo == 1) {	
						prinScr.telaAtiva -= 3;
						StartCoroutine(tutScr.PrimeiroJogo01());
						StartCoroutine(somScr.MudaPitchSlow(+3));
						StartCoroutine(movCam.MoveCamera(new Vector3(pos.x+0, pos.y+cameraY, cameraBaixa*1.03f), new Vector3(UnityEngine.Random.Range(0, 8), 0, 0), 1.5f, false));
					}
					
					if (!(angulo > +45 || angulo < -45 || pos.x <= -55) && tutScr.primeiroJogo == 2) {	
						prinScr.telaAtiva -= 1;
						StartCoroutine(tutScr.PrimeiroJogo02());
						StartCoroutine(somScr.MudaPitchSlow(+4));
						StartCoroutine(movCam.MoveCamera(new Vector3(pos.x-110, pos.y-0, cameraBaixa*1.03f), new Vector3(0, UnityEngine.Random.Range(0, 5), 0), 2, false));
						StartCoroutine(tutScr.IniciaTutorial());
					}
				} else {

				
				// The camera moves opposite to the drag: a rightward drag shifts it 110 units
				// toward -x and lowers telaAtiva by 1. At x -55 or less there is no screen on that
				// side, so a tenth-size bounce plays instead. Rows are checked the same way
				// against y ±100.
				if (Input.touchCount <= 1) {
					//Move pra esquerda
					if (!(angulo > +45 || angulo < -45 || pos.x <= -55)) {	
						prinScr.telaAtiva -= 1;
						StartCoroutine(somScr.MudaPitchSlow(+4));
						StartCoroutine(movCam.MoveCamera(new Vector3(pos.x-110, pos.y-0, cameraBaixa*1.03f), new Vector3(0, UnityEngine.Random.Range(0, 5), 0), 2, false));
					}
					else if (!(angulo > +45 || angulo < -45 || pos.x >= -55)) {
						bounced = true;
						StartCoroutine(somScr.MudaPitchSlow(+8));
						StartCoroutine(movCam.BounceCamera(new Vector3(pos.x-11, pos.y-0, cameraBaixa*1.03f), new Vector3(0, UnityEngine.Random.Range(0, 2.5f), 0), 2, false));
					}
					
					//Move pra cima
					if (!(angulo > -45 || angulo < -135 || pos.y >= 100))	{
						prinScr.telaAtiva -= 3;
						StartCoroutine(somScr.MudaPitchSlow(+3));
						StartCoroutine(movCam.MoveCamera(new Vector3(pos.x+0, pos.y+cameraY, cameraBaixa*1.03f), new Vector3(UnityEngine.Random.Range(0, 8), 0, 0), 1.5f, false));
					}
					else if (!(angulo > -45 || angulo < -135 || pos.y <= 100))	{
						bounced = true;
						StartCoroutine(somScr.MudaPitchSlow(+6));
						StartCoroutine(movCam.BounceCamera(new Vector3(pos.x+0, pos.y+(cameraY/10), cameraBaixa*1.03f), new Vector3(UnityEngine.Random.Range(0, 4), 0, 0), 1.5f, false));
					}
					
					//Move pra direita
					if ((!(angulo > -135 || angulo < -180) || !(angulo > 180 || angulo < 135)) && !(pos.x >= 55)) {
						prinScr.telaAtiva += 1;
						StartCoroutine(somScr.MudaPitchSlow(+4));
						StartCoroutine(movCam.MoveCamera(new Vector3(pos.x+110, pos.y+0, cameraBaixa*1.03f), new Vector3(0, UnityEngine.Random.Range(-5, 0), 0), 2, false));
					}
					else if ((!(angulo > -135 || angulo < -180) || !(angulo > 180 || angulo < 135)) && !(pos.x <= 55)) {
						bounced = true; 
						StartCoroutine(somScr.MudaPitchSlow(+8));
						StartCoroutine(movCam.BounceCamera(new Vector3(pos.x+11, pos.y+0, cameraBaixa*1.03f), new Vector3(0, UnityEngine.Random.Range(-2.5f, 0), 0), 2, false));
					}
	
					//Move pra baixo
					if (!(angulo > +135 || angulo < +45 || pos.y <= -100)) {
						prinScr.telaAtiva += 3;
						StartCoroutine(somScr.MudaPitchSlow(+3));
						StartCoroutine(movCam.MoveCamera(new Vector3(pos.x+0, pos.y-cameraY, cameraBaixa*1.03f), new Vector3(UnityEngine.Random.Range(-8, 0), 0, 0), 1.5f, false));
					}
					if (!(angulo > +135 || angulo < +45 || pos.y >= -100)) {
						bounced = true;
						StartCoroutine(somScr.MudaPitchSlow(+6));
						StartCoroutine(movCam.BounceCamera(new Vector3(pos.x+0, pos.y-(cameraY/10), cameraBaixa*1.03f), new Vector3(UnityEngine.Random.Range(-4, 0), 0, 0), 1.5f, false));
					}
					
					
				}
				
				//Move somente pra camera do gameplay
				else if(Input.touchCount == 2 || Input.touchCount == 3 || Input.touchCount == 4) {
					//Direita
					if ((!(angulo > -135 || angulo < -180) || !(angulo > 180 || angulo < 135)) && !(pos.x >= 55) && (prinScr.telaAtiva == 4)) {
						prinScr.telaAtiva += 1;
						StartCoroutine(somScr.MudaPitchSlow(+4));
						StartCoroutine(movCam.MoveCamera(new Vector3(pos.x+110, pos.y+0, cameraBaixa*1.03f), new Vector3(0, UnityEngine.Random.Range(-5, 0), 0), 2, false));
					}
					
					//Cima
					if (!(angulo > -45 || angulo < -135 || pos.y >= 100) && (prinScr.telaAtiva == 8))	{
						prinScr.telaAtiva -= 3;
						StartCoroutine(somScr.MudaPitchSlow(+3));
						StartCoroutine(movCam.MoveCamera(new Vector3(pos.x+0, pos.y+cameraY, cameraBaixa*1.03f), new Vector3(UnityEngine.Random.Range(0, 8), 0, 0), 1.5f, false));
					}
					
					
					//Baixo
					if (!(angulo > +135 || angulo < +45 || pos.y <= -100) && (prinScr.telaAtiva == 2)) {
						prinScr.telaAtiva += 3;
						StartCoroutine(somScr.MudaPitchSlow(+3));
						StartCoroutine(movCam.MoveCamera(new Vector3(pos.x+0, pos.y-cameraY, cameraBaixa*1.03f), new Vector3(UnityEngine.Random.Range(-8, 0), 0, 0), 1.5f, false));
					}
				}}
				
				// Landing on screen 5 with two fingers or the m key starts two-player mode, resets
				// both scores and draws a new seedPerlin in 0 to 10000; any other swipe clears
				// multiPlayer.
				if ((Input.GetKey("m") || Input.touchCount == 2) && prinScr.telaAtiva == 5 && !bounced) {
					prinScr.multiPlayer = 1;
					prinScr.pontosP1 = 0;
					prinScr.pontosP2 = 0;
					
					StartCoroutine(((MenuItens)GameObject.Find("TextGameMode").GetComponent(typeof(MenuItens))).GameModeTXT(0));
					
					((TextMesh) GameObject.Find("MP_TextPontosPlayer").GetComponent(typeof(TextMesh))).text = prinScr.pontosP1.ToString();
					((TextMesh) GameObject.Find("MP_TextPontosGuest").GetComponent(typeof(TextMesh))).text = prinScr.pontosP2.ToString();
					
					prinScr.seedPerlin =  UnityEngine.Random.Range(0f, 10000f);
				} else {
					prinScr.multiPlayer = 0;
				}
				
				// Three or four fingers, or the z or d key, start zen mode, and four fingers or d
				// also set drunkLevel to 10. Each zen start raises destacaZen until it reaches 4
				// and saves it at once.
				if ((Input.GetKey("z") || Input.touchCount == 3 || Input.GetKey("d") || Input.touchCount == 4) && prinScr.telaAtiva == 5 && !bounced) {
					if (destacaZen < 4) {
						destacaZen += 1;
						PlayerPrefs.SetInt("destacaZen", destacaZen);
						PlayerPrefs.Save();
						
						Debug.Log(destacaZen);
					}
					prinScr.zenMode = 1;
					
					//Ativa os mosquitinhos doidos - graficos somente
					if ((Input.GetKey("d") || Input.touchCount == 4)) {
						prinScr.drunkLevel = 10;
					} else {
						prinScr.drunkLevel = 0;
					}
					
					StartCoroutine(((MenuItens) GameObject.Find("TextGameMode").GetComponent (typeof(MenuItens))).GameModeTXT(1));
				} else {
					prinScr.zenMode = 0;
					prinScr.drunkLevel = 0;
				}
				
				// Reaching screen 5 without a bounce refreshes every MenuItens object, then starts
				// the game with the chosen drunkLevel.
				if ((prinScr.telaAtiva == 5) && !bounced) {
					foreach(GameObject obje in GameObject.FindGameObjectsWithTag("MenuItens")) {
						StartCoroutine(obje.GetComponent <MenuItens>().RefreshPauseItens(0));
					}
					((Principal) this.GetComponent(typeof(Principal))).IniciaJogo(prinScr.drunkLevel);
					prinScr.HabilitaPowerUp(0);
				}
				
				if ((prinScr.telaAtiva == 0) && !bounced && (tutScr.tutorial == 0)) {
					StartCoroutine(tutScr.IniciaTutorial());
				}
				
				//Se tem pelo menos o tutorial 05 aberto, manda para o FLURRY
				if (tutScr.primeiroJogo >= 5 && !bounced) {
					if(prinScr.telaAtiva == 0) { eventFlurry = "Scr_Tutorial"; }
					if(prinScr.telaAtiva == 1) { eventFlurry = "Scr_Config"; }
					if(prinScr.telaAtiva == 2) { eventFlurry = "Scr_Loja"; }
					if(prinScr.telaAtiva == 3) { eventFlurry = "Scr_About_1"; }
					if(prinScr.telaAtiva == 4) { eventFlurry = "Scr_Menu"; }
					if(prinScr.telaAtiva == 5) { eventFlurry = "Scr_Gameplay"; }
					if(prinScr.telaAtiva == 6) { eventFlurry = "Scr_About_2";}
					if(prinScr.telaAtiva == 7) { eventFlurry = "Scr_Share"; }
					if(prinScr.telaAtiva == 8) { eventFlurry = "Scr_Score"; }
					FlurryAnalytics.Instance().LogEvent(eventFlurry);
					
					prinScr.guiOutput = eventFlurry;
				}
				
				// Clearing both flags here ends the swipe; the next one needs a new press.
				bounced = false;
				
				
				enableSwipe = false;
				
				if(prinScr.telaAtiva == 4) { StartCoroutine (BoleZenTxt(0.8f)); }
				
				
			}
			
			//pause
			if (!(deltaTime >= swipeTime || deltaDist <= swipeDist ) && enableSwipe && movCam.tempo == 0 && (prinScr.jogando == 1 || prinScr.jogando == 2) && pauseScr.enablePull) {
				enableSwipe = false;
				pos = cam.transform.localPosition;
				if (prinScr.jogando == 1) {
					// During play (jogando 1), a rightward drag ends the game with EncerraJogo(1)
					// and hides the swipe-to-pause label. An upward drag calls
					// MovePausaPausa(true) and a downward drag calls MovePausaPausa(false).
					if (!(angulo > +45 || angulo < -45 || pos.x <= -55)) {
						StartCoroutine(((Principal) this.GetComponent(typeof(Principal))).EncerraJogo(1));
						
						foreach(GameObject obje in GameObject.FindGameObjectsWithTag("MenuItens")) {
							StartCoroutine(obje.GetComponent <MenuItens>().RefreshPauseItens(0.3f));
						}
						
						((TextMesh) GameObject.Find("LblSwipeToPause").GetComponent(typeof(TextMesh))).renderer.enabled = false;
						prinScr.HabilitaPowerUp(0.3f);
					}
					if (!(angulo > 135 || angulo < 45 || pos.y <= -100)) {
						StartCoroutine(pauseScr.MovePausaPausa(true));
					}
					if (!(angulo > -45 || angulo < -135 || pos.y >= 100)) {
						StartCoroutine(pauseScr.MovePausaPausa(false));
					}
				}
				// With jogando 2, only a downward drag that began on FundoPauseOver calls
				// MovePausaJogo and logs Scr_Pause.
				if (prinScr.jogando == 2 && !(angulo > -45 || angulo < -135 || pos.y >= 100) && (objetoTocado && objetoTocado.name == "FundoPauseOver")){
					FlurryAnalytics.Instance().LogEvent("Scr_Pause");
					prinScr.guiOutput = "Scr_Pause";
					
					StartCoroutine(pauseScr.MovePausaJogo());
				}
			}
			
			// count loses Time.deltaTime on each held frame. On the frame it goes negative, a
			// pointer still within 5 px of the press point zooms out. count then stays negative,
			// so this fires at most once per press.
			if (count >= 0 && prinScr.jogando == 0 && tutScr.primeiroJogo >= 5 && !entrandoTexto) {
				count -= Time.deltaTime;
				
				if (count < 0 && Mathf.Abs(Input.mousePosition.x - posicaoInicial.x) < 5 && Mathf.Abs(Input.mousePosition.y - posicaoInicial.y) < 5) { ZoomOut(); }
			}
			
		}
	}
	
public void ZoomOut () {
		
		// These values must be saved before telaAtiva becomes 10, because ZoomIn restores from
		// them.
		telaAnt = cam.transform.position;
		telaTemp = prinScr.telaAtiva;
		prinScr.telaAtiva = 10;
		
		StartCoroutine(movCam.MoveCamera(	new Vector3(0, 0, cameraAlta), new Vector3(0, 0, 0), 4, true));
		StartCoroutine(somScr.MudaPitch(0.5f, 4, false));
		
		if(tutScr.primeiroJogo >= 5) {
			FlurryAnalytics.Instance().LogEvent("Scr_Zoom_Out");
			prinScr.guiOutput = "Scr_Zoom_Out";
		}
		
	}

public void ZoomIn (bool doPinch)
{
		
	Vector3 pointIn = Input.mousePosition;
		
	// Default is the screen saved by ZoomOut, which is kept when the pointer stayed within 5 px
	// and doPinch is false.
	prinScr.telaAtiva = telaTemp;
		
	if(Mathf.Abs(pointIn.x - posicaoInicial.x) > 5 || Mathf.Abs(pointIn.y - posicaoInicial.y) > 5 || doPinch) {
			
		// The third of the screen under the pointer picks the column and the row, using integer
		// division of the screen size. On 768x1024 with cameraY 149.6, the point (600, 900) gives
		// x = 2*110-110 = 110 and y = 2*149.6-149.6 = 149.6.
		telaAnt.x = Mathf.Floor(pointIn.x/ (Screen.width/3) )*110-110;
		telaAnt.y = Mathf.Floor(pointIn.y/ (Screen.height/3) )*cameraY-cameraY;
		
		// b is the column (0 to 2) and d is the row offset in steps of 3. For the point above, b =
		// floor(165/110)+1 = 2 and d = floor(82.5/149.6)*3 = 0, so telaAtiva is 2; the top row has
		// the highest y.
		float b = Mathf.Floor((telaAnt.x+55)/110) +1;
		float d = Mathf.Floor((cameraY-(telaAnt.y)+82.5f)/ cameraY) * 3;
		prinScr.telaAtiva = (int) (b+d);
		
			if (prinScr.telaAtiva == 0 && tutScr.tutorial == 0) {
				StartCoroutine(tutScr.IniciaTutorial());
			}
	}
		
	// Every screen sits at depth cameraBaixa, while the swipes in Update use cameraBaixa*1.03f.
	telaAnt.z = cameraBaixa;
		
	// Tutorial stage 4 overrides the pick above: it lands on centre screen 4 and advances the
	// tutorial.
	if (tutScr.primeiroJogo == 4) {
		telaAnt.x = 0;
		telaAnt.y = 0;
		prinScr.telaAtiva = 4;
		StartCoroutine(tutScr.PrimeiroJogo04());
	}
		
	StartCoroutine(movCam.MoveCamera(	telaAnt, new Vector3(0, 0, 0), 4, true));
	StartCoroutine(somScr.MudaPitch(1, 4, false));
		
	if (prinScr.telaAtiva == 4) {StartCoroutine(BoleZenTxt(0.4f));}

		
	#region Analytics
		
	// Unlike Update, this logs screen 5 as Scr_Playfield. If bounced is set, or the screen is
	// outside 0 to 8, the last eventFlurry value is logged again.
	if (prinScr.telaAtiva == 0 && !bounced) {eventFlurry = "Scr_Tutorial";}
	if (prinScr.telaAtiva == 1 && !bounced) {eventFlurry = "Scr_Config";}
	if (prinScr.telaAtiva == 2 && !bounced) {eventFlurry = "Scr_Loja";}
	if (prinScr.telaAtiva == 3 && !bounced) {eventFlurry = "Scr_About_1";}
	if (prinScr.telaAtiva == 4 && !bounced) {eventFlurry = "Scr_Menu";}
	if (prinScr.telaAtiva == 5 && !bounced) {eventFlurry = "Scr_Playfield";}
	if (prinScr.telaAtiva == 6 && !bounced) {eventFlurry = "Scr_About_2";}
	if (prinScr.telaAtiva == 7 && !bounced) {eventFlurry = "Scr_Share";}
	if (prinScr.telaAtiva == 8 && !bounced) {eventFlurry = "Scr_Score";}
	FlurryAnalytics.Instance().LogEvent(eventFlurry);
	
	prinScr.guiOutput = eventFlurry;
	#endregion
}

/// <summary>
/// Pulses the zen hint label once, after waiting tempo seconds, and only while destacaZen is 0.
/// </summary>
public IEnumerator BoleZenTxt(float tempo)
{
		
	if(UnityEngine.Random.Range(0, 0) == 0 && destacaZen == 0) {

		yield return new WaitForSeconds(tempo);
		
		float i = 0f;
		float curva = 0f;
		
		while (i < 1)
		{
			// i grows by three per second, so the pulse lasts about a third of a second.
			i += Time.deltaTime * 3;
			i = Mathf.Clamp(i, 0f, 1f);
			
			// The curve is 0 at i 0, 1 at i 0.5 and 0 again at i 1, so the scale goes from 5 to
			// 5.3 and back to 5.
			curva = -0.5f *  Mathf.Cos (Mathf.PI * 2.0f * i) + 0.5f;
			GameObject.Find("LblSwipeZenMode").transform.localScale = Vector3.one * Mathf.Lerp (5f, 5.3f, curva);
			
			yield return null;
		}
		
	}
	}
	
	}
