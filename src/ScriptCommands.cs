/*
 * Naninovel script commands, each registered under a CommandAlias, that let scenario scripts drive
 * scene objects. Most find a GameObject by name, fetch a component and call one of its methods,
 * forwarding any command parameter unchanged. A few read custom variables instead, and
 * OrdenarEstante writes one back. Some commands first check that GameObject.Find returned an
 * object and do nothing otherwise, while others call straight through and fail when the object or
 * component is missing. Every command finishes synchronously by returning UniTask.CompletedTask,
 * so the script continues as soon as the call returns.
 */
using Naninovel;
using Naninovel.Commands;
using Naninovel.UI;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.UI;

/// <summary>
/// Turns on the Animator of the object named by AnimatorGO; there is no null check, so a missing
/// object or Animator makes the command fail.
/// </summary>
[CommandAlias("ActiveAnimator")]
public class ActivateAnimatorFromCommand : Command
{
    /// <summary>
    /// Passed to GameObject.Find, which only returns active objects, so an inactive target is not
    /// found.
    /// </summary>
    public StringParameter AnimatorGO;

    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        GameObject.Find(AnimatorGO).GetComponent<Animator>().enabled = true;

        return UniTask.CompletedTask;
    }
}

/// <summary>
/// Shows the object whose name is stored in the "animation" custom variable by enabling its
/// SpriteRenderer; the script must set that variable before calling animNani.
/// </summary>
[CommandAlias("animNani")]
public class AnimationFromNani : Command
{
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        var VarMan = Engine.GetService<ICustomVariableManager>();
        var AnimationName = VarMan.GetVariableValue("animation");

        GameObject.Find(AnimationName).GetComponent<SpriteRenderer>().enabled = true;

        return UniTask.CompletedTask;
    }
}

/// <summary>
/// Counterpart of animNani for the same "animation" variable: hides the SpriteRenderer, then calls
/// FadeIn on that object's FadeIn_pp component.
/// </summary>
[CommandAlias("hideAnimNani")]
public class AnimationHideFromNani : Command
{
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        var VarMan = Engine.GetService<ICustomVariableManager>();
        var AnimationName = VarMan.GetVariableValue("animation");

        GameObject.Find(AnimationName).GetComponent<SpriteRenderer>().enabled = false;
        // A second Find locates the same object; the renderer is disabled before FadeIn is called.
        GameObject.Find(AnimationName).GetComponent<FadeIn_pp>().FadeIn();
        return UniTask.CompletedTask;
    }
}

/// <summary>
/// Forwards the camion string to CamionController.CamionCommand, and does nothing when
/// "CamionController" is not in the scene.
/// </summary>
[CommandAlias("camionCommand")]
public class CamionCommand : Command
{
    public StringParameter camion;

    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        if (GameObject.Find("CamionController") != null)
        {
            GameObject.Find("CamionController").GetComponent<CamionController>().CamionCommand(camion);
        }

        return UniTask.CompletedTask;
    }
}

/// <summary>
/// Reads "currentCharacter" and passes it to the FadeIn_pp_img on "CharacterReference".
/// </summary>
[CommandAlias("character_in")]
public class CharacterReferenceEntry : Command
{
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        var VarMan = Engine.GetService<ICustomVariableManager>();
        var CharacterNameInValue = VarMan.GetVariableValue("currentCharacter");

        // SetCharacter is called before FadeIn, so the fade runs with the new character already
        // set.
        GameObject.Find("CharacterReference").GetComponent<FadeIn_pp_img>().SetCharacter(CharacterNameInValue);
        GameObject.Find("CharacterReference").GetComponent<FadeIn_pp_img>().FadeIn();
        return UniTask.CompletedTask;
    }
}

