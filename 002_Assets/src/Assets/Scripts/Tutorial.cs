/*
 * Runs a first-launch walkthrough as a chain of coroutine stages that fade named scene objects in
 * and out through their material alpha, plus a separate color-swap demonstration. Awake reads a
 * saved stage counter and Start either begins stage 00 or hides every tutorial label for returning
 * players. Each stage ends by starting a hand-pointer Animator and writing the next stage number
 * into primeiroJogo. None of the later stages is started from within this class, so they must be
 * started one after another from outside. Only stage 04 saves progress, so leaving partway through
 * means stage 00 runs again on the next launch.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Tutorial : MonoBehaviour
{
    /// <summary>
    /// Set to 1 while IniciaTutorial runs and back to 0 only when it reaches its end; nothing in
    /// this class reads it.
    /// </summary>
    public int tutorial;
    /// <summary>
    /// Stage counter from 0 (nothing shown yet) to 5 (finished); values 1 to 4 live only in memory
    /// and are never saved.
    /// </summary>
    public int primeiroJogo;

    public virtual void Awake()
    {
        // GetInt returns 0 for a missing key, so a fresh install starts the tutorial; the key
        // string must stay identical to the one written in PrimeiroJogo04.
        primeiroJogo = PlayerPrefs.GetInt("Primeirojogo");
    }

    public virtual void Start()
    {
        // Any nonzero saved value skips the tutorial, not just the 5 that stage 04 writes.
        if (primeiroJogo == 0)
        {
            StartCoroutine(PrimeiroJogo00());
        }
        else
        {
            // Disabling the renderer hides each label regardless of its material alpha, so no fade
            // is needed for returning players.
            GameObject.Find("LblTUT01").renderer.enabled = false;
            GameObject.Find("LblTUT02").renderer.enabled = false;
            GameObject.Find("LblTUT03").renderer.enabled = false;
            GameObject.Find("LblTUT04").renderer.enabled = false;
            GameObject.Find("LblTUT05").renderer.enabled = false;
            GameObject.Find("LblTUT06").renderer.enabled = false;
            GameObject.Find("LblTUT07").renderer.enabled = false;
            GameObject.Find("LblTUT08").renderer.enabled = false;
            GameObject.Find("LblTUT09").renderer.enabled = false;
            GameObject.Find("LblTUT10").renderer.enabled = false;
            GameObject.Find("LblTUT11").renderer.enabled = false;
            // Leaves Null Config's collider off, the same state PrimeiroJogo04 sets when the
            // walkthrough finishes.
            GameObject.Find("Null Config").collider.enabled = false;
        }
    }

    public virtual void Update()
    {
    }

    /// <summary>
    /// GameObject.Find returns null when no active object has the name, so a renamed or inactive
    /// object makes this throw. Color is a struct, so it has to be copied, changed and assigned
    /// back. Reading renderer.material gives the renderer its own material instance, so other
    /// objects sharing the material are unaffected.
    /// </summary>
    private void SetAlpha(string objectName, float alpha)
    {
        var color = GameObject.Find(objectName).renderer.material.color;
        color.a = alpha;
        GameObject.Find(objectName).renderer.material.color = color;
    }

    public virtual IEnumerator PrimeiroJogo00()
    {
        // Every label starts fully transparent so that each later loop fades it in from zero.
        SetAlpha("LblGreetings", 0);
        SetAlpha("LblSwipeToPlay", 0);
        SetAlpha("LblSwipeMultiplayer", 0);
        SetAlpha("LblSwipeZenMode", 0);
        SetAlpha("LblZoomOut", 0);
        SetAlpha("LblNavigate", 0);
        SetAlpha("LblTUT01", 0);
        SetAlpha("LblTUT02", 0);
        SetAlpha("LblPigments", 0);
        SetAlpha("LblTUT03", 0);
        SetAlpha("LblTUT04", 0);
        SetAlpha("LblTUT05", 0);
        SetAlpha("LblTUT06", 0);
        SetAlpha("LblTUT07", 0);
        SetAlpha("LblTUT08", 0);
        SetAlpha("LblTUT09", 0);
        SetAlpha("LblTUT10", 0);
        SetAlpha("LblTUT11", 0);
        SetAlpha("CorLOGO02", 0);
        // Waits 1.5 seconds before the first label appears.
        yield return new WaitForSeconds(1.5f);
        float i = 0;
        // Alpha rises by 0.018 per frame and is written before the step, so the values run 0,
        // 0.018, … 0.99. That is 56 frames, and the label never receives exactly 1.
        while (i < 1)
        {
            SetAlpha("LblTUT01", i);
            yield return null;
            i += 0.018f;
        }
        i = 0;
        while (i < 1)
        {
            SetAlpha("LblTUT02", i);
            yield return null;
            i += 0.018f;
        }
        // The logo is shown at a fixed 0.7 alpha, not faded, just before MudaCor is called on it.
        SetAlpha("CorLOGO02", 0.7f);
        (GameObject.Find("CorLOGO02").GetComponent(typeof(CorConfig)) as CorConfig).MudaCor();
        i = 0;
        while (i < 1)
        {
            SetAlpha("LblPigments", i);
            yield return null;
            i += 0.018f;
        }
        yield return new WaitForSeconds(1);
        i = 0;
        while (i < 1)
        {
            SetAlpha("LblTUT03", i);
            yield return null;
            i += 0.018f;
        }
        i = 0;
        while (i < 1)
        {
            SetAlpha("LblTUT04", i);
            yield return null;
            i += 0.018f;
        }
        i = 0;
        while (i < 1)
        {
            SetAlpha("LblTUT05", i);
            yield return null;
            i += 0.018f;
        }
        (GameObject.Find("HandPointMenu").GetComponent(typeof(Animator)) as Animator).SetBool("swipeMenu", true);
        // Only the in-memory marker advances, so a restart at this point replays stage 00.
        primeiroJogo = 1;
    }

    public virtual IEnumerator PrimeiroJogo01()
    {
        (GameObject.Find("HandPointMenu").GetComponent(typeof(Animator)) as Animator).SetBool("swipeMenu", false);
        // Both groups fade with the same j. The second group is offset by 0.15, so when the loop
        // ends at j ≈ 0.01 those objects are left at about 0.16 alpha instead of zero.
        var j = 1f;
        while (j > 0)
        {
            SetAlpha("LblTapToChange", j);
            SetAlpha("BtnCONColorset", j);
            SetAlpha("CorCON00", j);
            SetAlpha("CorCON01", j);
            SetAlpha("CorCON02", j);
            SetAlpha("LblPlayerName", j + 0.15f);
            SetAlpha("BtnCONNome", j + 0.15f);
            SetAlpha("LblGuestName", j + 0.15f);
            SetAlpha("BtnCONConvidado", j + 0.15f);
            SetAlpha("BtnWhosPlaying", j + 0.15f);
            SetAlpha("BtnCONWiggle", j + 0.15f);
            SetAlpha("BtnCONSmudge", j + 0.15f);
            SetAlpha("BtnCONMusic", j + 0.15f);
            SetAlpha("BtnCONSound", j + 0.15f);
            SetAlpha("BtnCONReset", j + 0.15f);
            SetAlpha("BtnCONEN", j + 0.15f);
            SetAlpha("BtnCONPT", j + 0.15f);
            SetAlpha("BtnCONES", j + 0.15f);
            yield return null;
            j -= 0.018f;
        }
        // The color-set button is transparent now, so its collider is turned off as well;
        // PrimeiroJogo03 turns it back on.
        GameObject.Find("BtnCONColorset").collider.enabled = false;
        yield return new WaitForSeconds(0.5f);
        j = 0;
        while (j < 1)
        {
            SetAlpha("LblTUT06", j);
            yield return null;
            j += 0.018f;
        }
        j = 0;
        while (j < 1)
        {
            SetAlpha("LblTUT07", j);
            yield return null;
            j += 0.018f;
        }
        (GameObject.Find("HandPointConfig").GetComponent(typeof(Animator)) as Animator).SetBool("swipeConfig", true);
        primeiroJogo = 2;
    }

    public virtual IEnumerator PrimeiroJogo02()
    {
        (GameObject.Find("HandPointConfig").GetComponent(typeof(Animator)) as Animator).SetBool("swipeConfig", false);
        // LblTutorial07–09 are hidden and 08's collider disabled for the rest of the walkthrough;
        // PrimeiroJogo04 restores all four.
        SetAlpha("LblTutorial07", 0);
        SetAlpha("LblTutorial08", 0);
        SetAlpha("LblTutorial09", 0);
        GameObject.Find("LblTutorial08").collider.enabled = false;
        // A 12-second pause comes before LblTUT08 starts fading in.
        yield return new WaitForSeconds(12);
        float i = 0;
        while (i < 1)
        {
            SetAlpha("LblTUT08", i);
            yield return null;
            i += 0.018f;
        }
        i = 0;
        while (i < 1)
        {
            SetAlpha("LblTUT09", i);
            yield return null;
            i += 0.018f;
        }
        (GameObject.Find("HandPointHTP").GetComponent(typeof(Animator)) as Animator).SetBool("swipeHTP", true);
        primeiroJogo = 3;
    }

    public virtual IEnumerator PrimeiroJogo03()
    {
        (GameObject.Find("HandPointHTP").GetComponent(typeof(Animator)) as Animator).SetBool("swipeHTP", false);
        // Restores the controls dimmed in PrimeiroJogo01 to full alpha. The three color swatches
        // go back to 0.7, the value they are given elsewhere in this class.
        SetAlpha("LblTapToChange", 1);
        GameObject.Find("BtnCONColorset").collider.enabled = true;
        SetAlpha("BtnCONColorset", 1);
        SetAlpha("CorCON00", 0.7f);
        SetAlpha("CorCON01", 0.7f);
        SetAlpha("CorCON02", 0.7f);
        SetAlpha("LblPlayerName", 1);
        SetAlpha("BtnCONNome", 1);
        SetAlpha("LblGuestName", 1);
        SetAlpha("BtnCONConvidado", 1);
        SetAlpha("BtnWhosPlaying", 1);
        SetAlpha("BtnCONWiggle", 1);
        SetAlpha("BtnCONSmudge", 1);
        SetAlpha("BtnCONMusic", 1);
        SetAlpha("BtnCONSound", 1);
        SetAlpha("BtnCONReset", 1);
        SetAlpha("BtnCONEN", 1);
        SetAlpha("BtnCONPT", 1);
        SetAlpha("BtnCONES", 1);
        SetAlpha("LblCreditTitle", 0);
        SetAlpha("LblCreditNames", 0);
        // TUT01–07 are switched off through their renderers rather than faded, so their alpha
        // stays wherever it was.
        GameObject.Find("LblTUT01").renderer.enabled = false;
        GameObject.Find("LblTUT02").renderer.enabled = false;
        GameObject.Find("LblTUT03").renderer.enabled = false;
        GameObject.Find("LblTUT04").renderer.enabled = false;
        GameObject.Find("LblTUT05").renderer.enabled = false;
        GameObject.Find("LblTUT06").renderer.enabled = false;
        GameObject.Find("LblTUT07").renderer.enabled = false;
        SetAlpha("CorLOGO02", 0);
        SetAlpha("LblPigments", 0);
        yield return new WaitForSeconds(0.5f);
        float i = 0;
        while (i < 1)
        {
            SetAlpha("LblTUT10", i);
            yield return null;
            i += 0.018f;
        }
        i = 0;
        while (i < 1)
        {
            SetAlpha("LblTUT11", i);
            yield return null;
            i += 0.018f;
        }
        (GameObject.Find("HandPointZoomOut").GetComponent(typeof(Animator)) as Animator).SetBool("swipeZoomOut", true);
        primeiroJogo = 4;
    }

    public virtual IEnumerator PrimeiroJogo04()
    {
        // The pointer's renderer is disabled as well as its animation flag cleared, so it
        // disappears even in mid-animation.
        GameObject.Find("HandPointZoomOut").renderer.enabled = false;
        (GameObject.Find("HandPointZoomOut").GetComponent(typeof(Animator)) as Animator).SetBool("swipeZoomOut", false);
        var j = 1f;
        // A step of 0.1 makes this fade-out about ten frames long. Any alpha left over is hidden
        // by the renderer disables that follow.
        while (j > 0)
        {
            SetAlpha("LblTUT10", j);
            SetAlpha("LblTUT11", j);
            yield return null;
            j -= 0.1f;
        }
        GameObject.Find("LblTUT08").renderer.enabled = false;
        GameObject.Find("LblTUT09").renderer.enabled = false;
        GameObject.Find("LblTUT10").renderer.enabled = false;
        GameObject.Find("LblTUT11").renderer.enabled = false;
        SetAlpha("LblTutorial07", 1);
        SetAlpha("LblTutorial08", 1);
        SetAlpha("LblTutorial09", 1);
        GameObject.Find("LblTutorial08").collider.enabled = true;
        // This matches what Start does for returning players, so the menu is in the same state
        // whether or not the tutorial just ran.
        GameObject.Find("Null Config").collider.enabled = false;
        SetAlpha("LblCreditTitle", 1);
        SetAlpha("LblCreditNames", 1);
        j = 0;
        // A step of 0.01 makes this fade twice as slow as the others: about 100 frames from 0 to
        // 0.99.
        while (j < 1)
        {
            SetAlpha("LblSwipeToPlay", j);
            yield return null;
            j += 0.01f;
        }
        SetAlpha("CorLOGO02", 0.7f);
        (GameObject.Find("CorLOGO02").GetComponent(typeof(CorConfig)) as CorConfig).MudaCor();
        j = 0;
        while (j < 1)
        {
            SetAlpha("LblGreetings", j);
            SetAlpha("LblSwipeMultiplayer", j);
            SetAlpha("LblSwipeZenMode", j);
            SetAlpha("LblPigments", j);
            SetAlpha("LblZoomOut", j);
            SetAlpha("LblNavigate", j);
            yield return null;
            j += 0.01f;
        }
        (GameObject.Find("HandPointPlay").GetComponent(typeof(Animator)) as Animator).SetBool("swipePlay", true);
        primeiroJogo = 5;
        // The only place progress is saved. Save writes it to storage immediately, so a crash
        // after this line still counts the tutorial as done.
        PlayerPrefs.SetInt("Primeirojogo", 5);
        PlayerPrefs.Save();
        (GameObject.Find("HandPointPlay").GetComponent(typeof(Animator)) as Animator).SetBool("swipePlay", true);
        // The play pointer animates for 8 seconds and is then stopped.
        yield return new WaitForSeconds(8);
        (GameObject.Find("HandPointPlay").GetComponent(typeof(Animator)) as Animator).SetBool("swipePlay", false);
    }

    public virtual IEnumerator IniciaTutorial()
    {
        // Marks the demonstration as running. If the coroutine is stopped early, tutorial stays at
        // 1.
        tutorial = 1;
        (GameObject.Find("HandPointTut").GetComponent(typeof(Animator)) as Animator).SetBool("animaMao", true);
        float i;
        // At stage 2 the three items are forced to 0 on each of 40 frames, which hides them at
        // once. Otherwise they fade 1, 0.975, … 0.025 over the same 40 frames.
        if (primeiroJogo == 2)
        {
            i = 1f;
            while (i > 0)
            {
                SetAlpha("LblTutorial02", 0);
                SetAlpha("LblTutorial03", 0);
                SetAlpha("BtnTutorial04", 0);
                yield return null;
                i -= 0.025f;
            }
        }
        else
        {
            i = 1f;
            while (i > 0)
            {
                SetAlpha("LblTutorial02", i);
                SetAlpha("LblTutorial03", i);
                SetAlpha("BtnTutorial04", i);
                yield return null;
                i -= 0.025f;
            }
        }
        // Pauses 2 seconds so the fade-out settles before the color changes start.
        yield return new WaitForSeconds(2);
        // MudaPra00/MudaPra01 run as coroutines owned by this component, so they stop if this
        // object is disabled. The MudaPra02 calls run immediately instead. Each pair is separated
        // by a one-second wait.
        StartCoroutine((GameObject.Find("CorTUT01").GetComponent(typeof(TutorialCor)) as TutorialCor).MudaPra00());
        (GameObject.Find("CorTUT04").GetComponent(typeof(TutorialCor)) as TutorialCor).MudaPra02();
        yield return new WaitForSeconds(1);
        StartCoroutine((GameObject.Find("CorTUT02").GetComponent(typeof(TutorialCor)) as TutorialCor).MudaPra00());
        (GameObject.Find("CorTUT05").GetComponent(typeof(TutorialCor)) as TutorialCor).MudaPra02();
        yield return new WaitForSeconds(1);
        StartCoroutine((GameObject.Find("CorTUT03").GetComponent(typeof(TutorialCor)) as TutorialCor).MudaPra01());
        (GameObject.Find("CorTUT02").GetComponent(typeof(TutorialCor)) as TutorialCor).MudaPra02();
        yield return new WaitForSeconds(1);
        StartCoroutine((GameObject.Find("CorTUT06").GetComponent(typeof(TutorialCor)) as TutorialCor).MudaPra00());
        (GameObject.Find("CorTUT03").GetComponent(typeof(TutorialCor)) as TutorialCor).MudaPra02();
        yield return new WaitForSeconds(1);
        // LblTutorial02 fades in at 0.025 per frame, 40 frames, after the four color swaps.
        i = 0;
        while (i < 1)
        {
            SetAlpha("LblTutorial02", i);
            yield return null;
            i += 0.025f;
        }
        yield return new WaitForSeconds(1);
        // AnimaInv starts on four objects, each 0.2 seconds after the previous one, so the effect
        // ripples across them.
        StartCoroutine((GameObject.Find("CorTUT04").GetComponent(typeof(TutorialCor)) as TutorialCor).AnimaInv());
        yield return new WaitForSeconds(0.2f);
        StartCoroutine((GameObject.Find("CorTUT05").GetComponent(typeof(TutorialCor)) as TutorialCor).AnimaInv());
        yield return new WaitForSeconds(0.2f);
        StartCoroutine((GameObject.Find("CorTUT02").GetComponent(typeof(TutorialCor)) as TutorialCor).AnimaInv());
        yield return new WaitForSeconds(0.2f);
        StartCoroutine((GameObject.Find("CorTUT03").GetComponent(typeof(TutorialCor)) as TutorialCor).AnimaInv());
        yield return new WaitForSeconds(0.2f);
        (GameObject.Find("CorTUT04").GetComponent(typeof(TutorialCor)) as TutorialCor).Restaura01();
        (GameObject.Find("CorTUT05").GetComponent(typeof(TutorialCor)) as TutorialCor).Restaura00();
        (GameObject.Find("CorTUT02").GetComponent(typeof(TutorialCor)) as TutorialCor).Restaura01();
        (GameObject.Find("CorTUT03").GetComponent(typeof(TutorialCor)) as TutorialCor).Restaura01();
        // The Restaura calls above run before this fade, so the colors are reset by the time
        // LblTutorial03 appears.
        i = 0;
        while (i < 1)
        {
            SetAlpha("LblTutorial03", i);
            yield return null;
            i += 0.025f;
        }
        (GameObject.Find("HandPointTut").GetComponent(typeof(Animator)) as Animator).SetBool("animaMao", false);
        yield return new WaitForSeconds(1);
        i = 0;
        while (i < 1)
        {
            SetAlpha("BtnTutorial04", i);
            yield return null;
            i += 0.025f;
        }
        // Cleared only after BtnTutorial04 has finished fading, so tutorial reads 1 for the whole
        // visible sequence.
        tutorial = 0;
    }

    public virtual void Main()
    {
    }
}
