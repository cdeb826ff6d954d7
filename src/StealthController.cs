using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using Naninovel;
using DG.Tweening;
using System;
using UnityEngine.InputSystem;

/// <summary>
/// Stealth minigame. Two watchers glance left or right at random, and a discard through window 1 or
/// 2 is judged by who is looking at that moment. If nothing is discarded within 10 seconds, the
/// round is lost.
/// </summary>
public class StealthController : MonoBehaviour
{
    // Boulder al cadete
    public GameObject BoulderBrazo;

    // Personajes de VN:
    public GameObject Gordo;
    // gordoCentro -> gordoIzquierda | gordoDerecha
    public GameObject Rudo;
    // rudoCentro -> rudoIzquierda | rudoDerecha
    public GameObject Descarte;

    // Retratos
    public GameObject GordoPortrait;
    public GameObject RudoPortrait;
    public GameObject MoniquePortrait;
    public GameObject SignoMoniqueSmall;

    // Barra de sospecha
    public GameObject BarraDeSospecha;

    // Descartacion
    public Transform initIzquierda;
    public Transform endIzquierda;
    public Transform initDerecha;
    public Transform endDerecha;

    /// <summary>
    /// Holds "" after a reset, or "ambos", "gordo", "rudo" or "ninguno" after a discard. SetLose
    /// turns the first three into stealthResult 5, 4 and 3.
    /// </summary>
    [HideInInspector] public string teVieron = "";

    // Mirada aleatoria
    public float r1;
    public float r2;

    // Sprites de los que miran, para cambiar
    public Sprite gordoCentro;
    public Sprite gordoIzquierda;
    public Sprite gordoDerecha;
    public Sprite rudoCentro;
    public Sprite rudoIzquierda;
    public Sprite rudoDerecha;
    public Sprite moniqueEnojada;
    public Sprite moniqueNormal;

    /// <summary>
    /// Set by SetWin and SetLose, and cleared only by ResetEverything. While it is true, the glance
    /// loops stop at their next check and Update skips the timeout.
    /// </summary>
    private bool control = false;
    /// <summary>
    /// Zero means no round is timing. Update treats any positive value as a running round.
    /// </summary>
    private float methodStartTime; // Time when the method is called
    private float elapsedTime; // Time elapsed since the method was called

    #region RESET_AND_CONTROLLERS

    void Start()
    {
        GordoPortrait.GetComponent<SpriteRenderer>().sprite = gordoCentro;
        RudoPortrait.GetComponent<SpriteRenderer>().sprite = rudoCentro;
    }

    void Update()
    {
        if (methodStartTime > 0 && !control) // Check if method has been called and elapsed time is not yet reached
        {
            elapsedTime = Time.time - methodStartTime;

            // The timeout is measured from StartTimer, which StartStealth calls.
            if (elapsedTime >= 10f) // Check if 10 seconds have elapsed
            {
                StartCoroutine(MoniqueDiscover());
                SetLose();

                // This is written after SetLose. With teVieron still "" SetLose writes no
                // stealthResult, so 1 marks a timeout.
                var customVariableManager = Engine.GetService<ICustomVariableManager>(); if (customVariableManager == null) return;
                customVariableManager.SetVariableValue("stealthResult", "1");
            }
        }
    }

    private void StartTimer()
    {
        methodStartTime = Time.time;
    }

    /// <summary>
    /// Disabling the component returns the scene to its starting state, so the next round begins
    /// from centred portraits with no timer.
    /// </summary>
    private void OnDisable()
    {
        ResetEverything();
    }
    /// <summary>
    /// Restores portraits, flags, timer and bar. StartStealth calls it before every round.
    /// </summary>
    private void ResetEverything()
    {
        // Apagar todo
        Descarte.SetActive(false);

        // Cambiar los retratos a los originales
        GordoPortrait.GetComponent<SpriteRenderer>().sprite = gordoCentro;
        RudoPortrait.GetComponent<SpriteRenderer>().sprite = rudoCentro;

        // Poner el flag de miraron a null y ocultar el SignoMonique
        teVieron = "";
        SignoMoniqueSmall.GetComponent<SpriteRenderer>().enabled = false;

        // Child 0 of each portrait is the sprite the Discover coroutines flash. They can leave it
        // on, so it is hidden here.
        GordoPortrait.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = false;
        MoniquePortrait.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = false;
        RudoPortrait.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = false;

        // Desbloquear CheckWhosLooking
        control = false;

        // Cambiar retrato monique
        MoniquePortrait.GetComponent<SpriteRenderer>().sprite = moniqueNormal;

        // Encender animator
        BarraDeSospecha.GetComponent<Animator>().enabled = true;

        // Setear timer
        methodStartTime = 0;

        // desactivar boulder
        BoulderBrazo.SetActive(false);
    }

    #endregion
    #region MAIN_ACTIONS

