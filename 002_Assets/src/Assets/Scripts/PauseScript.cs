/*
 * Drives a pause panel that slides vertically while fading the global audio volume, and keeps the
 * game state held in Principal in step with it. Awake caches the scene objects and works out the
 * slide distance posicaoY. MovePausaJogo pauses a running game and lowers the panel.
 * MovePausaPausa either resumes or restarts, depending on multiPlayer and temTempo. enablePull and
 * enableRestart act as a shared lock: ChamaPausa, SaiPausa and ReiniciaPausa clear both flags when
 * they start and set them again when they finish, so pulls made during an animation are ignored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class PauseScript : MonoBehaviour
{
	public GameObject main;

	public SonsScript sons;

	public bool enableRestart;

	public Principal prinScr;

	public bool enablePull;

	/// <summary>
	/// Screen width and height are captured in the constructor and used only as their ratio in
	/// Awake.
	/// </summary>
	private float largTela;

	private float altTela;

	public float posicaoY;

	public PauseScript()
	{
		largTela = Screen.width;
		altTela = Screen.height;
	}

	public new virtual void Awake()
	{
		main = GameObject.Find("Main");
		prinScr = (Principal)main.GetComponent(typeof(Principal));
		enableRestart = true;
		enablePull = true;
		// This simplifies to (0.62 + 0.08 * width/height) / 0.7 times the marker's height. For
		// example, with a ratio of 1.5, posicaoY is about 1.057 times the marker's y.
		posicaoY = (0.62f / (largTela / altTela) + 0.08f) * GameObject.Find("Null PauseOver").transform.position.y / (0.7f / (largTela / altTela));
		sons = (SonsScript)GameObject.Find("Sons").GetComponent(typeof(SonsScript));
	}

	public virtual IEnumerator MovePausaJogo()
	{
		// The game must be running (jogando 2), have time left, and not be in the middle of an
		// animation.
		if (prinScr.jogando == 2 && enableRestart && enablePull && prinScr.temTempo)
		{
			enablePull = false;
			prinScr.jogando = 1;
			prinScr.HabilitaPowerUp(0f);
			GameObject[] array = GameObject.FindGameObjectsWithTag("MenuItens");
			for (int i = 0; i < array.Length; i++)
			{
				StartCoroutine(((MenuItens)array[i].GetComponent(typeof(MenuItens))).RefreshPauseItens(0f));
			}
			// Waits until the panel has finished sliding before pausing the timer.
			yield return StartCoroutine("ChamaPausa");
			prinScr.PausaTimer();
		}
	}

	/// <summary>
	/// When cima is true, the game resumes. Otherwise one restart branch runs: single player
	/// (multiPlayer 0), the second player's turn (1), or a multiplayer replay (2). The last two
	/// branches need temTempo to be false.
	/// </summary>
	public virtual IEnumerator MovePausaPausa(bool cima)
	{
		if(prinScr.jogando==1 && prinScr.temTempo && enableRestart && enablePull)
		{
			if(cima)
			{
				// Clearing enablePull here also makes the guards of the restart branches below
				// fail in this same call.
				enablePull = false;
				prinScr.jogando = 2;
				StartCoroutine(prinScr.ReiniciaTimer());
				prinScr.HabilitaPowerUp(0.5f);
				GameObject[] gameObjects = GameObject.FindGameObjectsWithTag("MenuItens");
				for(int i=0; i<gameObjects.Length;i++)
				{
					StartCoroutine(((MenuItens)gameObjects[i].GetComponent(typeof(MenuItens))).RefreshPauseItens(0.5f));
				}
				// With no delay and speed 2, the panel slides back in about half a second.
				StartCoroutine(SaiPausa(0f,2f));
			}
		}


		if(prinScr.jogando==1 && enableRestart && enablePull && prinScr.multiPlayer == 0 && !cima)
		{
			enablePull = false;
			enableRestart = false;
			StartCoroutine(prinScr.EncerraJogo(3));
			StartCoroutine(ReiniciaPausa());
			prinScr.IniciaJogo(prinScr.drunkLevel);
			yield return new WaitForSeconds(0.5f);
			((TextMesh)GameObject.Find("LblPause").GetComponent(typeof(TextMesh))).renderer.enabled = false;
			((TextMesh)GameObject.Find("LblShop").GetComponent(typeof(TextMesh))).renderer.enabled = true;
			// The game returns to the running state only after the half-second delay.
			prinScr.jogando = 2;
		}


		if(prinScr.jogando == 1 && enableRestart && enablePull && !prinScr.temTempo && prinScr.multiPlayer == 1 && !cima)
		{
			enablePull = false;
			enableRestart = false;
			StartCoroutine(ReiniciaPausa());
			prinScr.IniciaJogo(0);
			yield return new WaitForSeconds(0.5f);
			((TextMesh)GameObject.Find("LblPullDownToPlayer2").GetComponent(typeof(TextMesh))).renderer.enabled = false;
			((TextMesh)GameObject.Find("LblPullUpToResumePlay").GetComponent(typeof(TextMesh))).renderer.enabled = true;
			// Moving from 1 to 2 means the next pull-down takes the replay branch.
			prinScr.multiPlayer = 2;
		}
		if(prinScr.jogando == 1 && enableRestart && enablePull && !prinScr.temTempo && prinScr.multiPlayer == 2 && !cima)
		{
			enablePull = false;
			enableRestart = false;
			StartCoroutine(ReiniciaPausa());
			prinScr.IniciaJogo(0);
			yield return new WaitForSeconds(0.5f);
			// Both scores are zeroed before the score labels are rewritten.
			prinScr.pontosP1 = 0;
			prinScr.pontosP2 = 0;
			((TextMesh)GameObject.Find("LblPullDownToReplayMultiplayer").GetComponent(typeof(TextMesh))).renderer.enabled = false;
			((TextMesh)GameObject.Find("LblPullUpToResumePlay").GetComponent(typeof(TextMesh))).renderer.enabled = true;
			((TextMesh)GameObject.Find("MP_TextPontosPlayer").GetComponent(typeof(TextMesh))).text = prinScr.pontosP1.ToString();
			((TextMesh)GameObject.Find("MP_TextPontosGuest").GetComponent(typeof(TextMesh))).text = prinScr.pontosP2.ToString();
			prinScr.multiPlayer = 1;

			// A new seed is drawn for each multiplayer replay.
			prinScr.seedPerlin = UnityEngine.Random.Range(0f, 10000f);
		}
	}

	public virtual void Pausa()
	{
	}

	public virtual IEnumerator ChamaPausa()
	{
		enablePull = false;
		enableRestart = false;
		float i = 0;
		while (i < 1f)
		{
			// Speed 2 makes this loop last about half a second. The volume falls as 1 - i, so it
			// reaches silence when the panel is fully down.
			i += Time.deltaTime * 2f;
			i = Mathf.Clamp(i, 0f, 1f);
			AudioListener.volume = Mathf.Abs(i - 1);
			Vector3 localPosition = base.transform.localPosition;
			localPosition.y = Mathf.Lerp(0f, (0f - posicaoY), Mathf.SmoothStep(0f, 1f, i));
			base.transform.localPosition = localPosition;
			yield return null;
		}
		// In multiplayer the lock stays in place for an extra half second.
		if(prinScr.multiPlayer == 1 || prinScr.multiPlayer == 2)
			yield return new WaitForSeconds(0.5f);

		enableRestart = true;
		enablePull = true;
	}

	public virtual IEnumerator SaiPausa(float espera, float velo)
	{
		enablePull = false;
		enableRestart = false;
		yield return new WaitForSeconds(espera);
		float i = 0;
		while (i < 1f)
		{
			i += Time.deltaTime * velo;
			i = Mathf.Clamp(i, 0f, 1f);
			// The volume rises in step with the panel as it slides back to 0.
			AudioListener.volume = i;
			Vector3 localPosition = base.transform.localPosition;
			localPosition.y = Mathf.Lerp((0f - posicaoY), 0f, Mathf.SmoothStep(0f, 1f, i));
			base.transform.localPosition = localPosition;
			yield return null;
		}
		enableRestart = true;
		enablePull = true;
	}

	public virtual IEnumerator ReiniciaPausa()
	{
		enablePull = false;
		enableRestart = false;
		float i = 0;
		while (i < 1f)
		{
			// The first phase runs at speed 8, about 0.125 s, and pushes the panel a further 20
			// units down. The second phase then brings it from there back to 0 over about half a
			// second while the volume is restored.
			i += Time.deltaTime * 8;
			i = Mathf.Clamp(i, 0f, 1f);
			Vector3 localPosition = base.transform.localPosition;
			localPosition.y = Mathf.Lerp((0f - posicaoY), (0f - posicaoY) - 20f, Mathf.SmoothStep(0f, 1f, i));
			base.transform.localPosition = localPosition;
			yield return null;
		}
		i = 0f;
		while (i < 1f)
		{
			i += Time.deltaTime * 2f;
			i = Mathf.Clamp(i, 0f, 1f);
			AudioListener.volume = i;
			Vector3 localPosition = base.transform.localPosition;
			localPosition.y = Mathf.Lerp(-posicaoY - 20f, 0f, Mathf.SmoothStep(0f, 1f, i));
			base.transform.localPosition = localPosition;
			yield return null;
		}
		enableRestart = true;
		enablePull = true;
	}
}
