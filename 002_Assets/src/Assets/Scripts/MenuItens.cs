/*
 * Menu, settings and HUD behaviour shared by many scene objects, with each instance choosing what
 * to do from its own GameObject name. Awake caches the camera, the camera controller, Main and
 * Sons objects and their components. Start then sets each object's starting text, visibility and
 * alpha from the Localizacao tables, the sound flags and the Principal fields, and runs
 * RefreshPauseItens once. A tap goes through OnMouseUpAsButton. It checks the screen index
 * telaAtiva, plus jogando or multiPlayer where relevant, then toggles settings that it saves to
 * PlayerPrefs, or runs reset, tutorial tips, quit, language, rating, sharing or ads. The fade
 * coroutines step material alpha once per frame.
 */
using UnityEngine; 
using System.Collections; 
using System.Collections.Generic;

[System.Serializable]
public class MenuItens : MonoBehaviour
{
	/// <summary>
	/// Awake overwrites these five references by scene lookup, so values set in the inspector are
	/// replaced.
	/// </summary>
	public GameObject cam;
	public GameObject controle;
	public GameObject main;
	public GameObject sons;
	public GameObject tutNull;
	public Principal  prinSc;
	/// <summary>
	/// Assigned only outside this code (for example in the inspector); every element must carry a
	/// CorConfig, because BtnCONColorset calls MudaCor on each one.
	/// </summary>
	public GameObject[]	PingosCON;
	/// <summary>
	/// Countdown for the two-tap reset. 6 means idle. While Reset is ticking, the value is below 6,
	/// and that is what lets a second tap on BtnCONReset wipe the save.
	/// </summary>
	private int resetTimer = 6;
	/// <summary>
	/// Index of the tutorial tip shown on LblTutorial08. It stays in 0..16, so there are 17 tips,
	/// and it wraps at both ends.
	/// </summary>
	public int mostraDica = 0;
	
	public Tutorial   tutScr;
	public SonsScript somScr;
	public Localizacao local;

	/// <summary>
	/// Column index into the Localizacao tables; it is read from Localizacao in Start.
	/// </summary>
	public int ling;
	/// <summary>
	/// Saved "Rate" value. PlayerPrefs.GetInt returns 0 for a missing key, so 0 means the rating
	/// prompt has not been answered yet. Answering it stores 1.
	/// </summary>
	public int rate;
	
	/// <summary>
	/// Only when true does a tap on SP_BtnEarnPaint start the ad.
	/// </summary>
	public bool habilitaAd;
	/// <summary>
	/// Must be true for a tap on LblTapToFacebook to share the score.
	/// </summary>
	public bool compartScore;
	/// <summary>
	/// Set true by OnMouseDown for 0.1 s. OnMouseUpAsButton drops the tap if it still sees true.
	/// </summary>
	public bool espera;
	
	/// <summary>
	/// Single-slot parameter array shared by every analytics event here; each branch overwrites
	/// slot 0 before logging.
	/// </summary>
	private string[] flurryParam = new string[1];
	
	/// <summary>
	/// GameObject.Find returns null when no active object has the name, so if any of these objects
	/// is missing, the GetComponent call that follows throws.
	/// </summary>
	public void Awake()
	{
		cam			= GameObject.Find("Main Camera");
		controle	= GameObject.Find("ControlaCamera");
		main     	= GameObject.Find("Main");
		sons    	= GameObject.Find("Sons");
		prinSc		= main.GetComponent(typeof(Principal)) as Principal;
		somScr		= sons.GetComponent(typeof(SonsScript)) as SonsScript;
		tutNull   	= GameObject.Find("Null Tutorial");
		tutScr    	= tutNull.GetComponent(typeof(Tutorial)) as Tutorial;
		local		= main.GetComponent(typeof(Localizacao)) as Localizacao;
	}
	
