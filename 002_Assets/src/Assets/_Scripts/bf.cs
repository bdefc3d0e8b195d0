/*
 * Runs an intro camera move and a full-screen fade on startup. Awake sets two z distances from the
 * screen aspect ratio, and Start places the camera at the far one and starts a tween to the near
 * one. MoveCamera and BounceCamera tween local position and Euler angles frame by frame. Both
 * share tempo, pos/angle snapshots and curva, so only one tween runs at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class bf : MonoBehaviour
{
	/// <summary>
	/// Tween progress from 0 to 1. Any nonzero value makes a new MoveCamera or BounceCamera call
	/// end at once without moving anything.
	/// </summary>
	public float tempo;

	private float velo;

	private float curva;

	private Vector3 pAnt;

	private Vector3 aAnt;

	public float cameraAlta;

	public float cameraBaixa;

	public Texture2D fadeOutTexture;

	public float alpha = 1f;

	public virtual void Awake()
	{
		// Both distances shrink as the screen gets wider. For example, at 1920x1080 the aspect is
		// about 1.778, giving about -161.4 here and about -53.2 below.
		cameraAlta = 287f / (Screen.width*1f / (Screen.height*1f)) * -1f;
		cameraBaixa = 94.5f / (Screen.width*1f / (Screen.height*1f)) * -1f;
	}

	public virtual void Start()
	{
		Vector3 posicao = transform.localPosition;
		posicao.z = cameraAlta;
		transform.localPosition = posicao;
		// With a speed of 0.8, the move from the far z to the near z takes about 1.25 seconds and
		// resets the rotation to zero.
		StartCoroutine(MoveCamera(new Vector3(0, 0, cameraBaixa), new Vector3(0, 0, 0), 0.8f, true));
		StartCoroutine(((Navegacao)GameObject.Find("Main").GetComponent(typeof(Navegacao))).BoleZenTxt(1.4f));
	}

	public virtual void OnGUI()
	{
		if (alpha>0)
		{
			// Alpha starts at 1 and loses 0.5 per second of deltaTime on each OnGUI call, clamped
			// so it stops at 0.
			alpha += -0.5f*Time.deltaTime;
			alpha = Mathf.Clamp01(alpha);
			Color cor = GUI.color;
			cor.a = alpha;
			GUI.color = cor;
			// A very low depth draws the fade texture above other GUI.
			GUI.depth = -1000;
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeOutTexture);
		}
	}

	public virtual IEnumerator MoveCamera(Vector3 alvo, Vector3 angulo, float velo, bool zoom)
	{
		if (tempo == 0)
		{
			pAnt.x = transform.localPosition.x;
			pAnt.y = transform.localPosition.y;
			pAnt.z = transform.localPosition.z;
			aAnt = transform.localEulerAngles;
			while (tempo<1)
			{
				// Speed is in tween lengths per second, and the parameter hides the field of the
				// same name.
				tempo += Time.deltaTime*velo;
				tempo = Mathf.Clamp(tempo, 0, 1);
				// curva rises from 0 to 1 at tempo 0.5 and falls back to 0 at tempo 1. Rotation
				// and the non-zoom z therefore head toward the target and end back at their start
				// values.
				curva = -0.5f*Mathf.Cos(Mathf.PI*2*tempo) + 0.5f;
				Vector3 posicao = transform.localPosition;
				posicao.x = Mathf.Lerp(pAnt.x, alvo.x, Mathf.SmoothStep(0, 1, tempo));
				transform.localPosition = posicao;
				posicao = transform.localPosition;
				posicao.y = Mathf.Lerp(pAnt.y, alvo.y, Mathf.SmoothStep(0, 1, tempo));
				transform.localPosition = posicao;
				posicao = transform.localPosition;
				if (!zoom)
				{
					posicao.z = Mathf.Lerp(pAnt.z, alvo.z, curva);
				}
				else
				{
					posicao.z = Mathf.Lerp(pAnt.z, alvo.z, Mathf.SmoothStep(0, 1, tempo));
				}
				transform.localPosition = posicao;
				Vector3 rotacao = transform.localEulerAngles;
				rotacao.x = Mathf.LerpAngle(aAnt.x, angulo.x, Mathf.SmoothStep(0, 1, curva));
				transform.localEulerAngles = rotacao;
				rotacao = transform.localEulerAngles;
				rotacao.y = Mathf.LerpAngle(aAnt.y, angulo.y, Mathf.SmoothStep(0, 1, curva));
				transform.localEulerAngles = rotacao;
				rotacao = transform.localEulerAngles;
				rotacao.z = Mathf.LerpAngle(aAnt.z, angulo.z, Mathf.SmoothStep(0, 1, curva));
				transform.localEulerAngles = rotacao;
				yield return null;
			}
			// Resetting tempo lets the next tween start.
			tempo = 0;
		}
	}

	public virtual IEnumerator BounceCamera(Vector3 alvo, Vector3 angulo, float velo, bool zoom)
	{
		if (tempo == 0)
		{
			pAnt.x = transform.localPosition.x;
			pAnt.y = transform.localPosition.y;
			pAnt.z = transform.localPosition.z;
			aAnt = transform.localEulerAngles;
			while (tempo<1)
			{
				tempo += Time.deltaTime*velo;
				tempo = Mathf.Clamp(tempo, 0, 1);
				curva = -0.5f*Mathf.Cos(Mathf.PI*2*tempo) + 0.5f;
				Vector3 posicao = transform.localPosition;
				// Unlike MoveCamera, x and y also follow curva here, so they return to their start
				// values.
				posicao.x = Mathf.Lerp(pAnt.x, alvo.x, Mathf.SmoothStep(0, 1, curva));
				transform.localPosition = posicao;
				posicao = transform.localPosition;
				posicao.y = Mathf.Lerp(pAnt.y, alvo.y, Mathf.SmoothStep(0, 1, curva));
				transform.localPosition = posicao;
				posicao = transform.localPosition;
				if (!zoom)
				{
					posicao.z = Mathf.Lerp(pAnt.z, alvo.z, curva);
				}
				else
				{
					posicao.z = Mathf.Lerp(pAnt.z, alvo.z, Mathf.SmoothStep(0, 1, tempo));
				}
				transform.localPosition = posicao;
				Vector3 rotacao = transform.localEulerAngles;
				rotacao.x = Mathf.LerpAngle(aAnt.x, angulo.x, Mathf.SmoothStep(0, 1, curva));
				transform.localEulerAngles = rotacao;
				rotacao = transform.localEulerAngles;
				rotacao.y = Mathf.LerpAngle(aAnt.y, angulo.y, Mathf.SmoothStep(0, 1, curva));
				transform.localEulerAngles = rotacao;
				rotacao = transform.localEulerAngles;
				rotacao.z = Mathf.LerpAngle(aAnt.z, angulo.z, Mathf.SmoothStep(0, 1, curva));
				transform.localEulerAngles = rotacao;
				yield return null;
			}
			tempo = 0;
		}
	}

	public virtual void Main()
	{
	}
}
