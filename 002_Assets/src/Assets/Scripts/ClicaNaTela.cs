/*
 * Drives the tile-dragging play while Principal.jogando is 2. A press records the clicked
 * "Cor(Clone)" tile and tints riscoDinamico, a held drag inspects the tile under the cursor each
 * frame, and a release (or RiscoScript.d passing 20 before any chain) ends the stroke through
 * Desativa. During a drag, adjacent tiles of colours 0 and 1 swap through CorScript.MudaCor, while
 * colour-2 tiles are chained, counted in contaCor02 and collected in apaga02, and AplicaTinta
 * blends colour into the IniciaNivel.tracoL link between two tiles. Desativa turns the chain
 * length into points and time (or pontosZen in zen mode), updates the labels and the stored
 * "TintaTotal", and resets the chain. Zen results go to MostraIncentivoZen, which picks text
 * animations through EscolheAnim and PlayTxtAnim; these share animActive and animPri, so a new
 * animation either preempts the running one or is dropped.
 */
using UnityEngine;
using System.Collections;

public class ClicaNaTela : MonoBehaviour {
	TextMesh pontosTXT;
	TextMesh tintaTTxt;
	TextMesh tempoTXT;	
	/// <summary>
	/// Indices 0 to 6 are used directly and through tomVez modulo 7, so the array needs at least
	/// seven sources.
	/// </summary>
	public AudioSource[] somGame;
	/// <summary>
	/// Index of the source to play next; it advances modulo 7 after each swap and returns to 0 when
	/// SilenciaCor02 finishes.
	/// </summary>
	public int tomVez=0;
	public float volumeTons;
	public float tomMax;
	/// <summary>
	/// Number of swaps in the current sound sequence, capped at 5; each source's volume is tomMax
	/// divided by it, and SilenciaCor02 sets it back to 0.
	/// </summary>
	public int quantSons=0;
	public AudioSource somConnect;
	public GameObject objClc;
	public GameObject objMov;
	public GameObject sons;
	public GameObject[] risco;
	public GameObject riscoFica;	
	public GameObject riscoDinamico;
	/// <summary>
	/// True from a press on a tile until a swap, a cancel or Desativa; swaps and tone playback
	/// require it.
	/// </summary>
	public bool ativaMudanca;
	
	public ZenAnimaTxt aniTxt;
	
	public bool animActive;
	public int animPri=10;
	public int ling;
	
	public int pontoZenAnt;
	public int pontoZenAtual;
	
	public Font danielFont;
	public Material danielFontM;
	
	public Font tahomaFont;
	public Material tahomaFontM;

	// mensgens esoeciais
	public int tierPontos =0; // numero que guarda os ultimos pontos na msg
	public int dicaTempo=0; // faz o tempo ganho nas mix aparecer algumas vezes
	public int voceConsegue=0;
	public int poucosPontos;
	public int consegueNovM=0;
	public int consegueCont=0;
	public int contMix=0;
	public float mediaTmix=0;
	public int contMedia =0;
	public int contaQuant=0;
	
	
	public int animDaVez;
	public int anim200Pontos=2200;
	public int anin200DaVez=16;
	
	public KeyCode[] keyCodes = new KeyCode[10];
	public string pontoDebug = "";
	
	public float dbVel=15f;
	public int dbLoop=1;
	public bool dbPingP;
	public float dbHold =0.5f;
	
	public int objClcInd=0;
	public int objClcCor=0;
	public float objClcX=0;
	public float objClcY=0;
	public Color objClcPig;
	public int objMovInd=0;
	public int objMovCor=0;
	public float objMovX=0;
	public float objMovY=0;
	/// <summary>
	/// Number of tiles in the current colour-2 chain, counting the first tile; 1 means no chain,
	/// and Desativa scores by it and then resets it to 1.
	/// </summary>
	public int contaCor02=1;
	/// <summary>
	/// Only read here: Desativa counts a mix when it is 2 or 3, then clears it.
	/// </summary>
	public int corMudada=0;
	public int quantCor00=0;
	public int quantCor01=0;
	public int quantCor02=0;
	public int quantCor03=0;
	public float corRp=0;
	public float corGp=0;
	public float corBp=0;
	public float corRt=0;
	public float corGt=0;
	public float corBt=0;
	public float corAt=0;
	public IniciaNivel inicScr;
	public Principal prinScr;
	public System.Collections.Generic.List<GameObject> riscos;
	/// <summary>
	/// Colour-2 tiles of the current chain, marked with muda 4 while dragged; Desativa switches
	/// them to muda 3 and empties the list.
	/// </summary>
	System.Collections.Generic.List<GameObject> apaga02;
	 	
	/// <summary>
	/// Looks up scene objects by name, so each named object must exist or the component access
	/// throws.
	/// </summary>
	void Awake () {
		pontosTXT = (TextMesh) GameObject.Find("TextPontos").GetComponent(typeof(TextMesh));	
		tempoTXT  = (TextMesh) GameObject.Find("TextTempo").GetComponent(typeof(TextMesh));
		tintaTTxt = (TextMesh) GameObject.Find("SP_TextTintaTot").GetComponent(typeof(TextMesh));
		sons= GameObject.Find("Sons");
		
		riscos = new System.Collections.Generic.List<GameObject>();
		apaga02 = new System.Collections.Generic.List<GameObject>();
		inicScr = (IniciaNivel) GetComponent(typeof(IniciaNivel));
		prinScr = (Principal) GetComponent(typeof(Principal));
		aniTxt = (ZenAnimaTxt) GameObject.Find("Main").GetComponent(typeof(ZenAnimaTxt));
	}
	
