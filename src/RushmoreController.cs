/*
 * Runs a cloud-shape minigame driven by Naninovel string commands through RushmoreCommand.
 * GenerateClouds picks a shape different from the previous one, writes it to "vl_currentForm" and
 * activates its Derecha/Izquierda pair. Update then moves the pair apart each frame. CheckClouds
 * compares the shape in "currentCloudGuess" and its pair's positions against two x windows and
 * writes "cloudGuessOK". A correct guess swaps in the shape's Ok sprite and stops movement. Once
 * the moving pair passes x = -2.4, Update resets and generates a new shape. current2Left and
 * current2Right are the shared state: while either is null nothing moves.
 */
using Naninovel;
using UnityEngine;

public class RushmoreController : MonoBehaviour
{
    /// <summary>
    /// corazon, conejo, moai and calavera are the upper bounds of consecutive bands over the roll
    /// 0..99. Example: 25, 50, 75, 99 gives a roll of 30 to conejo and a roll of 80 to calavera.
    /// </summary>
    public int corazon;
    public int conejo;
    public int moai;
    public int calavera;
    public int rushmore;
    //GAMEOBJECTS HEREDADOS de los hijos
    public GameObject Calavera_Derecha;
    public GameObject Calavera_Izquierda;
    public GameObject Calavera_Ok;
    public GameObject Conejo_Derecha;
    public GameObject Conejo_Izquierda;
    public GameObject Conejo_Ok;
    public GameObject Corazon_Derecha;
    public GameObject Corazon_Izquierda;
    public GameObject Corazon_Ok;
    public GameObject Moai_Derecha;
    public GameObject Moai_Izquierda;
    public GameObject Moai_Ok;
    public GameObject Rushmore_Derecha;
    public GameObject Rushmore_Izquierda;
    public GameObject Rushmore_Ok;
    /// <summary>
    /// Speed in units per second; 0.2 at 60 fps moves each piece about 0.0033 per frame.
    /// </summary>
    public float speed = 0.2f;
    public string currentCloud = "null";
    /// <summary>
    /// Positions that ResetClouds assigns to every Derecha and every Izquierda object.
    /// </summary>
    public Vector3 Derecha_startingPosition = new Vector3(0,0,0);
    public Vector3 Izquierda_startingPosition = new Vector3(0, 0, 0);

    public GameObject current2Left;  
    public GameObject current2Right;


    /// <summary>
    /// A guess passes when the Derecha piece has x in [RightCloudA, RightCloudB] and the Izquierda
    /// piece has x in [LeftCloudB, LeftCloudA]. Example: with RightCloudA 1 and RightCloudB 2, a
    /// Derecha x of 1.5 qualifies.
    /// </summary>
    public float LeftCloudA;
    public float LeftCloudB;
    public float RightCloudA;
    public float RightCloudB;

    /// <summary>
    /// Colour that ResetClouds restores on every Ok sprite.
    /// </summary>
    public Color cloudInit;

    

    /// <summary>
    /// The last shape chosen. Starting at "conejo" means the first GenerateClouds cannot pick
    /// conejo.
    /// </summary>
    public string currentCloudInSky = "conejo";

   private  void Start()
    {

       
    }


    /// <summary>
    /// Command names are case-sensitive, and an unknown command is ignored.
    /// </summary>
    public void RushmoreCommand(string command)
    {

        switch (command)
        {
            case "GenerateClouds":
                GenerateClouds();
                break;
            case "CheckClouds":
                CheckClouds();
                break;
            case "ResetClouds":
                ResetClouds();
                break;
            case "GenerateRushmore":
                GenerateRushmore();
                break;

        }
    }


    void Update()
    {

        // StopCurrentCloud and ResetCurrentMovingClouds null these references, which halts both
        // movement and the reset check.
        if(current2Left != null && current2Right != null)
        {
            MoveCloud(current2Left, current2Right);

            CheckReset();
        }

    }

    void CheckReset()
    {
        // Only current2Left's world x is tested. Crossing -2.4 resets every pair and starts a new
        // shape, so the sky cycles until a guess stops it.
        if(current2Left.transform.position.x < -2.4f)
        {
            ResetClouds();

            GenerateClouds();


        }
       
    }