	/// <summary>
	/// Runs on every instance, so the scene-wide hides below (reset counter, quit dialog, share
	/// logo) run once per MenuItens in the scene.
	/// </summary>
	public void Start()
	{
		((TextMesh)GameObject.Find("LblVersion").GetComponent (typeof(TextMesh)) ).text = "v " + MobileNative.appVersion;

		// Missing key yields 0, so the rating prompt appears on first launch.
		rate = PlayerPrefs.GetInt("Rate");

		ling = ((Localizacao)GameObject.Find("Main").GetComponent(typeof(Localizacao))).ling;

				
		// Random.Range with int bounds excludes the upper bound, so one of greetings 0..4 is
		// picked; guest players get the convidado name instead of nome.
		if (gameObject.name == "LblGreetings")
		{
			if (((Scores)GameObject.Find("Main").GetComponent(typeof(Scores))).guest)
				((TextMesh)gameObject.GetComponent(typeof(TextMesh))).text = local.LblGreetings[Random.Range(0,5),ling] + ", " + ((Scores)GameObject.Find("Main").GetComponent(typeof(Scores))).convidado + ".";
			else
				((TextMesh)gameObject.GetComponent(typeof(TextMesh))).text = local.LblGreetings[Random.Range(0,5),ling] + ", " + ((Scores)GameObject.Find("Main").GetComponent(typeof(Scores))).nome + ".";
		}

		if (gameObject.name == "TextPontos" || gameObject.name == "TextTempo" ||gameObject.name == "TextAddPontos" || gameObject.name == "TextAddTempo")
		{
			// Scales the authored x by the screen aspect ratio times 1.7434. Example: x = 1 on a
			// 1920x1080 screen gives 1.778 × 1.7434 ≈ 3.10. It multiplies the current position, so
			// running it again would compound the scaling.
			float pos_x = transform.localPosition.x * ((Screen.width*1f)/(Screen.height*1f)) * 1.7434f;
			
			// localPosition returns a Vector3 copy, so the copy is edited and assigned back.
			var tempPos = transform.localPosition;
			tempPos.x = pos_x;
			transform.localPosition = tempPos;
		}
		
		// The score and time labels start hidden; RefreshPauseItens shows them on screen 5.
		if (gameObject.name == "TextTempo")
			gameObject.renderer.enabled = false;
		if (gameObject.name == "TextPontos")
			gameObject.renderer.enabled = false;
		// Alpha 0 so these labels can fade in later without flashing at full opacity.
		if (gameObject.name == "TextAddTempo")
		{
			// inicia materials desligados
			float opacidade = 0;
			Color color = gameObject.renderer.material.color;
			color.a = opacidade;
			gameObject.renderer.material.color = color;
		}
		if (gameObject.name == "TextAddPontos")
		{
			// inicia materials desligados
			float opacidade = 0;
			Color color = gameObject.renderer.material.color;
			color.a = opacidade;
			gameObject.renderer.material.color = color;
		}

		
		// Starts invisible; PausaTxtZen(0) fades it in and PausaTxtZen(1) fades it out.
		if (gameObject.name == "TextIncZenMode")
		{
			// inicia materials desligados
			float opacidade = 0;
			Color color = gameObject.renderer.material.color;
			color.a = opacidade;
			gameObject.renderer.material.color = color;
		}
		
		
		
		// Each pair of conditions is mutually exclusive. The plain label shows when the option is
		// on, and the "Tap" variant shows when it is off.
		if (gameObject.name == "BtnCONMusic" && ((SonsScript)GameObject.Find("Sons").GetComponent(typeof(SonsScript))).musicOn) 
			((TextMesh)gameObject.GetComponent(typeof(TextMesh))).text = local.BtnCONMusic[ling];
		
		if (gameObject.name == "BtnCONMusic" && !((SonsScript)GameObject.Find("Sons").GetComponent(typeof(SonsScript))).musicOn) 
			((TextMesh)gameObject.GetComponent(typeof(TextMesh))).text = local.BtnCONMusicTap[ling];
		
		
		if (gameObject.name == "BtnCONSound" && ((SonsScript)GameObject.Find("Sons").GetComponent(typeof(SonsScript))).soundOn) 
			((TextMesh)gameObject.GetComponent(typeof(TextMesh))).text = local.BtnCONSound[ling];
		
		if (gameObject.name == "BtnCONSound" && !((SonsScript)GameObject.Find("Sons").GetComponent(typeof(SonsScript))).soundOn) 
			((TextMesh)gameObject.GetComponent(typeof(TextMesh))).text = local.BtnCONSoundTap[ling];
	
		
	
		// Any nonzero wiggle counts as on; the toggle itself only ever writes 0 or 2.
		if (gameObject.name == "BtnCONWiggle" && ((Principal)GameObject.Find("Main").GetComponent(typeof(Principal))).wiggle == 0) 
			((TextMesh)gameObject.GetComponent(typeof(TextMesh))).text = local.BtnCONWIggleTap[ling];
		
		if (gameObject.name == "BtnCONWiggle" && ((Principal)GameObject.Find("Main").GetComponent(typeof(Principal))).wiggle != 0) 
			((TextMesh)gameObject.GetComponent(typeof(TextMesh))).text = local.BtnCONWiggle[ling];
		

		// Only smudge values 0 and 1 set a label; any other value keeps the authored text.
		if (gameObject.name == "BtnCONSmudge" && ((Principal)GameObject.Find("Main").GetComponent(typeof(Principal))).smudge == 0) 
			((TextMesh)gameObject.GetComponent(typeof(TextMesh))).text = local.BtnCONSmudgeTap[ling];
		
		if (gameObject.name == "BtnCONSmudge" && ((Principal)GameObject.Find("Main").GetComponent(typeof(Principal))).smudge == 1) 
			((TextMesh)gameObject.GetComponent(typeof(TextMesh))).text = local.BtnCONSmudge[ling];
		
		// Hides the reset countdown until the first tap on BtnCONReset shows it.
		GameObject.Find("CorCONreset").renderer.enabled = false;
		GameObject.Find("BtnCONResetCounter").renderer.enabled = false;
		
		// Multiplayer-only items start hidden; the last phase of RefreshPauseItens reveals them
		// when multiPlayer is 1.
		if (gameObject.name.Contains("MP_") )
			gameObject.renderer.enabled = false;
		
		
		// TextGameMode starts transparent and disabled; GameModeTXT turns it on, holds it, then
		// fades it out.
		if (gameObject.name == "TextGameMode")
		{
			// inicia materials desligados
			float opacidade = 0;
			Color color = gameObject.renderer.material.color;
			color.a = opacidade;
			gameObject.renderer.material.color = color;
		}
		
		if (gameObject.name == "TextGameMode")
			((TextMesh)GetComponent(typeof(TextMesh))).renderer.enabled = false;
		
		((TextMesh)GameObject.Find("LblSwipeUpToPlay").GetComponent(typeof(TextMesh))).renderer.enabled = false;
		
		// The quit confirmation dialog starts hidden; it is only acted on while pausaMenu is 1.
		GameObject.Find("QuitRequester").renderer.enabled = false;
		GameObject.Find("LbQuit").renderer.enabled = false;
		GameObject.Find("BtnMENUNo").renderer.enabled = false;
		GameObject.Find("BtnMENUYes").renderer.enabled = false;
		
		// The ad button starts dimmed to alpha 0.15 rather than fully hidden.
		if (gameObject.name == "SP_BtnEarnPaint")
		{
			// inicia materials desligados
			float opacidade = 0.15f;
			Color color = gameObject.renderer.material.color;
			color.a = opacidade ;
			gameObject.renderer.material.color = color;
		}
		
		GameObject.Find("LblTapToFacebook").renderer.enabled = false;
		
		// Called from every instance's Start with 0.
		prinSc.HabilitaPowerUp(0);
		
		// With 0 as the wait, the first phase applies now and the second phase runs after a
		// zero-length wait.
		StartCoroutine_Auto (RefreshPauseItens(0));
		
		// rate is an int, so only the 0 test can decide this branch.
		if (rate == 0 || rate == null)
		{
			GameObject.Find("LblRate").renderer.enabled = true;
			GameObject.Find("BtnRateYes").renderer.enabled = true;
			GameObject.Find("BtnRateNever").renderer.enabled = true;
		}
		else
		{
			GameObject.Find("LblRate").renderer.enabled = false;
			GameObject.Find("BtnRateYes").renderer.enabled = false;
			GameObject.Find("BtnRateNever").renderer.enabled = false;
		}
		
		GameObject.Find("CorLOGO02Score").renderer.enabled = false;
		GameObject.Find("LblPigmentsScore").renderer.enabled = false;
	}
	
	
	
