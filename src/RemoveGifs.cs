/*
 * Scene-clearing helpers. They hide the SpriteRenderer of every active object tagged "gifs",
 * deactivate active objects tagged "gameSprite", and give UI focus to the object named
 * NewGameButton.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class RemoveGifs : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void RemoveGifsFromScreen()
    {
        GameObject[] gifs  = GameObject.FindGameObjectsWithTag("gifs");

        foreach(GameObject go in gifs)
        {
            // Alpha is zeroed as well as the renderer disabled, so a later fade-in that raises
            // alpha starts from transparent.
            Color c = go.GetComponent<SpriteRenderer>().color;
            c.a = 0;
            go.GetComponent<SpriteRenderer>().color = c;
            go.GetComponent<SpriteRenderer>().enabled = false;
        }

    }

    public void DisableSpriteRenderersFromScreen()
    {
        
        GameObject[] otherGameObjects  = GameObject.FindGameObjectsWithTag("gameSprite");
        
        foreach(GameObject go in otherGameObjects){
            go.SetActive(false);
        }

    }

    public void SelectFocusObject(){

        
        GameObject NBFirstItem = GameObject.Find("NewGameButton");
        EventSystem ES = EventSystem.current;
        // Selecting through the current EventSystem makes keyboard or gamepad navigation start on
        // that button.
        ES.SetSelectedGameObject(NBFirstItem, new BaseEventData(ES));
        Debug.Log("funciona");


           
    }




}
