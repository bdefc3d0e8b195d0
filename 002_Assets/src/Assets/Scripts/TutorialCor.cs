/*
 * Gives a tutorial drop a random colour, texture and tint, then plays a 16-frame animation from a
 * 4x4 sheet: forwards with Anima, backwards with AnimaInv, or straight to the last frame with
 * Restaura. Muda reads qtdTex and modTex from the Principal on the object named Main, which Awake
 * finds, so Awake must run before any call.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TutorialCor : MonoBehaviour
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

	public IEnumerator MudaPra00 ()
	{
		Muda(materialCor00, texture00);
		yield return StartCoroutine(Anima());
	}

	public IEnumerator MudaPra01 ()
	{
		Muda(materialCor01, texture01);
		yield return StartCoroutine(Anima());
	}

	public void MudaPra02 ()
	{
		Muda(materialCor02, texture02);
		StartCoroutine(Anima());
	}

	public void Restaura00 ()
	{
		Muda(materialCor00, texture00);
		MostraQuadro(15);
	}

	public void Restaura01 ()
	{
		Muda(materialCor01, texture01);
		MostraQuadro(15);
	}

	void Muda (Material materialCor, Texture[] texture)
	{
		renderer.material = materialCor;
		// Random.Range with ints leaves out the top value, so with qtdTex 6 and modTex 1 the index
		// falls in 6 to 11.
		renderer.material.mainTexture = texture[Random.Range(0, ((Principal) main.GetComponent(typeof(Principal))).qtdTex) + ((Principal) main.GetComponent(typeof(Principal))).qtdTex * ((Principal) main.GetComponent(typeof(Principal))).modTex];
		renderer.material.color = new Color(Random.Range(0.9f, 1.0f), Random.Range(0.9f, 1.0f), Random.Range(0.9f, 1.0f), 0.7f);
	}

	IEnumerator Anima ()
	{
		for (int index = 0; index < 16; index++)
		{
			MostraQuadro(index);
			yield return null;
		}
	}

	public IEnumerator AnimaInv ()
	{
		// The 0.7 alpha set by Muda gives (int)15.4 = 15, so frames 15 down to 1 play and frame 0
		// is never shown.
		for (int index = (int)(renderer.material.color.a*22); index > 0; index--)
		{
			MostraQuadro(index);
			yield return null;
		}
	}

	void MostraQuadro (int index)
	{
		// Frame 6 gives offset (0.5, 0.5), and frame 15 gives (0.75, 0), the bottom-right quarter.
		renderer.material.SetTextureOffset ("_MainTex", new Vector2(index%4 * 0.25f, 0.75f - (index/4) * 0.25f));
		renderer.material.SetTextureScale ("_MainTex", new Vector2(0.25f, 0.25f));
	}
}
