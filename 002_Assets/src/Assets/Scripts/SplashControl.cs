/*
 * Runs the language-choice splash, whose picker graphics start hidden. Start either shows them
 * when no Lingua preference exists, or waits one second and loads the Pigments scene. A tap on one
 * of the three language buttons stores its index in Lingua, logs a Flurry Settings event, hides
 * the other two buttons and loads the same scene. OnMouseUpAsButton tells the buttons apart by the
 * name of the object the script is attached to.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;


[Serializable]
public class SplashControl : MonoBehaviour
{
    /// <summary>
    /// Holds the single parameter sent with the analytics event; it is replaced on each tap.
    /// </summary>
    private string[] flurryParam;

    public SplashControl()
    {
        flurryParam = new string[1];
    }

    public void Awake()
    {
        // These are hidden first so nothing shows for returning players, who skip the picker in
        // Start.
        GameObject.Find("BtnCONENsplash").renderer.enabled = false;
        GameObject.Find("BtnCONPTsplash").renderer.enabled = false;
        GameObject.Find("BtnCONESsplash").renderer.enabled = false;
        GameObject.Find("LblPigmentssplash").renderer.enabled = false;
        GameObject.Find("CorLOGOsplash").renderer.enabled = false;
        GameObject.Find("LangFaixa").renderer.enabled = false;
    }

    public IEnumerator Start()
    {
        // Stretches the banner to the screen's aspect ratio; a 1920x1080 screen gives 1.78 × 116 ≈
        // 206.
        float xScale = ((Screen.width * 1.0f) / (Screen.height * 1.0f)) * 116;
        Vector3 lT = GameObject.Find("LangFaixa").transform.localScale;
        lT.x = xScale;
        GameObject.Find("LangFaixa").transform.localScale = lT;
        if (!PlayerPrefs.HasKey("Lingua"))
        {
            GameObject.Find("BtnCONENsplash").renderer.enabled = true;
            GameObject.Find("BtnCONPTsplash").renderer.enabled = true;
            GameObject.Find("BtnCONESsplash").renderer.enabled = true;
            GameObject.Find("LblPigmentssplash").renderer.enabled = true;
            GameObject.Find("CorLOGOsplash").renderer.enabled = true;
            GameObject.Find("LangFaixa").renderer.enabled = true;
        }
        else
        {
            yield return new WaitForSeconds(1.0f);
            Application.LoadLevel("Pigments");
        }
    }

    public void OnMouseUpAsButton()
    {
        if (this.gameObject.name == "BtnCONENsplash")
        {
            PlayerPrefs.SetInt("Lingua", 0);
            // Builds the single parameter "Language:English". The stored indices are 0 for
            // English, 1 for Portuguese and 2 for Spanish.
            flurryParam = new string[]{RuntimeServices.op_Addition("Language:", "English")};
            FlurryAnalytics.Instance().LogEvent("Settings", flurryParam, false);
            GameObject.Find("BtnCONPTsplash").renderer.enabled = false;
            GameObject.Find("BtnCONESsplash").renderer.enabled = false;
            Application.LoadLevel("Pigments");
        }
        if (this.gameObject.name == "BtnCONPTsplash")
        {
            PlayerPrefs.SetInt("Lingua", 1);
            flurryParam = new string[]{RuntimeServices.op_Addition("Language:", "Portuguese")};
            FlurryAnalytics.Instance().LogEvent("Settings", flurryParam, false);
            GameObject.Find("BtnCONENsplash").renderer.enabled = false;
            GameObject.Find("BtnCONESsplash").renderer.enabled = false;
            Application.LoadLevel("Pigments");
        }
        if (this.gameObject.name == "BtnCONESsplash")
        {
            PlayerPrefs.SetInt("Lingua", 2);
            flurryParam = new string[]{RuntimeServices.op_Addition("Language:", "Spanish")};
            FlurryAnalytics.Instance().LogEvent("Settings", flurryParam, false);
            GameObject.Find("BtnCONENsplash").renderer.enabled = false;
            GameObject.Find("BtnCONPTsplash").renderer.enabled = false;
            Application.LoadLevel("Pigments");
        }
    }

    public void Update()
    {
    }
}
