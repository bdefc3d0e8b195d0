/*
 * Rescales pause and game-over interface objects at start-up to fit the screen's width-to-height
 * ratio. The object's name picks the case: the background is stretched horizontally, the pause
 * pivot is narrowed horizontally, and any other object is scaled on all axes with its height
 * position moved.
 */
using System;
using UnityEngine;

/// <summary>
/// Adapta automaticamente game over e pause em função da aspecto da tela.
/// </summary>
[Serializable]
public class AdaptaAspecto : MonoBehaviour
{
    private float  largTela;
    private float  altTela;
	public AdaptaAspecto()
	{
        // Screen size is read when the component is constructed, so Start uses that size.
        largTela = Screen.width;
        altTela  = Screen.height;
	}

    public virtual void  Awake()
    {}

	// Use this for initialization
    public virtual void  Start()
    {
        if (this.gameObject.name != "FundoPauseOver" && this.gameObject.name != "Pivot Pause")
        {
            // At 16:9 the ratio is about 1.78, so the scale is about 0.39.
            this.transform.localScale = Vector3.one * 0.7f / (largTela / altTela);
            // At 16:9 the y position is multiplied by about 0.43.
            float                  newY = (0.62f / (largTela / altTela) + 0.08f) * this.transform.localPosition.y;
            Vector3                temp = this.transform.localPosition;
            temp.y                                   = newY;
            this.transform.localPosition             = temp;
        }
        if (this.gameObject.name == "FundoPauseOver")
        {
            // At 16:9 the x scale is multiplied by about 2.54.
            float                  newX = this.transform.localScale.x * (largTela / altTela) / 0.7f;
            Vector3                temp = this.transform.localScale;
            temp.x                                   = newX;
            this.transform.localScale                = temp;
        }
        if (this.gameObject.name == "Pivot Pause")
        {
            // At 16:9 the x scale is multiplied by about 0.39.
            float                  newX = this.transform.localScale.x / (largTela / altTela) * 0.7f;
            Vector3                temp = this.transform.localScale;
            temp.x                                   = newX;
            this.transform.localScale                = temp;
        }
    }
    
    // Update is called once per frame
    public virtual void  Update()
    {
        
    }

	public virtual void Main()
	{}
}