/// <summary>
/// Forwards achievementID to AchievementsController.SortAchievementsPerPlatform, but only when
/// "AchievementsController" and "CurrentTellaRio" both exist and the current story is not marked as
/// a demo.
/// </summary>
[CommandAlias("CheckAchievement")]
public class CheckAchievementsInPlatforms : Command
{
    public StringParameter achievementID;
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        // demoCurrent is compared as a string, so only the exact value "True" blocks the call;
        // "true", an empty string or null all count as non-demo.
        if ((GameObject.Find("AchievementsController") != null) && (GameObject.Find("CurrentTellaRio") != null) && (GameObject.Find("CurrentTellaRio").GetComponent<CurrentTellaRioController>().demoCurrent != "True"))
        {
        GameObject.Find("AchievementsController").GetComponent<AchievementsController>().SortAchievementsPerPlatform(achievementID);
            // The gallery star refresh runs after the achievement call and only if
            // "CgGalleryLabel" is present.
            if (GameObject.Find("CgGalleryLabel") != null)
            {
            GameObject.Find("CgGalleryLabel").GetComponent<StarIndicatorAccordingLanguage>().SetCorrectStar();
            }
        }
       

        return UniTask.CompletedTask;
    }
}

/// <summary>
/// Deals through the SolitaireController on "solitaire_Assets"; unguarded, so that object must
/// exist and be active.
/// </summary>
[CommandAlias("dealSolitaire")]
public class DealSolitaire : Command
{
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        GameObject.Find("solitaire_Assets").GetComponent<SolitaireController>().DealSolitaire();
        return UniTask.CompletedTask;
    }
}

/// <summary>
/// Forwards HSCommand to DiceHopscotchController.HSCommand when that object is found.
/// </summary>
[CommandAlias("DiceHopscotch")]
public class DiceHopscotch : Command
{

    public StringParameter HSCommand;

    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        if (GameObject.Find("DiceHopscotchController") != null)
        {
            GameObject.Find("DiceHopscotchController").GetComponent<DiceHopscotchController>().HSCommand(HSCommand);
        }

        return UniTask.CompletedTask;
    }
}

/// <summary>
/// Passes the HSContrincante string to HSContrincantesController, skipping quietly when
/// "HSContrincantes" is absent.
/// </summary>
[CommandAlias("HSContrincante")]
public class HSContrincanteCommand : Command
{
    public StringParameter HSContrincante;

    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        if (GameObject.Find("HSContrincantes") != null)
        {
                GameObject.Find("HSContrincantes").GetComponent<HSContrincantesController>().HSContrincante(HSContrincante);
        }

        return UniTask.CompletedTask;
    }
}

/// <summary>
/// Relays the Tourette string to TouretteMinigameController.TouretteCommand when "TouretteMinigame"
/// exists.
/// </summary>
[CommandAlias("Tourette")]
public class TouretteCommand : Command
{
    public StringParameter Tourette;

    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        if (GameObject.Find("TouretteMinigame") != null)
        {
            GameObject.Find("TouretteMinigame").GetComponent<TouretteMinigameController>().TouretteCommand(Tourette);
        }
        return UniTask.CompletedTask;
    }
}

/// <summary>
/// Forwards VSHSCommand to the HSVersusAI on "HSversus" when that object exists.
/// </summary>
[CommandAlias("VSDiceHopscotch")]
public class VSDiceHopscotch : Command
{
    public StringParameter VSHSCommand;

    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        if (GameObject.Find("HSversus") != null)
        {
            GameObject.Find("HSversus").GetComponent<HSVersusAI>().VSHSCommand(VSHSCommand);
        }

            return UniTask.CompletedTask;
    }
}

/// <summary>
/// Discards through SolitaireController on "solitaire_Assets" with no existence check.
/// </summary>
[CommandAlias("discardCard")]
public class DiscardCard : Command
{
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        GameObject.Find("solitaire_Assets").GetComponent<SolitaireController>().DiscardCard();

        return UniTask.CompletedTask;
    }
}

/// <summary>
/// Moves the estampita selection left on "EstampitasAssets"; unguarded.
/// </summary>
[CommandAlias("estampitasLeft")]
public class EstampitasLeftCommand : Command
{
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        GameObject.Find("EstampitasAssets").GetComponent<EstampitasController>().EstampitaSelectLeft();
        return UniTask.CompletedTask;
    }
}

/// <summary>
/// Mirror of estampitasLeft, calling EstampitaSelectRight on the same unguarded object.
/// </summary>
[CommandAlias("estampitasRight")]
public class EstampitasRightCommand : Command
{
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        GameObject.Find("EstampitasAssets").GetComponent<EstampitasController>().EstampitaSelectRight();
        return UniTask.CompletedTask;
    }
}


