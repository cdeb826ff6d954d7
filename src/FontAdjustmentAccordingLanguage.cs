using UnityEngine;
using Naninovel;

/// <summary>
/// Every frame, this logs the locale once whenever it changes. currentLocale starts as null, so
/// the first frame always logs.
/// </summary>
public class FontAdjustmentAccordingLanguage : MonoBehaviour
{
    // Start is called before the first frame update
    private string currentLocale = null;
    private ILocalizationManager localizationManager;
    void Start()
    {
        localizationManager = Engine.GetService<ILocalizationManager>();
    }

    // Update is called once per frame
    void Update()
    {
        ActiveLocalization();
    }
    void ActiveLocalization() {
               if (localizationManager.SelectedLocale != currentLocale) {
                    currentLocale = localizationManager.SelectedLocale;
                Debug.Log(currentLocale);
                }
    }
}
