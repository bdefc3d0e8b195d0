/*
 * Draws a stretchable stroke while the left mouse button is held. Each frame it aims the object
 * from its own screen position toward the pointer, moves it to the point stored on the Main
 * object's ClicaNaTela component, and sets its length from the distance to whatever collider the
 * pointer ray hits. Drawing only happens while ClicaNaTela.ativaMudanca and Principal.temTempo are
 * both true, and releasing the button collapses the stroke to zero length.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class RiscoScript : MonoBehaviour
{
    public Camera cam;
    public GameObject main;
    public RaycastHit hit;
    public GameObject riscoFica;
    public GameObject risco;
    public float zRotation = 0;
    public float d = 0;
    public float alpha;
    public bool clicou;
    public float x0;
    public float y0;
    public float tempo;
    public List<GameObject> riscosMenu;

    public void Awake()
    {
        riscosMenu = new List<GameObject>();
    }

    public void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            tempo = Time.time;
            clicou = true;
        }

        if (Input.GetMouseButton(0) &&
            ((ClicaNaTela)this.main.GetComponent(typeof(ClicaNaTela))).ativaMudanca &&
            ((Principal)this.main.GetComponent(typeof(Principal))).temTempo &&
            Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
        {
            float yd = Input.mousePosition.y - cam.WorldToScreenPoint(this.transform.position).y;
            float xd = Input.mousePosition.x - cam.WorldToScreenPoint(this.transform.position).x;

            zRotation = Mathf.Rad2Deg * Mathf.Atan2(yd, xd);

            this.transform.eulerAngles = new Vector3(0, 0, zRotation - 180);
            this.transform.position = new Vector3(((ClicaNaTela)this.main.GetComponent(typeof(ClicaNaTela))).objClcX, ((ClicaNaTela)this.main.GetComponent(typeof(ClicaNaTela))).objClcY, 0.5f);

            d = Vector3.Distance(this.transform.position, hit.point);
            Vector3 escala = this.transform.localScale;
            // The stroke's length is a third of the world distance, so a hit 6 units away gives an
            // x scale of 2.
            escala.x = d / 3;
            this.transform.localScale = escala;
        }

        if (Input.GetMouseButtonUp(0))
        {
            Vector3 escala = this.transform.localScale;
            escala.x = 0;
            this.transform.localScale = escala;
        }
    }
}