/// <summary>
/// Forwards the exorcismo string to ExorcismoController when "ExorcismoAssets" is found.
/// </summary>
[CommandAlias("exorcismoCommand")]
public class ExorcismoCommand : Command
{
    public StringParameter exorcismo;

    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        if (GameObject.Find("ExorcismoAssets") != null)
        {
            GameObject.Find("ExorcismoAssets").GetComponent<ExorcismoController>().ExorcismoCommand(exorcismo);
        }

        return UniTask.CompletedTask;
    }
}

/// <summary>
/// Sends fishingCommand to FishingVLController on the object of the same name.
/// </summary>
[CommandAlias("FishingCommand")]
public class FishingCommand : Command
{
    public StringParameter fishingCommand;

    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        if (GameObject.Find("FishingVLController") != null)
        {
            GameObject.Find("FishingVLController").GetComponent<FishingVLController>().FishingCommand(fishingCommand);
        }

        return UniTask.CompletedTask;
    }
}

/// <summary>
/// Takes the same parameter name as FishingCommand but targets a different object, "FishingVL", and
/// its FishingVLActivator component.
/// </summary>
[CommandAlias("FishingCommand2")]
public class FishingCommand2 : Command
{
    public StringParameter fishingCommand;

    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        if (GameObject.Find("FishingVL") != null)
        {
            GameObject.Find("FishingVL").GetComponent<FishingVLActivator>().FishingCommand(fishingCommand);
        }

        return UniTask.CompletedTask;
    }
}

/// <summary>
/// All f_ commands below use the FosforosInitialSetting on "FosforosAssets", except f_Reset; none
/// check that the object exists.
/// </summary>
[CommandAlias("f_CheckSolution")]
public class f_CheckSolution : Command
{
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        GameObject.Find("FosforosAssets").GetComponent<FosforosInitialSetting>().CheckSolution();
        return UniTask.CompletedTask;
    }
}

/// <summary>
/// Calls ExitFosforos on the matchstick setup.
/// </summary>
[CommandAlias("f_ExitFosforos")]
public class f_ExitFosforos : Command
{
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        GameObject.Find("FosforosAssets").GetComponent<FosforosInitialSetting>().ExitFosforos();
        return UniTask.CompletedTask;
    }
}

/// <summary>
/// Calls GeneralDeselect on the matchstick setup.
/// </summary>
[CommandAlias("f_GeneralDeselect")]
public class f_GeneralDeselect : Command
{
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        GameObject.Find("FosforosAssets").GetComponent<FosforosInitialSetting>().GeneralDeselect();
        return UniTask.CompletedTask;
    }
}

/// <summary>
/// Calls MoveLeft on FosforosInitialSetting.
/// </summary>
[CommandAlias("f_MoveLeft")]
public class f_MoveLeft : Command
{
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        GameObject.Find("FosforosAssets").GetComponent<FosforosInitialSetting>().MoveLeft();
        return UniTask.CompletedTask;
    }
}

/// <summary>
/// Calls MoveLeftMarker, a separate method from MoveLeft.
/// </summary>
[CommandAlias("f_MoveLeftMarker")]
public class f_MoveLeftMarker : Command
{
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        GameObject.Find("FosforosAssets").GetComponent<FosforosInitialSetting>().MoveLeftMarker();
        return UniTask.CompletedTask;
    }
}

/// <summary>
/// Calls MoveRight on FosforosInitialSetting.
/// </summary>
[CommandAlias("f_MoveRight")]
public class f_MoveRight : Command
{
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        GameObject.Find("FosforosAssets").GetComponent<FosforosInitialSetting>().MoveRight();
        return UniTask.CompletedTask;
    }
}

/// <summary>
/// Calls MoveRightMarker, a separate method from MoveRight.
/// </summary>
[CommandAlias("f_MoveRightMarker")]
public class f_MoveRightMarker : Command
{
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        GameObject.Find("FosforosAssets").GetComponent<FosforosInitialSetting>().MoveRightMarker();
        return UniTask.CompletedTask;
    }
}

/// <summary>
/// Calls PickUpFosforo on the matchstick setup.
/// </summary>
[CommandAlias("f_PickUpFosforo")]
public class f_PickUpFosforo : Command
{
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        GameObject.Find("FosforosAssets").GetComponent<FosforosInitialSetting>().PickUpFosforo();
        return UniTask.CompletedTask;
    }
}

