/*
 * Spawns a copy of the go prefab at the origin, then clears the UI selection and destroys an
 * object named PlayScriptLanguageChange(Clone).
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class InstantiatePlayScript : MonoBehaviour
{
    public GameObject go;

    public void InstantiateScriptLanguage()
    {
        Instantiate(go, new Vector3(0, 0, 0), Quaternion.identity);

        StartCoroutine(DeinstantiateScriptLanguage());
    }

    IEnumerator DeinstantiateScriptLanguage()
    {
        yield return 0.01f;
        EventSystem.current.SetSelectedGameObject(null, new BaseEventData(EventSystem.current));

        // Unity names spawned copies with a (Clone) suffix, so this finds the copy only if the
        // prefab is named PlayScriptLanguageChange.
        if (GameObject.Find("PlayScriptLanguageChange(Clone)") != null)
        {
            Destroy(GameObject.Find("PlayScriptLanguageChange(Clone)"));
        }    
    }
}
