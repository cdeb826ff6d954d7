using UnityEngine;

/// <summary>
/// Tracks which modal UI is open and replays a pending Save click.
/// </summary>
public class UIController : MonoBehaviour
{
    public string lastClickedUI;
    public GameObject Modal;
    public string currentUI;

    // Start is called before the first frame update
    void Start()
    {
        // Requires a ModalUI object when Start runs; if it is missing, Update throws on Modal.
        Modal = GameObject.Find("ModalUI"); //devuelve los elementos de la UI Save y Load
    }

    // Update is called once per frame
    void Update()
    {
        UpdateChildObject();
    }

    public void ReturnSaveUI() //clickeando afuera de los modales, se abre el save desde los modales
    {
        lastClickedUI = "SAVE";

    }

    public void RewireSaveFlow() //llamado por el ScreenLoadUI
    {
        // Throws if SaveButton_Pause is absent while lastClickedUI is "SAVE".
        GameObject saveButton = GameObject.Find("SaveButton_Pause"); //nombre del Gameobject del button save en Pause Menu
        if (lastClickedUI == "SAVE") //si lo último clickeado fue Save, se invocará el método como si se clickeara el onClick
        {
            saveButton.GetComponent<UnityEngine.UI.Button>().onClick.Invoke(); //el ScreenLoadUI estaba como el listener de ese evento, ahora se le cambiará a este otro gameobject el listener
            lastClickedUI = ""; //se resetea lastClicked para no interferir en los otros botones.
        }
    }

    void UpdateChildObject()
    {
        if (Modal.transform.childCount > 0)
        {
            currentUI = Modal.transform.GetChild(0).gameObject.name;
        } else
        {
            // The string "null" stands for no open modal, not a null reference.
            currentUI = "null";
        }
    }
}
