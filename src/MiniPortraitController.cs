/*
 * Picks a small portrait for the current speaker by matching the text of a TextMeshPro label
 * against fixed names in several languages. The Image is shown only when a portrait was chosen.
 * Each frame it reads the label, sets the sprite, and then refreshes its control values from
 * Naninovel custom variables. Those values choose between episode-specific versions of some
 * characters and between younger and older portraits.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

using Naninovel;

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
    /// <summary>
    /// Portraits set in the inspector. One left unassigned acts like no portrait and hides the
    /// Image.
    /// </summary>
    public Sprite Doug, OldMan, JimmyO, ChristineO, LouVL, Xantos, Anciana, Anciano, Steve,Tommy, Bert, DougO, LisztO, LeeO, Boulder, Toni, Keith, Kevin, Luca,Monique,Vincent, LouBK;
    public TextMeshProUGUI tm;
    private string speaker;
    public Image image;
    /// <summary>
    /// Copies of Naninovel variables. The age checks compare them with the exact text False to pick
    /// the younger portraits.
    /// </summary>
    public string isJimmyOld = "", isChristineOld = "", currentCharacter = "";
    public string cpp;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The label text is compared whole and case-sensitively, so extra spaces or rich-text tags
        // prevent any match.
        speaker = tm.text;
        // The icon is chosen before the variables are refreshed, so each frame uses the values
        // read on the previous frame.
        SetMiniIcon();
        GetControlVariables();
    }

    private void GetControlVariables()
    {
        var variableManager = Engine.GetService<ICustomVariableManager>();
        // Without the manager, the previously read values are kept.
        if (variableManager == null) return;
        // cpp comes from G_tellaRio and is used to pick the episode-specific portraits.
        cpp = variableManager.GetVariableValue("G_tellaRio");
        isJimmyOld = variableManager.GetVariableValue("isJimmyOld");
        isChristineOld = variableManager.GetVariableValue("isChristineOld");
        currentCharacter = variableManager.GetVariableValue("currentCharacter");
    }
    private void SetMiniIcon()
    {
        // An unmatched speaker changes nothing, so the previous portrait stays, and the enabled
        // check at the end still follows that sprite.
        if (speaker == "LEE" || speaker == "リー")
        {
            // For a cpp other than mm66 or vl, the sprite is left as it was.
            if (cpp == "mm66")
            {
                image.sprite = Lee;
            }
            else if (cpp == "vl")
            {
                image.sprite = LeeO;
            }
        }
        else if (speaker == "LOU" || speaker == "ルー")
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
        else if (speaker == "HOLT" || speaker == "ホルト")
        {
            image.sprite = Holt;
        }
        else if (speaker == "VICTORIA" || speaker == "ヴィクトリア")
        {
            image.sprite = Victoria;
        }
        else if (speaker == "ELSIE" || speaker == "エルシー")
        {
            image.sprite = Grandma;
        }
        else if (speaker == "HOMBRE" || speaker == "MAN" || speaker == "男性" || speaker == "MANN" || speaker == "HOMME")
        {
            image.sprite = Hombre;
        }
        else if (speaker == "JIMMY" || speaker == "ジミー")
        {
            // Any value other than the exact text False selects the older portrait.
            if(isJimmyOld == "False")
            {
                image.sprite = Jimmy;
            }
            else
            {
                image.sprite = JimmyO;
            }
        }
        else if (speaker == "CHRISTINE" || speaker == "クリスティーン")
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
        else if (speaker == "DOUG" || speaker == "ダグ")
        {
            // Doug's portrait also follows isJimmyOld.
            if(isJimmyOld == "False")
            {
                image.sprite = Doug;
            }
            else
            {
                image.sprite = DougO;
            }
        }
        else if (speaker == "VIEJO" || speaker == "OLD MAN" || speaker == "老人" || speaker == "LISZT" || speaker == "VAMPIRO" || speaker == "VAMPIRE" || speaker == "リスト" || speaker == "VAMPIR" 
            || speaker == "吸血鬼" || speaker == "ALTER MANN" || speaker == "VIEIL HOMME")
        {
            if (isJimmyOld == "False")
            {
                image.sprite = OldMan;
            }
            else
            {
                // Among the older portraits, currentCharacter decides: Lou gets Anciano, and any
                // other value gets LisztO.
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
        else if (speaker == "FER" || speaker == "NICO")
        {
            // These speakers show no portrait. The Image is left with no sprite and hidden below.
            image.sprite = null;
        }
        else if (speaker == "XANTOS" || speaker == "ザントス")
        {
            image.sprite = Xantos;
        }
        else if (speaker == "ANCIANA" || speaker == "OLD WOMAN" || speaker == "老女" || speaker == "ALTE FRAU" || speaker == "VIEILLE FEMME")
        {
            image.sprite = Anciana;
        }
        else if (speaker == "ANCIANO" || speaker == "老人")
        {
            image.sprite = Anciano;
        }
        else if (speaker == "STEVE" || speaker == "スティーブ")
        {
            image.sprite = Steve;
        }
        else if (speaker == "TOMMY" || speaker == "トミー")
        {
            image.sprite = Tommy;
        }
        else if (speaker == "BERT" || speaker == "バート")
        {
            image.sprite = Bert;
        }
        else if (speaker == "BOULDER" || speaker == "ボルダー")
        {
            image.sprite = Boulder;
        }
        else if (speaker == "TONI" || speaker == "トニー")
        {
            image.sprite = Toni;
        }
        else if (speaker == "MONIQUE" || speaker == "モニーク")
        {
            image.sprite = Monique;
        }
        else if (speaker == "VINCENT" || speaker == "ヴィンセント")
        {
            image.sprite = Vincent;
        }
        else if (speaker == "KEITH" || speaker == "キース")
        {
            image.sprite = Keith;
        }
        else if (speaker == "LUCA" || speaker == "ルカ") 
        {
            image.sprite = Luca;
        }
        else if (speaker == "KEVIN" || speaker == "ケビン")
        {
            image.sprite = Kevin;
        }
        // An Image with no sprite would draw a blank box, so it is shown only with a portrait.
        image.enabled = image.sprite != null;
    }
}
