/*
 * Shows a character portrait on a UI Image and fades it in, driven each frame by the Naninovel
 * custom variable currentCharacter. Update looks for the ModalUI object and hides the Image while
 * ModalUI's first child is a title or settings screen. While currentCharacter names a character,
 * the control flag lets one SetCharacter and FadeIn run start. When the variable is "null", alpha
 * is zeroed and the state is reset so the next character fades in again.
 */
using UnityEngine;
using UnityEngine.UI;
using Naninovel;
using System.Collections;
using UnityEngine.Events;

public class FadeIn_pp_img : MonoBehaviour
{

    public Sprite victoria;
    public Sprite holt;
    public Sprite lee;
    public Sprite jimmy;
    public Sprite christine;
    public Sprite lou;
    public Sprite xantos;
    public Sprite jimmy80;
    public Sprite christine80;
    public Sprite boulder;


    public float waitToFade;
    public float fade;
    public GameObject Modal;
    /// <summary>
    /// Blocks a second fade start. CharacterWhenLoaded clears it when it starts a fade, and it is
    /// set again when the fade reaches full alpha or the character is removed.
    /// </summary>
    bool control = true;
    private GameObject title;

    // Start is called before the first frame update


    private void Start()
    {

    }
    /// <summary>
    /// Alpha is reset to 0 first, keeping the current RGB, so the coroutine always fades from fully
    /// transparent.
    /// </summary>
    public void FadeIn(){
        gameObject.GetComponent<Image>().color = new Color(gameObject.GetComponent<Image>().color.r, gameObject.GetComponent<Image>().color.g, gameObject.GetComponent<Image>().color.b, 0);
        StartCoroutine(FadeInObject());
    }

    public IEnumerator FadeInObject(){
        
            yield return new WaitForSeconds(waitToFade);
            // Each frame adds fade * deltaTime to alpha; for example, fade 2 at 60 fps adds about
            // 0.033, so a full fade takes about half a second.
            while (gameObject.GetComponent<Image>().color.a < 1)
            {
                var sr = gameObject.GetComponent<Image>().color;
                float newalpha = sr.a + fade * Time.deltaTime;
                sr = new Color(sr.r, sr.g, sr.b, newalpha);
                gameObject.GetComponent<Image>().color = sr;            
                yield return null;
            }
            control = true;
        


    }

    /// <summary>
    /// Names are matched exactly and case-sensitively; an unmatched string leaves the current
    /// sprite unchanged.
    /// </summary>
    public void SetCharacter(string character){

         if(character == "Victoria"){
            GetComponent<Image>().sprite = victoria;
        }else if(character == "Holt"){
            GetComponent<Image>().sprite = holt;
        }else if(character == "Lee"){
            GetComponent<Image>().sprite = lee;
        }else if(character == "Jimmy"){
            GetComponent<Image>().sprite = jimmy;
        }else if(character == "Lou"){
            GetComponent<Image>().sprite = lou;
        }else if(character == "Christine"){
            GetComponent<Image>().sprite = christine;
        }else if(character == "Xantos"){
            GetComponent<Image>().sprite = xantos;
        }else if(character == "Jimmy80"){
            GetComponent<Image>().sprite = jimmy80;
        }else if(character == "Christine80"){
            GetComponent<Image>().sprite = christine80;
        }else if(character == "Boulder"){
            GetComponent<Image>().sprite = boulder;
        }

    }

    private void Update() {

        // Searches for ModalUI every frame until it is found; NoCharacterOnMenu below skips the
        // frames before it exists.
        if(Modal == null){
             Modal = GameObject.Find("ModalUI");
        }
      
        // The two variable-driven steps below act on opposite values of currentCharacter, so at
        // most one of them changes anything in a frame.
        NoCharacterOnMenu();
        CharacterWhenLoaded();
        RemoveCharacter();

    }

    private void NoCharacterOnMenu()
    {
        // With no ModalUI or no children under it, the Image keeps its previous enabled state.
        if(Modal != null && Modal.transform.childCount > 0 ){

            // Only the first child's tag is checked; any tag other than the two screens shows the
            // portrait.
            if(Modal.transform.GetChild(0).gameObject.tag == "titleScreen" )
            {
                this.GetComponent<Image>().enabled = false;

            }
            else if (Modal.transform.GetChild(0).gameObject.tag == "settingsScreen")
            {
                this.GetComponent<Image>().enabled = false;
            }
            else 
            {
                this.GetComponent<Image>().enabled = true;
            }

        }

        


    }
    
    private void CharacterWhenLoaded()
    {
   
        string character;
        
        if (Engine.GetService<ICustomVariableManager>() == null) return;

        character = Engine.GetService<ICustomVariableManager>().GetVariableValue("currentCharacter");

        // The variable holds the literal text "null" when no character is shown, not a null
        // reference.
        if(character != "null")
        { 
            // Both conditions are needed. control stops a restart during the fade, and the 0.5
            // limit stops a restart once a portrait is mostly visible, for example after the
            // coroutine sets control back at alpha 1.
            if(gameObject.GetComponent<Image>().color.a < 0.5   && control )
            {
                SetCharacter(character);
                FadeIn();
                control = false;
            }


        }
        
    }

    private void RemoveCharacter()
    {
        ICustomVariableManager cvm = Engine.GetService<ICustomVariableManager>();

        if (cvm == null) return;

        if(cvm.GetVariableValue("currentCharacter") == "null")
         {
                // Alpha is cleared and any running fade stopped, so the next character is set
                // and faded in; the sprite is left as it is.
                gameObject.GetComponent<Image>().color = new Color(gameObject.GetComponent<Image>().color.r, gameObject.GetComponent<Image>().color.g, gameObject.GetComponent<Image>().color.b, 0);
                StopAllCoroutines();
                control = true;

         }
    }

    public void setTitleGameObject(GameObject go)
    {
        title = go;
    }
}
