/*
 * Each frame reads the Naninovel variable "currentCuadro" and moves this object to the matching
 * one of six world positions set in the Inspector.
 */
using Naninovel;
using UnityEngine;

public class CuadrosBarController : MonoBehaviour
{
    public Vector3 cuadro1;
    public Vector3 cuadro2;
    public Vector3 cuadro3;
    public Vector3 cuadro4;
    public Vector3 cuadro5;
    public Vector3 cuadro6;
    public int currentCuadro;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        UpdateCurrent();
        UpdatePosition();
    }

    public void UpdateCurrent() 
    {
        // Before the variable service exists, the last parsed value is kept.
        if (Engine.GetService<ICustomVariableManager>() == null) { return; }
        // A value that fails to parse writes 0 into currentCuadro, which the switch ignores, so
        // the object stays put; for example "3" moves it to cuadro3, while "x" or "7" leaves it
        // where it was.
        int.TryParse(Engine.GetService<ICustomVariableManager>().GetVariableValue("currentCuadro"), out currentCuadro);
    }

    private void OnEnable() 
    {
        
    }

    void UpdatePosition ()
    {
        switch (currentCuadro)
        {
            case 1:
                transform.position = cuadro1;
                break;

            case 2:
                transform.position = cuadro2;
                break;

            case 3:
                transform.position = cuadro3;
                break;

            case 4:
                transform.position = cuadro4;
                break;

            case 5:
                transform.position = cuadro5;
                break;

            case 6:
                transform.position = cuadro6;
                break;

            default:
                break;
        }
    }
}
