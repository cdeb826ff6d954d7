using UnityEngine;
using TMPro;
using Naninovel;
using UnityEngine.UI;

/// <summary>
/// Swaps the font and size of every listed label when the selected locale changes.
/// </summary>
public class UIFontAccordingLanguage : MonoBehaviour
{
    //control de cambio de font fundamental para el japonés
    //es express porque df por ahora no varía
    
    //en esta clase se manejan los cambios de fonts en el título y el pausa según el lenguaje elegido

    string currentLocale;

    ILocalizationManager localizationManager;

    public GameObject[] Buttons;
    public TMP_FontAsset df;
    public TMP_FontAsset japanese;

    public int japaneseSize;
    public int defaultSize;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // The service is fetched every frame; nothing happens until the engine provides it.
        localizationManager = Engine.GetService<ILocalizationManager>();
        if (localizationManager == null)
        {
            return;
        }
        //Cambio de fonts en los main menu buttons
        ActiveLocalization();
    }

    void ActiveLocalization()
    {
        //esto se usa para que solo empieze ChangeUIFont si es que hubo una
        //cambio en el locale
        if (localizationManager.SelectedLocale != currentLocale)
        {
            currentLocale = localizationManager.SelectedLocale;
            ChangeUIFont();

        }
    }

    public void ChangeUIFont() //solo se llamará en el Update si es que hubo cambio de language
    {
        //por cada elemento que tenga el idioma, se le cambiará el font
        foreach (GameObject button in Buttons)
        {
            // Every locale other than "ja" gets df at defaultSize; the "fr" branch below produces
            // the same result.
            if (currentLocale != "ja" && currentLocale != "fr")
            {
                //si la configuración no es en japonés ni francés, el fontsize no varía
                button.GetComponent<TextMeshProUGUI>().font = df;
                button.GetComponent<TextMeshProUGUI>().fontSize = defaultSize;
            }
            else if (currentLocale == "fr") //si es que es en francés 
            {
                if (button.name == "NewGameLabel") //si es NewGameLabel, su tamaño es defaultSize
                {
                    button.GetComponent<TextMeshProUGUI>().fontSize = defaultSize;
                    button.GetComponent<TextMeshProUGUI>().font = df;

                }
                else //sino, su tamaño también es defaultSize
                {
                    button.GetComponent<TextMeshProUGUI>().font = df;
                    button.GetComponent<TextMeshProUGUI>().fontSize = defaultSize;
                }
            }

            else if (currentLocale == "ja") //si es en japonés se usa el font japonés
            {
                    // Every entry in Buttons needs a TextMeshProUGUI component or this line
                    // throws.
                    button.GetComponent<TextMeshProUGUI>().font = japanese;
                    button.GetComponent<TextMeshProUGUI>().fontSize = japaneseSize;
                
            }
        }
    }
}