/// <summary>
/// Calls PlaceFosforo on the matchstick setup.
/// </summary>
[CommandAlias("f_PlaceFosforo")]
public class f_PlaceFosforo : Command
{
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        GameObject.Find("FosforosAssets").GetComponent<FosforosInitialSetting>().PlaceFosforo();
        return UniTask.CompletedTask;
    }
}

/// <summary>
/// Unlike the other f_ commands, targets "Fosforos" and its FosforosActivator, calling
/// ActivateFosforos.
/// </summary>
[CommandAlias("f_Reset")]
public class f_Reset : Command
{
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        GameObject.Find("Fosforos").GetComponent<FosforosActivator>().ActivateFosforos();
        return UniTask.CompletedTask;
    }
}

/// <summary>
/// Calls ResetGameFosforos on FosforosInitialSetting, passing the level parameter.
/// </summary>
[CommandAlias("f_Reset2")]
public class f_Reset2 : Command
{
    /// <summary>
    /// Converted implicitly to the integer argument of ResetGameFosforos.
    /// </summary>
    public IntegerParameter level;
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        GameObject.Find("FosforosAssets").GetComponent<FosforosInitialSetting>().ResetGameFosforos(level);
       
        return UniTask.CompletedTask;
    }
}

/// <summary>
/// Calls InitialSelect on FosforosInitialSetting, which is a different method from the solitaire
/// initialSelect command.
/// </summary>
[CommandAlias("f_initialSelect")]
public class f_initialSelect : Command
{
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        GameObject.Find("FosforosAssets").GetComponent<FosforosInitialSetting>().InitialSelect();
        return UniTask.CompletedTask;
    }
}

/// <summary>
/// Calls UncoverCardsToList_0 on the solitaire controller.
/// </summary>
[CommandAlias("getAvailableCards")]
public class GetAvailableCards : Command
{
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        GameObject.Find("solitaire_Assets").GetComponent<SolitaireController>().UncoverCardsToList_0();
        return UniTask.CompletedTask;
    }
}

/// <summary>
/// Alias setIndicator toggles the Image of every object tagged "inputIndicator" from the
/// "inputIndicator" variable: "1" enables them, "0" disables them, and any other value leaves them
/// unchanged.
/// </summary>
[CommandAlias("setIndicator")]
public class HideInputIndicator : Command
{
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        var VarMan = Engine.GetService<ICustomVariableManager>();
        var indicator = VarMan.GetVariableValue("inputIndicator");

        if (indicator == "1")
        {
            GameObject[] gos;

            // FindGameObjectsWithTag returns only active objects, so inactive indicators keep
            // their state, and each match must have an Image or the loop fails.
            gos = GameObject.FindGameObjectsWithTag("inputIndicator");

            foreach (GameObject go in gos)
            {
                go.GetComponent<Image>().enabled = true;
            }
        }
        else if (indicator == "0")
        {
            GameObject[] gos;

            gos = GameObject.FindGameObjectsWithTag("inputIndicator");

            foreach (GameObject go in gos)
            {
                go.GetComponent<Image>().enabled = false;
            }
        }
        return UniTask.CompletedTask;
    }
}

/// <summary>
/// Calls InitialSelect on the SolitaireController of "solitaire_Assets".
/// </summary>
[CommandAlias("initialSelect")]
public class InitialSelect : Command
{
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        GameObject.Find("solitaire_Assets").GetComponent<SolitaireController>().InitialSelect();
        return UniTask.CompletedTask;
    }
}

/// <summary>
/// Forwards kungfu to KungFuController when "KungFuAssets" is present.
/// </summary>
[CommandAlias("kungfuCommand")]
public class KungFuCommand : Command
{
    public StringParameter kungfu;

    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        if (GameObject.Find("KungFuAssets")!=null)
        {
            GameObject.Find("KungFuAssets").GetComponent<KungFuController>().KungFuCommand(kungfu);
        }

        return UniTask.CompletedTask;
    }
}

