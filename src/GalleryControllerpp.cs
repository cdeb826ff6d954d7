using Naninovel;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GalleryControllerpp : MonoBehaviour
{

    CanvasGroup cg;

    private EventSystem m_EventSystem;

    //Este go es el primer elemento del menu gallery para que al salir de la listode cuadros vuelva a seleccionarse
    public GameObject go;

    // Este elem es dummy y se utiliza para seleccionarlo un frame cuando toca y reemplazar la seleccion multiple del bucle infinito; asi conseguimos seleccion sencilla cuando toca
    public GameObject dummy;
    private void Start()
    {
        cg = GetComponent<CanvasGroup>();
        m_EventSystem = EventSystem.current;
    }

    // Update is called once per frame
    void Update()
    {
        
        CheckViewer();
    }

    /// <summary>
    /// Runs every frame: while the big picture is fully visible the dummy is reselected each frame,
    /// so menu focus cannot drift away.
    /// </summary>
    private void CheckViewer()
    {
        // Exact comparison, so during a fade with alpha between 0 and 1 the else branch runs and
        // the picture is cleared.
        if (cg.alpha == 1f)
        {
            dummy.GetComponent<Button>().interactable = true;
            // Next select a different UI element (for the first time or when you're changing your button selection)
            
            m_EventSystem.SetSelectedGameObject(dummy, new BaseEventData(m_EventSystem));
        }
        else
        {
            dummy.GetComponent<Button>().interactable = false;
            transform.GetChild(0).GetComponent<RawImage>().texture = null;
        }
    }
    /// <summary>
    /// Hiding the viewer and moving focus back to the first gallery item happen together, so
    /// selection does not stay on the disabled dummy.
    /// </summary>
    public void RemoveBigImageShown()
    {
        cg.alpha = 0f;
        m_EventSystem.SetSelectedGameObject(go, new BaseEventData(m_EventSystem));
    }
}
