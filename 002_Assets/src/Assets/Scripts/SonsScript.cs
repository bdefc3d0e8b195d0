/*
 * Drives the menu, gameplay and alarm audio sources with coroutines that fade volumes and bend the
 * menu theme's pitch frame by frame. The music and sound flags are read from PlayerPrefs in Awake
 * and gate the menu/gameplay crossfades and the alarm. Each coroutine advances a 0–1 progress
 * value by Time.deltaTime times a speed and yields once per frame, so a speed of 2 finishes in
 * about half a second.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class SonsScript : MonoBehaviour
{
    public GameObject main;
    public AudioSource temaIntro;
    public AudioSource temaMenu;
    public AudioSource temaGameplay;
    public AudioSource somAlarme;
    public bool musicOn;
    public bool soundOn;
    private float curva;

    public void Awake()
    {
        main = GameObject.Find("Main");

        // A missing key reads as 0, so music and sound start enabled unless the key holds a
        // non-zero value.
        musicOn = PlayerPrefs.GetInt("Musica") == 0 ? true : false;
        soundOn = PlayerPrefs.GetInt("Som") == 0 ? true : false;
    }

    public IEnumerator Start()
    {
        if (musicOn)
        {
            temaIntro.Play();
        }
        yield return new WaitForSeconds(1.0f);
        if (musicOn)
        {
            temaMenu.Play();
        }
        // These are zeroed only after the one-second wait, so later gameplay and alarm fades start
        // from silence.
        temaGameplay.volume = 0.0f;
        somAlarme.volume = 0.0f;
    }

    public void Update()
    {
    }

    public IEnumerator MudaPitch(float alvo, float velo, bool bell)
    {
        float time = 0.0f;
        float pitchAnt = temaMenu.pitch;

        if (bell)
        {
            // In bell mode the target is remapped, so 4 becomes 1.0 and 8 becomes 1.25.
            alvo = (alvo / 16) + 0.75f;
        }

        while (time < 1.0f)
        {
            time += Time.deltaTime * velo;
            time = Mathf.Clamp(time, 0.0f, 1.0f);
            // curva rises from 0 at time 0 to 1 at time 0.5 and falls back to 0 at time 1. The
            // bell pitch therefore swells toward 2.0 midway and ends on alvo, because pitchAnt
            // reaches alvo when time hits 1.
            curva = -0.5f * Mathf.Cos((2 * Mathf.PI) * time) + 0.5f;
            if (bell)
            {
                pitchAnt = Mathf.Lerp(pitchAnt, alvo, time);
                temaMenu.pitch = Mathf.Lerp(pitchAnt, 2.0f, curva);
            }
            else
            {
                temaMenu.pitch = Mathf.Lerp(pitchAnt, alvo, Mathf.SmoothStep(0.0f, 1.0f, time));
            }
            yield return null;
        }
    }

    public IEnumerator MudaPitchSlow(float velo)
    {
        float time = 0.0f;

        while (time < 1.0f)
        {
            // time is not clamped, but Mathf.Lerp clamps its factor, so pitch tops out at 2.0 and
            // volume bottoms out at 0.3. The return leg runs three times slower.
            time += Time.deltaTime * velo;
            temaMenu.pitch = Mathf.Lerp(1.0f, 2.0f, time);
            temaMenu.volume = Mathf.Lerp(0.5f, 0.3f, time);
            yield return null;
        }
        while (time > 0.0f)
        {
            time -= (Time.deltaTime * velo) / 3;
            temaMenu.pitch = Mathf.Lerp(1.0f, 2.0f, time);
            temaMenu.volume = Mathf.Lerp(0.5f, 0.3f, time);
            yield return null;
        }
        time = 0.0f;

    }

    public IEnumerator FadeToGame(float velo)
    {
        if (musicOn)
        {
            float time = 0.0f;
            temaGameplay.Play();
            while (time < 1.0f)
            {
                time += Time.deltaTime * velo;
                time = Mathf.Clamp(time, 0.0f, 1.0f);
                temaMenu.volume = Mathf.Lerp(0.5f, 0.0f, time);
                temaGameplay.volume = Mathf.Lerp(0.0f, 1.0f, time);
                yield return null;
            }
            time = 0.0f;
            temaMenu.Stop();
        }
    }

    public IEnumerator FadeToMute(float velo)
    {
        float time = 0.0f;
        while (time < 1.0f)
        {
            time += Time.deltaTime * velo;
            time = Mathf.Clamp(time, 0.0f, 1.0f);
            temaMenu.volume = Mathf.Lerp(0.5f, 0.0f, time);
            yield return null;
        }
        time = 0.0f;
        temaMenu.Stop();
    }

    public IEnumerator FadeToMenu(float velo)
    {
        if (musicOn)
        {
            float time = 0.0f;
            temaMenu.Play();
            while (time < 1.0f)
            {
                time += Time.deltaTime * velo;
                time = Mathf.Clamp(time, 0.0f, 1.0f);
                temaMenu.volume = Mathf.Lerp(0.0f, 0.5f, time);
                temaGameplay.volume = Mathf.Lerp(1.0f, 0.0f, time);
                yield return null;
            }
            temaMenu.volume = 0.5f;
            time = 0.0f;
            temaGameplay.Stop();
        }
    }

    public IEnumerator Alarme(bool liga)
    {
        if (soundOn)
        {
            float time = 0.0f;
            // Fades in only when starting a silent alarm and fades out only when one is playing,
            // so repeated calls with the same flag do nothing.
            if (liga && !somAlarme.isPlaying)
            {
                somAlarme.Play();
                while (time < 1.0f)
                {
                    time += Time.deltaTime * 2;
                    somAlarme.volume = Mathf.Lerp(0.0f, 1.0f, time);
                    yield return null;
                }
            }
            if (!liga && somAlarme.isPlaying)
            {
                while (time < 1.0f)
                {
                    time += Time.deltaTime * 2;
                    somAlarme.volume = Mathf.Lerp(1.0f, 0.0f, time);
                    yield return null;
                }
                somAlarme.Stop();
            }
        }
    }
}