/// <summary>
/// Forwards magneticKnightsCommand to MagneticKnightsController.MKCommand when that object is
/// present.
/// </summary>
[CommandAlias("MagneticKnights")]
public class MagneticKnightsCommand : Command
{
    public StringParameter magneticKnightsCommand;

    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        if (GameObject.Find("MagneticKnightsController") != null)
        {
            GameObject.Find("MagneticKnightsController").GetComponent<MagneticKnightsController>().MKCommand(magneticKnightsCommand);
        }

        return UniTask.CompletedTask;
    }
}

/// <summary>
/// Calls ClearX on the MapaCavarController of "MapaCavarAssets"; unguarded.
/// </summary>
[CommandAlias("clearXMap")]
public class ClearXInMap : Command
{
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        GameObject.Find("MapaCavarAssets").GetComponent<MapaCavarController>().ClearX();
        return UniTask.CompletedTask;
    }
}

/// <summary>
/// Counterpart of clearXMap, calling GenerateX on the same controller.
/// </summary>
[CommandAlias("generateXMap")]
public class GenerateXInMap : Command
{
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        GameObject.Find("MapaCavarAssets").GetComponent<MapaCavarController>().GenerateX();
        return UniTask.CompletedTask;
    }
}

/// <summary>
/// Moves the solitaire selection left through SelectCardLeft.
/// </summary>
[CommandAlias("moveCursorLeft")]
public class MoveCursorLeft : Command
{
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        GameObject.Find("solitaire_Assets").GetComponent<SolitaireController>().SelectCardLeft();
        return UniTask.CompletedTask;
    }
}

/// <summary>
/// Moves the solitaire selection right through SelectCardRight.
/// </summary>
[CommandAlias("moveCursorRight")]
public class MoveCursorRight : Command
{
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        GameObject.Find("solitaire_Assets").GetComponent<SolitaireController>().SelectCardRight();
        return UniTask.CompletedTask;
    }
}

/// <summary>
/// Reads three shelves of three slots from nine custom variables and sets the boolean "orden" to
/// true only when every shelf holds three equal values.
/// </summary>
[CommandAlias("OrdenarEstante")]
public class OrdenarEstante : Command
{
     /// <summary>
     /// The arrays are fields but are refilled on every run, with length 3 matching the three
     /// variables per shelf.
     /// </summary>
     private string[] estante1 = new string[3];
    private string[] estante2 = new string[3];
    private string[] estante3 = new string[3];
    private int estante_1_control;
    private int estante_2_control;
    private int estante_3_control;
    private bool orden_;

    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        var VarMan = Engine.GetService<ICustomVariableManager>();

        estante1[0] = VarMan.GetVariableValue("estante1_1");
        estante1[1] = VarMan.GetVariableValue("estante1_2");
        estante1[2] = VarMan.GetVariableValue("estante1_3");
        estante2[0] = VarMan.GetVariableValue("estante2_1");
        estante2[1] = VarMan.GetVariableValue("estante2_2");
        estante2[2] = VarMan.GetVariableValue("estante2_3");
        estante3[0] = VarMan.GetVariableValue("estante3_1");
        estante3[1] = VarMan.GetVariableValue("estante3_2");
        estante3[2] = VarMan.GetVariableValue("estante3_3");

        // Counters are reset on each run because the fields keep their values between executions.
        estante_1_control = 0;
        estante_2_control = 0;
        estante_3_control = 0;

        // Each slot equal to slot 0 adds 1, and any other slot subtracts 1. Slot 0 always matches
        // itself, so a shelf totals 3, 1 or -1: "a","a","b" gives 1+1-1 = 1, and "a","b","b" gives
        // -1.
        foreach (string orden1 in estante1)
        {
            if (orden1 == estante1[0])
            {
                estante_1_control += 1;
            }
            else
            {
                estante_1_control -= 1;
            }
        }

        foreach (string orden2 in estante2)
        {
            if (orden2 == estante2[0])
            {
                estante_2_control += 1;
            }
            else
            {
                estante_2_control -= 1;
            }
        }

        foreach (string orden3 in estante3)
        {
            if (orden3 == estante3[0])
            {
                estante_3_control += 1;
            }
            else
            {
                estante_3_control -= 1;
            }
        }

