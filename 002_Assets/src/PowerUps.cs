/*
 * Runs the power-up buttons: it draws their artwork, charges ink for each power-up and applies its
 * effect to the drops tagged "Pingo". Every button object carries this same component, and its
 * GameObject name picks which branch of each method runs. A tap goes through OnMouseUpAsButton.
 * The two-colour power-up is spread across calls: it fills corBoth and a counter, Muda02 then
 * changes one listed drop per call, and either the counter reaching -1 or the continue button ends
 * it. MostraPowerUps, Acende, Apaga and AnimaTinta light or dim the buttons, and aceso records
 * which state a button is in.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class PowerUps: MonoBehaviour {
	public Principal prinSc;
	public SonsScript sons;
	public AudioSource tocaCor;
	/// <summary>
	/// Start and AnimaTinta pick with Random.Range(0,6), an index from 0 to 5, so each of the three
	/// texture arrays needs at least six entries.
	/// </summary>
	public Texture[] texture00;
	public Texture[] texture01;
	public Texture[] texture02;
	/// <summary>
	/// Acende and Apaga check this flag, so a second light or dim request in the same state does
	/// nothing.
	/// </summary>
	public bool aceso = true;
	/// <summary>
	/// cor00 and cor01 are filled fresh on each random-colour use and cleared at its end, so old
	/// drops never carry over into the next use.
	/// </summary>
	public List<GameObject> cor00;
	public List<GameObject> cor01;
	/// <summary>
	/// Slot n holds the drop whose CorScript.indice is n, and unused slots hold corNull, so Muda02
	/// can look a drop up directly by its index.
	/// </summary>
	public List<GameObject> corBoth;
	public GameObject corNull;
	public int indiceCor;
	/// <summary>
	/// On the two-colour button, this counts the changes still allowed; -1 means the session is
	/// over.
	/// </summary>
	public int numeroCores;
	public int muda02conta;
	public bool espera;
	private string[] flurryParam = new string[1];
	public void Start (){
		((TextMesh)GameObject.Find("LblMudadoPUcor02").GetComponent(typeof(TextMesh))).renderer.enabled = false;
		((TextMesh)GameObject.Find("BtnContPUcor02").GetComponent(typeof(TextMesh))).renderer.enabled = false;
		((TextMesh)GameObject.Find("LblDropsRemaining").GetComponent(typeof(TextMesh))).renderer.enabled = false;
		// With ignoreListenerVolume set, the ramp of AudioListener.volume in Muda02 does not
		// change this source's volume.
		if(tocaCor){
		tocaCor.ignoreListenerVolume=true;
		}
		if(gameObject.name == "SP_PU_BtnTimePowerUp"){
		renderer.material.SetTexture("_MainTex", texture00[Random.Range(0,6)]);
		}
		if(gameObject.name == "SP_PU_BtnRndClrPowerUp"){
		renderer.material.SetTexture("_MainTex", texture01[Random.Range(0,6)]);
		}
		if(gameObject.name == "SP_PU_BtnColor02PowerUp"){
		renderer.material.SetTexture("_MainTex", texture02[Random.Range(0,6)]);
		}
	}
	public IEnumerator OnMouseDown (){
		// While this is true, a release that arrives after the 0.1 s wait is ignored, so a new
		// press made within that window cancels it.
		espera=true;
		yield return new WaitForSeconds (0.1f);
		espera=false;
	}
	public IEnumerator OnMouseUpAsButton (){
		yield return new WaitForSeconds (0.1f);
		// Nothing happens unless bf's tempo is 0, the delay flag is clear, jogando is not 0 and
		// multiPlayer is 0.
		if(((bf)GameObject.Find("Main Camera").GetComponent(typeof(bf))).tempo==0 && !espera && prinSc.jogando!=0 && prinSc.multiPlayer==0){
				if(gameObject.name == "SP_PU_BtnTimePowerUp" && prinSc.timerPU){
				prinSc.timerPUusou=true;
				prinSc.tempoPausa=prinSc.tempoPausa+15;
				((TextMesh)GameObject.Find("TextTempo").GetComponent(typeof(TextMesh))).text=prinSc.tempoPausa.ToString("0")+string.Empty;
				// Alarme(false) runs whenever the paused time is 10 or more after the 15 is added.
				if(prinSc.tempoPausa>=10){
				StartCoroutine(((SonsScript)GameObject.Find("Sons").GetComponent(typeof(SonsScript))).Alarme(false));
				}
				// Each power-up takes its cost (3000, 8000 or 15000) from tintaTot, shows it and
				// saves it under "TintaTotal" at once.
				prinSc.tintaTot=prinSc.tintaTot-3000;
				((TextMesh)GameObject.Find("SP_TextTintaTot").GetComponent (typeof(TextMesh))).text=prinSc.tintaTot.ToString();
				flurryParam = new string[]{"Which:"+"05_Sec"};
				FlurryAnalytics.Instance().LogEvent("Power_Ups", flurryParam, false);
				((Principal)GameObject.Find("Main").GetComponent(typeof(Principal))).guiOutput = "Power_Ups" + " " + flurryParam[0];
				PlayerPrefs.SetInt("TintaTotal", prinSc.tintaTot);
				PlayerPrefs.Save();
				prinSc.HabilitaPowerUp(0f);
				}
				if(gameObject.name == "SP_PU_BtnRndClrPowerUp" && prinSc.randomPU){
				prinSc.randomPUusou=true;
				int i=0;
				GameObject[] allPingos = GameObject.FindGameObjectsWithTag("Pingo");
				int l=allPingos.Length;
				while(i<l){
				if(((CorScript)allPingos[i].GetComponent(typeof(CorScript))).cor==0){
				cor00.Add(allPingos[i]);
				}
				if(((CorScript)allPingos[i].GetComponent(typeof(CorScript))).cor==1){
				cor01.Add(allPingos[i]);
				}
				i++;
				}
				// The larger colour group, or cor00 on a tie, gives up to 10 random drops to the
				// other colour; with 14 of colour 0 and 9 of colour 1, ten of the colour-0 drops
				// become colour 1.
				if(cor00.Count>=cor01.Count){
				numeroCores=cor00.Count;
				for(var x=0;x<Mathf.Clamp(numeroCores,0,10);x++){
				indiceCor=Random.Range(0,cor00.Count);
				((CorScript)cor00[indiceCor].GetComponent(typeof(CorScript))).MudaCorPU(1);
				// Removing the chosen drop means no drop is picked twice, and the clamp stops the
				// loop from running past the list's size.
				cor00.RemoveAt(indiceCor);
				}
				}else{
				numeroCores=cor01.Count;
				for(var y=0;y<Mathf.Clamp(numeroCores,0,10);y++){
				indiceCor=Random.Range(0,cor01.Count);
				((CorScript)cor01[indiceCor].GetComponent(typeof(CorScript))).MudaCorPU(0);
				cor01.RemoveAt(indiceCor);
				}
				}
				cor00.Clear();
				cor01.Clear();
				prinSc.tintaTot=prinSc.tintaTot-8000;
				((TextMesh)GameObject.Find("SP_TextTintaTot").GetComponent (typeof(TextMesh))).text=prinSc.tintaTot.ToString();
				flurryParam = new string[]{"Which:"+"10_Rnd"};
				FlurryAnalytics.Instance().LogEvent("Power_Ups", flurryParam, false);
				((Principal)GameObject.Find("Main").GetComponent(typeof(Principal))).guiOutput = "Power_Ups" + " " + flurryParam[0];
				PlayerPrefs.SetInt("TintaTotal", prinSc.tintaTot);
				PlayerPrefs.Save();
				prinSc.HabilitaPowerUp(0f);
					// When zenMode is not 0, the button clears its used flag after one second and
					// is enabled again, so it can be used more than once.
					if(prinSc.zenMode!=0){
					yield return new WaitForSeconds (1f);
					prinSc.randomPUusou=false;
					prinSc.HabilitaPowerUp(0f);
					}
				}
				if(gameObject.name == "SP_PU_BtnColor02PowerUp" && prinSc.cor02PU){
				prinSc.cor02PUusou=true;
				// The continue branch below requires jogando to be 3, and Muda02 changes it to 2
				// when the session ends.
				prinSc.jogando=3;
				numeroCores=0;
				// The 37 placeholders let RemoveAt and Insert swap a drop into the slot given by
				// its indice, so every indice must lie between 0 and 36.
				for(var z=0;z<37;z++){
				corBoth.Add(corNull);
				}
				int j=0;
				GameObject[] allPingos02 = GameObject.FindGameObjectsWithTag("Pingo");
				int k=allPingos02.Length;
				for(;j<k;j++){
				if(((CorScript)allPingos02[j].GetComponent(typeof(CorScript))).cor==0 || ((CorScript)allPingos02[j].GetComponent(typeof(CorScript))).cor==1){
					corBoth.RemoveAt (((CorScript)allPingos02[j].GetComponent(typeof(CorScript))).indice);
					corBoth.Insert(((CorScript)allPingos02[j].GetComponent(typeof(CorScript))).indice,allPingos02[j]);
					numeroCores+=1;
				}
				}
				// The counter becomes the drop count minus one, limited to 0–14, and the label
				// shows one more than that: 20 drops give 14 and show "15", and 0 drops give 0 and
				// show "1".
				numeroCores=Mathf.Clamp(numeroCores-1,0,14);
				Color corDrops=((TextMesh)GameObject.Find("LblDropsRemaining").GetComponent(typeof(TextMesh))).renderer.material.color;
				corDrops.a=1f;
				((TextMesh)GameObject.Find("LblDropsRemaining").GetComponent(typeof(TextMesh))).renderer.material.color=corDrops;
				Color corMudado=((TextMesh)GameObject.Find("LblMudadoPUcor02").GetComponent(typeof(TextMesh))).renderer.material.color;
				corMudado.a=1f;
				((TextMesh)GameObject.Find("LblMudadoPUcor02").GetComponent(typeof(TextMesh))).renderer.material.color=corMudado;
				Color corBtn=((TextMesh)GameObject.Find("BtnContPUcor02").GetComponent(typeof(TextMesh))).renderer.material.color;
				corBtn.a=1f;
				((TextMesh)GameObject.Find("BtnContPUcor02").GetComponent(typeof(TextMesh))).renderer.material.color=corBtn;
				((TextMesh)GameObject.Find("LblDropsRemaining").GetComponent(typeof(TextMesh))).renderer.enabled=true;
				((TextMesh)GameObject.Find("LblMudadoPUcor02").GetComponent(typeof(TextMesh))).renderer.enabled = true;
				((TextMesh)GameObject.Find("BtnContPUcor02").GetComponent(typeof(TextMesh))).renderer.enabled = true;
				Color corSwipe=((TextMesh)GameObject.Find("LblSwipeToPause").GetComponent(typeof(TextMesh))).renderer.material.color;
				corSwipe.a=0f;
				((TextMesh)GameObject.Find("LblSwipeToPause").GetComponent(typeof(TextMesh))).renderer.material.color=corSwipe;
				((TextMesh)GameObject.Find("LblMudadoPUcor02").GetComponent(typeof(TextMesh))).text = (numeroCores+1).ToString();
				prinSc.HabilitaPowerUp(0f);
				yield return new WaitForSeconds (0.3f);
				// h grows by twice the frame time, so the panel slides up from -posicaoY to 0 with
				// SmoothStep easing in about half a second.
				for(float h=0;h<1;){
				h+=Time.deltaTime*2;
				h=Mathf.Clamp(h,0,1);
				float posY=Mathf.Lerp(-((PauseScript)GameObject.Find("FundoPauseOver").GetComponent(typeof(PauseScript))).posicaoY,0,Mathf.SmoothStep(0,1,h));
				Vector3 posFundo=GameObject.Find("FundoPauseOver").transform.localPosition;
				posFundo.y=posY;
				GameObject.Find("FundoPauseOver").transform.localPosition=posFundo;
				yield return null;
				}
				// This cost is taken only after the slide has finished.
				prinSc.tintaTot=prinSc.tintaTot-15000;
				((TextMesh)GameObject.Find("SP_TextTintaTot").GetComponent (typeof(TextMesh))).text=prinSc.tintaTot.ToString();
				flurryParam = new string[]{"Which:"+"15_Mix"};
				FlurryAnalytics.Instance().LogEvent("Power_Ups", flurryParam, false);
				((Principal)GameObject.Find("Main").GetComponent(typeof(Principal))).guiOutput = "Power_Ups" + " " + flurryParam[0];
				PlayerPrefs.SetInt("TintaTotal", prinSc.tintaTot);
				PlayerPrefs.Save();
				
				}
				// This branch runs on the continue button itself: it reads the two-colour button's
				// component, sets its counter to -1 and starts Muda02(-1) so the session ends at
				// once. The check for greater than -1 keeps it from ending twice.
				if(gameObject.name == "BtnContPUcor02" && ((PowerUps)GameObject.Find("SP_PU_BtnColor02PowerUp").GetComponent(typeof(PowerUps))).numeroCores>-1 && prinSc.jogando==3){
				((PowerUps)GameObject.Find("SP_PU_BtnColor02PowerUp").GetComponent(typeof(PowerUps))).numeroCores=-1;
				StartCoroutine(((PowerUps)GameObject.Find("SP_PU_BtnColor02PowerUp").GetComponent(typeof(PowerUps))).Muda02(-1));
				}
		}
	}
	public IEnumerator Muda02 (int indice){
		// Passing -1 skips the change and only checks whether the session is over. Any other value
		// is used as a corBoth slot: the label first shows the counter before it goes down, and
		// that drop gets colour 2.
		if(indice!=-1){
		((TextMesh)GameObject.Find("LblMudadoPUcor02").GetComponent(typeof(TextMesh))).text = numeroCores.ToString();
		TocaCor();
		((CorScript)corBoth[indice].GetComponent(typeof(CorScript))).MudaCorPU(2);
		numeroCores-=1;
		}
		if(numeroCores==-1){
		corBoth.Clear();
		prinSc.jogando=2;
		StartCoroutine(prinSc.ReiniciaTimer ());
		// Over about a quarter second, the global audio volume rises to 1, the session labels fade
		// out and the swipe label fades in; after that their renderers are turned off.
		for(float h=0;h<1;){
		h+=Time.deltaTime*4;
		h=Mathf.Clamp(h,0,1);
		AudioListener.volume=h;
		Color corMudado=((TextMesh)GameObject.Find("LblMudadoPUcor02").GetComponent(typeof(TextMesh))).renderer.material.color;
		corMudado.a=1-h;
		((TextMesh)GameObject.Find("LblMudadoPUcor02").GetComponent(typeof(TextMesh))).renderer.material.color=corMudado;
		Color corBtn=((TextMesh)GameObject.Find("BtnContPUcor02").GetComponent(typeof(TextMesh))).renderer.material.color;
		corBtn.a=1-h;
		((TextMesh)GameObject.Find("BtnContPUcor02").GetComponent(typeof(TextMesh))).renderer.material.color=corBtn;
		Color corDrops=((TextMesh)GameObject.Find("LblDropsRemaining").GetComponent(typeof(TextMesh))).renderer.material.color;
		corDrops.a=1-h;
		((TextMesh)GameObject.Find("LblDropsRemaining").GetComponent(typeof(TextMesh))).renderer.material.color=corDrops;
		Color corSwipe=((TextMesh)GameObject.Find("LblSwipeToPause").GetComponent(typeof(TextMesh))).renderer.material.color;
		corSwipe.a=h;
		((TextMesh)GameObject.Find("LblSwipeToPause").GetComponent(typeof(TextMesh))).renderer.material.color=corSwipe;
		yield return null;
		}
		((TextMesh)GameObject.Find("LblDropsRemaining").GetComponent(typeof(TextMesh))).renderer.enabled=false;
		((TextMesh)GameObject.Find("LblMudadoPUcor02").GetComponent(typeof(TextMesh))).renderer.enabled = false;
		((TextMesh)GameObject.Find("BtnContPUcor02").GetComponent(typeof(TextMesh))).renderer.enabled = false;
		}
	}
	/// <summary>
	/// After the given delay, if jogando is 0 every button dims; otherwise each button lights when
	/// its Principal availability flag is set and dims when it is not.
	/// </summary>
	public IEnumerator MostraPowerUps (float espera){
		yield return new WaitForSeconds (espera);
		if(prinSc.jogando==0){ 
			if(gameObject.name.Contains("SP_PU_BtnTimePowerUp")){
			StartCoroutine(Apaga(0));}
			if(gameObject.name.Contains("SP_PU_BtnRndClrPowerUp")){
			StartCoroutine(Apaga(1));}
			if(gameObject.name.Contains("SP_PU_BtnColor02PowerUp")){
			StartCoroutine(Apaga(2));}
		}else{
			if(gameObject.name.Contains("SP_PU_BtnTimePowerUp")){
				if(prinSc.timerPU){
				StartCoroutine(Acende (0));
				}else{
				StartCoroutine(Apaga(0));}
			}
			if(gameObject.name.Contains("SP_PU_BtnRndClrPowerUp")){
				if(prinSc.randomPU){
				StartCoroutine(Acende (1));
				}else{
				StartCoroutine(Apaga(1));}
			}
			if(gameObject.name.Contains("SP_PU_BtnColor02PowerUp")){
				if(prinSc.cor02PU){
				StartCoroutine(Acende (2));
				}else{
				StartCoroutine(Apaga(2));}
			}
		}
	}
	public void TocaCor (){
		if(((SonsScript)GameObject.Find("Sons").GetComponent(typeof(SonsScript))).soundOn==true){
		// Random.value is between 0 and 1, so the pitch falls between about 0.532 and 0.991.
		tocaCor.pitch=Random.value/2.18223f+0.532344f;
		tocaCor.Play();
		// The volume is set after Play() begins, using ClicaNaTela's volumeTons.
		tocaCor.volume=((ClicaNaTela)GameObject.Find("Main").GetComponent(typeof(ClicaNaTela))).volumeTons;
		}	
	}
	public IEnumerator Acende (int tipo){
		if(aceso==false){
			if(gameObject.GetComponent(typeof(TextMesh))){
			// A text button moves alpha up in 0.1 steps from 0.15, one step per frame, and ends
			// near 0.95. Apaga reverses this and ends near 0.2.
			for(float i=0.15f;i<=1f;i+=0.1f){
			Color corAtual=renderer.material.color;
			corAtual.a=i;
			renderer.material.color=corAtual;
			yield return null;
			}
			}else{
			// In this branch aceso is set as soon as the animation starts, not when it ends.
			StartCoroutine(AnimaTinta(false,tipo));
			}
		aceso=true;
		}
	}
	public IEnumerator Apaga (int tipo){
		if(aceso==true){
			if(gameObject.GetComponent(typeof(TextMesh))){
			for(float i=1f;i>=0.15f;i-=0.1f){
			Color corAtual=renderer.material.color;
			corAtual.a=i;
			renderer.material.color=corAtual;
			yield return null;
			}
			}else{
			StartCoroutine(AnimaTinta(true,tipo));
			}
		aceso=false;
		}
	}
	public IEnumerator AnimaTinta (bool colorido, int tipo){
		// Both tints are used in turn: the first one is applied while the frames play in reverse,
		// then the second one while the new texture plays forward.
		if(colorido==true){
		gameObject.renderer.material.color=new Color(1,1,1,.7f);
		}else{
		gameObject.renderer.material.color=new Color(0,0,0,.1f);
		}
		for(int index=15; index>-1; index--) {
			// The texture is read as a 4×4 atlas at quarter scale. Frame 6, for example, gives the
			// offset (0.5, 0.5), and frame 15 gives (0.75, 0).
			Vector2 offset = new Vector2(index % 4 * .25f, 0.75f-(index / 4) * .25f);
			renderer.material.SetTextureOffset("_MainTex", offset);
			renderer.material.SetTextureScale("_MainTex", new Vector2(0.25f,0.25f));
			yield return null;
        }
		// A new random texture is chosen for the button type between the two animation passes.
		if(tipo==0){
		renderer.material.SetTexture("_MainTex", texture00[Random.Range(0,6)]);
		}
		if(tipo==1){
		renderer.material.SetTexture("_MainTex", texture01[Random.Range(0,6)]);
		}
		if(tipo==2){
		renderer.material.SetTexture("_MainTex", texture02[Random.Range(0,6)]);
		}
		if(colorido==false){
		gameObject.renderer.material.color=new Color(1,1,1,.7f);
		}else{
		gameObject.renderer.material.color=new Color(0,0,0,.1f);
		}
		for(int index=0; index<16; index++) {
			Vector2 offset = new Vector2(index % 4 * .25f, 0.75f-(index / 4) * .25f);
			renderer.material.SetTextureOffset("_MainTex", offset);
			renderer.material.SetTextureScale("_MainTex", new Vector2(0.25f,0.25f));
			yield return null;
        }
	}
	/// <summary>
	/// Fills prinSc and sons from the "Main" and "Sons" objects, which the rest of the class uses
	/// through those fields.
	/// </summary>
	public void Main (){
		prinSc=(Principal)GameObject.Find("Main").GetComponent(typeof(Principal));
		sons=(SonsScript)GameObject.Find("Sons").GetComponent(typeof(SonsScript));
	}
}
