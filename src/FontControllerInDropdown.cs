/*
 * Each frame, picks the font and size of the attached Text from its current text: an exact match
 * with the fixed Japanese label gets the japanese font and japaneseSize, and any other text gets
 * df and defaultSize.
 */
using UnityEngine;
using UnityEngine.UI;
using Naninovel;

public class FontControllerInDropdown : MonoBehaviour
{
    ILocalizationManager localizationManager;
    public Font df;
    public Font japanese;
    public int japaneseSize;
    public int defaultSize;

    void Start()
    {
        localizationManager = Engine.GetService<ILocalizationManager>();
    }

    // Update is called once per frame
    void Update()
    {
        ActiveLocalization();
    }
    void ActiveLocalization()
    {
        // The comparison is exact and case-sensitive, so empty or differently spelled text falls
        // to the default branch.
        if (GetComponent<Text>().text == "日本語")
        {
            GetComponent<Text>().font = japanese;
            GetComponent<Text>().fontSize = japaneseSize;
        } else
        {
            GetComponent<Text>().font = df;
            GetComponent<Text>().fontSize = defaultSize;
        }
    }
}
