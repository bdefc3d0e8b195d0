/*
 * Builds a 6-by-6 grid of pieces around this object's position and, when the Principal component's
 * smudge is nonzero, overlays invisible line segments between neighbouring pieces, kept by index
 * in tracoL. Awake must run before BuildLevel because it fetches Principal and sets the spacing.
 */
using System;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class IniciaNivel : MonoBehaviour
{
	public GameObject pingo;
	private GameObject obj;
	private Vector3 targetPosition;
	public List<GameObject> blocks;
	public Principal prinScr;
	public GameObject traco;
	public GameObject tracoH;
	public GameObject tracoNull;
	public List<GameObject> tracoL;
	private float largTela = Screen.width;
	private float altTela = Screen.height;
	private float posMult;
	private float posOff;
	public float tamanho;
	private float posZ;
	public virtual void Awake()
	{
		prinScr = (Principal)GetComponent(typeof(Principal));
		posMult = 16;
		posOff = 40;
		tamanho = 1.5f;
	}

	public virtual void BuildLevel()
	{
		int y = 0;
		int x = 0;
		int b = 0;
		float i;
		for (; x < 6; x++)
		{
			for (i = 0; i < 6; i += 1)
			{
				b++;
				// With spacing 16 and offset 40, i=0,y=0 lands at (-40,40) and i=5,y=5 at
				// (40,-40), centring the grid on the transform.
				targetPosition = new Vector3((i * posMult) - posOff, ((-y) * posMult) + posOff, 0.7f) + transform.position;
				obj = Instantiate(pingo, targetPosition, Quaternion.Euler(0, 0, 0)) as GameObject;
				((CorScript)obj.GetComponent(typeof(CorScript))).indice = b;
				blocks.Add(obj);
			}
			y++;
		}
		if (prinScr.smudge != 0)
		{
			// Placeholders give Insert and RemoveAt valid indices: horizontal segments go in at
			// odd indices 3 to 71, and vertical ones replace entries at even indices 8 to 66.
			for (i = 0; i < 43; i += 1) tracoL.Add(tracoNull);
			int z = 3;
			y = 0;
			x = 0;
			posZ = 0;
			for (; x < 6; x++)
			{
				for (i = 0; i < 5; i += 1)
				{
					targetPosition = new Vector3((i * posMult) - posOff, ((-y) * posMult) + posOff, 0.4f + posZ) + transform.position;
					tracoH = Instantiate(traco, targetPosition + new Vector3(posMult / 2, 0, -1.4f), Quaternion.Euler(0, 0, UnityEngine.Random.Range(-10,10))) as GameObject;
					tracoH.GetComponent<Renderer>().sortingOrder = z;
					Color corH = tracoH.GetComponent<Renderer>().material.color;
					// Zero alpha keeps each segment hidden until something raises it.
					corH.a = 0;
					tracoH.GetComponent<Renderer>().material.color = corH;
					tracoL.Insert(z, tracoH);
					z += 2;
					// Decreasing depth keeps every segment at a distinct z.
					posZ -= 0.001f;
				}
				z += 2;
				y++;
			}
			z = 8;
			y = 1;
			x = 0;
			for (; x < 5; x++)
			{
				for (i = 0; i < 6; i += 1)
				{
					targetPosition = new Vector3((i * posMult) - posOff, ((-y) * posMult) + posOff, 0.4f + posZ) + transform.position;
					// Rotation near 90 degrees makes the segment vertical, half a step above row
					// y.
					tracoH = Instantiate(traco, targetPosition + new Vector3(0, posMult / 2, -1.4f), Quaternion.Euler(0, 0, UnityEngine.Random.Range(80,100))) as GameObject;
					tracoH.GetComponent<Renderer>().sortingOrder = z;
					Color corV = tracoH.GetComponent<Renderer>().material.color;
					corV.a = 0;
					tracoH.GetComponent<Renderer>().material.color = corV;
					tracoL.RemoveAt(z);
					tracoL.Insert(z, tracoH);
					z += 2;
					posZ -= 0.001f;
				}
				y++;
			}
		}
	}

	public virtual void ApagaPingos()
	{
		foreach (GameObject bl in blocks)
		{
			// Skips entries Unity has already destroyed.
			if (bl)
			{
				UnityEngine.Object.Destroy(bl);
			}
		}
		blocks.Clear();
		foreach (GameObject ts in tracoL)
		{
			if (ts)
			{
				UnityEngine.Object.Destroy(ts);
			}
		}
		tracoL.Clear();
	}

	public virtual void FimDeJogo()
	{
		foreach (GameObject bloco in blocks)
		{
			if (bloco)
			{
				StartCoroutine(((CorScript)bloco.GetComponent(typeof(CorScript))).AnimaInv());
			}
		}
	}
}