    /// <summary>
    /// Método principal.
    /// Se llama desde el script, le pasa un parámetro y hace una de tres cosas distintas.
    /// </summary>
    /// <param command="string"></param>
    public void StealthCommand(string command)
    {
        // Commands not listed here are ignored.
        switch (command)
        {
            case "startStealth":
                StartStealth();
                break;
            case "descartarIzquierda":
                DescartarIzquierda();
                break;
            case "descartarDerecha":
                DescartarDerecha();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Activa toda la lógica del minijuego.
    /// </summary>
    private void StartStealth()
    {
        // The reset has to come before the glance coroutines, because it clears control. With
        // control still true they would exit on their first check.
        ResetEverything();
        StartCoroutine(GordoMira());
        StartCoroutine(RudoMira());

        // The 10-second timeout starts counting here.
        StartTimer();
    }

    /// <summary>
    /// Activa la descarte por la izquierda.
    /// Checkea si te vieron.
    /// </summary>
    private void DescartarIzquierda()
    {
        // The check runs before anything moves, so the result reflects the portraits at the
        // instant of the discard. Window 1 is the left one.
        CheckWhosLooking(1);
        BoulderBrazo.SetActive(true);
        Descarte.transform.position = initIzquierda.position;
        Descarte.SetActive(true);
        // The arm shows for 0.5 s of the 0.8 s move.
        StartCoroutine(HideGo(BoulderBrazo, .5f));
        Descarte.transform.DOMove(endIzquierda.position, .8f);
    }

    /// <summary>
    /// Activa la descarte por la derecha.
    /// Checkea si te vieron.
    /// </summary>
    private void DescartarDerecha()
    {
        // Window 2, the right one. It shows no arm and moves in only 0.2 s.
        CheckWhosLooking(2);
        Descarte.transform.position = initDerecha.position;
        Descarte.SetActive(true);
        Descarte.transform.DOMove(endDerecha.position, .2f);
    }

    /// <summary>
    /// Activa la ganada.
    /// </summary>
    private void SetWin()
    {
        // A win sets stealthWin only and leaves stealthResult unwritten.
        var customVariableManager = Engine.GetService<ICustomVariableManager>(); if (customVariableManager == null) return;
        customVariableManager.SetVariableValue("stealthWin", "true");
        BarraDeSospecha.GetComponent<Animator>().enabled = false;
        control = true;
    }

    /// <summary>
    /// Activa la perdida.
    /// </summary>
    private void SetLose()
    {
        var customVariableManager = Engine.GetService<ICustomVariableManager>(); if (customVariableManager == null) return;
        customVariableManager.SetVariableValue("stealthLose", "true");
        BarraDeSospecha.GetComponent<Animator>().enabled = false;
        control = true;

        // stealthResult codes: 1 timeout, 2 left window with nobody looking, 3 rudo, 4 gordo, 5
        // both. A right discard with nobody looking is the only win.
        switch (teVieron)
        {
            case "ambos":
                customVariableManager.SetVariableValue("stealthResult", "5");
                break;
            case "gordo":
                customVariableManager.SetVariableValue("stealthResult", "4");
                break;
            case "rudo":
                customVariableManager.SetVariableValue("stealthResult", "3");
                break;
            default:
                break;
        }
    }

    #endregion
    #region SCRIPT_LOGIC

    /// <summary>
    /// Checkea si ocultar el go en .5f
    /// </summary>
    private IEnumerator HideGo(GameObject go, float f)
    {
        yield return new WaitForSeconds(f);
        BoulderBrazo.SetActive(false);
    }

    /// <summary>
    /// Corrutina infinita que se detiene si el control es true.
    /// Cambia el retrato de gordo a uno aleatorio.
    /// </summary>
    private IEnumerator GordoMira() // Corrutina Infinita!
    {
        // The loop restarts itself rather than looping. control is read only at the start of each
        // cycle, so a glance already under way still finishes and returns Gordo to centre.
        if (!control) // Deja de rotar si se tocó un objeto
        {
            float r = UnityEngine.Random.Range(r1, r2);
            yield return new WaitForSeconds(r);
            // The int overload excludes the upper bound, so cualMira is 1 or 2, each about half
            // the time.
            int cualMira = UnityEngine.Random.Range(1, 3);
            switch (cualMira)
            {
                case 1:
                    GordoPortrait.GetComponent<SpriteRenderer>().sprite = gordoIzquierda;
                    break;
                case 2:
                    GordoPortrait.GetComponent<SpriteRenderer>().sprite = gordoDerecha;
                    break;
            }
            // The glance is held slightly longer than the wait before it.
            yield return new WaitForSeconds(r + .2f);
            GordoPortrait.GetComponent<SpriteRenderer>().sprite = gordoCentro;
            StartCoroutine(GordoMira());
        }
    }

    /// <summary>
    /// Corrutina infinita que se detiene si el control es true.
    /// Cambia el retrato de rudo a uno aleatorio.
    /// </summary>
    private IEnumerator RudoMira()
    {
        if (!control) // Deja de rotar si se tocó un objeto
        {
            float r = UnityEngine.Random.Range(r1, r2);
            yield return new WaitForSeconds(r);
            int cualMira = UnityEngine.Random.Range(1, 3);
            switch (cualMira)
            {
                case 1:
                    RudoPortrait.GetComponent<SpriteRenderer>().sprite = rudoIzquierda;
                    break;
                case 2:
                    RudoPortrait.GetComponent<SpriteRenderer>().sprite = rudoDerecha;
                    break;
            }
            // This second check means that after a win or loss Rudo keeps his side-facing sprite
            // instead of returning to centre.
            if (!control) // Deja de rotar si se tocó un objeto
            {
                yield return new WaitForSeconds(r + .2f);
                RudoPortrait.GetComponent<SpriteRenderer>().sprite = rudoCentro;
                StartCoroutine(RudoMira());
            }
        }
    }

    /// <summary>
    /// Checkea si te vieron
    /// </summary>
    /// <param name="ventana nro 1 o 2"></param>
    private void CheckWhosLooking(int ventana)
    {
        // Only Gordo facing left or Rudo facing right counts as seeing. The portraits' current
        // sprites, compared by reference, are the only record of where each watcher looks.
        if (GordoPortrait.GetComponent<SpriteRenderer>().sprite == gordoIzquierda && RudoPortrait.GetComponent<SpriteRenderer>().sprite == rudoDerecha)
        {
            teVieron = "ambos";

            StartCoroutine(GordoDiscover());
            StartCoroutine(RudoDiscover());

            // The left window always brings Monique and a loss, even when neither watcher is
            // looking.
            if (ventana == 1)
            {
                StartCoroutine(MoniqueDiscover());
            }
            SetLose();
        }
        else if (GordoPortrait.GetComponent<SpriteRenderer>().sprite != gordoIzquierda && RudoPortrait.GetComponent<SpriteRenderer>().sprite == rudoDerecha)
        {
            teVieron = "rudo";

            StartCoroutine(RudoDiscover());

            if (ventana == 1)
            {
                StartCoroutine(MoniqueDiscover());
            }
            SetLose();
        }
        else if (GordoPortrait.GetComponent<SpriteRenderer>().sprite == gordoIzquierda && RudoPortrait.GetComponent<SpriteRenderer>().sprite != rudoDerecha)
        {
            teVieron = "gordo";

            StartCoroutine(GordoDiscover());

            if (ventana == 1)
            {
                StartCoroutine(MoniqueDiscover());
            }
            SetLose();
        }
        else
        {
            teVieron = "ninguno";

            if (ventana == 1)
            {
                StartCoroutine(MoniqueDiscover());
                SetLose();
                // This is written after SetLose, which writes nothing to stealthResult for
                // "ninguno".
                var customVariableManager = Engine.GetService<ICustomVariableManager>(); if (customVariableManager == null) return;
                customVariableManager.SetVariableValue("stealthResult", "2");
            }
            else
            {
                SetWin();
            }
        }
        Debug.Log("Resultado > " + teVieron);
    }


    /// <summary>
    /// Corrutina que hace que gordo parpadee.
    /// </summary>
    private IEnumerator GordoDiscover()
    {
        GordoPortrait.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
        yield return new WaitForSeconds(.20f);
        GordoPortrait.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = false;
        yield return new WaitForSeconds(.20f);
        GordoPortrait.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
        yield return new WaitForSeconds(.20f);
        // StopAllCoroutines ends every coroutine on this component, including the glance loops,
        // HideGo and the other flashes. Whichever Discover finishes first therefore cuts the
        // others short. Monique's ends after 0.4 s and hides the arm for HideGo, Gordo's and
        // Rudo's after 0.6 s.
        StopAllCoroutines();
    }

    /// <summary>
    /// Corrutina que hace que monique parpadee.
    /// </summary>
    private IEnumerator MoniqueDiscover()
    {
        Debug.Log("aca monique");
        // Monique stays angry until ResetEverything restores moniqueNormal.
        MoniquePortrait.GetComponent<SpriteRenderer>().sprite = moniqueEnojada;
        MoniquePortrait.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
        SignoMoniqueSmall.GetComponent<SpriteRenderer>().enabled = true;
        yield return new WaitForSeconds(.20f);
        MoniquePortrait.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = false;
        SignoMoniqueSmall.GetComponent<SpriteRenderer>().enabled = false;
        yield return new WaitForSeconds(.20f);
        MoniquePortrait.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
        SignoMoniqueSmall.GetComponent<SpriteRenderer>().enabled = true;
        StopAllCoroutines();
        // HideGo was stopped with the rest; the arm still goes 0.5 s after the discard.
        StartCoroutine(HideGo(BoulderBrazo, .1f));
    }

    /// <summary>
    /// Corrutina que hace que rudo parpadee.
    /// </summary>
    private IEnumerator RudoDiscover()
    {
        RudoPortrait.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
        yield return new WaitForSeconds(.20f);
        RudoPortrait.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = false;
        yield return new WaitForSeconds(.20f);
        RudoPortrait.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
        yield return new WaitForSeconds(.20f);
        StopAllCoroutines();
    }
    #endregion
}
