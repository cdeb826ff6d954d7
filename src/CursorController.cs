/*
 * Once a second, shows and frees the mouse cursor when no gamepad is connected, and hides and
 * locks it when one is.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.InputSystem;

public class CursorController : MonoBehaviour
{
    void Start()
    {
        StartCoroutine(CheckCursorVisibility());
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator CheckCursorVisibility ()
    {
        yield return new WaitForSeconds(1f);

        if (Gamepad.current == null) {
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
        } else {
            Cursor.visible = false;
            Cursor.lockState = CursorLockMode.Locked;
        }

        // Each run starts the next one just before it ends, so one check is pending at a time.
        StartCoroutine(CheckCursorVisibility());
    }
}
