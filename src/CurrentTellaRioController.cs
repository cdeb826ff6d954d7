/*
 * Reads the story variant from Naninovel each frame and pushes it to the scene's UI. The work is
 * split into a menu side, tied to the screen at the front of ModalUI, and a game side, present
 * while ShoulderIconController exists. Each side compares the variant with its stored last-applied
 * value and, only on a change, calls a list of Change* helpers. Each helper finds named objects
 * with GameObject.Find and passes the variant string to a styling component on them, skipping any
 * object it does not find. Setting either stored value back to empty forces that side to restyle
 * on the next frame.
 */
using Naninovel;
using UnityEngine;

/// <summary>
/// Applies the current story variant, read from the Naninovel variable "G_tellaRio", to every menu
/// and in-game UI element found in the scene.
/// </summary>
public class CurrentTellaRioController : MonoBehaviour {
    /// <summary>
    /// The variant read this frame; every Change* call receives it as pp.
    /// </summary>
    string tellaRio;
    public string cpp;
    /// <summary>
    /// These store the variant that was last applied on the menu side and the game side. Each
    /// restyle runs only when the variant differs from the stored value, not on every frame; the
    /// menu side runs again when another screen comes to the front of ModalUI.
    /// </summary>
    string tellaRioControlTitle = "";
    string tellaRioControlGame = "";
    /// <summary>
    /// Holds ModalUI's child 0 as of the last frame; comparing it by object identity is how a
    /// change of front screen is detected.
    /// </summary>
    GameObject titleControlScreen;
    /// <summary>
    /// demo follows G_ppDemo only while ppDemoControl is set; otherwise it keeps whatever value it
    /// was given in the Inspector or by other code. demoCurrent holds the raw string read.
    /// </summary>
    public bool demo;
    public string demoCurrent;
    public bool ppDemoControl;
    // Start is called before the first frame update
    void Start () {

    }

    // Update is called once per frame
    void Update () {
        // Nothing runs until Naninovel's variable service is available, so the stored values and
        // the UI stay as they were.
        if (Engine.GetService<ICustomVariableManager>() == null) { return; }
        tellaRio = Engine.GetService<ICustomVariableManager>().GetVariableValue("G_tellaRio");

        if (ppDemoControl) {
            demoCurrent = Engine.GetService<ICustomVariableManager>().GetVariableValue("G_ppDemo");
            ConvertDemoBool(demoCurrent);
        }

        // ControlTellaRio runs before ControlVLUI, so on a frame where the game side applies a
        // change for "vl" or "bk", the shoulder icons are updated twice, once by each call.
        ControlTellaRio();
        ControlVLUI();
    }

