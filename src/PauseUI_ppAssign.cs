/*
 * At Start, gives this menu object to the RemoveFromModalUI on CloseUIButtonGO.
 */
using UnityEngine;

public class PauseUI_ppAssign : MonoBehaviour
{
    public GameObject CloseUIButtonGO;
    void Start()
    {
        
            CloseUIButtonGO.GetComponent<RemoveFromModalUI>().AssignMenu(this.gameObject);
        
    }
}