        // A total of 3 means all three slots equal slot 0, so the check passes only when every
        // shelf is uniform.
        if (estante_1_control == 3 && estante_2_control == 3 && estante_3_control == 3)
        {
            orden_ = true;
            // Both branches write "orden", so an earlier true becomes false once any shelf stops
            // matching.
            VarMan.TrySetVariableValue("orden", orden_);
        }
        else
        {
            orden_ = false;
            VarMan.TrySetVariableValue("orden", orden_);
        }

        return UniTask.CompletedTask;
    }

}

/// <summary>
/// Calls DeselectEverything on the TitleInvisibleControl of "TitleInvisible".
/// </summary>
[CommandAlias("PauseMenuControlAC")]
public class PauseMenuControlAC : Command
{
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        GameObject.Find("TitleInvisible").GetComponent<TitleInvisibleControl>().DeselectEverything();
        return UniTask.CompletedTask;
    }
}

/// <summary>
/// Forwards rushmoreCommand to RushmoreController when it exists.
/// </summary>
[CommandAlias("Rushmore")]
public class RushmoreCommand : Command
{
    public StringParameter rushmoreCommand;

    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        if (GameObject.Find("RushmoreController") != null)
        {
            GameObject.Find("RushmoreController").GetComponent<RushmoreController>().RushmoreCommand(rushmoreCommand);
        }

        return UniTask.CompletedTask;
    }
}

/// <summary>
/// Triggers Saltar on the helicopter_terrain of "Terreno_bk"; unguarded.
/// </summary>
[CommandAlias("saltarHeli")]
public class SaltarHelicoptero : Command
{
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        GameObject.Find("Terreno_bk").GetComponent<helicopter_terrain>().Saltar();

        return UniTask.CompletedTask;
    }
}

/// <summary>
/// Forwards secreter to SecreterIndicatorController on "SecreterAssets" when it is found.
/// </summary>
[CommandAlias("secreterCommand")]
public class SecreterCommand : Command
{
    public StringParameter secreter;

    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        if (GameObject.Find("SecreterAssets")!=null)
        {
            GameObject.Find("SecreterAssets").GetComponent<SecreterIndicatorController>().SecreterCommand(secreter);
        }

        return UniTask.CompletedTask;
    }
}

/// <summary>
/// Calls Deselect on the solitaire controller.
/// </summary>
[CommandAlias("s_deselect")]
public class Sol_deselect : Command
{
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        GameObject.Find("solitaire_Assets").GetComponent<SolitaireController>().Deselect();
        return UniTask.CompletedTask;
    }
}

/// <summary>
/// All the VC commands below use the SolitaireVCController on "SolitaireVCAssets" without an
/// existence check; this one calls ConfirmMiracle.
/// </summary>
[CommandAlias("confirmMiracleVC")]
public class ConfirmMiracleVC : Command
{
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        GameObject.Find("SolitaireVCAssets").GetComponent<SolitaireVCController>().ConfirmMiracle();
        return UniTask.CompletedTask;
    }
}

/// <summary>
/// Calls TurnOverVC on SolitaireVCController.
/// </summary>
[CommandAlias("turnOverVC")]
public class TurnOverVC : Command
{
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        GameObject.Find("SolitaireVCAssets").GetComponent<SolitaireVCController>().TurnOverVC();
        return UniTask.CompletedTask;
    }
}

/// <summary>
/// Calls TurnOverVC2, a separate method from TurnOverVC.
/// </summary>
[CommandAlias("turnOverVC2")]
public class TurnOverVC2 : Command
{
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        GameObject.Find("SolitaireVCAssets").GetComponent<SolitaireVCController>().TurnOverVC2();
        return UniTask.CompletedTask;
    }
}

/// <summary>
/// Calls UndoAllVC on the same controller.
/// </summary>
[CommandAlias("undoAllVC")]
public class UndoAllVC : Command
{
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        GameObject.Find("SolitaireVCAssets").GetComponent<SolitaireVCController>().UndoAllVC();
        return UniTask.CompletedTask;
    }
}

/// <summary>
/// Calls CheckIfCrossReplenish on SolitaireVCController.
/// </summary>
[CommandAlias("checkIfCrossReplenish")]
public class checkIfCrossReplenishVC : Command
{
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        GameObject.Find("SolitaireVCAssets").GetComponent<SolitaireVCController>().CheckIfCrossReplenish();
        return UniTask.CompletedTask;
    }
}
