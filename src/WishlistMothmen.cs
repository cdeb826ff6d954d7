/*
 * Opens a store page in the system browser, chosen by the Naninovel variable G_tellaRio, which has
 * three recognised values. It returns early if the variable service is not available.
 */
using UnityEngine;
using Naninovel;

public class WishlistMothmen : MonoBehaviour
{

    private string tellaRio;

    public void WishlistMM66()
    {
        
        ICustomVariableManager cvm = Engine.GetService<ICustomVariableManager>();
        if (cvm == null) return;

        tellaRio = cvm.GetVariableValue("G_tellaRio");

        if(tellaRio == "vl")
        {
            // The store page opened is chosen by G_tellaRio; other values open nothing.
            Application.OpenURL("http://s.team/a/1933180");
        }else if(tellaRio == "mm66")
        {
            Application.OpenURL("http://s.team/a/1755030");
        }else if(tellaRio == "bk")
        {
            Application.OpenURL("http://s.team/a/1933190");
        }
        
    }

}