	/// <summary>
	/// Unity calls this on press over the collider. Run as a coroutine, it keeps espera true for
	/// 0.1 s after each press.
	/// </summary>
	public IEnumerator OnMouseDown () 
	{
		espera = true;

		yield return new WaitForSeconds(0.1f);
		
		espera = false;
	}
	
	
	
	
	/// <summary>
	/// Waits 0.1 s, then continues only if the camera's bf.tempo is 0 and no new press has set
	/// espera in that window. Every branch below is an independent if keyed on the object name, and
	/// most also require a specific telaAtiva screen.
	/// </summary>
	public IEnumerator OnMouseUpAsButton () 
	{
		yield return new WaitForSeconds(0.1f);
		
		if (GameObject.Find("Main Camera").GetComponent<bf>().tempo != 0 || espera==true)
			yield break;
		
		// anima reset
		if (gameObject.name == "BtnCONReset" && resetTimer > 5 && ((Principal)main.GetComponent(typeof(Principal))).telaAtiva == 1)
		{
			StartCoroutine_Auto (FadeTextos(local.BtnCONResetTap[ling]));
			
			for(float i = 1; i > 0; i -= 0.1f)
			{
				yield return null;
			}
			
			GameObject.Find("CorCONreset").renderer.enabled = true;
			GameObject.Find("BtnCONResetCounter").renderer.enabled = true;
			((CorConfig)GameObject.Find("CorCONreset").GetComponent(typeof(CorConfig))).MudaCor();
			InvokeRepeating("Reset", 0, 1); 
		}
		
		
		// A tap while the countdown is running. DeleteAll must come before saving TintaTotal, or
		// the paint total would be erased too. Loading Splash then rebuilds the game from the
		// cleared prefs.
		if (gameObject.name == "BtnCONReset" && resetTimer < 6 && ((Principal)main.GetComponent(typeof(Principal))).telaAtiva == 1)
		{
			// BI - Gameplay
			FlurryAnalytics.Instance().LogEvent( "Reset_Game" );
			prinSc.guiOutput = "Reset_Game";
			
			PlayerPrefs.DeleteAll();
			PlayerPrefs.SetInt("TintaTotal",  prinSc.tintaTot);
			PlayerPrefs.Save();
			Application.LoadLevel("Splash");
		}
		
		// modTex cycles 0 → 1 → 2 → 0, and each drop in PingosCON recolours to match. The new
		// value is saved as ColorSet.
		if (gameObject.name == "BtnCONColorset" && ((Principal)main.GetComponent(typeof(Principal))).telaAtiva == 1)
		{
			// muda palavras
			((Principal)main.GetComponent(typeof(Principal))).modTex = (((Principal)main.GetComponent(typeof(Principal))).modTex+1) % 3 ;
			
			// muda pingos
			for(int i=0; i < (PingosCON.Length); i++ )
				((CorConfig)PingosCON[i].GetComponent(typeof(CorConfig))).MudaCor();
			
			PlayerPrefs.SetInt("ColorSet",  ((Principal)main.GetComponent(typeof(Principal))).modTex);
			PlayerPrefs.Save();
		}
		
		
		if (gameObject.name == "BtnCONMusic")
		{
			{
				// Unlike the other settings buttons, this one has no screen check. It toggles only
				// when the menu theme volume is exactly 0.5 or 0, so a tap while the volume is at
				// any other value does nothing.
				if ( ((SonsScript)sons.GetComponent(typeof(SonsScript))).temaMenu.volume == 0.5f || ((SonsScript)sons.GetComponent(typeof(SonsScript))).temaMenu.volume == 0 )
				{
					((SonsScript)sons.GetComponent(typeof(SonsScript))).musicOn = !((SonsScript)sons.GetComponent(typeof(SonsScript))).musicOn ;
					
					// Turning music on restores volume 0.5 and restarts the theme; turning it off
					// calls FadeToMute(2).
					if (gameObject.name == "BtnCONMusic" && ((SonsScript)sons.GetComponent(typeof(SonsScript))).musicOn) 
					{
						StartCoroutine_Auto (FadeTextos(local.BtnCONMusic[ling]));
						((SonsScript)sons.GetComponent(typeof(SonsScript))).temaMenu.volume = 0.5f;
						((SonsScript)sons.GetComponent(typeof(SonsScript))).temaMenu.Play();
					}
					
					if (gameObject.name == "BtnCONMusic" && !((SonsScript)sons.GetComponent(typeof(SonsScript))).musicOn) {
						StartCoroutine_Auto (FadeTextos(local.BtnCONMusicTap[ling]));
						StartCoroutine_Auto (somScr.FadeToMute(2));
					}
					
					// The saved flag is inverted: 0 means music on and 1 means off. "Som" below
					// uses the same convention.
					PlayerPrefs.SetInt("Musica", ( ((SonsScript)sons.GetComponent(typeof(SonsScript))).musicOn ) ? 0 : 1);
					PlayerPrefs.Save();
					
				}
			}
		}
		
		// The sound toggle only flips the flag and relabels the button; it changes no audio source
		// here.
		if (gameObject.name == "BtnCONSound" && ((Principal)main.GetComponent(typeof(Principal))).telaAtiva == 1)
		{
			((SonsScript)sons.GetComponent(typeof(SonsScript))).soundOn = !((SonsScript)sons.GetComponent(typeof(SonsScript))).soundOn ;
			
			if (gameObject.name == "BtnCONSound" && ((SonsScript)sons.GetComponent(typeof(SonsScript))).soundOn) 
				StartCoroutine_Auto (FadeTextos(local.BtnCONSound[ling]));
			
			if (gameObject.name == "BtnCONSound" && !((SonsScript)sons.GetComponent(typeof(SonsScript))).soundOn) 
				StartCoroutine_Auto (FadeTextos(local.BtnCONSoundTap[ling]));
			
			PlayerPrefs.SetInt("Som", ( ((SonsScript)sons.GetComponent(typeof(SonsScript))).soundOn ) ? 0 : 1);
			PlayerPrefs.Save();
		}
		
		
		// wiggle e smudge


		

		if (gameObject.name == "BtnCONWiggle" && ((Principal)main.GetComponent(typeof(Principal))).telaAtiva == 1) {

			// Wiggle toggles between 0 and 2. Any other stored value is left as is, but it is
			// still passed to CameraScript.Wiggle and saved.
			if (gameObject.name == "BtnCONWiggle" && ((Principal)main.GetComponent(typeof(Principal))).wiggle == 0)
			{
				((Principal)main.GetComponent(typeof(Principal))).wiggle = 2;
				StartCoroutine_Auto (FadeTextos(local.BtnCONWiggle[ling]));
			}
			else if (gameObject.name == "BtnCONWiggle" && ((Principal)main.GetComponent(typeof(Principal))).wiggle == 2)
			{
				((Principal)main.GetComponent(typeof(Principal))).wiggle = 0;
				StartCoroutine_Auto (FadeTextos(local.BtnCONWIggleTap[ling]));
			}
			
			StartCoroutine_Auto (((CameraScript)controle.GetComponent(typeof(CameraScript))).Wiggle( ((Principal)main.GetComponent(typeof(Principal))).wiggle ));
			
			PlayerPrefs.SetInt("Wiggle", ((Principal)main.GetComponent(typeof(Principal))).wiggle );
			PlayerPrefs.Save();
			
		}
		
		if (gameObject.name == "BtnCONSmudge" && ((Principal)main.GetComponent(typeof(Principal))).telaAtiva == 1)
		{
			// Smudge toggles between 0 and 1. The value is saved under "Smudge" whichever branch
			// ran.
			if (gameObject.name == "BtnCONSmudge" && ((Principal)main.GetComponent(typeof(Principal))).smudge == 0) 
			{
				((Principal)main.GetComponent(typeof(Principal))).smudge = 1;
				StartCoroutine_Auto (FadeTextos(local.BtnCONSmudge[ling]));
			}
			
			else if (gameObject.name == "BtnCONSmudge" && ((Principal)main.GetComponent(typeof(Principal))).smudge == 1)
			{
				((Principal)main.GetComponent(typeof(Principal))).smudge = 0;
				StartCoroutine_Auto (FadeTextos(local.BtnCONSmudgeTap[ling]));
			}
			
			PlayerPrefs.SetInt("Smudge", ((Principal)main.GetComponent(typeof(Principal))).smudge );
			PlayerPrefs.Save();
		}
		
		
		// Tip browser on screen 0. A tap on the right half of the screen goes to the next tip, and
		// the left half goes back. Example: from tip 16, a right tap gives 17, which wraps to 0;
		// from 0, a left tap gives -1, which wraps to 16.
		if (gameObject.name == "LblTutorial08" && ((Principal)main.GetComponent(typeof(Principal))).telaAtiva == 0)
		{
			if( (Input.mousePosition.x / Screen.width > 0.5f) )
				mostraDica = mostraDica + 1;
			else
				mostraDica = mostraDica - 1;
			
			if(mostraDica > 16) mostraDica = 0;
			if(mostraDica < 0) mostraDica = 16;
			
			// mudança
			for(float i = 1; i > 0; i -= 0.1f)
			{
				float opacidade = i;
				Color color = this.renderer.material.color;
				color.a = opacidade;
				this.renderer.material.color = color;
				
				yield return null;
			}

			((TextMesh)gameObject.GetComponent(typeof(TextMesh))).text = local.LblTutorial08[mostraDica, ling];

			((TextMesh)GameObject.Find("LblTutorial07").GetComponent(typeof(TextMesh))).text = "≈ " + local.BtnTutorial07a[ling] + (mostraDica+1) + local.BtnTutorial07b[ling] + "17 ≈" ;

			
			// retorno
			for(float i = 0; i < 1; i += 0.1f)
			{
				float opacidade = i;
				Color color = this.renderer.material.color;
				color.a = opacidade;
				this.renderer.material.color = color;
				
				yield return null;
			}
		}
		
		// Starts the tutorial only while Tutorial.tutorial is 0, so repeat taps during a run are
		// ignored.
		if (gameObject.name == "BtnTutorial04" && ((Principal)main.GetComponent(typeof(Principal))).telaAtiva == 0 && ((Tutorial)GameObject.Find("Null Tutorial").GetComponent(typeof(Tutorial))).tutorial == 0 )
		{
			StartCoroutine_Auto (((Tutorial)GameObject.Find("Null Tutorial").GetComponent(typeof(Tutorial))).IniciaTutorial());
			
		}
		
		
		
		
		// Quit dialog answers only count while pausaMenu is 1. No hands control to
		// Principal.NaoSaiu.
		if (gameObject.name == "BtnMENUNo" && ((Principal)main.GetComponent(typeof(Principal))).pausaMenu == 1) 
			StartCoroutine_Auto( ((Principal)GameObject.Find("Main").GetComponent(typeof(Principal))).NaoSaiu());
		
		
		if (gameObject.name == "BtnMENUYes" && ((Principal)main.GetComponent(typeof(Principal))).pausaMenu == 1)
		{
			// Debug.Break pauses the editor, where Application.Quit has no effect.
			Application.Quit();
			Debug.Break();
		}
		
		
		
		// Each language button saves its index (EN 0, PT 1, ES 2) to "Lingua", logs it, and
		// reloads the Pigments scene. The reload makes every instance's Start relabel with the new
		// language.
		if (gameObject.name == "BtnCONEN" && ((Principal)main.GetComponent(typeof(Principal))).telaAtiva == 1) 
		{
			PlayerPrefs.SetInt("Lingua", 0);
			
			// BI
			flurryParam[0] = "Language:" + "English";
			FlurryAnalytics.Instance().LogEvent( "Settings", flurryParam, false );
			prinSc.guiOutput = "Settings" +" " + flurryParam[0];
			
			PlayerPrefs.Save();
			Application.LoadLevel("Pigments");
		}
		
		if (gameObject.name == "BtnCONPT" && ((Principal)main.GetComponent(typeof(Principal))).telaAtiva == 1) 
		{
			PlayerPrefs.SetInt("Lingua", 1);
			
			// BI
			flurryParam[0] = "Language:" + "Portuguese";
			FlurryAnalytics.Instance().LogEvent( "Settings", flurryParam, false );
			prinSc.guiOutput = "Settings" +" " + flurryParam[0];
			
			PlayerPrefs.Save();
			Application.LoadLevel("Pigments");
		}
		
		if (gameObject.name == "BtnCONES" && ((Principal)main.GetComponent(typeof(Principal))).telaAtiva == 1) 
		{
			PlayerPrefs.SetInt("Lingua", 2);
			
			// BI
			flurryParam[0] = "Language:" + "Spanish";
			FlurryAnalytics.Instance().LogEvent( "Settings", flurryParam, false );
			prinSc.guiOutput = "Settings" +" " + flurryParam[0];
			
			PlayerPrefs.Save();
			Application.LoadLevel("Pigments");
		}
		
		// credits
		if (gameObject.name == "MarcaBP" && ((Principal)main.GetComponent(typeof(Principal))).telaAtiva == 6) 
		{
			Application.OpenURL("http://www.alrotra.com");
			
			// BI
			flurryParam[0] = "Page:" + "Site_BP";
			FlurryAnalytics.Instance().LogEvent( "Links", flurryParam, false );
			prinSc.guiOutput = "Links" +" " + flurryParam[0];
		}
		
		if (gameObject.name == "MarcaFB_BP" && ((Principal)main.GetComponent(typeof(Principal))).telaAtiva == 6) 
		{
			Application.OpenURL("https://www.facebook.com/alrotra");

			// BI
			flurryParam[0] = "Page:" + "FB_BP";
			FlurryAnalytics.Instance().LogEvent( "Links", flurryParam, false );
			prinSc.guiOutput = "Links" +" " + flurryParam[0];
		}
		
		if (gameObject.name == "MarcaII" && ((Principal)main.GetComponent(typeof(Principal))).telaAtiva == 6) 
		{
			Application.OpenURL("http://www.dorvilin.com.br");
			
			// BI
			flurryParam[0] = "Page:" + "Site_II";
			FlurryAnalytics.Instance().LogEvent( "Links", flurryParam, false );
			prinSc.guiOutput = "Links" +" " + flurryParam[0];
		}
		
		if (gameObject.name == "MarcaFB_II" && ((Principal)main.GetComponent(typeof(Principal))).telaAtiva == 6) 
		{
			Application.OpenURL("https://www.facebook.com/dorvilin");
			
			// BI
			flurryParam[0] = "Page:" + "FB_II";
			FlurryAnalytics.Instance().LogEvent( "Links", flurryParam, false );
			prinSc.guiOutput = "Links" +" " + flurryParam[0];
		}
	
		if (gameObject.name == "MarcaWELVONIX" && ((Principal)main.GetComponent(typeof(Principal))).telaAtiva == 6) 
		{
			Application.OpenURL("http://www.welvonix.org.br");
			
			// BI
			flurryParam[0] = "Page:" + "Site_welvoNix";
			FlurryAnalytics.Instance().LogEvent( "Links", flurryParam, false );
			prinSc.guiOutput = "Links" +" " + flurryParam[0];
		}
		
		if (gameObject.name == "MarcaFB_WELVONIX" && ((Principal)main.GetComponent(typeof(Principal))).telaAtiva == 6) 
		{
			Application.OpenURL("https://www.facebook.com/welvonix");
			
			// BI
			flurryParam[0] = "Page:" + "FB_welvoNix";
			FlurryAnalytics.Instance().LogEvent( "Links", flurryParam, false );
			prinSc.guiOutput = "Links" +" " + flurryParam[0];
		}
		
		// avalia
		if ( (gameObject.name == "BtnRateYes" || gameObject.name == "BtnRateNever") &&  ( rate == 0 || rate == null) && ((Principal)main.GetComponent(typeof(Principal))).telaAtiva == 7) 
		{
			rate = 1;
			PlayerPrefs.SetInt("Rate",  rate);
			PlayerPrefs.Save();
			
			// bi
			flurryParam[0] = "Chosed:" + "Dismissed";
			if (gameObject.name == "BtnRateYes")
				flurryParam[0] = "Chosed:" + "Rated";
			
			FlurryAnalytics.Instance().LogEvent( "Rating", flurryParam, false );
			prinSc.guiOutput = "Rating" +" " + flurryParam[0];
			
			
			
			if (gameObject.name == "BtnRateYes") Application.OpenURL("market://details?id=com.dorvilin.pigments");
			
			
			// remove msg e botoes
			for(float i = 1; i > -0.1f; i -= 0.1f)
			{
				// lbl
				float opacidade = i;
				Color color = GameObject.Find("LblRate").renderer.material.color;
				color.a = opacidade;
				GameObject.Find("LblRate").renderer.material.color = color;
				
				// yes
				float opacidade2 = i;
				Color color2 = GameObject.Find("BtnRateYes").renderer.material.color;
				color2.a = opacidade2;
				GameObject.Find("BtnRateYes").renderer.material.color = color2;
				
				// no
				float opacidade3 = i;
				Color color3 = GameObject.Find("BtnRateNever").renderer.material.color;
				color3.a = opacidade3;
				GameObject.Find("BtnRateNever").renderer.material.color = color3;
				
				yield return null;
			}
		}		
		
		// compartilha app
		if (gameObject.name == "LblTapToFacebook" && compartScore == true && ((Principal)main.GetComponent(typeof(Principal))).telaAtiva == 8) 
		{
			GameObject.Find("LblScore").renderer.enabled = false;
			GameObject.Find("LblTapToFacebook").renderer.enabled = false;
			
			GameObject.Find("CorLOGO02Score").renderer.enabled = true;
			GameObject.Find("LblPigmentsScore").renderer.enabled = true;

			((TextMesh)GameObject.Find("LblSwipeUpToPlay").GetComponent(typeof(TextMesh))).text = local.LblSwipeUpToPlay02[ling];
			((Scores)GameObject.Find("Main").GetComponent(typeof(Scores))).AjustaPosicoes(true, true);
			MobileNative.ShareScreenshot(local.ShareScoreA[ling] + prinSc.pontos + local.ShareScoreB[ling] + "\n\n#PigmentsHiScore\nwww.pigments.example");
			
			yield return new WaitForSeconds(3);

			yield return new WaitForEndOfFrame();
			
			((bf)cam.GetComponent(typeof(bf))).alpha = 1;
			GameObject.Find("LblScore").renderer.enabled = true;
			GameObject.Find("LblTapToFacebook").renderer.enabled = true;
			
			GameObject.Find("CorLOGO02Score").renderer.enabled = false;
			GameObject.Find("LblPigmentsScore").renderer.enabled = false;
			
			((TextMesh)GameObject.Find("LblSwipeUpToPlay").GetComponent(typeof(TextMesh))).text = local.LblSwipeUpToPlay[ling];
			
			((Scores)GameObject.Find("Main").GetComponent(typeof(Scores))).AjustaPosicoes(false, false);
			
			// BI
			FlurryAnalytics.Instance().LogEvent( "Share_Score" );
			prinSc.guiOutput = "Share_Score";
		}
		
		// Shares an invite message instead of a screenshot; it only works on screen 7.
		if (gameObject.name == "BtnShare" && ((Principal)main.GetComponent(typeof(Principal))).telaAtiva == 7) 
		{
			MobileNative.ShareMessage(local.ShareGame[ling] + "Google Play & App Store.\n\nwww.pigments.example");
			
			// BI
			FlurryAnalytics.Instance().LogEvent( "Share_Game" );
			prinSc.guiOutput = "Share_Game";
		}
		
		// SP_BtnEarnPaint_00
		if (gameObject.name == "SP_BtnEarnPaint" && prinSc.multiPlayer == 0 && habilitaAd == true) 
		{
			StartCoroutine_Auto (((UnityAdsButton)gameObject.GetComponent(typeof(UnityAdsButton))).MostraAd());

			if (prinSc.jogando == 0)
			{
				flurryParam[0] = "When:" + "Menu";
				FlurryAnalytics.Instance().LogEvent( "Video_Reward", flurryParam, false );
				prinSc.guiOutput = "Video_Reward" +" " + flurryParam[0];
			}
			else if (prinSc.jogando == 1)
			{
				flurryParam[0] = "When:" + "Pause";
				FlurryAnalytics.Instance().LogEvent( "Video_Reward", flurryParam, false );
				prinSc.guiOutput = "Video_Reward" +" " + flurryParam[0];
			}
		}
	}
	
	
	/// <summary>
	/// Countdown tick from InvokeRepeating. It shows the value before decrementing, so the counter
	/// reads 6, 5, … 0 over about seven seconds.
	/// </summary>
	public void Reset ()
	{

		((TextMesh)GameObject.Find("BtnCONResetCounter").GetComponent(typeof(TextMesh))).text = string.Empty + resetTimer;
		resetTimer--;
		
		// After 0 is shown, it cancels itself, returns to idle 6, hides the counter, and restores
		// the normal reset label.
		if (resetTimer == -1)
		{
			CancelInvoke("Reset");
			resetTimer = 6;
			GameObject.Find("BtnCONResetCounter").renderer.enabled = false;
			
			StartCoroutine_Auto (((CorConfig)GameObject.Find("CorCONreset").GetComponent(typeof(CorConfig))).AnimaInv());
			
			StartCoroutine_Auto (FadeTextos(local.BtnCONReset[ling]));
		}
	}