	void Start () {
		// ling is copied once here, so later changes in Localizacao are not picked up.
		ling = ( (Localizacao) GameObject.Find("Main").GetComponent(typeof(Localizacao)) ).ling;
		keyCodes = new KeyCode[] {KeyCode.Alpha0,KeyCode.Alpha1,KeyCode.Alpha2,KeyCode.Alpha3,KeyCode.Alpha4,KeyCode.Alpha5,KeyCode.Alpha6,KeyCode.Alpha7,KeyCode.Alpha8,KeyCode.Alpha9};
	}
	
	void Update () {
		
		
		// All input handling below runs only in this play state.
		if (((Principal) GetComponent(typeof(Principal))).jogando == 2) {
			
			RaycastHit hitOver;
			Ray rayOver = Camera.main.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (rayOver, out hitOver)) {
			}
			
			if (Input.GetMouseButtonDown(0)) {
				RaycastHit hit;
				Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				// When the ray hits nothing, objClc keeps the tile from an earlier press.
				if (Physics.Raycast (ray, out hit)) {
					objClc=hit.transform.gameObject;
				} 
				if (objClc.name == "Cor(Clone)") {
					objClcInd = ((CorScript) objClc.GetComponent(typeof(CorScript))).indice;
					objClcCor = ((CorScript) objClc.GetComponent(typeof(CorScript))).cor;
					objClcX = objClc.transform.position.x;
					objClcY = objClc.transform.position.y;
					objClcPig = objClc.renderer.material.color;
					
					// corRisco holds three colours per modTex, so the index is colour + modTex*3;
					// for example, cor 2 with modTex 1 reads entry 5. The result is multiplied by
					// the tile's own material colour.
					riscoDinamico.renderer.material.color = ((CorScript) objClc.GetComponent(typeof(CorScript))).corRisco[objClcCor + ((Principal) GetComponent(typeof(Principal))).modTex *3] * objClcPig;
					ativaMudanca = true;
				}
			}	
			
			if (Input.GetMouseButton(0)) {
				RaycastHit hit;
				Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				if (Physics.Raycast (ray, out hit)) 
					objMov=hit.transform.gameObject;
				
				// Drag logic runs only while the cursor is over a tile, after a press that started
				// on a tile, and while Principal.temTempo is set.
				if (objMov.name == "Cor(Clone)" && ativaMudanca && ((Principal) GetComponent(typeof(Principal))).temTempo) {
					objMovInd = ((CorScript) objMov.GetComponent(typeof(CorScript))).indice;
					objMovCor = ((CorScript) objMov.GetComponent(typeof(CorScript))).cor;
			
					objMovX = objMov.transform.position.x;
					objMovY = objMov.transform.position.y;
					// Before any chain exists, the clicked tile fades as the stroke length d
					// grows: alpha is 0.7 - d/15, so d = 6 gives 0.3 and d = 10.5 gives 0.
					// ControlaAnim receives 15 - d truncated to int.
					if (contaCor02 < 2) {
						float myColor = ((0 -((RiscoScript) riscoDinamico.GetComponent(typeof(RiscoScript))).d)/15)+0.7f;
						Color tempColor = objClc.renderer.material.color;
						tempColor.a = myColor;
						objClc.renderer.material.color = tempColor;
						((CorScript) objClc.GetComponent(typeof(CorScript))).ControlaAnim((int) (15-((RiscoScript) riscoDinamico.GetComponent(typeof(RiscoScript))).d));
					}
					
					// Colour 2 never swaps; only a pair of colours 0 and 1 that differ from each
					// other does.
					if (objMovCor != 2 && objClcCor != 2) {
						// Neighbours are indices one apart on the same row of six, checked by
						// (index-1)/6, or six apart. For example, 6 and 7 fail the row test, while
						// 7 and 13 pass as a vertical pair.
						if (objMovCor != objClcCor) {
							// muda cores no motherfucker
							if (((objMovInd == objClcInd + 1 || objMovInd == objClcInd -1) && (objMovInd -1) / 6 == (objClcInd -1) / 6) || objMovInd == objClcInd + 6 || objMovInd == objClcInd -6) {
								((CorScript) objClc.GetComponent(typeof(CorScript))).muda = 1;
								((CorScript) objClc.GetComponent(typeof(CorScript))).MudaCor();
								((CorScript) objMov.GetComponent(typeof(CorScript))).muda = 2;
								((CorScript) objMov.GetComponent(typeof(CorScript))).MudaCor();
								
								ativaMudanca = false;
								// Stops the source two steps ahead in the rotation and resets the
								// pitch of the current one, which TocaCor randomised.
								somGame[Mathf.Abs((2+tomVez) % 7)].Stop();
								somGame[tomVez].pitch = 1;
								
								
								// soma volume e diminui a taca
								quantSons = Mathf.Min(quantSons += 1, 5);
								// Shares the volume budget: with tomMax 1, the third swap sets
								// every source to 1/3, and from the fifth swap on the volume stays
								// at tomMax/5.
								volumeTons = tomMax / quantSons;
								somGame[0].volume = volumeTons;
								somGame[1].volume = volumeTons;
								somGame[2].volume = volumeTons;
								somGame[3].volume = volumeTons;
								somGame[4].volume = volumeTons;
								somGame[5].volume = volumeTons;
								somGame[6].volume = volumeTons;
								tomVez = (tomVez +1) %7;
							}
						}
					}
						
						
					// For a colour 0 or 1 tile, the current tone plays while the stroke is active.
					if (objClcCor == 0 || objClcCor == 1) {
						if (!somGame[tomVez].isPlaying && ativaMudanca) {
							TocaCor(tomVez);
						}
						// Reaching another tile of the same colour, or any colour-2 tile, cancels
						// the stroke without scoring: Reacende restores the clicked tile, d is
						// cleared and the tone fades. Staying on the starting tile does not
						// cancel.
						if ((objMovInd != objClcInd && objMovCor == objClcCor) || objMovCor == 2) {
							StartCoroutine(((CorScript)objClc.GetComponent(typeof(CorScript))).Reacende());
							((RiscoScript) riscoDinamico.GetComponent(typeof(RiscoScript))).d =0;
							ativaMudanca = false;
							StartCoroutine(SilenciaCor(tomVez));
							
						}
					}
					
					// nivel 201 02 cor - 
					if (objClcCor == 2 && objMovInd != objClcInd) {
						// Colour-2 chain: each adjacent colour-2 tile extends the chain.
						if (((objMovInd == objClcInd + 1 || objMovInd == objClcInd -1) && (objMovInd -1) / 6 == (objClcInd -1) / 6) || objMovInd == objClcInd + 6 || objMovInd == objClcInd -6) {
							if (objMovCor == 2) {
								// contaCor02 is 1 only on the first link, so the starting tile is
								// marked and added to apaga02 once.
								if (contaCor02 == 1) {
									((CorScript) objClc.GetComponent(typeof(CorScript))).muda = 4;
									((CorScript) objClc.GetComponent(typeof(CorScript))).MudaCor();
									apaga02.Add(objClc);
								}
								// The link is painted before the anchor moves, because AplicaTinta
								// reads objClcInd.
								AplicaTinta();	
								// The new tile becomes the anchor, so the next link is measured
								// from it. This also makes objMovInd equal objClcInd, so the final
								// adjacency check in this frame does not paint the same link
								// twice.
								objClcInd = ((CorScript) objMov.GetComponent(typeof(CorScript))).indice;
								if (objMovCor == 2) {
									contaCor02 += 1;
									((CorScript) objMov.GetComponent(typeof(CorScript))).muda = 4;
									((CorScript) objMov.GetComponent(typeof(CorScript))).MudaCor();
									apaga02.Add(objMov);
								}
								objClcX = objMovX;
								objClcY = objMovY;	
								objMovX = objMov.transform.position.x;
								objMovY = objMov.transform.position.y;
							} else {
								// An adjacent tile of another colour ends the chain and scores it
								// through Desativa.
								StartCoroutine(((CorScript)objClc.GetComponent(typeof(CorScript))).Reacende());
								((RiscoScript) riscoDinamico.GetComponent(typeof(RiscoScript))).d =0;
								Desativa();
							}
						}
					}
					
					// Any adjacent move that did not already move the anchor paints the link,
					// including the frame of a colour 0/1 swap.
					if (((objMovInd == objClcInd + 1 || objMovInd == objClcInd -1) && (objMovInd -1) / 6 == (objClcInd -1) / 6) || objMovInd == objClcInd + 6 || objMovInd == objClcInd -6) {
						AplicaTinta();
					}
				
				}
			}
			
			// && binds tighter than ||, so the stroke ends on release after a press on a tile, or
			// when d exceeds 20 while no chain exists; a running chain is not cut by length.
			if ( (Input.GetMouseButtonUp(0) && objClc.name == "Cor(Clone)") ||  ((RiscoScript) riscoDinamico.GetComponent(typeof(RiscoScript))).d > 20 && contaCor02 < 2) {
				
				StartCoroutine(SilenciaCor(tomVez));
				StartCoroutine(((CorScript)objClc.GetComponent(typeof(CorScript))).Reacende());
				((RiscoScript) riscoDinamico.GetComponent(typeof(RiscoScript))).d = 0;
				Desativa();
			}
		} 
		
	}
	
	
	/// <summary>
	/// Blends the stroke colour into the trace object between objClc and objMov, only when
	/// Principal.smudge is nonzero. tracoL is indexed by objMovInd + objClcInd: a horizontal pair
	/// a, a+1 sums to the odd 2a+1 and a vertical pair b, b+6 to the even 2b+6, so each adjacent
	/// pair maps to its own entry.
	/// </summary>
	public void AplicaTinta () {
		if (prinScr.smudge != 0) {
			corRp = ((CorScript) objClc.GetComponent(typeof(CorScript))).corRisco[objClcCor + prinScr.modTex*3].r;
			corGp = ((CorScript) objClc.GetComponent(typeof(CorScript))).corRisco[objClcCor + prinScr.modTex*3].g;
			corBp = ((CorScript) objClc.GetComponent(typeof(CorScript))).corRisco[objClcCor + prinScr.modTex*3].b;
			
			corRt = inicScr.tracoL[objMovInd + objClcInd].renderer.material.color.r;
			corGt = inicScr.tracoL[objMovInd + objClcInd].renderer.material.color.g;
			corBt = inicScr.tracoL[objMovInd + objClcInd].renderer.material.color.b;
			corAt = inicScr.tracoL[objMovInd + objClcInd].renderer.material.color.a;
			
			Color corTraco = inicScr.tracoL[objMovInd + objClcInd].renderer.material.color;
			// A pure white trace counts as unpainted and takes the stroke colour times the clicked
			// tile's pigment, at alpha 0.1.
			if (corRt == 1 && corGt == 1 && corBt == 1 ) {
				corTraco.r = corRp * objClcPig.r;
				corTraco.g = corGp * objClcPig.g;
				corTraco.b = corBp * objClcPig.b;
				corTraco.a = 0.1f;
				
			} else {
				// Otherwise each channel is averaged with the new colour; for example, 0.4 with 1
				// × 0.8 gives 0.2 + 0.4 = 0.6. Alpha grows by 0.1 per pass up to 0.5.
				corTraco.r = corRt/2 + (corRp/2* objClcPig.r);
				corTraco.g = corGt/2 + (corGp/2* objClcPig.g);
				corTraco.b = corBt/2 + (corBp/2* objClcPig.b);
				corTraco.a = Mathf.Clamp ((corAt + 0.1f),0,0.5f);
			}
			inicScr.tracoL[objMovInd + objClcInd].renderer.material.color = corTraco;
		}
	}
	
	/// <summary>
	/// Ends a stroke: it scores the chain from contaCor02, shows the gain, clears the chain tiles
	/// and resets the stroke state. It is also reached for a stroke with no chain, where contaCor02
	/// is 1 and nothing is added.
	/// </summary>
	public void Desativa () {
		// These values from before scoring are used by MostraGanhos and for the TintaTotal
		// increment; the time is truncated to int.
		int pontoAnterior = prinScr.pontos;
		int tempoAnterior = (int) prinScr.tempo;
		pontoZenAnt = prinScr.pontosZen;
		if (prinScr.zenMode == 0) {
			// Normal mode: longer chains give more points, and time is added from five tiles on.
			// Counts outside 2 to 36 add nothing.
			switch(contaCor02) {
				case 2:
					prinScr.pontos = prinScr.pontos +1;
					prinScr.tempo = prinScr.tempo + 0;
				break;
				case 3:
					prinScr.pontos = prinScr.pontos +3;
					prinScr.tempo = prinScr.tempo + 0;
				break;
				case 4:
					prinScr.pontos = prinScr.pontos +4;
					prinScr.tempo = prinScr.tempo + 0;
				break;
				case 5:
					prinScr.pontos = prinScr.pontos +5;
					prinScr.tempo = prinScr.tempo + 5;
				break;
				case 6:
					prinScr.pontos = prinScr.pontos +10;
					prinScr.tempo = prinScr.tempo + 5;
				break;
				case 7:
					prinScr.pontos = prinScr.pontos +15;
					prinScr.tempo = prinScr.tempo + 5;
				break;
				case 8:
					prinScr.pontos = prinScr.pontos +20;
					prinScr.tempo = prinScr.tempo + 5;
				break;
				case 9:
					prinScr.pontos = prinScr.pontos +25;
					prinScr.tempo = prinScr.tempo + 5;
				break;
				case 10:
					prinScr.pontos = prinScr.pontos +30;
					prinScr.tempo = prinScr.tempo + 10;
				break;
				case 11:
				case 12:
				case 13:
				case 14:
				case 15:
				case 16:
				case 17:
				case 18:
				case 19:
				case 20:
				case 21:
				case 22:
				case 23:
				case 24:
				case 25:
				case 26:
				case 27:
				case 28:
				case 29:
				case 30:
				case 31:
				case 32:
				case 33:
				case 34:
					// For 11 to 34 tiles, points are (n - 7) × 10 and time is n; for example, 12
					// tiles give 50 points and 12 time.
					prinScr.pontos = prinScr.pontos +(contaCor02 - 7) * 10;
					prinScr.tempo = prinScr.tempo + contaCor02;
				break;
				
				case 35:
					 prinScr.pontos = prinScr.pontos + 100;
					prinScr.tempo = prinScr.tempo + 40;
				break;
				case 36:
					 prinScr.pontos = prinScr.pontos + 300;
					prinScr.tempo = prinScr.tempo + 60;
				break;
			}
		} else {
			// Zen mode adds the tile count itself to pontosZen for chains of 2 to 36.
			switch(contaCor02) {
				case 2:
				case 3:
				case 4:
				case 5:
				case 6:
				case 7:
				case 8:
				case 9:
				case 10:
				case 11:
				case 12:
				case 13:
				case 14:
				case 15:
				case 16:
				case 17:
				case 18:
				case 19:
				case 20:
				case 21:
				case 22:
				case 23:
				case 24:
				case 25:
				case 26:
				case 27:
				case 28:
				case 29:
				case 30:
				case 31:
				case 32:
				case 33:
				case 34:
				case 35:
				case 36:
					prinScr.pontosZen = prinScr.pontosZen + contaCor02;
				break;
			}
		}
		
		// Feedback and cleanup happen only after an actual chain of two or more tiles.
		if (contaCor02 > 1) {
			
			if (prinScr.zenMode ==0) StartCoroutine(MostraGanhos(pontoAnterior, tempoAnterior)); else StartCoroutine(MostraIncentivoZen());
			
			// Only single-player normal games add the points gained to the saved running total.
			if (prinScr.multiPlayer ==0 && prinScr.zenMode == 0) {
				prinScr.tintaTot +=prinScr.pontos - pontoAnterior;
				tintaTTxt.text = "" + prinScr.tintaTot;
				PlayerPrefs.SetInt("TintaTotal", prinScr.tintaTot);
				PlayerPrefs.Save();
			}
			
			// Time is only gained from five tiles on, so the time label is refreshed only then.
			if (contaCor02 > 4) tempoTXT.text = prinScr.tempo.ToString("0")+"";
			pontosTXT.text = "" + prinScr.pontos;
			
			// With at least 10 time left, the alarm is called with false.
			if ( prinScr.tempo >=10) StartCoroutine(((SonsScript) GameObject.Find("Sons").GetComponent(typeof(SonsScript))).Alarme(false));
			
			foreach (GameObject pingo in apaga02) {
				// Tiles destroyed since they were added test false and are skipped.
				if (pingo) {
					((CorScript) pingo.GetComponent(typeof(CorScript))).muda = 3;
					((CorScript) pingo.GetComponent(typeof(CorScript))).MudaCor();
				}
				
			}
			apaga02.Clear();
			
			// Without temTempo, the remaining time is zeroed and the tones are not faded here.
			if (prinScr.temTempo) StartCoroutine(SilenciaCor02());
			
			if (!prinScr.temTempo) {
				prinScr.tempo = 0;
			}
		}
		
		// mediaTmix is the running average of tempoTotal per mix; for example, tempoTotal 30 on
		// the 20th mix gives 1.5. MostraIncentivoZen compares it with 1.5.
		if (corMudada == 2 || corMudada == 3) {
			contMix+=1;
			mediaTmix = ( (prinScr.tempoTotal * 1f) / contMix) * 1f;
		}
		corMudada = 0;
		
		// Returns to the idle state for the next press.
		contaCor02 =1;
		ativaMudanca = false;
	}
	
	/// <summary>
	/// Shows the "+points" and "+time" labels rising while fading in and out over half a second,
	/// since tempoMove advances by 2 per second.
	/// </summary>
	public IEnumerator MostraGanhos (int pontoAnterior, int tempoAnterior) {
		float tempoMove = 0;
		// Start and end heights scale with the aspect ratio: at 1920 by 1080 they are about -25.9
		// and -21.2.
		float posInic = -65.8f * ((Screen.height *1f) / (Screen.width * 1f)) *0.7f;
		float posFim  = -53.8f * ((Screen.height *1f) / (Screen.width * 1f)) *0.7f;
		((TextMesh) GameObject.Find("TextAddPontos").GetComponent(typeof(TextMesh))).text = "+" + (prinScr.pontos - pontoAnterior);
		((TextMesh) GameObject.Find("TextAddTempo").GetComponent(typeof(TextMesh))).text = "+" + (prinScr.tempo - tempoAnterior);
		
		while (tempoMove<1) {
			tempoMove += Time.deltaTime * 2f;
			tempoMove = Mathf.Clamp(tempoMove, 0, 1);
			Color corAddPontos = GameObject.Find("TextAddPontos").renderer.material.color;
			// 0.5 - 0.5cos(2πt) is 0 at t = 0, 1 at t = 0.5 and 0 again at t = 1, so the label
			// fades in and then out while it rises by SmoothStep.
			corAddPontos.a = -0.5f * Mathf.Cos(Mathf.PI*2*tempoMove) + 0.5f;
			GameObject.Find("TextAddPontos").renderer.material.color = corAddPontos;
			Vector3 posAddPontos = GameObject.Find("TextAddPontos").transform.position;
			posAddPontos.y = Mathf.Lerp(posInic, posFim,  Mathf.SmoothStep(0, 1, tempoMove));
			GameObject.Find("TextAddPontos").transform.position = posAddPontos;
			
			// The time label only animates when time was gained.
			if (prinScr.tempo - tempoAnterior > 0) {
				Color corAddTempo = GameObject.Find("TextAddTempo").renderer.material.color;
				corAddTempo.a = -0.5f * Mathf.Cos(Mathf.PI*2*tempoMove) + 0.5f;
				GameObject.Find("TextAddTempo").renderer.material.color = corAddTempo;
				Vector3 posAddTempo = GameObject.Find("TextAddTempo").transform.position;
				posAddTempo.y = Mathf.Lerp(posInic, posFim,  Mathf.SmoothStep(0, 1, tempoMove));
				GameObject.Find("TextAddTempo").transform.position = posAddTempo;
			}
			
			yield return null;
		}
		tempoMove = 0;
	}

	/// <summary>
	/// Runs once per scored zen chain and chooses encouragement text from the chain's gain and from
	/// counters kept in fields across calls.
	/// </summary>
	public IEnumerator MostraIncentivoZen () {
		// This is the gain of this chain alone, which equals its tile count; for example, 17 for a
		// 17-tile chain.
		pontoZenAtual = Mathf.Abs( pontoZenAnt - prinScr.pontosZen);
		
		// Only while drunkLevel is within 10 to 20, it is recomputed from the zen score into the
		// same range and passed to the camera wiggle; a score of 57 gives 15, and 100 or more
		// gives 20.
		if (prinScr.drunkLevel > 9 && prinScr.drunkLevel < 21) {
			prinScr.drunkLevel = Mathf.Min(prinScr.pontosZen, 100) / 10 + 10;
			StartCoroutine(((CameraScript) GameObject.Find("ControlaCamera").GetComponent(typeof(CameraScript))).Wiggle(prinScr.drunkLevel));
		
		}
		
		
		// Score milestones: each band plays its animation once, because animDaVez only rises. A
		// band jumped over in one chain is not shown.
		if (prinScr.pontosZen >= 50 && prinScr.pontosZen < 110 && animDaVez < 1) {
			animDaVez = 1;
			EscolheAnim(1);
		}
		if (prinScr.pontosZen >= 110 && prinScr.pontosZen < 180 && animDaVez < 2) {
			animDaVez = 2;
			EscolheAnim(2);
		}
		if (prinScr.pontosZen >= 180 && prinScr.pontosZen < 260 && animDaVez < 3) {
			animDaVez = 3;
			EscolheAnim(3);
		}
		if (prinScr.pontosZen >= 260 && prinScr.pontosZen < 350 && animDaVez < 4) {
			animDaVez = 4;
			EscolheAnim(4);
		}
		if (prinScr.pontosZen >= 350 && prinScr.pontosZen < 450 && animDaVez < 5) {
			animDaVez = 5;
			EscolheAnim(5);
		}
		if (prinScr.pontosZen >= 450 && prinScr.pontosZen < 550 && animDaVez < 6) {
			animDaVez = 6;
			EscolheAnim(6);
		}
		if (prinScr.pontosZen >= 550 && prinScr.pontosZen < 650 && animDaVez < 7) {
			animDaVez = 7;
			EscolheAnim(7);
		}
		if (prinScr.pontosZen >= 650 && prinScr.pontosZen < 750 && animDaVez < 8) {
			animDaVez = 8;
			EscolheAnim(8);
		}
		if (prinScr.pontosZen >= 750 && prinScr.pontosZen < 950 && animDaVez < 9) {
			animDaVez = 9;
			EscolheAnim(9);
		}
		if (prinScr.pontosZen >= 950 && prinScr.pontosZen < 1150 && animDaVez < 10) {
			animDaVez = 10;
			EscolheAnim(10);
		}
		if (prinScr.pontosZen >= 1150 && prinScr.pontosZen < 1350 && animDaVez < 11) {
			animDaVez = 11;
			EscolheAnim(11);
		}
		if (prinScr.pontosZen >= 1350 && prinScr.pontosZen < 1550 && animDaVez < 12) {
			animDaVez = 12;
			EscolheAnim(12);
		}
		if (prinScr.pontosZen >= 1550 && prinScr.pontosZen < 1750 && animDaVez < 13) {
			animDaVez = 13;
			EscolheAnim(13);
		}
		if (prinScr.pontosZen >= 1750 && prinScr.pontosZen < 2000 && animDaVez < 14) {
			animDaVez = 14;
			EscolheAnim(14);
		}
		if (prinScr.pontosZen >= 2000 && prinScr.pontosZen < 2200 && animDaVez < 15) {
			animDaVez = 15;
			EscolheAnim(15);
		}
		
		// From 2200 on, each further 200-point band plays a random animation from 1 to 15, since
		// Random.Range with ints excludes the maximum.
		if (prinScr.pontosZen >= anim200Pontos && prinScr.pontosZen < anim200Pontos + 200 && animDaVez < anin200DaVez ) {
			animDaVez +=1;
			anin200DaVez +=1;
			anim200Pontos +=200;
			EscolheAnim(Random.Range(1,16));
		}
		
		
		//multicolor
		
		if (pontoZenAtual > 9 && pontoZenAtual < 35 && pontoZenAtual > tierPontos && pontoZenAtual % 5 == 0) {
			// A gain of 10 to 34 above the best tier shows that tier. For example, a gain of 15
			// shows 15 and sets tierPontos to 19, so only a gain of 20 or more shows again.
			StartCoroutine(PlayTxtAnim( 1, 15, 1, true, 0.5f, true, 2, pontoZenAtual.ToString(), false));
			tierPontos = (pontoZenAtual + 4);
		}
		if (pontoZenAtual > 9 && pontoZenAtual < 35 && pontoZenAtual > tierPontos && pontoZenAtual % 5 > 0) {
			// pontoZenAtual / 5 is integer division, so a gain of 17 shows 15 and sets tierPontos
			// to 19.
			StartCoroutine(PlayTxtAnim( 2, 15, 1, true, 0.5f, true, 2, (Mathf.Floor(pontoZenAtual / 5) *5).ToString(), false));
			tierPontos = (int) (Mathf.Floor(pontoZenAtual / 5) *5 + 4);
		}
		if (pontoZenAtual > tierPontos && pontoZenAtual == 35) {
			StartCoroutine(PlayTxtAnim( 3, 15, 1, true, 0.5f, true, 2, pontoZenAtual.ToString(), false));
			tierPontos = 35;
		}
		if (pontoZenAtual > tierPontos && pontoZenAtual == 36) {
			StartCoroutine(PlayTxtAnim( 4, 15, 1, true, 0.5f, true, 2, pontoZenAtual.ToString(), false));
			tierPontos = 36;
		}
		
		//voce consegue
		if (pontoZenAtual < tierPontos +1 && tierPontos < 35) {
			// After more than 10 chains at or below the best tier, a hint with the next target,
			// tierPontos + 1, may show.
			voceConsegue +=1;
			
			if (voceConsegue > 10) {
				int animaPlay = 5;
				if (tierPontos +1 == 20) animaPlay = 6;
				if (tierPontos +1 == 25) animaPlay = 7;
				if (tierPontos +1 == 30) animaPlay = 8;
				if (tierPontos +1 == 35) animaPlay = 9;
				
				// The chance is 1 in (tierPontos+1)/5, for example 1 in 4 for a target of 20. The
				// counter resets only when the hint starts.
				if (Random.Range (0, Mathf.FloorToInt((tierPontos + 1) / 5)) == 0 && !animActive) {
					StartCoroutine(PlayTxtAnim( animaPlay, 20, 1, true, 0.5f, true, 4, (tierPontos + 1).ToString(), false));
					voceConsegue = 0;
				}
			}
		}
		
		//** QUANDO CONCEGUIU
		if (pontoZenAtual > consegueNovM) consegueNovM = pontoZenAtual;
		// consegueNovM is the best single gain. When a gain under 24 is more than 10 below it for
		// over 10 chains in a row, a 1-in-2 chance shows that best value.
		if (consegueNovM - pontoZenAtual > 10 && pontoZenAtual < 24) {
			consegueCont = consegueCont +1;
			if (consegueCont > 10) {
				yield return null;
				if (Random.Range (0,2) == 0 && !animActive) {
					StartCoroutine(PlayTxtAnim( 10, 20, 1, true, 0.5f, true, 4, consegueNovM.ToString(), false));
					consegueCont = 0;
				}
			}
		} else {
			consegueCont = 0;
		}
		
		//** QUANDO TA PERDENDO
		if (pontoZenAtual >= 6) poucosPontos =0;
		
		// Twelve chains in a row with gains under 6 bring animation 11 or 12; a gain of 6 or more
		// resets the count.
		if (pontoZenAtual < 6) {
			poucosPontos = poucosPontos +1;
			if (poucosPontos > 11 && !animActive) {
				StartCoroutine(PlayTxtAnim (  Random.Range(11,13), 20, 1, true, 0.5f, true, 4, "", false));
				poucosPontos = 0;
			}
		}
		
		
		//** TEMPO PERDIDO
		if (pontoZenAtual > 9 && dicaTempo < 4) {
			// Gains over 9 show animation 13 on the first eligible chain and then with a 1-in-5
			// chance, while dicaTempo is below 4.
			yield return null;
			if (dicaTempo == 0 && !animActive) {
				StartCoroutine(PlayTxtAnim(   13, 20, 1, true, 0.5f, true, 5, "", false));
				dicaTempo = dicaTempo +1;
			}
			
			if (Random.Range (0,5)  == 0 && !animActive) {
				StartCoroutine(PlayTxtAnim(  13, 20, 1, true, 0.5f, true, 5, "", false));
				dicaTempo = dicaTempo + 1;
			}
			
		}
		
		//**MIXES RAPIDAS
		contMedia += pontoZenAtual;
		// Gains accumulate in contMedia; once the sum passes 100 and mediaTmix is above 1.5,
		// animation 14 plays and the sum restarts.
		if (contMedia > 100 && mediaTmix > 1.5f && !animActive ) {
			StartCoroutine(PlayTxtAnim( 14, 20, 1, true, 0.5f, true, 4, "", false));
			contMedia = 0;
		}
		
		//** QUANTIDADE DE COR00 e 01
		if ((quantCor00 < 6 && quantCor02 < 3) || (quantCor01 < 6 && quantCor02 < 3 )) {
			// When few colour-0 or colour-1 tiles and fewer than 3 colour-2 tiles are counted,
			// animation 15 plays at once, then again after 10 more such calls at the earliest.
			if (contaQuant > 0) contaQuant -=1;
			if (contaQuant < 1 && !animActive) {
				StartCoroutine(PlayTxtAnim(15, 20, 1, true, 0.5f, true, 4, "", false));
				contaQuant = 10;
			}
		}
	}
	
	/// <summary>
	/// Maps milestone numbers 1 to 16 to text animations 31 to 46, each with its own speed, pass
	/// count, loop mode and hold. All of them use priority 1, and only 15 and 16 use the localised
	/// text.
	/// </summary>
	public void EscolheAnim (int animNumber) {
		switch (animNumber) {
				case 1:
					StartCoroutine(PlayTxtAnim (31, 15, 2, false, 0, false, 1, "", false));
				break;
				case 2:
					StartCoroutine(PlayTxtAnim (32, 20, 1, true, 0, false, 1, "", false));
				break;
				case 3:
					StartCoroutine(PlayTxtAnim (33, 30, 1, true, 0, false, 1, "", false));
				break;
				
				case 4:
					StartCoroutine(PlayTxtAnim (34, 30, 4, false, 0, false, 1, "", false));
				break;
				case 5:
					StartCoroutine(PlayTxtAnim (35, 20, 1, true, 0.1f, false, 1, "", false));
				break;
				case 6:
					StartCoroutine(PlayTxtAnim (36, 15, 1, true, 0, false, 1, "", false));
				break;
				case 7:
					StartCoroutine(PlayTxtAnim (37, 10, 1, true, 0, false, 1, "", false));
				break;
				case 8:
					StartCoroutine(PlayTxtAnim (38, 15, 1, true, 0, false, 1, "", false));
				break;
				case 9:
					StartCoroutine(PlayTxtAnim (39, 30, 1, true, 0, false, 1, "", false));
				break;
				case 10:
					StartCoroutine(PlayTxtAnim (40, 15, 1, true, 0, false, 1, "", false));
				break;
				case 11:
					StartCoroutine(PlayTxtAnim (41, 20, 1, true, 0, false, 1, "", false));
				break;
				case 12:
					StartCoroutine(PlayTxtAnim (42, 20, 3, true, 0, false, 1, "", false));
				break;
				case 13:
					StartCoroutine(PlayTxtAnim (43, 15, 1, true, 0, false, 1, "", false));
				break;
				case 14:
					StartCoroutine(PlayTxtAnim (44, 30, 2, true, 0, false, 1, "", false));
				break;
				case 15:
					StartCoroutine(PlayTxtAnim (45, 20, 1, true, 0, true, 1, "", false));
				break;
				case 16:
					StartCoroutine(PlayTxtAnim (46, 15, 1, true, 0, true, 1, "", false));
				break;
			}
	}
	
	/// <summary>
	/// Plays text frames from ZenAnimaTxt.txtAnima on TextIncZenMode. A pri number not above the
	/// current animPri stops the running animation and takes over after one frame; a higher number
	/// is dropped while another animation is active.
	/// </summary>
	public IEnumerator PlayTxtAnim (int num, float vel, int loopN, bool loop, float hold, bool loc, int pri, string subStr, bool graph) {
		if (animPri >= pri) {
			animActive = false;
			yield return null;
		}
		if (!animActive) {
			animActive = true;
			animPri = pri;
			// Non-localised animations use language slot 0.
			int lingAni = loc ? ling : 0;
			
			if (graph) {
				GameObject.Find("TextIncZenMode").renderer.material = tahomaFontM;
				((TextMesh) GameObject.Find("TextIncZenMode").GetComponent(typeof(TextMesh))).font = tahomaFont;
			} else {
				GameObject.Find("TextIncZenMode").renderer.material = danielFontM;
				((TextMesh) GameObject.Find("TextIncZenMode").GetComponent(typeof(TextMesh))).font = danielFont;
			}
			
			// Entry 0 of the row holds the frame count as text, and the frames are entries 1 to
			// that count. txtPlay has 51 slots, so the count must be 50 or less.
			string[] txtPlay = new string[51];
			int loopNumbers = 0;
			float animDur = float.Parse(aniTxt.txtAnima[num, lingAni, 0]);
			float tempoAnim = 0;
			int direcAnim = 0;
			for (int f = 0; f < animDur + 1; f++) {
				// Each occurrence of the marker in a frame is replaced with subStr, such as the
				// tier number.
				txtPlay[f] = aniTxt.txtAnima[num, lingAni, f].Replace("©®", subStr);
			}
			
			Color corTexto = GameObject.Find("TextIncZenMode").renderer.material.color;
			corTexto.a = 1;
			GameObject.Find("TextIncZenMode").renderer.material.color = corTexto;
			
			while (loopNumbers < loopN && animActive) {
				// With loop set, each pass restarts at frame 1. Otherwise passes alternate
				// direction, and later passes start one step in so the turning frame is not shown
				// twice.
				float tempoMove = (loopNumbers > 0 && !loop) ? 1f : 0;
				loopNumbers += 1;
				while (tempoMove < animDur - 0.00002f && animActive) {
					// Time is frozen while jogando is 1. vel is in frames per second, so 10 frames
					// at 20 take half a second.
					if (prinScr.jogando != 1) tempoMove += Time.deltaTime * vel;
					tempoMove = Mathf.Clamp(tempoMove, 0, animDur - 0.00001f);
					// The frame index is tempoAnim + 1, in the range 1 to animDur. When reversed,
					// tempoMove 1 gives animDur - 1.00002, which is frame animDur - 1.
					if (direcAnim != 0) tempoAnim = Mathf.Abs(tempoMove - (animDur - 0.00002f)); else tempoAnim = tempoMove;
					((TextMesh) GameObject.Find("TextIncZenMode").GetComponent(typeof(TextMesh))).text = txtPlay[(int) (tempoAnim + 1)];
					yield return null;
				}
				if (!loop) direcAnim = Mathf.Abs(direcAnim - 1);
			}
			
			// An interrupted animation skips the hold and hides at once.
			if (animActive) yield return new WaitForSeconds(hold);
			
			corTexto = GameObject.Find("TextIncZenMode").renderer.material.color;
			corTexto.a = 0;
			GameObject.Find("TextIncZenMode").renderer.material.color = corTexto;
			animActive = false;
		}
	}
	
	/// <summary>
	/// Fades all seven sources together from volumeTons at one unit per second, so 0.5 takes half a
	/// second. A new press ends the fade early; either way, the rotation and volume are reset and
	/// every source is stopped.
	/// </summary>
	public IEnumerator SilenciaCor02 () {
		quantSons = 0;
		float i = volumeTons;
		while (i > 0 && !Input.GetMouseButtonDown(0)) {
			i -= (Time.deltaTime) * 1;
			somGame[0].volume = i;
			somGame[1].volume = i;
			somGame[2].volume = i;
			somGame[3].volume = i;
			somGame[4].volume = i;
			somGame[5].volume = i;
			somGame[6].volume = i;
			yield return null;
		}
		tomVez = 0;
		volumeTons = tomMax;
		somGame[0].Stop();
		somGame[1].Stop();
		somGame[2].Stop();
		somGame[3].Stop();
		somGame[4].Stop();
		somGame[5].Stop();
		somGame[6].Stop();
	}
	
	/// <summary>
	/// Plays one tone with a random pitch between about 0.532 and 0.991, only when
	/// SonsScript.soundOn is set.
	/// </summary>
	public void TocaCor(int tom) {
		if (((SonsScript)sons.GetComponent(typeof(SonsScript))).soundOn) {
			somGame[tom].pitch = Random.value / 2.18223f + 0.532344f;
			somGame[tom].Play();
			somGame[tom].volume = volumeTons;
		}
	}
    
	/// <summary>
	/// Fades one source from the shared volume to zero at one unit per second, then stops it.
	/// </summary>
	public IEnumerator SilenciaCor(int tom) {
		float i = volumeTons;
		while (i > 0) {
			i -= (Time.deltaTime) * 1;
			somGame[tom].volume = i;
			yield return null;
		}
		somGame[tom].Stop();
	}
}
