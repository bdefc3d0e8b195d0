/*
 * Drives one board piece whose cor value, 0 to 3, selects its material and a random texture. Every
 * change of cor is mirrored in the quantCor00..quantCor03 counters of ClicaNaTela on Main. Start
 * and PerlinNoise pick an initial cor of 0 or 1: at random in single player, from Perlin noise
 * otherwise. MudaCor and MudaCorPU subtract one from the old cor's counter before a change and add
 * one for the new cor after it. The coroutines step through a 4x4 sprite sheet or fade alpha to
 * animate these changes.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CorScript : MonoBehaviour
{
/// <summary>
/// cor is the current color state. indice feeds the noise sample and identifies the piece to
/// Muda02. muda selects which branch MudaCor runs.
/// </summary>
public int cor, indice, muda;
/// <summary>
/// Counts multiplayer PerlinNoise calls, so each reroll samples a new noise position.
/// </summary>
private int turno;
	public Material materialCor00, materialCor01, materialCor02;

	public Texture[] texture00, texture01, texture02;

	public Color[] corRisco;
	
	public GameObject main;
	
	public ClicaNaTela prinScr;

	void Awake ()
	{
		main = GameObject.Find("Main");
		// Cached in Awake so the counters are reachable when Start increments them.
		prinScr = ((ClicaNaTela) main.GetComponent(typeof(ClicaNaTela)));
	}

	void Start ()
	{
		PerlinNoise();
		
		if(cor == 0)
		{
			renderer.material = materialCor00;
			// Same index rule as elsewhere: random slot in [0, qtdTex) plus qtdTex*modTex. With
			// qtdTex 4 and modTex 1, this gives 4 to 7.
			renderer.material.mainTexture = texture00[Random.Range(0, ((Principal) main.GetComponent(typeof(Principal))).qtdTex) + ((Principal) main.GetComponent(typeof(Principal))).qtdTex * ((Principal) main.GetComponent(typeof(Principal))).modTex];
			StartCoroutine(Anima());
		}
		else if(cor == 1)
		{
			renderer.material = materialCor01;
			renderer.material.mainTexture = texture01[Random.Range(0, ((Principal) main.GetComponent(typeof(Principal))).qtdTex) + ((Principal) main.GetComponent(typeof(Principal))).qtdTex * ((Principal) main.GetComponent(typeof(Principal))).modTex];
			StartCoroutine(Anima());
		}
		
		// Only 0 and 1 are counted here, since PerlinNoise produces nothing else.
		if(cor == 0)
			prinScr.quantCor00 = prinScr.quantCor00 + 1;
		if(cor == 1)
			prinScr.quantCor01 = prinScr.quantCor01 + 1;

		transform.Rotate(new Vector3(0, 0, Mathf.Floor(Random.Range(0, 360)/180)*180));
		transform.localScale = new Vector3(Mathf.Floor(Random.Range(1, 3) * 2 - 3) * 1.5f, Mathf.Floor(Random.Range(1, 3) * 2 - 3) * 1.5f, 1);
		renderer.material.color = new Color(Random.Range(0.9f, 1.0f), Random.Range(0.9f, 1.0f), Random.Range(0.9f, 1.0f), 0.7f);
	}

	public void MudaCor ()
	{
		if(cor == 0)
			prinScr.quantCor00 = prinScr.quantCor00 - 1;
		if(cor == 1)
			prinScr.quantCor01 = prinScr.quantCor01 - 1;
		if(cor == 2)
			prinScr.quantCor02 = prinScr.quantCor02 - 1;
		if(cor == 3)
			prinScr.quantCor03 = prinScr.quantCor03 - 1;
	
		((ClicaNaTela) main.GetComponent(typeof(ClicaNaTela))).corMudada = muda;
	
		// Modes 1 and 3 run the same steps and reroll cor to 0 or 1 with a fresh texture. They
		// differ only in the value written to corMudada.
		if(muda == 1)//congeladora
		{
			PerlinNoise();

			if(cor == 0)
			{
				renderer.material = materialCor00;
				renderer.material.mainTexture = texture00[Random.Range(0, ((Principal) main.GetComponent(typeof(Principal))).qtdTex) + ((Principal) main.GetComponent(typeof(Principal))).qtdTex * ((Principal) main.GetComponent(typeof(Principal))).modTex];
				StartCoroutine(Anima());
			}
			else
			{
				renderer.material = materialCor01;
				renderer.material.mainTexture = texture01[Random.Range(0, ((Principal) main.GetComponent(typeof(Principal))).qtdTex) + ((Principal) main.GetComponent(typeof(Principal))).qtdTex * ((Principal) main.GetComponent(typeof(Principal))).modTex];
				StartCoroutine(Anima());
			}
		}
		
		if(muda == 2)//invis 1
		{
			// This starts before the material swap. A coroutine runs up to its first yield at
			// once, so the clone copies the old look and fades out over the new one.
			StartCoroutine(ApagaPingo());

			renderer.material = materialCor02;
			renderer.material.mainTexture = texture02[Random.Range(0, ((Principal) main.GetComponent(typeof(Principal))).qtdTex) + ((Principal) main.GetComponent(typeof(Principal))).qtdTex * ((Principal) main.GetComponent(typeof(Principal))).modTex];
			StartCoroutine(Anima());
			// This is set after the counter decrement above, so the increment at the end counts
			// the piece under cor 2.
			cor = 2;
		}

		if(muda == 3)//revela
		{
			PerlinNoise();

			if(cor == 0)
			{
				renderer.material = materialCor00;
				renderer.material.mainTexture = texture00[Random.Range(0, ((Principal) main.GetComponent(typeof(Principal))).qtdTex) + ((Principal) main.GetComponent(typeof(Principal))).qtdTex * ((Principal) main.GetComponent(typeof(Principal))).modTex];
				StartCoroutine(Anima());
			}
			else
			{
				renderer.material = materialCor01;
				renderer.material.mainTexture = texture01[Random.Range(0, ((Principal) main.GetComponent(typeof(Principal))).qtdTex) + ((Principal) main.GetComponent(typeof(Principal))).qtdTex * ((Principal) main.GetComponent(typeof(Principal))).modTex];
				StartCoroutine(Anima());
			}
		}
		
		if(muda == 4)//invis 2
		{
			// Keeps the current material and plays its cells backwards, and the piece is then
			// counted under cor 3.
			StartCoroutine(AnimaInv());
			cor = 3;
		}
		
		// Mode 4 keeps the current rotation, scale and tint, so the reversed animation plays on an
		// unchanged sprite.
		if(muda != 4)
		{
			transform.Rotate(new Vector3(0, 0, Mathf.Floor(Random.Range(0, 360)/180)*180));
			transform.localScale = new Vector3(Mathf.Floor(Random.Range(1, 3) * 2 - 3) * 1.5f, Mathf.Floor(Random.Range(1, 3) * 2 - 3) * 1.5f, 1);
			renderer.material.color = new Color(Random.Range(0.9f, 1.0f), Random.Range(0.9f, 1.0f), Random.Range(0.9f, 1.0f), 0.7f);
		}

		if(cor == 0)
			prinScr.quantCor00 = prinScr.quantCor00 + 1;
		if(cor == 1)
			prinScr.quantCor01 = prinScr.quantCor01 + 1;
		if(cor == 2)
			prinScr.quantCor02 = prinScr.quantCor02 + 1;
		if(cor == 3)
			prinScr.quantCor03 = prinScr.quantCor03 + 1;
	}

	public void MudaCorPU (int corPU)
	{
		if(cor == 0)
			prinScr.quantCor00 = prinScr.quantCor00 - 1;
		if(cor == 1)
			prinScr.quantCor01 = prinScr.quantCor01 - 1;
		if(cor == 2)
			prinScr.quantCor02 = prinScr.quantCor02 - 1;
		if(cor == 3)
			prinScr.quantCor03 = prinScr.quantCor03 - 1;
		
		// Any corPU other than 0 or 1 gets the third material.
		if(corPU == 0)
		{
			renderer.material = materialCor00;
			renderer.material.mainTexture = texture00[Random.Range(0, ((Principal) main.GetComponent(typeof(Principal))).qtdTex) + ((Principal) main.GetComponent(typeof(Principal))).qtdTex * ((Principal) main.GetComponent(typeof(Principal))).modTex];
			StartCoroutine(Anima());
		}
		else if(corPU == 1)
		{
			renderer.material = materialCor01;
			renderer.material.mainTexture = texture01[Random.Range(0, ((Principal) main.GetComponent(typeof(Principal))).qtdTex) + ((Principal) main.GetComponent(typeof(Principal))).qtdTex * ((Principal) main.GetComponent(typeof(Principal))).modTex];
			StartCoroutine(Anima());
		}
		else
		{
			renderer.material = materialCor02;
			renderer.material.mainTexture = texture02[Random.Range(0, ((Principal) main.GetComponent(typeof(Principal))).qtdTex) + ((Principal) main.GetComponent(typeof(Principal))).qtdTex * ((Principal) main.GetComponent(typeof(Principal))).modTex];
			StartCoroutine(Anima());
		}
		// Assigned only after the old counter was decremented, so the decrement above used the
		// previous cor.
		cor = corPU;

		transform.Rotate(new Vector3(0, 0, Mathf.Floor(Random.Range(0, 360)/180)*180));
		transform.localScale = new Vector3(Mathf.Floor(Random.Range(1, 3) * 2 - 3) * 1.5f, Mathf.Floor(Random.Range(1, 3) * 2 - 3) * 1.5f, 1);
		renderer.material.color = new Color(Random.Range(0.9f, 1.0f), Random.Range(0.9f, 1.0f), Random.Range(0.9f, 1.0f), 0.7f);
	
		if(corPU == 0)
			prinScr.quantCor00 = prinScr.quantCor00 + 1;
		if(corPU == 1)
			prinScr.quantCor01 = prinScr.quantCor01 + 1;
		if(corPU == 2)
			prinScr.quantCor02 = prinScr.quantCor02 + 1;
	}

	public IEnumerator Reacende ()
	{
		// Alpha climbs from its clamped current value by 0.05 per frame, and the shown cell
		// follows it: alpha 0.35 maps to 0.35*22 = 7.7, which gives cell 7.
		float i = Mathf.Clamp(renderer.material.color.a, 0f, 0.7f);
		
		while(i < 0.7f)
		{
			Color corAtual = renderer.material.color;
			corAtual.a = i;
			renderer.material.color = corAtual;
			ControlaAnim((int)(i*22));

			yield return null;

			i += 0.05f;
		}
		// The loop stops before cell 15 is reached, so this sets the final cell explicitly.
		ControlaAnim(15);
	}

	IEnumerator ApagaPingo ()
	{
		// The copy sits 0.01 further along z at the same rotation, overlapping the piece.
		GameObject clone = (GameObject) Instantiate(gameObject, transform.position + new Vector3(0, 0, 0.01f), transform.rotation);
		// Strips the script from the copy, so it serves only as a fading image.
		Destroy(clone.GetComponent(typeof(CorScript)));

		// Stepping 0.7 down by 0.03 takes about 24 frames before the clone is destroyed.
		float i = 0.7f;
		
		while(i > 0)
		{
			Color corClone = clone.renderer.material.color;
			corClone.a = i;
			clone.renderer.material.color = corClone;
			yield return null;
			
			i -= 0.03f;
		}
		Destroy(clone);
	}

	IEnumerator Anima()
	{
		int index = 0;
		
		while (index < 16)
		{
			Vector2 offset = new Vector2(index%4 * 0.25f, 0.75f - (index/4) * 0.25f);
			
		    renderer.material.SetTextureOffset ("_MainTex", offset);
		    renderer.material.SetTextureScale ("_MainTex", new Vector2(0.25f, 0.25f));

		    yield return null;

			index++;
		}
	}

	public void ControlaAnim(int index)
	{
		// Maps one cell index to its sheet offset. For example, 15 gives (0.75, 0), the
		// bottom-right cell.
		Vector2 offset = new Vector2(index%4 * 0.25f, 0.75f - (index/4) * 0.25f);
		
	    renderer.material.SetTextureOffset ("_MainTex", offset);
	    renderer.material.SetTextureScale ("_MainTex", new Vector2(0.25f, 0.25f));
	}


	public IEnumerator AnimaInv()
	{
		// Starts at the cell matching current alpha, so a partly faded piece rewinds fewer cells.
		int index = (int)(renderer.material.color.a*22);
		
		while (index > 0)
		{
			Vector2 offset = new Vector2(index%4 * 0.25f, 0.75f - (index/4) * 0.25f);
			
		    renderer.material.SetTextureOffset ("_MainTex", offset);
		    renderer.material.SetTextureScale ("_MainTex", new Vector2(0.25f, 0.25f));

		    yield return null;

			index--;
		}
	}

	public void PerlinNoise()
	{
		if(((Principal) main.GetComponent(typeof(Principal))).multiPlayer == 0)
		{
			// The integer Random.Range excludes its upper bound, so cor is 0 or 1.
			cor = Random.Range(0, 2);
			if(cor == 0)
				((Principal) main.GetComponent(typeof(Principal))).corDebug0 = ((Principal) main.GetComponent(typeof(Principal))).corDebug0 + 1;
			if(cor == 1)
				((Principal) main.GetComponent(typeof(Principal))).corDebug1 = ((Principal) main.GetComponent(typeof(Principal))).corDebug1 + 1;
			
		}
		else
		{
			// Mathf.PerlinNoise is deterministic, so equal seedPerlin, indice and turno always
			// yield the same cor. Because of the added 0.0347, raw noise from 0.4653 upward gives
			// cor 1.
			float ruido = Mathf.PerlinNoise(turno*36 + indice*0.9f, ((Principal) main.GetComponent(typeof(Principal))).seedPerlin) + 0.0347f;

			if(ruido >= 0.5f)
				cor = 1;
			else
				cor = 0;

			turno++;
		}
	}
	
	void OnMouseUpAsButton ()
	{
		// Acts only when jogando is 3 and cor isn't 2. The coroutine runs on this component, so it
		// stops if this piece is disabled or destroyed.
		if (((Principal) main.GetComponent(typeof(Principal))).jogando == 3 && cor != 2)
		{
			StartCoroutine(((PowerUps) GameObject.Find("SP_PU_BtnColor02PowerUp").GetComponent(typeof(PowerUps))).Muda02(indice));
		}
	}
}
