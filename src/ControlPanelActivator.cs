/*
 * Lets the player open a control panel with down input while this object sits directly under
 * ModalUI and solitaire is off. Down selects LogButton and turns off Naninovel input processing;
 * up clears the selection and turns processing back on. The static controlPanel flag records the
 * open state across every instance. control blocks a reopen until up, a click with nothing
 * selected, or ControlVariable's empty-selection check resets it. Each frame ControlMenu runs
 * first, then InputControlTrue and ControlVariable restore input and control whenever nothing is
 * selected and the panel is closed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Naninovel;



public class ControlPanelActivator : MonoBehaviour
{

    /// <summary>
    /// Static, so every ControlPanelActivator instance shares one open state.
    /// </summary>
    public static bool controlPanel;
    public bool control = true;

    EventSystem m_EventSystem;

    public bool control2 = true;


    void Start()
    {


        control = true;

        m_EventSystem = EventSystem.current;


    }




    void Update()
    {




        ControlMenu();

        InputControlTrue();

        ControlVariable();

    }

    void ControlVariable()
    {

        if (!controlPanel)
        {

            if (m_EventSystem.currentSelectedGameObject == null)
            {


                control = true;



            }


        }

    }

    void InputControlTrue()
    {

        if (m_EventSystem.currentSelectedGameObject == null && !controlPanel)
        {

            var inputManager = Engine.GetService<IInputManager>();
            if (inputManager != null) inputManager.ProcessInput = true;

        }

    }

    void ControlMenu()
    {

        var customVariableManager = Engine.GetService<ICustomVariableManager>();
        if (customVariableManager == null) return;

        string solitaireOn = customVariableManager.GetVariableValue("solitaireOn");



        if (gameObject.transform.parent.name == "ModalUI" && solitaireOn == "False")
        {

            // The keyboard down arrow, a negative Control axis or a negative raw Vertical axis
            // opens the panel. A held axis matches every frame, but control stops a second open.
            if (Input.GetKeyDown("down") || Input.GetAxis("Control") < 0 || Input.GetAxisRaw("Vertical") < 0)
            {

                if (control == true && controlPanel == false)
                {

                    control = false;
                    controlPanel = true;
                    control2 = true;


                    var inputManager = Engine.GetService<IInputManager>();
                    // Turning ProcessInput off keeps Naninovel from acting on input while the
                    // panel holds the selection.
                    inputManager.ProcessInput = false;

                    GameObject go = GameObject.Find("LogButton");
                    m_EventSystem.SetSelectedGameObject(go, new BaseEventData(m_EventSystem));

                    StartCoroutine(Highlight());


                }

            }

            if (Input.GetKeyDown("up") || Input.GetAxis("Control") > 0 || Input.GetAxisRaw("Vertical") > 0)
            {

                control = true;
                controlPanel = false;


                // Clearing the selection lets InputControlTrue and ControlVariable see an empty
                // selection on later frames too.
                m_EventSystem.SetSelectedGameObject(null, new BaseEventData(m_EventSystem));




                var inputManager = Engine.GetService<IInputManager>();
                inputManager.ProcessInput = true;

            }


            if (Input.GetMouseButtonDown(0))
            {

                if (m_EventSystem.currentSelectedGameObject == null)
                {

                    control = true;
                    controlPanel = false;


                }


            }




        }
        else
        {

            // Outside ModalUI, or while solitaire is on, the panel state is forced closed every
            // frame.
            control = true;
            controlPanel = false;
            control2 = true;


        }



    }

    /// <summary>
    /// Waits one frame and does nothing else.
    /// </summary>
    IEnumerator Highlight()
    {

        yield return null;

    }





}
