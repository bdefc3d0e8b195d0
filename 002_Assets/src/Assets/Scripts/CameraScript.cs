using System;
using UnityEngine;

/// <summary>
/// Controla efeitos e movimentação da câmera.
/// </summary>
[Serializable]
public class CameraScript : MonoBehaviour
{
    //DEFINE POSIÇÃO DA CÂMERA
    private float mX;
    private float mY;
    private float mZ;
    private float rX;
    private float rY;
    private float rZ;
    public float scale;

    public CameraScript() => this.scale = 20;

    //EFEITO DE TREMOR DA CÂMERA
    public virtual void Update()
    {
        // PerlinNoise gives roughly 0 to 1, so offsets span about ±scale/2 and angles ±scale/4;
        // each axis samples a different row.
        mX = Mathf.PerlinNoise(Time.time / 2, 0) * scale - scale / 2;
        mY = Mathf.PerlinNoise(Time.time / 2, 10) * scale - scale / 2;
        mZ = Mathf.PerlinNoise(Time.time / 2, 20) * scale - scale / 2;
        rX = Mathf.PerlinNoise(Time.time / 2, 30) * scale / 2 - scale / 4;
        rY = Mathf.PerlinNoise(Time.time / 2, 40) * scale / 2 - scale / 4;
        rZ = Mathf.PerlinNoise(Time.time / 2, 50) * scale / 2 - scale / 4;
        // Position is set absolutely every frame, overwriting any other movement.
        transform.position = new Vector3(mX, mY, mZ);
        transform.eulerAngles = new Vector3(rX, rY, rZ);
    }

    //EFEITO DE SACODOLA DA CÂMERA X SUAVIZAÇÃO DE SETA COM CURVA (CURVA S)
    public virtual System.Collections.IEnumerator Wiggle(float quant)
    {
        float           t = 0;
        while (t < 1f)
        {
            t += Time.deltaTime;
            // SmoothStep clamps t, so after about one second scale lands exactly on quant.
            scale = Mathf.SmoothStep(scale, quant, t);
            yield return null;
        }
    }
   
    public virtual void Main()
    {
    }
}
