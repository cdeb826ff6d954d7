/*
 * Finds an active object named "Blocker" and runs its Button's onClick listeners from code, as if
 * it had been clicked.
 */
using UnityEngine;

public class RemoveBlockerIfAnyExists : MonoBehaviour
{
    private void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void RemoveBlockerIfAny()
    {
        if (GameObject.Find("Blocker") != null)
        {
            GameObject.Find("Blocker").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
       
        }

    }

}
