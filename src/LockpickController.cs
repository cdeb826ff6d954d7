/*
 * Mirrors Naninovel custom variables into a lockpicking scene every frame. Update reads the two
 * pick values first, then moves ManoIzquierda and ManoDerecha to the position vector matching each
 * value. It then compares both values with the target pair and finally copies currentBaul. When
 * both picks equal their targets, ActivateLock flashes the Lock sprite on Cerradura, and the
 * control flag keeps that flash from restarting every frame while the match holds.
 */
using Naninovel;
using UnityEngine;
using System.Collections;

public class LockpickController : MonoBehaviour
{   //Manos
    private string izquierdaLockpick;
    private string derechaLockpick;
    public GameObject ManoIzquierda;
    public GameObject ManoDerecha;
    public GameObject Cerradura;
    public Sprite Lock;
    
    /// <summary>
    /// Pick values 1 to 5 select one of the izquierdaN or derechaN vectors; any other value leaves
    /// that hand where it is.
    /// </summary>
    public int izquierda;
    public int derecha;
    /// <summary>
    /// Target pair read from bk_izqOpen and bk_derOpen; the flash starts only when both equal the
    /// current picks.
    /// </summary>
    public int objetivoIzquierda;
    public int objetivoDerecha;

    private string targetLeft;
    private string targetRight;

    public string currentBaul;

    /// <summary>
    /// Positions for each pick value, set on the component; all default to the origin.
    /// </summary>
    public Vector3 izquierda1 = new Vector3(0,0,0);
    public Vector3 izquierda2 = new Vector3(0,0,0);
    public Vector3 izquierda3 = new Vector3(0,0,0);
    public Vector3 izquierda4 = new Vector3(0,0,0);
    public Vector3 izquierda5 = new Vector3(0,0,0);
    public Vector3 derecha1 = new Vector3(0,0,0);
    public Vector3 derecha2 = new Vector3(0,0,0);
    public Vector3 derecha3 = new Vector3(0,0,0);
    public Vector3 derecha4 = new Vector3(0,0,0);
    public Vector3 derecha5 = new Vector3(0,0,0);

    /// <summary>
    /// Set by each frame where the picks are off target; a match starts the flash only if it is
    /// set, then clears it, so one flash plays per arrival at the target.
    /// </summary>
    private bool control;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Reading the variables first lets the hand moves and the target check below use this
        // frame's values.
        UpdateVariables();
        SetGanzuas();
        CheckCerradura();
        CheckCurrentBaul();
    }

    void CheckCurrentBaul(){
        var variableManager = Engine.GetService<ICustomVariableManager>();
        if (variableManager is null) return;

        currentBaul = variableManager.GetVariableValue("currentBaul");
    }

    void UpdateVariables(){
        var variableManager = Engine.GetService<ICustomVariableManager>();
        if (variableManager is null) return;

        izquierdaLockpick = variableManager.GetVariableValue("bk_ganzuaIzq");
        derechaLockpick = variableManager.GetVariableValue("bk_ganzuaDer");

        // TryParse writes 0 on a non-numeric value, which matches no case in SetGanzuas.
        int.TryParse(izquierdaLockpick,out izquierda);
        int.TryParse(derechaLockpick,out derecha);
    }

    void SetGanzuas(){
        switch (izquierda)
        {
            case 1:
                ManoIzquierda.transform.position = izquierda1;
                break;
            case 2:
                ManoIzquierda.transform.position = izquierda2;
                break; 
            case 3:
                ManoIzquierda.transform.position = izquierda3;
                break;
            case 4:
                ManoIzquierda.transform.position = izquierda4;
                break;
            case 5:
                ManoIzquierda.transform.position = izquierda5;
                break; 
        }
        switch (derecha)
        {
            case 1:
                ManoDerecha.transform.position = derecha1;
                break;
            case 2:
                ManoDerecha.transform.position = derecha2;
                break;
            case 3:
                ManoDerecha.transform.position = derecha3;
                break;
            case 4:
                ManoDerecha.transform.position = derecha4;
                break; 
            case 5:
                ManoDerecha.transform.position = derecha5;
                break;  

        }
    }

    void CheckCerradura(){
        var variableManager = Engine.GetService<ICustomVariableManager>();
        if (variableManager is null) return;

        targetLeft = variableManager.GetVariableValue("bk_izqOpen");
        targetRight = variableManager.GetVariableValue("bk_derOpen");

        int.TryParse(targetLeft,out objetivoIzquierda);
        int.TryParse(targetRight,out objetivoDerecha);


        // Example: picks 3 and 2 with targets 3 and 2 start one flash; moving a pick to 4 clears
        // the sprite and re-arms control.
        if(objetivoIzquierda == this.izquierda && objetivoDerecha == this.derecha){
            if(control){
                    StartCoroutine(ActivateLock());
                    control = false;
            }
        }
        else{
            Cerradura.GetComponent<SpriteRenderer>().sprite = null;
            control = true;
        }
    }

    /// <summary>
    /// Alternates Lock on and off three times at 0.2 s steps, about 1.2 s in all, and ends with no
    /// sprite shown.
    /// </summary>
    IEnumerator ActivateLock(){
        Cerradura.GetComponent<SpriteRenderer>().sprite = Lock;
        yield return new WaitForSeconds(0.2f);
        Cerradura.GetComponent<SpriteRenderer>().sprite = null;
        yield return new WaitForSeconds(0.2f);
        Cerradura.GetComponent<SpriteRenderer>().sprite = Lock;
        yield return new WaitForSeconds(0.2f);
        Cerradura.GetComponent<SpriteRenderer>().sprite = null;
        yield return new WaitForSeconds(0.2f);
        Cerradura.GetComponent<SpriteRenderer>().sprite = Lock;
        yield return new WaitForSeconds(0.2f);
        Cerradura.GetComponent<SpriteRenderer>().sprite = null;
        yield return new WaitForSeconds(0.2f);
    }


}