    void ResetClouds()
    {
        // InactiveAll runs before positions are reset, and the moving pair is cleared so Update
        // stops driving it.
        InactiveAll();

        ResetCurrentMovingClouds();

        //Reset Distinctos
        Calavera_Derecha.transform.position = Derecha_startingPosition;
        Conejo_Derecha.transform.position = Derecha_startingPosition;
        Moai_Derecha.transform.position = Derecha_startingPosition;
        Corazon_Derecha.transform.position = Derecha_startingPosition;
        Rushmore_Derecha.transform.position = Derecha_startingPosition;

        // Positions are set in world space, matching the world-space checks in CheckReset and
        // CheckClouds.
        Calavera_Izquierda.transform.position = Izquierda_startingPosition;
        Conejo_Izquierda.transform.position = Izquierda_startingPosition;
        Moai_Izquierda.transform.position = Izquierda_startingPosition;
        Corazon_Izquierda.transform.position = Izquierda_startingPosition;
        Rushmore_Izquierda.transform.position = Izquierda_startingPosition;

        Conejo_Ok.GetComponent<SpriteRenderer>().color = cloudInit;
        Corazon_Ok.GetComponent<SpriteRenderer>().color = cloudInit;
        Moai_Ok.GetComponent<SpriteRenderer>().color = cloudInit;
        Calavera_Ok.GetComponent<SpriteRenderer>().color = cloudInit;
        Rushmore_Ok.GetComponent<SpriteRenderer>().color = cloudInit;

    }

    void ResetCurrentMovingClouds()
    {
        current2Left = null;
        current2Right = null;
    }

    /// <summary>
    /// Translate defaults to the object's local space, so a rotated sprite drifts along its own
    /// axis. current2Left goes left and current2Right goes right.
    /// </summary>
    void MoveCloud(GameObject go, GameObject go2)
    {
        go.transform.Translate(Vector3.left * speed * Time.deltaTime); 
        go2.transform.Translate(Vector3.right * speed * Time.deltaTime); 

    }

