/*
 * Keeps a ten-entry high-score table in PlayerPrefs under the keys ScorePT0–ScorePT9 and
 * ScoreNM0–ScoreNM9, and mirrors it into TextMesh objects named Score0–Score9. Start loads the
 * table, ArrumaScores inserts a new result, rewrites every label and saves, and AjustaPosicoes
 * moves the labels into one of two layouts. scoresPT and scoresNM must keep their entries in
 * matching order. After each load or insert, ValidateScore writes a derived number to LblValidate.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class Scores : MonoBehaviour
{
    public GameObject[] scoreText;
    public string nome;
    public string convidado;
    public bool guest;
    public int[] scoresPT;
    public string[] scoresNM;
    public Localizacao local;
    public int ling;
    public Font danielFont;
    public Font danielbdFont;
    public Material danielFontM;
    public Material danielbdFontM;

    public void Awake()
    {
        this.local = (Localizacao)GameObject.Find("Main").GetComponent(typeof(Localizacao));
    }

    public void Start()
    {
        ling = ((Localizacao)GameObject.Find("Main").GetComponent(typeof(Localizacao))).ling;
        this.scoreText = GameObject.FindGameObjectsWithTag("Score");
        for (int i = 0; i < 10; i++)
        {
            scoresPT[i] = PlayerPrefs.GetInt(RuntimeServices.op_Addition("ScorePT", i.ToString("0")));
            scoresNM[i] = PlayerPrefs.GetString(RuntimeServices.op_Addition("ScoreNM", i.ToString("0")));
            if (scoresNM[i] == string.Empty)
            {
                scoresNM[i] = local.jogPrin[ling];
            }
            ((TextMesh)GameObject.Find(RuntimeServices.op_Addition("Score", i)).GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition(
                RuntimeServices.op_Addition(
                RuntimeServices.op_Addition(scoresNM[i], " "),
                scoresPT[i].ToString()),
                string.Empty);
        }
        ValidateScore();
    }

    public void Update()
    {
    }

    public void ValidateScore()
    {
        // Writes an alternating sum of the ten scores, with the sign pattern chosen by whether the
        // last entry is even: even gives s0-s1+s2-…-s9, and odd gives s0+s1-s2+…+s9.
        if ((scoresPT[9] % 2) == 0)
        {
            ((TextMesh)GameObject.Find("LblValidate").GetComponent(typeof(TextMesh))).text = (scoresPT[0] - scoresPT[1] + scoresPT[2] - scoresPT[3] + scoresPT[4] - scoresPT[5] + scoresPT[6] - scoresPT[7] + scoresPT[8] - scoresPT[9]).ToString();
        }
        else
        {
            ((TextMesh)GameObject.Find("LblValidate").GetComponent(typeof(TextMesh))).text = (scoresPT[0] + scoresPT[1] - scoresPT[2] + scoresPT[3] - scoresPT[4] + scoresPT[5] - scoresPT[6] + scoresPT[7] - scoresPT[8] + scoresPT[9]).ToString();
        }
    }

    public void ArrumaScores(int score)
    {
        string nome2;
        if (!guest)
        {
            nome2 = nome;
        }
        else
        {
            nome2 = convidado;
        }

        int j = 0;
        // Walks upward from the bottom slot, swapping the new score past each smaller entry, so j
        // ends as the number of places it climbed. Ties do not move it because the test is strict.
        // For example, with scores 100, 90, …, 10 and a new score of 55, slots 9 to 5 are passed,
        // j becomes 5, and 55 lands in slot 5.
        for (int i = 9; i > -1; i--)
        {
            if (score > scoresPT[i])
            {
                scoresPT[i + 1] = scoresPT[i];
                scoresPT[i] = score;
                scoresNM[i + 1] = scoresNM[i];
                scoresNM[i] = nome2;
                j++;
            }
        }

        ValidateScore();

        GameObject.Find("LblTapToFacebook").renderer.enabled = false;
        ((MenuItens)GameObject.Find("LblTapToFacebook").GetComponent(typeof(MenuItens))).compartScore = false;

        // Sets the default layout for when the score did not enter the table; the branch below
        // switches to the lower layout only if a row gets highlighted.
        AjustaPosicoes(true, false);

        for (int w = 0; w < 10; w++)
        {
            // 10-j is the slot the new score landed in (5 in the example above). With j=0 it is
            // 10, which matches no row, so nothing turns bold and the share label stays hidden.
            if (w == Mathf.Abs(10 - j))
            {
                GameObject.Find(RuntimeServices.op_Addition("Score", w)).renderer.material = danielbdFontM;
                ((TextMesh)GameObject.Find(RuntimeServices.op_Addition("Score", w)).GetComponent(typeof(TextMesh))).font = danielbdFont;
                GameObject.Find("LblTapToFacebook").renderer.enabled = true;
                ((MenuItens)GameObject.Find("LblTapToFacebook").GetComponent(typeof(MenuItens))).compartScore = true;
                AjustaPosicoes(false, false);
            }
            else
            {
                GameObject.Find(RuntimeServices.op_Addition("Score", w)).renderer.material = danielFontM;
                ((TextMesh)GameObject.Find(RuntimeServices.op_Addition("Score", w)).GetComponent(typeof(TextMesh))).font = danielFont;
            }

            ((TextMesh)GameObject.Find(RuntimeServices.op_Addition("Score", w)).GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition(
                RuntimeServices.op_Addition(
                RuntimeServices.op_Addition(scoresNM[w], " "),
                scoresPT[w].ToString()),
                string.Empty);
            PlayerPrefs.SetInt(RuntimeServices.op_Addition("ScorePT", w.ToString("0")), scoresPT[w]);
            PlayerPrefs.SetString(RuntimeServices.op_Addition("ScoreNM", w.ToString("0")), scoresNM[w]);
        }
        PlayerPrefs.Save();
    }

    public void AjustaPosicoes(bool scoreHi, bool textHi)
    {
        if (scoreHi)
        {
            for (int w = 0; w < 10; w++)
            {
                Vector3 l = GameObject.Find(RuntimeServices.op_Addition("Score", w)).transform.localPosition;
                // Rows are 9 units apart: 40, 31, … down to -41 in this layout, or 32 down to -49
                // in the other.
                l.y = 40 - 9 * w;
                GameObject.Find(RuntimeServices.op_Addition("Score", w)).transform.localPosition = l;
            }
        }
        else
        {
            for (int w = 0; w < 10; w++)
            {
                Vector3 l = GameObject.Find(RuntimeServices.op_Addition("Score", w)).transform.localPosition;
                l.y = 32 - 9 * w;
                GameObject.Find(RuntimeServices.op_Addition("Score", w)).transform.localPosition = l;
            }
        }

        if (textHi)
        {
            Vector3 l = GameObject.Find("LblSwipeUpToPlay").transform.localPosition;
            l.y = -52;
            GameObject.Find("LblSwipeUpToPlay").transform.localPosition = l;
        }
        else
        {
            Vector3 l = GameObject.Find("LblSwipeUpToPlay").transform.localPosition;
            l.y = -66;
            GameObject.Find("LblSwipeUpToPlay").transform.localPosition = l;
        }
    }
}