	/// <summary>
	/// Fades this object's alpha from 1 toward 0 in steps of 0.1, one step per frame, so the speed
	/// depends on frame rate.
	/// </summary>
	public IEnumerator ApagaTexto (string texto) 
	{
		for(float i = 1; i > 0; i -= 0.1f)
		{
			float opacidade = i;
			Color color = this.renderer.material.color;
			color.a = opacidade;
			this.renderer.material.color = color;
			
			yield return null;
		}
	}
	
	
	/// <summary>
	/// Sets the text first and then fades in from 0 over about ten frames.
	/// </summary>
	public IEnumerator AcendeTexto (string texto) 
	{
		((TextMesh)gameObject.GetComponent(typeof(TextMesh))).text = texto;
		
		for(float i = 0; i < 1; i += 0.1f)
		{
			float opacidade = i;
			Color color = this.renderer.material.color;
			color.a = opacidade;
			this.renderer.material.color = color;
			
			yield return null;
		}
	}
	
	
	/// <summary>
	/// Fade out, swap text, fade in, about twenty frames in total. Several button branches start
	/// this for a label change, and Reset uses it too.
	/// </summary>
	public IEnumerator FadeTextos (string texto) 
	{
		for(float i = 1; i > 0; i -= 0.1f)
		{
			float opacidade = i;
			Color color = this.renderer.material.color;
			color.a = opacidade;
			this.renderer.material.color = color;
			
			yield return null;
		}
		
		((TextMesh)gameObject.GetComponent(typeof(TextMesh))).text = texto;

		for(float i = 0; i < 1; i += 0.1f)
		{
			float opacidade = i;
			Color color = this.renderer.material.color;
			color.a = opacidade;
			this.renderer.material.color = color;
			
			yield return null;
		}
	}
	
	
	/// <summary>
	/// Writes to TextGameMode by name but shows and fades its own renderer, so it must run on the
	/// TextGameMode object.
	/// </summary>
	public IEnumerator GameModeTXT (int modo) 
	{
		// Any drunkLevel above 0 forces row 2 whatever modo is; otherwise modo selects the row.
		if (prinSc.drunkLevel == 0)
			((TextMesh)GameObject.Find("TextGameMode").GetComponent(typeof(TextMesh))).text = local.TextGameMode[modo,ling];
		if (prinSc.drunkLevel > 0)
			((TextMesh)GameObject.Find("TextGameMode").GetComponent(typeof(TextMesh))).text = local.TextGameMode[2,ling];
		
		((TextMesh)GetComponent(typeof(TextMesh))).renderer.enabled = true;
		
		{
			float opacidade = 1;
			Color color = this.renderer.material.color;
			color.a = opacidade;
			this.renderer.material.color = color;
		}
		
		yield return new WaitForSeconds(1);

		// After a one-second hold at full alpha, a step of 0.025 per frame fades it out over about
		// forty frames, and then it is disabled.
		for(float i = 1; i > 0; i -= 0.025f)
		{
			float opacidade = i;
			Color color = this.renderer.material.color;
			color.a = opacidade;
			this.renderer.material.color = color;
			
			yield return null;
		}
		
		((TextMesh)GetComponent(typeof(TextMesh))).renderer.enabled = false;
	}
	
	
	
