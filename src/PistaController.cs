/*
 * Each frame it reads the Naninovel custom variables "libroBorges" and "bk_BookPage", adds frame
 * time to a timer and checks for fast reading. When page 6 or later is reached within 10 seconds
 * of enabling, it sets "lecturaRapida" to "true" once, with control as the guard. If borges is
 * set, it then waits one second, shows the pista sprite and tweens it to pistaTo with DOTween.
 * OnEnable and OnDisable reset the timer, the guard and the sprite, so each enable opens a new
 * window.
 */
using System.Collections;
using System.Collections.Generic;
using Naninovel;
using UnityEngine;
using DG.Tweening;
using Naninovel;

public class PistaController : MonoBehaviour
{

    
    string currentLibro;
    public int currentPageInt;
    string currentPageString;
    public bool borges;

    public float time;

    public SpriteRenderer spr;
    public Sprite pista;
    public bool control;
    public  Transform pistaTo;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        CheckCurrentLibro();
        CheckCurrentPage();
        UpdateTime();
        CheckLecturaRapida();
    }


    void CheckLecturaRapida()
    {

        
        if(time < 10f)
        {
            
            // Example: page 6 read at time 8.2 triggers; at 10.0 or later nothing happens until
            // the object is re-enabled.
            if(currentPageInt >=6 && control == false)
            {
                var customVariableManager = Engine.GetService<ICustomVariableManager>();
                if (customVariableManager == null) return;
                customVariableManager.SetVariableValue("lecturaRapida", "true");
                control = true;
                if (borges)
                {
                    StartCoroutine(PistaMueve());
                }

            }
           
        }
    }

    void UpdateTime()
    {
        time += Time.deltaTime;
    }

    private void OnEnable()
    {
        time = 0;
        control = false;
        spr.sprite = null;
    }
    private void OnDisable()
    {
        time = 0;
        control = false;

        spr.sprite = null;
    }

    void CheckCurrentLibro()
    {

        var customVariableManager = Engine.GetService<ICustomVariableManager>();
        if (customVariableManager == null) return;
        currentLibro = customVariableManager.GetVariableValue("libroBorges");
        // Only these two spellings count as false; any other value, such as "FALSE", sets borges
        // true.
        if(currentLibro == "false" || currentLibro == "False")
        {
            borges = false;
        }
        else
        {
            borges = true;
        }
        
    }

    void CheckCurrentPage()
    {

        var customVariableManager = Engine.GetService<ICustomVariableManager>();
        if (customVariableManager == null) return;
        currentPageString = customVariableManager.GetVariableValue("bk_BookPage");
        // If the text does not parse, TryParse writes 0, which stays below the page-6 threshold.
        int.TryParse(currentPageString, out currentPageInt);
      
    }

    IEnumerator PistaMueve()
    {
        yield return new WaitForSeconds(1f);
        spr.sprite = pista;
        // The sprite's GameObject moves in world space to pistaTo over 0.3 seconds.
        spr.gameObject.transform.DOMove(pistaTo.position, 0.3f);
    }

}
