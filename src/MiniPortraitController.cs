using UnityEngine;
using UnityEngine.UI;
using TMPro;

using Naninovel;

/// <summary>
/// Picks the speaker mini-portrait by matching the on-screen name text in any supported language.
/// </summary>
public class MiniPortraitController : MonoBehaviour
{
    public Sprite Lou;
    public Sprite Holt;
    public Sprite Lee;
    public Sprite Victoria;
    public Sprite Grandma;
    public Sprite Hombre;
    public Sprite Jimmy;
    public Sprite Christine;
    public Sprite Doug, OldMan, JimmyO, ChristineO, LouVL, Xantos, Anciana, Anciano, Steve,Tommy, Bert, DougO, LisztO, LeeO, Boulder, Toni, Keith, Kevin, Luca,Monique,Vincent, LouBK;
    public TextMeshProUGUI tm;
    private string control;
    public Image image;
    public string isJimmyOld = "", isChristineOld = "", currentCharacter = "";
    public string cpp;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The sprite is chosen before the variables are refreshed, so it uses last frame's
        // variable values.
        control = tm.text;
        SetMiniIcon();
        GetControlVariables();
    }

    private void GetControlVariables()
    {
        var variableManager = Engine.GetService<ICustomVariableManager>();
        if (variableManager == null) return;
        // cpp comes from G_tellaRio and is used to pick the episode-specific portraits.
        cpp = variableManager.GetVariableValue("G_tellaRio");
        isJimmyOld = variableManager.GetVariableValue("isJimmyOld");
        isChristineOld = variableManager.GetVariableValue("isChristineOld");
        currentCharacter = variableManager.GetVariableValue("currentCharacter");
    }
    private void SetMiniIcon()
    {
        // Matching is exact and case-sensitive. Names that match nothing keep the previous sprite.
        if (control == "LEE" || control == "リー")
        {
            // For LEE and LOU, an unhandled cpp also leaves the current sprite unchanged.
            if (cpp == "mm66")
            {
                image.sprite = Lee;
            }
            else if (cpp == "vl")
            {
                image.sprite = LeeO;
            }
        }
        else if (control == "LOU" || control == "ルー")
        {
            if (cpp == "mm66")
            {
                image.sprite = Lou;
            }
            else if (cpp == "vl")
            {
                image.sprite = LouVL;
            }
            else if (cpp == "bk") 
            {
                image.sprite = LouBK;
            }
        }
        else if (control == "HOLT" || control == "ホルト")
        {
            image.sprite = Holt;
        }
        else if (control == "VICTORIA" || control == "ヴィクトリア")
        {
            image.sprite = Victoria;
        }
        else if (control == "ELSIE" || control == "エルシー")
        {
            image.sprite = Grandma;
        }
        else if (control == "HOMBRE" || control == "MAN" || control == "男性" || control == "MANN" || control == "HOMME")
        {
            image.sprite = Hombre;
        }
        else if (control == "JIMMY" || control == "ジミー")
        {
            // Only the exact string "False" selects the young portrait. Empty or unset values fall
            // through to the old one.
            if(isJimmyOld == "False")
            {
                image.sprite = Jimmy;
            }
            else
            {
                image.sprite = JimmyO;
            }
        }
        else if (control == "CHRISTINE" || control == "クリスティーン")
        {
            if(isChristineOld == "False")
            {
                image.sprite = Christine;
            }
            else
            {
                image.sprite = ChristineO;
            }
        }
        else if (control == "DOUG" || control == "ダグ")
        {
            // Doug's portrait follows isJimmyOld, not a variable of his own.
            if(isJimmyOld == "False")
            {
                image.sprite = Doug;
            }
            else
            {
                image.sprite = DougO;
            }
        }
        else if (control == "VIEJO" || control == "OLD MAN" || control == "老人" || control == "LISZT" || control == "VAMPIRO" || control == "VAMPIRE" || control == "リスト" || control == "VAMPIR" 
            || control == "吸血鬼" || control == "ALTER MANN" || control == "VIEIL HOMME")
        {
            if (isJimmyOld == "False")
            {
                image.sprite = OldMan;
            }
            else
            {
                // Any currentCharacter other than "Lou", including an empty one, gets LisztO.
                if (currentCharacter != "Lou")
                {
                    image.sprite = LisztO;
                }
                else
                {
                    image.sprite = Anciano;
                }
            }
        }
        else if (control == "FER" || control == "NICO")
        {
            // These speakers show no portrait. The Image is left with no sprite and hidden below.
            image.sprite = null;
        }
        else if (control == "XANTOS" || control == "ザントス")
        {
            image.sprite = Xantos;
        }
        else if (control == "ANCIANA" || control == "OLD WOMAN" || control == "老女" || control == "ALTE FRAU" || control == "VIEILLE FEMME")
        {
            image.sprite = Anciana;
        }
        else if (control == "ANCIANO" || control == "老人")
        {
            image.sprite = Anciano;
        }
        else if (control == "STEVE" || control == "スティーブ")
        {
            image.sprite = Steve;
        }
        else if (control == "TOMMY" || control == "トミー")
        {
            image.sprite = Tommy;
        }
        else if (control == "BERT" || control == "バート")
        {
            image.sprite = Bert;
        }
        else if (control == "BOULDER" || control == "ボルダー")
        {
            image.sprite = Boulder;
        }
        else if (control == "TONI" || control == "トニー")
        {
            image.sprite = Toni;
        }
        else if (control == "MONIQUE" || control == "モニーク")
        {
            image.sprite = Monique;
        }
        else if (control == "VINCENT" || control == "ヴィンセント")
        {
            image.sprite = Vincent;
        }
        else if (control == "KEITH" || control == "キース")
        {
            image.sprite = Keith;
        }
        else if (control == "LUCA" || control == "ルカ") 
        {
            image.sprite = Luca;
        }
        else if (control == "KEVIN" || control == "ケビン")
        {
            image.sprite = Kevin;
        }
        // An Image with no sprite would draw a blank box, so it is shown only with a portrait.
        image.enabled = image.sprite != null;
    }
}