    /// <summary>
    /// Accepts only the four spellings below; any other string, such as "TRUE" or "1", leaves demo
    /// at its previous value.
    /// </summary>
    void ConvertDemoBool(string demoCurrent) {
        switch (demoCurrent) {
            case "true":
                demo = true;
                break;

            case "True":
                demo = true;
                break;

            case "false":
                demo = false;
                break;

            case "False":
                demo = false;
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Refreshes the shoulder icons on every frame for the "vl" and "bk" variants, in addition to
    /// the one-time refresh in ControlTellaRio. Other variants get no per-frame refresh.
    /// </summary>
    void ControlVLUI() {
        switch (tellaRio) {
            case "vl":
                ChangeUIButtonsAccordingPP(tellaRio);
                break;

            case "bk":
                ChangeUIButtonsAccordingPP(tellaRio);
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Writes this component's cpp value back into the "G_tellaRio" variable.
    /// </summary>
    void SetCurrentTellaRio ()
    {
        Engine.GetService<ICustomVariableManager>().SetVariableValue("G_tellaRio", cpp);
    }

    /// <summary>
    /// Runs the menu side first, then the game side. For example, with "bk" on the title screen,
    /// the first frame restyles every menu element and stores "bk"; later frames skip the restyle
    /// but still enable BlackScreenBK each frame.
    /// </summary>
    void ControlTellaRio() {
        //Bloqueamos PP cuando se está en botonera de title
        if (GameObject.Find("ModalUI") != null && GameObject.Find("ModalUI").transform.childCount > 0) {
            // Only ModalUI's first child is treated as the front screen, and an empty ModalUI
            // skips the whole menu side, including the black-screen toggle.
            GameObject frontScreen = GameObject.Find("ModalUI").transform.GetChild(0).gameObject;
            if (frontScreen != titleControlScreen) {
                titleControlScreen = frontScreen;
                tellaRioControlTitle = "";
            }
            // Both branches run the same restyle and differ only in BlackScreenBK. It is shown
            // when the front screen is tagged titleScreen and hidden otherwise, and only while the
            // variant is "bk"; with any other variant the sprite keeps its last state.
            if (GameObject.Find("ModalUI").transform.GetChild(0).gameObject.tag == "titleScreen") {
                if (tellaRio != tellaRioControlTitle) {
                    ChangeYesConfirmationButton(tellaRio);
                    ChangeNoConfirmationButton(tellaRio);
                    ChangeConfirmationFrame(tellaRio);
                    ChangeCredits(tellaRio);
                    ChangePauseMenu(tellaRio);
                    ChangeSettingsLabels(tellaRio);
                    ChangeSaveLoadMenu(tellaRio);
                    ChangeGalleryMenu(tellaRio);
                    ChangeEndingGallery(tellaRio);
                    ChangeLoadingIcon(tellaRio);
                    // The variant is stored after the calls, so a later frame with the same
                    // variant and the same front screen does nothing here.
                    tellaRioControlTitle = tellaRio;
                }

                if (GameObject.Find("BlackScreenBK") != null && tellaRio =="bk") {
                    GameObject.Find("BlackScreenBK").GetComponent<SpriteRenderer>().enabled = true;
                }
            } else {
                if (tellaRio != tellaRioControlTitle) {
                    ChangeYesConfirmationButton(tellaRio);
                    ChangeNoConfirmationButton(tellaRio);
                    ChangeConfirmationFrame(tellaRio);
                    ChangeCredits(tellaRio);
                    ChangePauseMenu(tellaRio);
                    ChangeSettingsLabels(tellaRio);
                    ChangeSaveLoadMenu(tellaRio);
                    ChangeGalleryMenu(tellaRio);
                    ChangeEndingGallery(tellaRio);
                    ChangeLoadingIcon(tellaRio);
                    tellaRioControlTitle = tellaRio;
                }

                if (GameObject.Find("BlackScreenBK") != null && tellaRio == "bk") {
                    GameObject.Find("BlackScreenBK").GetComponent<SpriteRenderer>().enabled = false;
                }
            }
        }

        // The game side is gated on finding ShoulderIconController, and GameObject.Find returns
        // only active objects, so an inactive controller counts as absent.
        if (GameObject.Find("ShoulderIconController") != null) {
            if (tellaRio != tellaRioControlGame) {
                ChangeUIButtonsAccordingPP(tellaRio);
                ChangeCTCAccordingPP(tellaRio);
                // The pause, save/load and confirmation helpers are called by both sides, so those
                // elements are restyled by whichever side sees a change first.
                ChangePauseMenu(tellaRio);
                ChangeSaveLoadMenu(tellaRio);
                ChangeYesConfirmationButton(tellaRio);
                ChangeNoConfirmationButton(tellaRio);
                ChangeConfirmationFrame(tellaRio);
                ChangeColorHandle(tellaRio);
                ChangeLogCloseButton(tellaRio);
                
                tellaRioControlGame = tellaRio;
            }
        } else {
            // Clearing the stored value makes the restyle run again as soon as the controller is
            // found, even if the variant never changed, because "vl" differs from "".
            tellaRioControlGame = "";
        }
    }

    /// <summary>
    /// Does nothing when ShoulderIconController is not found, so the per-frame ControlVLUI calls
    /// have no effect on screens without it.
    /// </summary>
    void ChangeUIButtonsAccordingPP(string pp) {
        if (GameObject.Find("ShoulderIconController") != null) {
            GameObject.Find("ShoulderIconController").GetComponent<ShoulderIconController>().ChangeIconsAccordingPP(pp);
        }
    }

    /// <summary>
    /// Only the game side calls this; the handle is restyled through
    /// HandleColorChangeAccordingTellaRio.
    /// </summary>
    void ChangeColorHandle(string pp) {
        if (GameObject.Find("Handle_ChangeColor") != null) {
            GameObject.Find("Handle_ChangeColor").GetComponent<HandleColorChangeAccordingTellaRio>().ChangeColorHandleAccordingTellaRio(pp);
        }
    }

    /// <summary>
    /// Credits must have at least three children, ordered "mm66", "vl", "bk". Exactly one of them
    /// is shown. An unknown variant, or no active Credits, leaves all three as they were.
    /// </summary>
    void ChangeCredits(string pp) {
        GameObject Credits = null;
        if (GameObject.Find("Credits") != null) {
            Credits = GameObject.Find("Credits");
        } else {
            return;
        }

        switch (pp) {
            case "mm66":
                Credits.transform.GetChild(0).gameObject.SetActive(true);
                Credits.transform.GetChild(1).gameObject.SetActive(false);
                Credits.transform.GetChild(2).gameObject.SetActive(false);
                break;

            case "vl":
                Credits.transform.GetChild(0).gameObject.SetActive(false);
                Credits.transform.GetChild(1).gameObject.SetActive(true);
                Credits.transform.GetChild(2).gameObject.SetActive(false);
                break;

            case "bk":
                Credits.transform.GetChild(0).gameObject.SetActive(false);
                Credits.transform.GetChild(1).gameObject.SetActive(false);
                Credits.transform.GetChild(2).gameObject.SetActive(true);
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Looks up the input indicator by the "(Clone)" suffix Unity gives instantiated copies, so
    /// only a spawned indicator is restyled.
    /// </summary>
    void ChangeCTCAccordingPP(string pp) {
        if (GameObject.Find("InputIndicator_pp(Clone)") != null) {
            GameObject.Find("InputIndicator_pp(Clone)").GetComponent<ctc_animator>().ChangeCTCAccordingPP(pp);
        }
    }

    /// <summary>
    /// Like ChangeColorHandle and ChangeCTCAccordingPP, only the game side calls this, so the log
    /// close button is not restyled when just the menu side changes.
    /// </summary>
    void ChangeLogCloseButton (string pp)
    {
        if (GameObject.Find("LogCloseButton") != null) {
            GameObject.Find("LogCloseButton").GetComponent<ButtonChangeAccordingPP>().ChangeLogColorsScheme(pp);
        }
    }

    /// <summary>
    /// The confirmation yes and no buttons use the same
    /// ButtonChangeAccordingPP.ChangeLogColorsScheme call as the log, pause, save/load and gallery
    /// buttons.
    /// </summary>
    void ChangeYesConfirmationButton (string pp)
    {
        if (GameObject.Find("ConfirmScreenConfirmButton") != null) {
            GameObject.Find("ConfirmScreenConfirmButton").GetComponent<ButtonChangeAccordingPP>().ChangeLogColorsScheme(pp);
        }
    }

    void ChangeNoConfirmationButton (string pp)
    {
        if (GameObject.Find("ConfirmScreenCancelButton") != null) {
            GameObject.Find("ConfirmScreenCancelButton").GetComponent<ButtonChangeAccordingPP>().ChangeLogColorsScheme(pp);
        }
    }

    /// <summary>
    /// Called from both sides, together with the two confirmation buttons, so the confirmation
    /// panel follows the variant whether it opens from a menu or in game.
    /// </summary>
    void ChangeConfirmationFrame (string pp)
    {
        if (GameObject.Find("DialoguePanelConfirmation") != null) {
            GameObject.Find("DialoguePanelConfirmation").GetComponent<ChangeFrameAccordingPP>().ChangeFrameAccordingTellaRio(pp);
        }
    }

    /// <summary>
    /// Only the menu side calls this, so the icon changes only when a ModalUI screen is up and
    /// either the variant or the front screen has changed.
    /// </summary>
    void ChangeLoadingIcon (string pp)
    {
        if (GameObject.Find("LoadingIcon") != null) {
            GameObject.Find("LoadingIcon").GetComponent<ChangeLoadingIconAccordingPP>().ChangeLoadingAccordingTellaRio(pp);
        }
    }

    /// <summary>
    /// Covers the settings screen: six panel labels, the return button and the title label, then
    /// five handle and five background objects, all found by fixed names; an object under any other
    /// name is skipped without notice.
    /// </summary>
    void ChangeSettingsLabels (string pp)
    {
        //Labels
        if (GameObject.Find("MessageSpeedPanel") != null) {
            GameObject.Find("MessageSpeedPanel").GetComponent<ChangeColorUIWhenSelected>().UpdateLabelColor(pp);
        }
        if (GameObject.Find("AutoDelayPanel") != null) {
            GameObject.Find("AutoDelayPanel").GetComponent<ChangeColorUIWhenSelected>().UpdateLabelColor(pp);
        }
        if (GameObject.Find("MasterVolumePanel") != null) {
            GameObject.Find("MasterVolumePanel").GetComponent<ChangeColorUIWhenSelected>().UpdateLabelColor(pp);
        }
        if (GameObject.Find("BgmVolumePanel") != null) {
            GameObject.Find("BgmVolumePanel").GetComponent<ChangeColorUIWhenSelected>().UpdateLabelColor(pp);
        }
        if (GameObject.Find("SfxVolumePanel") != null) {
            GameObject.Find("SfxVolumePanel").GetComponent<ChangeColorUIWhenSelected>().UpdateLabelColor(pp);
        }
        if (GameObject.Find("LocalePanel") != null) {
            GameObject.Find("LocalePanel").GetComponent<ChangeColorUIWhenSelected>().UpdateLabelColor(pp);
        }
        if (GameObject.Find("ReturnButtonSettings") != null) {
            GameObject.Find("ReturnButtonSettings").GetComponent<ButtonChangeAccordingPP>().ChangeLogColorsScheme(pp);
        }
        if (GameObject.Find("SettingsLabel_pp") != null) {
            GameObject.Find("SettingsLabel_pp").GetComponent<ChangeLabelTextAccordingPP>().ChangeLabelAccordingPP(pp);
        }
        //Handles
        if (GameObject.Find("Handle_MessageSpeed") != null) {
            GameObject.Find("Handle_MessageSpeed").GetComponent<ImageSettingsTwoSpritesAccordingPP>().ChangeImage(pp);
        }
        if (GameObject.Find("Handle_AutoDelay") != null) {
            GameObject.Find("Handle_AutoDelay").GetComponent<ImageSettingsTwoSpritesAccordingPP>().ChangeImage(pp);
        }
        if (GameObject.Find("Handle_MasterVolume") != null) {
            GameObject.Find("Handle_MasterVolume").GetComponent<ImageSettingsTwoSpritesAccordingPP>().ChangeImage(pp);
        }
        if (GameObject.Find("Handle_BGM") != null) {
            GameObject.Find("Handle_BGM").GetComponent<ImageSettingsTwoSpritesAccordingPP>().ChangeImage(pp);
        }
        if (GameObject.Find("Handle_SFX") != null) {
            GameObject.Find("Handle_SFX").GetComponent<ImageSettingsTwoSpritesAccordingPP>().ChangeImage(pp);
        }
        //Backgrounds
        if (GameObject.Find("Background_MessageSpeed") != null) {
            GameObject.Find("Background_MessageSpeed").GetComponent<ImageSettingsTwoSpritesAccordingPP>().ChangeImage(pp);
        }
        if (GameObject.Find("Background_AutoDelay") != null) {
            GameObject.Find("Background_AutoDelay").GetComponent<ImageSettingsTwoSpritesAccordingPP>().ChangeImage(pp);
        }
        if (GameObject.Find("Background_MasterVolume") != null) {
            GameObject.Find("Background_MasterVolume").GetComponent<ImageSettingsTwoSpritesAccordingPP>().ChangeImage(pp);
        }
        if (GameObject.Find("Background_BGM") != null) {
            GameObject.Find("Background_BGM").GetComponent<ImageSettingsTwoSpritesAccordingPP>().ChangeImage(pp);
        }
        if (GameObject.Find("Background_SFX") != null) {
            GameObject.Find("Background_SFX").GetComponent<ImageSettingsTwoSpritesAccordingPP>().ChangeImage(pp);
        }
    }

    /// <summary>
    /// Both the save and the load titles go through ChangeLabelTextAccordingPP, and both sides call
    /// this, so the save/load screen follows the variant from the title menu and in game.
    /// </summary>
    void ChangeSaveLoadMenu (string pp)
    {
        if (GameObject.Find("SaveTitle") != null) {
            GameObject.Find("SaveTitle").GetComponent<ChangeLabelTextAccordingPP>().ChangeLabelAccordingPP(pp);
        }

        if (GameObject.Find("LoadTitle") != null) {
            GameObject.Find("LoadTitle").GetComponent<ChangeLabelTextAccordingPP>().ChangeLabelAccordingPP(pp);
        }

        if (GameObject.Find("ReturnButtonSL") != null) {
            GameObject.Find("ReturnButtonSL").GetComponent<ButtonChangeAccordingPP>().ChangeLogColorsScheme(pp);
        }
    }

    /// <summary>
    /// Menu side only; the page buttons use the same button-scheme call as the return button.
    /// </summary>
    void ChangeGalleryMenu (string pp)
    {
        if (GameObject.Find("GalleryTitleLabel") != null) {
            GameObject.Find("GalleryTitleLabel").GetComponent<ChangeLabelTextAccordingPP>().ChangeLabelAccordingPP(pp);
        }

        if (GameObject.Find("ReturnButtonGallery") != null) {
            GameObject.Find("ReturnButtonGallery").GetComponent<ButtonChangeAccordingPP>().ChangeLogColorsScheme(pp);
        }

        if (GameObject.Find("GalleryPreviousPageButton") != null) {
            GameObject.Find("GalleryPreviousPageButton").GetComponent<ButtonChangeAccordingPP>().ChangeLogColorsScheme(pp);
        }

        if (GameObject.Find("GalleryNextPageButton") != null) {
            GameObject.Find("GalleryNextPageButton").GetComponent<ButtonChangeAccordingPP>().ChangeLogColorsScheme(pp);
        }
    }

    /// <summary>
    /// Menu side only, like ChangeGalleryMenu.
    /// </summary>
    void ChangeEndingGallery (string pp)
    {
        if (GameObject.Find("ReturnButtonEndingGallery") != null) {
            GameObject.Find("ReturnButtonEndingGallery").GetComponent<ButtonChangeAccordingPP>().ChangeLogColorsScheme(pp);
        }

        if (GameObject.Find("EndingScenesTitle") != null) {
            GameObject.Find("EndingScenesTitle").GetComponent<ChangeLabelTextAccordingPP>().ChangeLabelAccordingPP(pp);
        }
    }

    /// <summary>
    /// ButtonsPanelPauseMenu gets two calls, one swapping its image and one changing its padding,
    /// both keyed on the same variant; the five pause buttons then take the button scheme.
    /// </summary>
    void ChangePauseMenu (string pp)
    {
        if (GameObject.Find("ButtonsPanelPauseMenu") != null) {
            GameObject.Find("ButtonsPanelPauseMenu").GetComponent<ImageSettingsTwoSpritesAccordingPP>().ChangeImage(pp);
        }

        if (GameObject.Find("ButtonsPanelPauseMenu") != null) {
            GameObject.Find("ButtonsPanelPauseMenu").GetComponent<PauseMenuControllerAccordingPP>().ChangePaddingPauseMenu(pp);
        }

        if (GameObject.Find("ContinuePlayButton_Pause") != null) {
            GameObject.Find("ContinuePlayButton_Pause").GetComponent<ButtonChangeAccordingPP>().ChangeLogColorsScheme(pp);
        }

        if (GameObject.Find("SettingsButton_Pause") != null) {
            GameObject.Find("SettingsButton_Pause").GetComponent<ButtonChangeAccordingPP>().ChangeLogColorsScheme(pp);
        }

        if (GameObject.Find("TitleButton_Pause") != null) {
            GameObject.Find("TitleButton_Pause").GetComponent<ButtonChangeAccordingPP>().ChangeLogColorsScheme(pp);
        }

        if (GameObject.Find("SaveButton_Pause") != null) {
            GameObject.Find("SaveButton_Pause").GetComponent<ButtonChangeAccordingPP>().ChangeLogColorsScheme(pp);
        }

        if (GameObject.Find("LoadButton_Pause") != null) {
            GameObject.Find("LoadButton_Pause").GetComponent<ButtonChangeAccordingPP>().ChangeLogColorsScheme(pp);
        }
    }
}
