/*
 * Keeps menuItens.habilitaAd in step with whether a video ad is ready, dimming this object's
 * material to alpha 0.15 while none is; MostraAd shows one and, only if it was watched to the end,
 * adds 1000 to tintaTot on the Principal of the object named Main, shows the total and saves it
 * under TintaTotal.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class UnityAdsButton : MonoBehaviour
{
	public MenuItens menuItens;
	public Principal prinSc;

	public void Awake ()
	{
		menuItens = (MenuItens) GetComponent(typeof(MenuItens));
		prinSc = (Principal) GameObject.Find("Main").GetComponent(typeof(Principal));
	}

	// acende o botao enquanto ha video pronto
	public void Update ()
	{
		menuItens.habilitaAd = Advertisement.IsReady();
		Color color = renderer.material.color;
		color.a = menuItens.habilitaAd ? 1 : 0.15f;
		renderer.material.color = color;
	}

	public IEnumerator MostraAd ()
	{
		ShowResult resultado = ShowResult.Failed;
		bool terminou = false;
		Advertisement.Show(delegate (ShowResult r) { resultado = r; terminou = true; });

		// Waits one frame at a time until the Show callback has set terminou.
		while (!terminou)
			yield return null;

		if (resultado == ShowResult.Finished)
		{
			prinSc.tintaTot = prinSc.tintaTot + 1000;
			((TextMesh)GameObject.Find("SP_TextTintaTot").GetComponent(typeof(TextMesh))).text = prinSc.tintaTot.ToString();
			PlayerPrefs.SetInt("TintaTotal", prinSc.tintaTot);
			PlayerPrefs.Save();
		}
	}
}
