/*
 * Gives a decorative piece a random look from one of three materials, chosen by its object name,
 * and plays a 16-frame sprite-sheet animation on it. Awake has to find Main before Start runs,
 * because MudaCor reads qtdTex and modTex from Main's Principal component to pick the texture.
 * Start hides the piece first. For CorLOGO02 it then reveals and rerolls the piece after a delay,
 * but only when Tutorial's primeiroJogo is above zero.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CorConfig : MonoBehaviour
{
	public Material materialCor00;
	public Material materialCor01;
	public Material materialCor02;

	public Texture[] texture00;
	public Texture[] texture01;
	public Texture[] texture02;

	public GameObject main;

	void Awake ()
	{
		main = GameObject.Find("Main");
	}
	
	IEnumerator Start ()
	{
		MudaCor();
		StartCoroutine(Anima());
		
		Color corInicial = renderer.material.color;
		// Alpha overrides the 0.7 that MudaCor just set, so the piece starts hidden until a branch
		// below raises it.
		corInicial.a = 0;
		renderer.material.color = corInicial;
		
		if(gameObject.name == "CorLOGO02")
		{
			if(((Tutorial) GameObject.Find("Null Tutorial").GetComponent(typeof(Tutorial))).primeiroJogo > 0)
			{
				yield return new WaitForSeconds(1.2f);
				Color corLogo = renderer.material.color;
				corLogo.a = 0.7f;
				renderer.material.color = corLogo;
				renderer.enabled = true;
				
				MudaCor();
				StartCoroutine(Anima());
			}
		}
		else
		{
			Color corFinal = renderer.material.color;
			corFinal.a = 0.7f;
			renderer.material.color = corFinal;
		}
	}

	public void MudaCor ()
	{
		if(gameObject.name == "CorCON00")
		{
			renderer.material = materialCor00;
			// The texture index is a random slot in [0, qtdTex) plus the block offset
			// qtdTex*modTex. For example, qtdTex 4 and modTex 2 give 8 to 11.
			renderer.material.mainTexture = texture00[Random.Range(0, ((Principal) main.GetComponent(typeof(Principal))).qtdTex) + ((Principal) main.GetComponent(typeof(Principal))).qtdTex * ((Principal) main.GetComponent(typeof(Principal))).modTex];
			StartCoroutine(Anima());
		}
		else if(gameObject.name == "CorCON01")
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
			
		// Integer Random.Range(0, 360) divided by 180 yields 0 or 1, so the piece turns by 0 or
		// 180 degrees.
		transform.Rotate(new Vector3(0, 0, Mathf.Floor(Random.Range(0, 360)/180)*180));
		// Random.Range(1, 3) gives 1 or 2, which *2-3 maps to -1 or 1. Each axis becomes ±1.5, so
		// the sprite may be mirrored.
		transform.localScale = new Vector3(Mathf.Floor(Random.Range(1, 3) * 2 - 3) * 1.5f, Mathf.Floor(Random.Range(1, 3) * 2 - 3) * 1.5f, 1);
		renderer.material.color = new Color(Random.Range(0.9f, 1.0f), Random.Range(0.9f, 1.0f), Random.Range(0.9f, 1.0f), 0.7f);
	}

	IEnumerator Anima()
	{
		int index = 0;
		
		while (index < 16)
		{
			// On the 4x4 sheet, cells run left to right from the top row, one per rendered frame.
			// Index 5 gives offset (0.25, 0.5).
			Vector2 offset = new Vector2(index%4 * 0.25f, 0.75f - (index/4) * 0.25f);
			
		    renderer.material.SetTextureOffset ("_MainTex", offset);
		    renderer.material.SetTextureScale ("_MainTex", new Vector2(0.25f, 0.25f));

		    yield return null;

			index++;
		}
	}

	public IEnumerator AnimaInv()
	{
		// At alpha 0.7, 0.7*22 = 15.4 truncates to 15, so the sheet plays backwards from the last
		// cell down to index 1.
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
}