   /// <summary>
   /// A guess that matches none of the cases leaves "cloudGuessOK" unchanged. Guessing a shape
   /// whose Derecha object is inactive writes "False".
   /// </summary>
   void CheckClouds()
    {
        string customGuessVariable = "null";

        var customVariableManager = Engine.GetService<ICustomVariableManager>();
        if (customVariableManager == null) return;
        customGuessVariable = customVariableManager.GetVariableValue("currentCloudGuess");
        switch (customGuessVariable)
        {

            case "conejo":
                if (Conejo_Derecha.activeSelf)
                {
                    if (Conejo_Derecha.transform.position.x >= RightCloudA && Conejo_Derecha.transform.position.x <= RightCloudB && Conejo_Izquierda.transform.position.x <= LeftCloudA && Conejo_Izquierda.transform.position.x >= LeftCloudB)
                    {
                        customVariableManager.SetVariableValue("cloudGuessOK", "True");
                        ShowResult("conejo");
                    }
                    else
                    {
                        customVariableManager.SetVariableValue("cloudGuessOK", "False");
                    }
                }
                else
                {
                    customVariableManager.SetVariableValue("cloudGuessOK", "False");
                }
                break;
            case "corazon":
                if (Corazon_Derecha.activeSelf)
                {
                    if (Corazon_Derecha.transform.position.x >= RightCloudA && Corazon_Derecha.transform.position.x <= RightCloudB && Corazon_Izquierda.transform.position.x <= LeftCloudA && Corazon_Izquierda.transform.position.x >= LeftCloudB)
                    {
                        customVariableManager.SetVariableValue("cloudGuessOK", "True");
                        ShowResult("corazon");
                    }
                    else
                    {
                        customVariableManager.SetVariableValue("cloudGuessOK", "False");
                    }
                }
                else
                {
                    customVariableManager.SetVariableValue("cloudGuessOK", "False");
                }
                break;
            case "moai":
                if (Moai_Derecha.activeSelf)
                {
                    if (Moai_Derecha.transform.position.x >= RightCloudA && Moai_Derecha.transform.position.x <= RightCloudB && Moai_Izquierda.transform.position.x <= LeftCloudA && Moai_Izquierda.transform.position.x >= LeftCloudB)
                    {
                        customVariableManager.SetVariableValue("cloudGuessOK", "True");
                        ShowResult("moai");
                    }
                    else
                    {
                        customVariableManager.SetVariableValue("cloudGuessOK", "False");
                    }
                }
                else
                {
                    customVariableManager.SetVariableValue("cloudGuessOK", "False");
                }
                break;
            case "calavera":
                if (Calavera_Derecha.activeSelf)
                {
                    if (Calavera_Derecha.transform.position.x >= RightCloudA && Calavera_Derecha.transform.position.x <= RightCloudB && Calavera_Izquierda.transform.position.x <= LeftCloudA && Calavera_Izquierda.transform.position.x >= LeftCloudB)
                    {
                        customVariableManager.SetVariableValue("cloudGuessOK", "True");
                        ShowResult("calavera");
                    }
                    else
                    {
                        customVariableManager.SetVariableValue("cloudGuessOK", "False");
                    }
                }
                else
                {
                    customVariableManager.SetVariableValue("cloudGuessOK", "False");
                }
                break;

            case "rushmore":
                if (Rushmore_Derecha.activeSelf)
                {
                    if (Rushmore_Derecha.transform.position.x >= RightCloudA && Rushmore_Derecha.transform.position.x <= RightCloudB && Rushmore_Izquierda.transform.position.x <= LeftCloudA && Rushmore_Izquierda.transform.position.x >= LeftCloudB)
                    {
                        customVariableManager.SetVariableValue("cloudGuessOK", "True");
                        ShowResult("rushmore");
                    }
                    else
                    {
                        customVariableManager.SetVariableValue("cloudGuessOK", "False");
                    }
                }
                else
                {
                    customVariableManager.SetVariableValue("cloudGuessOK", "False");
                }
                break;
        }
    }

    /// <summary>
    /// The pair to swap is chosen by currentCloudInSky. The Ok sprite is activated before FadeIn is
    /// called on it, and movement stops afterwards.
    /// </summary>
    void ShowResult(string cloud)
    {

        switch (currentCloudInSky)
        {
            case "corazon":
                Corazon_Derecha.SetActive(false);
                Corazon_Izquierda.SetActive(false);
                Corazon_Ok.SetActive(true);
                Corazon_Ok.GetComponent<FadeIn_pp>().FadeIn();
                StopCurrentCloud();
                break;
            case "conejo":
                Conejo_Derecha.SetActive(false);
                Conejo_Izquierda.SetActive(false);
                Conejo_Ok.SetActive(true);
                Conejo_Ok.GetComponent<FadeIn_pp>().FadeIn();
                StopCurrentCloud();
                break;
            case "moai":
                Moai_Derecha.SetActive(false);
                Moai_Izquierda.SetActive(false);
                Moai_Ok.SetActive(true);
                Moai_Ok.GetComponent<FadeIn_pp>().FadeIn();
                StopCurrentCloud();
                break;
            case "calavera":
                Calavera_Derecha.SetActive(false);
                Calavera_Izquierda.SetActive(false);
                Calavera_Ok.SetActive(true);
                Calavera_Ok.GetComponent<FadeIn_pp>().FadeIn();
                StopCurrentCloud();
                break;
            case "rushmore":
                Rushmore_Derecha.SetActive(false);
                Rushmore_Izquierda.SetActive(false);
                Rushmore_Ok.SetActive(true);
                Rushmore_Ok.GetComponent<FadeIn_pp>().FadeIn();
                StopCurrentCloud();
                break;

        }


    }

    /// <summary>
    /// With both references null the Ok shape stays in place until the next ResetClouds or a
    /// generate command.
    /// </summary>
    void StopCurrentCloud()
    {
        current2Right = null;
        current2Left = null;
    }

