/*
 * Lets one of several text-mesh buttons edit and store the player and guest names, or switch which
 * of them is playing. Awake loads both names and the guest flag from PlayerPrefs into the Scores
 * component on "Main". Start then fills any empty name with a localized default and writes the
 * names onto this button and the versus labels. A tap either opens the touch keyboard, which
 * Update polls until it is done before saving the name, or flips the guest flag and fades the
 * button to its new label. Each save rebuilds the greeting from a random localized phrase.
 */
using System;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class EntraNome : MonoBehaviour
{
	public GameObject main;
	public bool entraNome;
	public TouchScreenKeyboard keyboard;
	public string keyboardInput;
	public GameObject greetObj;
	public MenuItens greetMenuItensScr;
	public Localizacao local;
	public int ling;
	public bool espera;
	public virtual void Awake()
	{
		// Find returns null when no active object has this name, so the GetComponent on the next
		// line depends on these objects being in the scene.
		greetObj = GameObject.Find("LblGreetings");
		greetMenuItensScr = (MenuItens)greetObj.GetComponent(typeof(MenuItens));
		main = GameObject.Find("Main");
		local = (Localizacao)main.GetComponent(typeof(Localizacao));
		((Scores)main.GetComponent(typeof(Scores))).nome = PlayerPrefs.GetString("PlayerName");
		((Scores)main.GetComponent(typeof(Scores))).convidado = PlayerPrefs.GetString("GuestName");
		((Scores)main.GetComponent(typeof(Scores))).guest = ((PlayerPrefs.GetInt("Guest") == 0) ? 0 : 1) != 0;
	}

	public virtual void Start()
	{
		// ling indexes every localized array below, such as jogPrin and LblGreetings.
		ling = ((Localizacao)GameObject.Find("Main").GetComponent(typeof(Localizacao))).ling;
		// PlayerPrefs gives an empty string for a missing key, so a first run shows the localized
		// default name. The default is not saved here, only shown.
		if (((Scores)main.GetComponent(typeof(Scores))).nome == string.Empty) ((Scores)main.GetComponent(typeof(Scores))).nome = local.jogPrin[ling];
		if (((Scores)main.GetComponent(typeof(Scores))).convidado == string.Empty) ((Scores)main.GetComponent(typeof(Scores))).convidado = local.jogConv[ling];
		// The same script runs on several buttons, and the object name decides which field this
		// one shows and edits.
		if (gameObject.name == "BtnCONNome") ((TextMesh)GetComponent(typeof(TextMesh))).text = ((Scores)main.GetComponent(typeof(Scores))).nome; else	if (gameObject.name == "BtnCONConvidado") ((TextMesh)GetComponent(typeof(TextMesh))).text = ((Scores)main.GetComponent(typeof(Scores))).convidado;
		((TextMesh)GameObject.Find("MP_LblVsPlayer").GetComponent(typeof(TextMesh))).text = ((Scores)main.GetComponent(typeof(Scores))).nome;
		((TextMesh)GameObject.Find("MP_LblVsGuest").GetComponent(typeof(TextMesh))).text = ((Scores)main.GetComponent(typeof(Scores))).convidado;
		// The label depends on who is playing, which matches the two texts that FadeTextos
		// switches between on each tap.
		if (!((Scores)main.GetComponent(typeof(Scores))).guest) ((TextMesh)GameObject.Find("BtnWhosPlaying").GetComponent(typeof(TextMesh))).text = local.BtnWhosPlaying[ling]; else ((TextMesh)GameObject.Find("BtnWhosPlaying").GetComponent(typeof(TextMesh))).text = local.BtnWhosPlayingTap[ling];
	}

	public virtual System.Collections.IEnumerator OnMouseDown()
	{
		espera = true;
		// espera stays true for 0.1s after each press. OnMouseUpAsButton ignores the tap if a
		// press began during that window.
		yield return new WaitForSeconds(0.1f);
		espera = false;
	}

	public virtual System.Collections.IEnumerator OnMouseUpAsButton()
	{
		yield return new WaitForSeconds(0.1f);
		// Both OnMouseUpAsButton and OnMouseDown wait 0.1s, so a press that starts within 0.1s
		// before this check cancels the tap.
		if (((bf)GameObject.Find("Main Camera").GetComponent(typeof(bf))).tempo == 0 && !espera)
		{
			if (gameObject.name == "BtnCONNome" || gameObject.name == "BtnCONConvidado")
			{
				keyboardInput = ((TextMesh)GetComponent(typeof(TextMesh))).text;
				// The current name is passed both as the starting text and as the placeholder.
				// Autocorrection, multiline, secure and alert are all off.
				keyboard = TouchScreenKeyboard.Open(keyboardInput, TouchScreenKeyboardType.NamePhonePad, false, false, false, false, ((TextMesh)GetComponent(typeof(TextMesh))).text);
				((Navegacao)main.GetComponent(typeof(Navegacao))).entrandoTexto = true;
				// Update polls the keyboard only while this flag is set. entrandoTexto tells
				// Navegacao that text is being typed.
				entraNome = true;
			}
			if (gameObject.name == "BtnWhosPlaying")
			{
				((Scores)main.GetComponent(typeof(Scores))).guest = !((Scores)main.GetComponent(typeof(Scores))).guest;
				// The label fades to the text for the new state, not the old one.
				if (!((Scores)main.GetComponent(typeof(Scores))).guest) StartCoroutine(FadeTextos(local.BtnWhosPlaying[ling])); else StartCoroutine(FadeTextos(local.BtnWhosPlayingTap[ling]));
				// This writes back 1 for guest and 0 for the main player, the same encoding that
				// Awake reads.
				PlayerPrefs.SetInt("Guest", !((Scores)main.GetComponent(typeof(Scores))).guest ? 0 : 1);
				PlayerPrefs.Save();
				// Random.Range with ints excludes the upper bound, so the phrase comes from rows 0
				// to 4. For example, row 2 plus ", " plus the name plus "." gives "<phrase>,
				// Ana.".
				if (!((Scores)main.GetComponent(typeof(Scores))).guest) ((TextMesh)greetObj.GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(local.LblGreetings[UnityEngine.Random.Range(0,5),ling], ", "), ((Scores)main.GetComponent(typeof(Scores))).nome), "."); else ((TextMesh)greetObj.GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(local.LblGreetings[UnityEngine.Random.Range(0,5),ling], ", "), ((Scores)main.GetComponent(typeof(Scores))).convidado), ".");
			}
		}
	}

	public virtual void Update()
	{
		if (entraNome)
		{
			// The typed text is cut to 10 characters on every frame, so typing 12 characters keeps
			// only the first 10.
			if (Extensions.get_length(keyboard.text) > 10) keyboard.text = keyboard.text.Substring(0, 10);
			if (keyboard.done)
			{
				keyboardInput = keyboard.text;
				if (gameObject.name == "BtnCONNome")
				{
					// An empty entry falls back to the localized default, and unlike in Start this
					// default is saved.
					if (keyboardInput == string.Empty) keyboardInput = local.jogPrin[ling];
					((Scores)main.GetComponent(typeof(Scores))).nome = keyboardInput;
					PlayerPrefs.SetString("PlayerName", keyboardInput);
				}
				else
				{
					if (keyboardInput == string.Empty) keyboardInput = local.jogConv[ling];
					((Scores)main.GetComponent(typeof(Scores))).convidado = keyboardInput;
					PlayerPrefs.SetString("GuestName", keyboardInput);
				}
				((TextMesh)GetComponent(typeof(TextMesh))).text = keyboardInput;
				if (!((Scores)main.GetComponent(typeof(Scores))).guest) ((TextMesh)greetObj.GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(local.LblGreetings[UnityEngine.Random.Range(0,5),ling], ", "), ((Scores)main.GetComponent(typeof(Scores))).nome), "."); else ((TextMesh)greetObj.GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(local.LblGreetings[UnityEngine.Random.Range(0,5),ling], ", "), ((Scores)main.GetComponent(typeof(Scores))).convidado), ".");
				((TextMesh)GameObject.Find("MP_LblVsPlayer").GetComponent(typeof(TextMesh))).text = ((Scores)main.GetComponent(typeof(Scores))).nome;
				((TextMesh)GameObject.Find("MP_LblVsGuest").GetComponent(typeof(TextMesh))).text = ((Scores)main.GetComponent(typeof(Scores))).convidado;
				// A single Save writes both the name set above and any other pending keys.
				PlayerPrefs.Save();
				((Navegacao)main.GetComponent(typeof(Navegacao))).entrandoTexto = false;
				// Clearing the flag stops Update from reading the keyboard again after it is done.
				entraNome = false;
			}
		}
	}

	public virtual System.Collections.IEnumerator FadeTextos(string texto)
	{
		// Alpha falls from 1 in steps of 0.1, one step per frame, so the fade-out takes about ten
		// frames.
		float i = 1f;
		while (i > 0)
		{
			Color corSaida = GetComponent<Renderer>().material.color;
			corSaida.a = i;
			GetComponent<Renderer>().material.color = corSaida;
			yield return null;
			i -= 0.1f;
		}
		((TextMesh)gameObject.GetComponent(typeof(TextMesh))).text = texto;
		i = 0;
		while (i < 1f)
		{
			Color corEntrada = GetComponent<Renderer>().material.color;
			corEntrada.a = i;
			GetComponent<Renderer>().material.color = corEntrada;
			yield return null;
			i += 0.1f;
		}
		// The fade-in loop stops before alpha reaches 1, so it is set to exactly 1 here.
		Color corFinal = GetComponent<Renderer>().material.color;
		corFinal.a = 1f;
		GetComponent<Renderer>().material.color = corFinal;
	}

	/// <summary>
	/// Saves a name taken from the TextMesh itself instead of from the keyboard, then refreshes the
	/// same labels as Update does.
	/// </summary>
	public virtual void SalvaNome()
	{
		// It removes the last character and then any trailing spaces. For example, "Ana  x"
		// becomes "Ana  " and then "Ana".
		entraNome = false;
		((TextMesh)GetComponent(typeof(TextMesh))).text = ((TextMesh)GetComponent(typeof(TextMesh))).text.Substring(0, ((TextMesh)GetComponent(typeof(TextMesh))).text.Length - 1);
		((TextMesh)GetComponent(typeof(TextMesh))).text = ((TextMesh)GetComponent(typeof(TextMesh))).text.TrimEnd(' ');
		if (gameObject.name == "BtnCONNome")
		{
			if (((TextMesh)GetComponent(typeof(TextMesh))).text == string.Empty) ((TextMesh)GetComponent(typeof(TextMesh))).text = local.jogPrin[ling];
			((Scores)main.GetComponent(typeof(Scores))).nome = ((TextMesh)GetComponent(typeof(TextMesh))).text;
			PlayerPrefs.SetString("PlayerName", ((TextMesh)GetComponent(typeof(TextMesh))).text);
		}
		else
		{
			if (((TextMesh)GetComponent(typeof(TextMesh))).text == string.Empty) ((TextMesh)GetComponent(typeof(TextMesh))).text = local.jogConv[ling];
			((Scores)main.GetComponent(typeof(Scores))).convidado = ((TextMesh)GetComponent(typeof(TextMesh))).text;
			PlayerPrefs.SetString("GuestName", ((TextMesh)GetComponent(typeof(TextMesh))).text);
		}
		// Save runs after either branch, so the name is stored before the greeting is rebuilt from
		// Scores.
		PlayerPrefs.Save();
		if (!((Scores)main.GetComponent(typeof(Scores))).guest) ((TextMesh)greetObj.GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(local.LblGreetings[UnityEngine.Random.Range(0,5),ling], ", "), ((Scores)main.GetComponent(typeof(Scores))).nome), "."); else ((TextMesh)greetObj.GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(local.LblGreetings[UnityEngine.Random.Range(0,5),ling], ", "), ((Scores)main.GetComponent(typeof(Scores))).convidado), ".");
		((TextMesh)GameObject.Find("MP_LblVsPlayer").GetComponent(typeof(TextMesh))).text = ((Scores)main.GetComponent(typeof(Scores))).nome;
		((TextMesh)GameObject.Find("MP_LblVsGuest").GetComponent(typeof(TextMesh))).text = ((Scores)main.GetComponent(typeof(Scores))).convidado;
		((Navegacao)main.GetComponent(typeof(Navegacao))).entrandoTexto = false;
	}
}