	/// <summary>
	/// The espera parameter here is a delay in seconds and hides the field of the same name. The
	/// work happens in three phases: immediately, after espera seconds, and after 0.3 s more.
	/// </summary>
	public IEnumerator RefreshPauseItens (float espera) 
	{
		// If jogando is 0 and telaAtiva is 5 together, the second check runs last and leaves the
		// label shown.
		if (gameObject.name == "LblSwipeToPause" && prinSc.jogando == 0)
			gameObject.renderer.enabled = false;
		
		if (gameObject.name == "LblSwipeToPause" && prinSc.telaAtiva == 5)
			gameObject.renderer.enabled = true;
		
		yield return new WaitForSeconds(espera);
		
		// The zen label fades out when play is running with animActive set. It fades in when
		// jogando is 2 on screen 5.
		if (gameObject.name == "TextIncZenMode" &&  ((ClicaNaTela)main.GetComponent(typeof(ClicaNaTela))).animActive == true && prinSc.jogando == 1)
			StartCoroutine_Auto (PausaTxtZen(1));
		
		if (gameObject.name == "TextIncZenMode" &&  ((ClicaNaTela)main.GetComponent(typeof(ClicaNaTela))).animActive == true && prinSc.jogando == 2 && prinSc.telaAtiva == 5)
			StartCoroutine_Auto (PausaTxtZen(0));

		
		// The later zenMode check overrides the show, so in zen mode time and score stay hidden.
		if (gameObject.name == "TextTempo" && prinSc.telaAtiva == 5)
			gameObject.renderer.enabled = true;
		
		if (gameObject.name == "TextTempo" && prinSc.telaAtiva == 5 && prinSc.zenMode == 1)
			gameObject.renderer.enabled = false;
		
		if (gameObject.name == "TextPontos" && prinSc.telaAtiva == 5)
			gameObject.renderer.enabled = true;
		
		if (gameObject.name == "TextPontos" && prinSc.telaAtiva == 5 && prinSc.zenMode == 1)
			gameObject.renderer.enabled = false;
		
		
		// Every pull or swipe hint is hidden first, and the checks below then re-enable only those
		// that fit the current state.
		if (gameObject.name == "LblPullDownToPlayer2")
			gameObject.renderer.enabled = false;
		
		if (gameObject.name == "LblPullDownToReplayMultiplayer")
			gameObject.renderer.enabled = false;
		
		if (gameObject.name == "LblPullUpToResumePlay")
			gameObject.renderer.enabled = false;

		if (gameObject.name == "LblPullDownToReplay")
			gameObject.renderer.enabled = false;
		
		if (gameObject.name == "LblSwipeRightToQuit")
			gameObject.renderer.enabled = false;
		


		if (gameObject.name == "LblPullUpToResumePlay" && prinSc.jogando == 1)
			gameObject.renderer.enabled = true;
		
		// The replay hint needs single-player as well as active play.
		if (gameObject.name == "LblPullDownToReplay" && prinSc.jogando == 1 && prinSc.multiPlayer == 0)
			gameObject.renderer.enabled = true;
		
		if (gameObject.name == "LblSwipeRightToQuit" && prinSc.jogando == 1)
			gameObject.renderer.enabled = true;

		// The two LblPause checks cover every jogando value, so this label is always set one way
		// or the other.
		if (gameObject.name == "LblPause" && prinSc.jogando != 1)
			gameObject.renderer.enabled = false;

		if (gameObject.name == "LblPause" && prinSc.jogando == 1)
			gameObject.renderer.enabled = true;
		
		
		
		yield return new WaitForSeconds(0.3f);
		

		// SP_ items (SP_BtnEarnPaint among them) and LblShop show only in single-player, while MP_
		// items show only in multiplayer. A multiPlayer value other than 0 or 1 leaves them
		// unchanged.
		if (gameObject.name.Contains("SP_") && prinSc.multiPlayer == 1)
			gameObject.renderer.enabled = false;
		
		if (gameObject.name.Contains("SP_") && prinSc.multiPlayer == 0)
			gameObject.renderer.enabled = true;
		
		

		if (gameObject.name == "LblShop" && prinSc.multiPlayer == 1)
			gameObject.renderer.enabled = false;
		
		if (gameObject.name == "LblShop" && prinSc.multiPlayer == 0)
			gameObject.renderer.enabled = true;



		if (gameObject.name.Contains("MP_") && prinSc.multiPlayer == 1)
			gameObject.renderer.enabled = true;
		
		if (gameObject.name.Contains("MP_") && prinSc.multiPlayer == 0)
			gameObject.renderer.enabled = false;
		
		
		
	}
	
	
	
	/// <summary>
	/// Eases alpha over about 0.2 s (i rises 5 per second). modo 1 fades out and modo 0 fades in,
	/// because opacity is |i − modo|.
	/// </summary>
	public IEnumerator PausaTxtZen (int modo) 
	{
		float opacidade = 0;
		float i = 0;

		while(i < 1)
		{
			i += Time.deltaTime * 5.0f;
			// Clamping makes the last frame land exactly on 1, so the loop ends at alpha exactly 0
			// or 1.
			i = Mathf.Clamp(i, 0, 1);

			opacidade = Mathf.Abs(i - modo); // inverso
			
			Color color = this.renderer.material.color;
			// Lerp from 0 to 1 returns its input, so the alpha is just SmoothStep of the opacity.
			// Example: opacity 0.25 gives 0.25² × (3 − 0.5) = 0.15625.
			color.a = Mathf.Lerp(0, 1, Mathf.SmoothStep(0, 1, opacidade));
			this.renderer.material.color = color;
			
			yield return null; 
			
		}
	}
	
	
}