    /// <summary>
    /// Forces the rushmore shape. If the variable service is missing, it returns after setting
    /// currentCloudInSky but before resetting or activating anything.
    /// </summary>
    void GenerateRushmore()
    {

        currentCloudInSky = "rushmore";

        var customVariableManager = Engine.GetService<ICustomVariableManager>();
        if (customVariableManager == null) return;
        customVariableManager.SetVariableValue("vl_currentForm", currentCloudInSky);
        ResetClouds();
        InactiveAll();

        Rushmore_Derecha.SetActive(true);
        Rushmore_Izquierda.SetActive(true);

        current2Left = Rushmore_Derecha;
        current2Right = Rushmore_Izquierda;
    }

    /// <summary>
    /// Rolling the shape already in the sky calls GenerateClouds again for a new roll. Example:
    /// with "conejo" current and a roll of 30 in the conejo band, it retries until a roll lands in
    /// another band.
    /// </summary>
    void GenerateClouds()
    {

        // The integer overload excludes the upper bound, so the roll is 0..99.
        int percentage = Random.Range(0, 100);


        if (percentage >= 0 && percentage <= corazon)
        {//CORAZON
            if (currentCloudInSky != "corazon")
            {
                currentCloudInSky = "corazon";
            }
            else
            {
                GenerateClouds();
                return;
            }

        }
        else if (percentage > corazon && percentage <= conejo)
        {//CONEJO
            if (currentCloudInSky != "conejo")
            {
                currentCloudInSky = "conejo";
            }
            else
            {
                GenerateClouds();
                return;
            }
        }
        else if (percentage > conejo && percentage <= moai)
        {//MOAI
            if (currentCloudInSky != "moai")
            {
                currentCloudInSky = "moai";
            }
            else
            {
                GenerateClouds();
                return;
            }
        }
        else if (percentage > moai && percentage <= calavera)
        {//CALAVERA
            if (currentCloudInSky != "calavera")
            {
                currentCloudInSky = "calavera";
            }
            else
            {
                GenerateClouds();
                return;
            }
        }


        // A missing variable service returns here, after currentCloudInSky has changed but before
        // any pair is activated.
        var customVariableManager = Engine.GetService<ICustomVariableManager>();
        if (customVariableManager == null) return;
        customVariableManager.SetVariableValue("vl_currentForm", currentCloudInSky);
        InactiveAll();

        // If the roll fell above calavera, no band matched, so currentCloudInSky keeps its
        // previous value and that pair is activated again. This is the only way this method
        // reaches the rushmore case.
        switch (currentCloudInSky)
        {
            case "corazon":
                Corazon_Derecha.SetActive(true);
                Corazon_Izquierda.SetActive(true);
                current2Left = Corazon_Derecha;
                current2Right = Corazon_Izquierda;
                break;
            case "conejo":
                Conejo_Derecha.SetActive(true);
                Conejo_Izquierda.SetActive(true);
                current2Left = Conejo_Derecha;
                current2Right = Conejo_Izquierda;
                break;
            case "moai":
                Moai_Derecha.SetActive(true);
                Moai_Izquierda.SetActive(true);
                current2Left = Moai_Derecha;
                current2Right = Moai_Izquierda;
                break;
            case "calavera":
                Calavera_Derecha.SetActive(true);
                Calavera_Izquierda.SetActive(true);
                current2Left = Calavera_Derecha;
                current2Right = Calavera_Izquierda;
                break;
            case "rushmore":
                Rushmore_Derecha.SetActive(true);
                Rushmore_Izquierda.SetActive(true);
                current2Left = Rushmore_Derecha;
                current2Right = Rushmore_Izquierda;
                break;


        }
    }

    /// <summary>
    /// Deactivates every direct child except child 0. With no children the loop body never runs, so
    /// GetChild(0) is not reached.
    /// </summary>
    public void InactiveAll()
    {

        foreach (Transform t in transform)
        {

            if (t.gameObject != transform.GetChild(0).gameObject)
            {
                t.gameObject.SetActive(false);
            }

        }

    }


}
