/*
 * Restores animation sprites after a game load. UpdateAnimAfterLoad hides every "gifs" sprite
 * unless some object tagged "animationControl" has its renderer enabled. It then reads the
 * Naninovel variable animation. Unless the value is "null", it fades in and shows the object of
 * that name, with extra set-up for timeBasedChoiceBar; otherwise all "gifs" sprites are hidden.
 */
using UnityEngine;
using Naninovel;

public class UpdateAnimAfterLoading : MonoBehaviour
{
    /// <summary>
    /// Remove sets this to false when any animationControl renderer is enabled; it is reset to true
    /// after each check so the next call starts fresh.
    /// </summary>
    bool remove = true;
    
    private void Remove()

    {

        GameObject[] otherGameObjects  = GameObject.FindGameObjectsWithTag("animationControl");
        
        foreach(GameObject go in otherGameObjects){
            if(go.GetComponent<SpriteRenderer>().enabled){
                remove = false;
            }
        }
       
    }


    public void UpdateAnimAfterLoad()
    {
        Remove();

            if (remove)
            {
                GameObject[] gifs =  GameObject.FindGameObjectsWithTag("gifs");

                foreach(GameObject go in gifs)
                {
                    Color c = go.GetComponent<SpriteRenderer>().color;
                    c.a = 0;
                    go.GetComponent<SpriteRenderer>().color = c;
                    go.GetComponent<SpriteRenderer>().enabled = false;
                }

            }
            

            remove = true;

           
                
            string animationName;

            animationName = Engine.GetService<ICustomVariableManager>().GetVariableValue("animation");
            if(animationName != "null")
            {    
                
                // The named object must exist and carry FadeIn_pp and SpriteRenderer components;
                // it is looked up by name each time.
                GameObject.Find(animationName).GetComponent<FadeIn_pp>().FadeIn();
                GameObject.Find(animationName).GetComponent<SpriteRenderer>().enabled = true;
                
                SpecialCases(GameObject.Find(animationName));

            }else
            {
                GameObject[] gifs = GameObject.FindGameObjectsWithTag("gifs");
                foreach(GameObject go in gifs)
                {
                    Color c = go.GetComponent<SpriteRenderer>().color;
                    c.a = 0;
                    go.GetComponent<SpriteRenderer>().color = c;
                    go.GetComponent<SpriteRenderer>().enabled = false;
                }
            }       





    }

    public void SpecialCases(GameObject go){
        

        // Matched by exact object name; this bar also needs its Animator triggered and its first
        // child's renderer enabled.
        if(go.name == "timeBasedChoiceBar")
        {
            go.GetComponent<Animator>().SetTrigger("active");
            go.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
        }




    }




}
