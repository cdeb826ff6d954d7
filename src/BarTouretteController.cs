/*
 * Draws a 17-segment progress bar from a score held by another component. Each frame, Update reads
 * Controller.barScore and ConstructBar assigns one of three sprites to every brick's
 * SpriteRenderer. A score n from 1 to 16 gives n green bricks, then one dissolve brick, then black
 * bricks up to Brick17. Scores of -1 and 0 give an all-black bar, 17 gives an all-green bar, and
 * any other value changes nothing. Controller, the three sprites and all seventeen brick objects
 * must be assigned in the Inspector, and each brick needs a SpriteRenderer, before the first frame
 * runs.
 */
using UnityEngine;

public class BarTouretteController : MonoBehaviour
{
    /// <summary>
    /// Component that owns barScore. This class only reads the value and never writes it, so the
    /// bar follows whatever the other component sets.
    /// </summary>
    public TouretteMinigameController Controller;
    /// <summary>
    /// Sprite for bricks at or below the score. For a score n, Brick1 through Brickn get it.
    /// </summary>
    public Sprite green;
    /// <summary>
    /// Sprite for the single brick just past the score, Brick(n+1). It is used only for scores 1
    /// through 16, so at 0 and 17 no brick shows it.
    /// </summary>
    public Sprite dissolve;
    /// <summary>
    /// Sprite for bricks past the dissolve brick, and for the whole bar at scores -1 and 0.
    /// </summary>
    public Sprite black;
    /// <summary>
    /// Brick1 to Brick17 form the bar in fill order, and the order comes only from the numbers in
    /// the field names. ConstructBar fills Brick1 first, so Brick1 must sit at the start of the bar
    /// in the scene. Adding a brick means adding a field, adding a case for the new top score, and
    /// adding a line for the new brick to every existing case.
    /// </summary>
    public GameObject Brick1;
    public GameObject Brick2;
    public GameObject Brick3;
    public GameObject Brick4;
    public GameObject Brick5;
    public GameObject Brick6;
    public GameObject Brick7;
    /// <summary>
    /// Brick8 turns green once the score reaches 8, and it is the dissolve brick at score 7.
    /// </summary>
    public GameObject Brick8;
    public GameObject Brick9;
    public GameObject Brick10;
    public GameObject Brick11;
    public GameObject Brick12;
    public GameObject Brick13;
    public GameObject Brick14;
    public GameObject Brick15;
    /// <summary>
    /// Brick16 is the last brick that can be green while another brick is still dissolving, which
    /// happens at score 16.
    /// </summary>
    public GameObject Brick16;
    /// <summary>
    /// Brick17 ends the bar. It is black up to score 15, dissolve at 16, and green only at 17.
    /// </summary>
    public GameObject Brick17;
    /// <summary>
    /// Nothing is prepared at startup. The bar is not drawn until the first Update, so for one
    /// frame the bricks show the sprites they were given in the scene.
    /// </summary>
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Redraws the bar every frame, whether or not the score has changed, so any change in
        // barScore shows up on the next frame. This costs 17 GetComponent<SpriteRenderer>()
        // lookups per frame for scores from -1 to 17, and none for other values.
        ConstructBar();        
    }

    /// <summary>
    /// Maps the score straight to sprites with a hard-coded case for each value, not by counting.
    /// Every case from -1 to 17 writes all 17 bricks, so a drop in score also clears bricks that an
    /// earlier, higher score turned green. If a case skipped a brick, that brick would keep its
    /// sprite from the previous frame.
    /// </summary>
    void ConstructBar()
    {
        // The score is read once per call. The matching case then sets every brick from that one
        // value, so the bar cannot mix two scores within a frame.
        switch (Controller.barScore)
        {
            // A score of -1 gives the same all-black bar as 0. No brick is marked as dissolving.
            case -1:
                Brick1.GetComponent<SpriteRenderer>().sprite = black;
                Brick2.GetComponent<SpriteRenderer>().sprite = black;
                Brick3.GetComponent<SpriteRenderer>().sprite = black;
                Brick4.GetComponent<SpriteRenderer>().sprite = black;
                Brick5.GetComponent<SpriteRenderer>().sprite = black;
                Brick6.GetComponent<SpriteRenderer>().sprite = black;
                Brick7.GetComponent<SpriteRenderer>().sprite = black;
                Brick8.GetComponent<SpriteRenderer>().sprite = black;
                Brick9.GetComponent<SpriteRenderer>().sprite = black;
                Brick10.GetComponent<SpriteRenderer>().sprite = black;
                Brick11.GetComponent<SpriteRenderer>().sprite = black;
                Brick12.GetComponent<SpriteRenderer>().sprite = black;
                Brick13.GetComponent<SpriteRenderer>().sprite = black;
                Brick14.GetComponent<SpriteRenderer>().sprite = black;
                Brick15.GetComponent<SpriteRenderer>().sprite = black;
                Brick16.GetComponent<SpriteRenderer>().sprite = black;
                Brick17.GetComponent<SpriteRenderer>().sprite = black;
                break;

            // A score of 0 shows all seventeen bricks black. The dissolve sprite is not used at 0,
            // so Brick1 stays black, not dissolve, until the score reaches 1.
            case 0:
                Brick1.GetComponent<SpriteRenderer>().sprite = black;
                Brick2.GetComponent<SpriteRenderer>().sprite = black;
                Brick3.GetComponent<SpriteRenderer>().sprite = black;
                Brick4.GetComponent<SpriteRenderer>().sprite = black;
                Brick5.GetComponent<SpriteRenderer>().sprite = black;
                Brick6.GetComponent<SpriteRenderer>().sprite = black;
                Brick7.GetComponent<SpriteRenderer>().sprite = black;
                Brick8.GetComponent<SpriteRenderer>().sprite = black;
                Brick9.GetComponent<SpriteRenderer>().sprite = black;
                Brick10.GetComponent<SpriteRenderer>().sprite = black;
                Brick11.GetComponent<SpriteRenderer>().sprite = black;
                Brick12.GetComponent<SpriteRenderer>().sprite = black;
                Brick13.GetComponent<SpriteRenderer>().sprite = black;
                Brick14.GetComponent<SpriteRenderer>().sprite = black;
                Brick15.GetComponent<SpriteRenderer>().sprite = black;
                Brick16.GetComponent<SpriteRenderer>().sprite = black;
                Brick17.GetComponent<SpriteRenderer>().sprite = black;
                break;
            // First case that follows the general rule. With n = 1 there is 1 green brick
            // (Brick1), the dissolve brick is Brick2 (n + 1), and 16 - n = 15 bricks are black
            // (Brick3 to Brick17).
            case 1:
                Brick1.GetComponent<SpriteRenderer>().sprite = green;
                Brick2.GetComponent<SpriteRenderer>().sprite = dissolve;
                Brick3.GetComponent<SpriteRenderer>().sprite = black;
                Brick4.GetComponent<SpriteRenderer>().sprite = black;
                Brick5.GetComponent<SpriteRenderer>().sprite = black;
                Brick6.GetComponent<SpriteRenderer>().sprite = black;
                Brick7.GetComponent<SpriteRenderer>().sprite = black;
                Brick8.GetComponent<SpriteRenderer>().sprite = black;
                Brick9.GetComponent<SpriteRenderer>().sprite = black;
                Brick10.GetComponent<SpriteRenderer>().sprite = black;
                Brick11.GetComponent<SpriteRenderer>().sprite = black;
                Brick12.GetComponent<SpriteRenderer>().sprite = black;
                Brick13.GetComponent<SpriteRenderer>().sprite = black;
                Brick14.GetComponent<SpriteRenderer>().sprite = black;
                Brick15.GetComponent<SpriteRenderer>().sprite = black;
                Brick16.GetComponent<SpriteRenderer>().sprite = black;
                Brick17.GetComponent<SpriteRenderer>().sprite = black;
                break;
            // n = 2 gives green on Brick1 and Brick2, dissolve on Brick3, and black on the
            // remaining 14 bricks, Brick4 to Brick17.
            case 2:
                Brick1.GetComponent<SpriteRenderer>().sprite = green;
                Brick2.GetComponent<SpriteRenderer>().sprite = green;
                Brick3.GetComponent<SpriteRenderer>().sprite = dissolve;
                Brick4.GetComponent<SpriteRenderer>().sprite = black;
                Brick5.GetComponent<SpriteRenderer>().sprite = black;
                Brick6.GetComponent<SpriteRenderer>().sprite = black;
                Brick7.GetComponent<SpriteRenderer>().sprite = black;
                Brick8.GetComponent<SpriteRenderer>().sprite = black;
                Brick9.GetComponent<SpriteRenderer>().sprite = black;
                Brick10.GetComponent<SpriteRenderer>().sprite = black;
                Brick11.GetComponent<SpriteRenderer>().sprite = black;
                Brick12.GetComponent<SpriteRenderer>().sprite = black;
                Brick13.GetComponent<SpriteRenderer>().sprite = black;
                Brick14.GetComponent<SpriteRenderer>().sprite = black;
                Brick15.GetComponent<SpriteRenderer>().sprite = black;
                Brick16.GetComponent<SpriteRenderer>().sprite = black;
                Brick17.GetComponent<SpriteRenderer>().sprite = black;
                break;
            // n = 3 gives green on Brick1 to Brick3, dissolve on Brick4, and black on Brick5 to
            // Brick17, which is 13 bricks.
            case 3:
                Brick1.GetComponent<SpriteRenderer>().sprite = green;
                Brick2.GetComponent<SpriteRenderer>().sprite = green;
                Brick3.GetComponent<SpriteRenderer>().sprite = green;
                Brick4.GetComponent<SpriteRenderer>().sprite = dissolve;
                Brick5.GetComponent<SpriteRenderer>().sprite = black;
                Brick6.GetComponent<SpriteRenderer>().sprite = black;
                Brick7.GetComponent<SpriteRenderer>().sprite = black;
                Brick8.GetComponent<SpriteRenderer>().sprite = black;
                Brick9.GetComponent<SpriteRenderer>().sprite = black;
                Brick10.GetComponent<SpriteRenderer>().sprite = black;
                Brick11.GetComponent<SpriteRenderer>().sprite = black;
                Brick12.GetComponent<SpriteRenderer>().sprite = black;
                Brick13.GetComponent<SpriteRenderer>().sprite = black;
                Brick14.GetComponent<SpriteRenderer>().sprite = black;
                Brick15.GetComponent<SpriteRenderer>().sprite = black;
                Brick16.GetComponent<SpriteRenderer>().sprite = black;
                Brick17.GetComponent<SpriteRenderer>().sprite = black;
                break;

            // n = 4 gives green on Brick1 to Brick4, dissolve on Brick5, and black on 12 bricks,
            // Brick6 to Brick17.
            case 4:
                Brick1.GetComponent<SpriteRenderer>().sprite = green;
                Brick2.GetComponent<SpriteRenderer>().sprite = green;
                Brick3.GetComponent<SpriteRenderer>().sprite = green;
                Brick4.GetComponent<SpriteRenderer>().sprite = green;
                Brick5.GetComponent<SpriteRenderer>().sprite = dissolve;
                Brick6.GetComponent<SpriteRenderer>().sprite = black;
                Brick7.GetComponent<SpriteRenderer>().sprite = black;
                Brick8.GetComponent<SpriteRenderer>().sprite = black;
                Brick9.GetComponent<SpriteRenderer>().sprite = black;
                Brick10.GetComponent<SpriteRenderer>().sprite = black;
                Brick11.GetComponent<SpriteRenderer>().sprite = black;
                Brick12.GetComponent<SpriteRenderer>().sprite = black;
                Brick13.GetComponent<SpriteRenderer>().sprite = black;
                Brick14.GetComponent<SpriteRenderer>().sprite = black;
                Brick15.GetComponent<SpriteRenderer>().sprite = black;
                Brick16.GetComponent<SpriteRenderer>().sprite = black;
                Brick17.GetComponent<SpriteRenderer>().sprite = black;
                break;

            // n = 5 gives green on Brick1 to Brick5, dissolve on Brick6, and black on 11 bricks
            // from Brick7. In every case from 1 to 16, green + 1 + black = 17.
            case 5:
                Brick1.GetComponent<SpriteRenderer>().sprite = green;
                Brick2.GetComponent<SpriteRenderer>().sprite = green;
                Brick3.GetComponent<SpriteRenderer>().sprite = green;
                Brick4.GetComponent<SpriteRenderer>().sprite = green;
                Brick5.GetComponent<SpriteRenderer>().sprite = green;
                Brick6.GetComponent<SpriteRenderer>().sprite = dissolve;
                Brick7.GetComponent<SpriteRenderer>().sprite = black;
                Brick8.GetComponent<SpriteRenderer>().sprite = black;
                Brick9.GetComponent<SpriteRenderer>().sprite = black;
                Brick10.GetComponent<SpriteRenderer>().sprite = black;
                Brick11.GetComponent<SpriteRenderer>().sprite = black;
                Brick12.GetComponent<SpriteRenderer>().sprite = black;
                Brick13.GetComponent<SpriteRenderer>().sprite = black;
                Brick14.GetComponent<SpriteRenderer>().sprite = black;
                Brick15.GetComponent<SpriteRenderer>().sprite = black;
                Brick16.GetComponent<SpriteRenderer>().sprite = black;
                Brick17.GetComponent<SpriteRenderer>().sprite = black;
                break;

            // n = 6 gives green on Brick1 to Brick6, dissolve on Brick7, and black on the 10
            // bricks Brick8 to Brick17.
            case 6:
                Brick1.GetComponent<SpriteRenderer>().sprite = green;
                Brick2.GetComponent<SpriteRenderer>().sprite = green;
                Brick3.GetComponent<SpriteRenderer>().sprite = green;
                Brick4.GetComponent<SpriteRenderer>().sprite = green;
                Brick5.GetComponent<SpriteRenderer>().sprite = green;
                Brick6.GetComponent<SpriteRenderer>().sprite = green;
                Brick7.GetComponent<SpriteRenderer>().sprite = dissolve;
                Brick8.GetComponent<SpriteRenderer>().sprite = black;
                Brick9.GetComponent<SpriteRenderer>().sprite = black;
                Brick10.GetComponent<SpriteRenderer>().sprite = black;
                Brick11.GetComponent<SpriteRenderer>().sprite = black;
                Brick12.GetComponent<SpriteRenderer>().sprite = black;
                Brick13.GetComponent<SpriteRenderer>().sprite = black;
                Brick14.GetComponent<SpriteRenderer>().sprite = black;
                Brick15.GetComponent<SpriteRenderer>().sprite = black;
                Brick16.GetComponent<SpriteRenderer>().sprite = black;
                Brick17.GetComponent<SpriteRenderer>().sprite = black;
                break;

            // n = 7 gives green on Brick1 to Brick7, dissolve on Brick8, and black on Brick9 to
            // Brick17, which is 9 bricks.
            case 7:
                Brick1.GetComponent<SpriteRenderer>().sprite = green;
                Brick2.GetComponent<SpriteRenderer>().sprite = green;
                Brick3.GetComponent<SpriteRenderer>().sprite = green;
                Brick4.GetComponent<SpriteRenderer>().sprite = green;
                Brick5.GetComponent<SpriteRenderer>().sprite = green;
                Brick6.GetComponent<SpriteRenderer>().sprite = green;
                Brick7.GetComponent<SpriteRenderer>().sprite = green;
                Brick8.GetComponent<SpriteRenderer>().sprite = dissolve;
                Brick9.GetComponent<SpriteRenderer>().sprite = black;
                Brick10.GetComponent<SpriteRenderer>().sprite = black;
                Brick11.GetComponent<SpriteRenderer>().sprite = black;
                Brick12.GetComponent<SpriteRenderer>().sprite = black;
                Brick13.GetComponent<SpriteRenderer>().sprite = black;
                Brick14.GetComponent<SpriteRenderer>().sprite = black;
                Brick15.GetComponent<SpriteRenderer>().sprite = black;
                Brick16.GetComponent<SpriteRenderer>().sprite = black;
                Brick17.GetComponent<SpriteRenderer>().sprite = black;
                break;
            // n = 8 gives green on Brick1 to Brick8, dissolve on Brick9, and black on 8 bricks,
            // Brick10 to Brick17.
            case 8:
                Brick1.GetComponent<SpriteRenderer>().sprite = green;
                Brick2.GetComponent<SpriteRenderer>().sprite = green;
                Brick3.GetComponent<SpriteRenderer>().sprite = green;
                Brick4.GetComponent<SpriteRenderer>().sprite = green;
                Brick5.GetComponent<SpriteRenderer>().sprite = green;
                Brick6.GetComponent<SpriteRenderer>().sprite = green;
                Brick7.GetComponent<SpriteRenderer>().sprite = green;
                Brick8.GetComponent<SpriteRenderer>().sprite = green;
                Brick9.GetComponent<SpriteRenderer>().sprite = dissolve;
                Brick10.GetComponent<SpriteRenderer>().sprite = black;
                Brick11.GetComponent<SpriteRenderer>().sprite = black;
                Brick12.GetComponent<SpriteRenderer>().sprite = black;
                Brick13.GetComponent<SpriteRenderer>().sprite = black;
                Brick14.GetComponent<SpriteRenderer>().sprite = black;
                Brick15.GetComponent<SpriteRenderer>().sprite = black;
                Brick16.GetComponent<SpriteRenderer>().sprite = black;
                Brick17.GetComponent<SpriteRenderer>().sprite = black;
                break;

            // n = 9 is the first case where green bricks (9) outnumber black ones (7). Brick10 is
            // the dissolve brick.
            case 9:
                Brick1.GetComponent<SpriteRenderer>().sprite = green;
                Brick2.GetComponent<SpriteRenderer>().sprite = green;
                Brick3.GetComponent<SpriteRenderer>().sprite = green;
                Brick4.GetComponent<SpriteRenderer>().sprite = green;
                Brick5.GetComponent<SpriteRenderer>().sprite = green;
                Brick6.GetComponent<SpriteRenderer>().sprite = green;
                Brick7.GetComponent<SpriteRenderer>().sprite = green;
                Brick8.GetComponent<SpriteRenderer>().sprite = green;
                Brick9.GetComponent<SpriteRenderer>().sprite = green;
                Brick10.GetComponent<SpriteRenderer>().sprite = dissolve;
                Brick11.GetComponent<SpriteRenderer>().sprite = black;
                Brick12.GetComponent<SpriteRenderer>().sprite = black;
                Brick13.GetComponent<SpriteRenderer>().sprite = black;
                Brick14.GetComponent<SpriteRenderer>().sprite = black;
                Brick15.GetComponent<SpriteRenderer>().sprite = black;
                Brick16.GetComponent<SpriteRenderer>().sprite = black;
                Brick17.GetComponent<SpriteRenderer>().sprite = black;
                break;

            // n = 10 gives green on Brick1 to Brick10, dissolve on Brick11, and black on Brick12
            // to Brick17, which is 6 bricks.
            case 10:
                Brick1.GetComponent<SpriteRenderer>().sprite = green;
                Brick2.GetComponent<SpriteRenderer>().sprite = green;
                Brick3.GetComponent<SpriteRenderer>().sprite = green;
                Brick4.GetComponent<SpriteRenderer>().sprite = green;
                Brick5.GetComponent<SpriteRenderer>().sprite = green;
                Brick6.GetComponent<SpriteRenderer>().sprite = green;
                Brick7.GetComponent<SpriteRenderer>().sprite = green;
                Brick8.GetComponent<SpriteRenderer>().sprite = green;
                Brick9.GetComponent<SpriteRenderer>().sprite = green;
                Brick10.GetComponent<SpriteRenderer>().sprite = green;
                Brick11.GetComponent<SpriteRenderer>().sprite = dissolve;
                Brick12.GetComponent<SpriteRenderer>().sprite = black;
                Brick13.GetComponent<SpriteRenderer>().sprite = black;
                Brick14.GetComponent<SpriteRenderer>().sprite = black;
                Brick15.GetComponent<SpriteRenderer>().sprite = black;
                Brick16.GetComponent<SpriteRenderer>().sprite = black;
                Brick17.GetComponent<SpriteRenderer>().sprite = black;
                break;

            // n = 11 gives green on Brick1 to Brick11, dissolve on Brick12, and black on 5 bricks,
            // Brick13 to Brick17.
            case 11:
                Brick1.GetComponent<SpriteRenderer>().sprite = green;
                Brick2.GetComponent<SpriteRenderer>().sprite = green;
                Brick3.GetComponent<SpriteRenderer>().sprite = green;
                Brick4.GetComponent<SpriteRenderer>().sprite = green;
                Brick5.GetComponent<SpriteRenderer>().sprite = green;
                Brick6.GetComponent<SpriteRenderer>().sprite = green;
                Brick7.GetComponent<SpriteRenderer>().sprite = green;
                Brick8.GetComponent<SpriteRenderer>().sprite = green;
                Brick9.GetComponent<SpriteRenderer>().sprite = green;
                Brick10.GetComponent<SpriteRenderer>().sprite = green;
                Brick11.GetComponent<SpriteRenderer>().sprite = green;
                Brick12.GetComponent<SpriteRenderer>().sprite = dissolve;
                Brick13.GetComponent<SpriteRenderer>().sprite = black;
                Brick14.GetComponent<SpriteRenderer>().sprite = black;
                Brick15.GetComponent<SpriteRenderer>().sprite = black;
                Brick16.GetComponent<SpriteRenderer>().sprite = black;
                Brick17.GetComponent<SpriteRenderer>().sprite = black;
                break;
            // n = 12 gives green on Brick1 to Brick12, dissolve on Brick13, and black on Brick14
            // to Brick17, which is 4 bricks.
            case 12:
                Brick1.GetComponent<SpriteRenderer>().sprite = green;
                Brick2.GetComponent<SpriteRenderer>().sprite = green;
                Brick3.GetComponent<SpriteRenderer>().sprite = green;
                Brick4.GetComponent<SpriteRenderer>().sprite = green;
                Brick5.GetComponent<SpriteRenderer>().sprite = green;
                Brick6.GetComponent<SpriteRenderer>().sprite = green;
                Brick7.GetComponent<SpriteRenderer>().sprite = green;
                Brick8.GetComponent<SpriteRenderer>().sprite = green;
                Brick9.GetComponent<SpriteRenderer>().sprite = green;
                Brick10.GetComponent<SpriteRenderer>().sprite = green;
                Brick11.GetComponent<SpriteRenderer>().sprite = green;
                Brick12.GetComponent<SpriteRenderer>().sprite = green;
                Brick13.GetComponent<SpriteRenderer>().sprite = dissolve;
                Brick14.GetComponent<SpriteRenderer>().sprite = black;
                Brick15.GetComponent<SpriteRenderer>().sprite = black;
                Brick16.GetComponent<SpriteRenderer>().sprite = black;
                Brick17.GetComponent<SpriteRenderer>().sprite = black;
                break;

            // n = 13 gives green on Brick1 to Brick13, dissolve on Brick14, and black on the 3
            // bricks Brick15 to Brick17.
            case 13:
                Brick1.GetComponent<SpriteRenderer>().sprite = green;
                Brick2.GetComponent<SpriteRenderer>().sprite = green;
                Brick3.GetComponent<SpriteRenderer>().sprite = green;
                Brick4.GetComponent<SpriteRenderer>().sprite = green;
                Brick5.GetComponent<SpriteRenderer>().sprite = green;
                Brick6.GetComponent<SpriteRenderer>().sprite = green;
                Brick7.GetComponent<SpriteRenderer>().sprite = green;
                Brick8.GetComponent<SpriteRenderer>().sprite = green;
                Brick9.GetComponent<SpriteRenderer>().sprite = green;
                Brick10.GetComponent<SpriteRenderer>().sprite = green;
                Brick11.GetComponent<SpriteRenderer>().sprite = green;
                Brick12.GetComponent<SpriteRenderer>().sprite = green;
                Brick13.GetComponent<SpriteRenderer>().sprite = green;
                Brick14.GetComponent<SpriteRenderer>().sprite = dissolve;
                Brick15.GetComponent<SpriteRenderer>().sprite = black;
                Brick16.GetComponent<SpriteRenderer>().sprite = black;
                Brick17.GetComponent<SpriteRenderer>().sprite = black;
                break;

            // n = 14 gives green on Brick1 to Brick14, dissolve on Brick15, and black on Brick16
            // and Brick17 only.
            case 14:
                Brick1.GetComponent<SpriteRenderer>().sprite = green;
                Brick2.GetComponent<SpriteRenderer>().sprite = green;
                Brick3.GetComponent<SpriteRenderer>().sprite = green;
                Brick4.GetComponent<SpriteRenderer>().sprite = green;
                Brick5.GetComponent<SpriteRenderer>().sprite = green;
                Brick6.GetComponent<SpriteRenderer>().sprite = green;
                Brick7.GetComponent<SpriteRenderer>().sprite = green;
                Brick8.GetComponent<SpriteRenderer>().sprite = green;
                Brick9.GetComponent<SpriteRenderer>().sprite = green;
                Brick10.GetComponent<SpriteRenderer>().sprite = green;
                Brick11.GetComponent<SpriteRenderer>().sprite = green;
                Brick12.GetComponent<SpriteRenderer>().sprite = green;
                Brick13.GetComponent<SpriteRenderer>().sprite = green;
                Brick14.GetComponent<SpriteRenderer>().sprite = green;
                Brick15.GetComponent<SpriteRenderer>().sprite = dissolve;
                Brick16.GetComponent<SpriteRenderer>().sprite = black;
                Brick17.GetComponent<SpriteRenderer>().sprite = black;
                break;

            // n = 15 gives green on Brick1 to Brick15, dissolve on Brick16, and black on Brick17
            // alone.
            case 15:
                Brick1.GetComponent<SpriteRenderer>().sprite = green;
                Brick2.GetComponent<SpriteRenderer>().sprite = green;
                Brick3.GetComponent<SpriteRenderer>().sprite = green;
                Brick4.GetComponent<SpriteRenderer>().sprite = green;
                Brick5.GetComponent<SpriteRenderer>().sprite = green;
                Brick6.GetComponent<SpriteRenderer>().sprite = green;
                Brick7.GetComponent<SpriteRenderer>().sprite = green;
                Brick8.GetComponent<SpriteRenderer>().sprite = green;
                Brick9.GetComponent<SpriteRenderer>().sprite = green;
                Brick10.GetComponent<SpriteRenderer>().sprite = green;
                Brick11.GetComponent<SpriteRenderer>().sprite = green;
                Brick12.GetComponent<SpriteRenderer>().sprite = green;
                Brick13.GetComponent<SpriteRenderer>().sprite = green;
                Brick14.GetComponent<SpriteRenderer>().sprite = green;
                Brick15.GetComponent<SpriteRenderer>().sprite = green;
                Brick16.GetComponent<SpriteRenderer>().sprite = dissolve;
                Brick17.GetComponent<SpriteRenderer>().sprite = black;
                break;

            // n = 16 is the last case with a dissolve brick, and it lands on Brick17, the end of
            // the bar. The other sixteen bricks are green, and none are black.
            case 16:
                Brick1.GetComponent<SpriteRenderer>().sprite = green;
                Brick2.GetComponent<SpriteRenderer>().sprite = green;
                Brick3.GetComponent<SpriteRenderer>().sprite = green;
                Brick4.GetComponent<SpriteRenderer>().sprite = green;
                Brick5.GetComponent<SpriteRenderer>().sprite = green;
                Brick6.GetComponent<SpriteRenderer>().sprite = green;
                Brick7.GetComponent<SpriteRenderer>().sprite = green;
                Brick8.GetComponent<SpriteRenderer>().sprite = green;
                Brick9.GetComponent<SpriteRenderer>().sprite = green;
                Brick10.GetComponent<SpriteRenderer>().sprite = green;
                Brick11.GetComponent<SpriteRenderer>().sprite = green;
                Brick12.GetComponent<SpriteRenderer>().sprite = green;
                Brick13.GetComponent<SpriteRenderer>().sprite = green;
                Brick14.GetComponent<SpriteRenderer>().sprite = green;
                Brick15.GetComponent<SpriteRenderer>().sprite = green;
                Brick16.GetComponent<SpriteRenderer>().sprite = green;
                Brick17.GetComponent<SpriteRenderer>().sprite = dissolve;
                break;

            // A score of 17 fills the bar: every brick is green and no brick uses dissolve or
            // black. It is the highest value the switch draws.
            case 17:
                Brick1.GetComponent<SpriteRenderer>().sprite = green;
                Brick2.GetComponent<SpriteRenderer>().sprite = green;
                Brick3.GetComponent<SpriteRenderer>().sprite = green;
                Brick4.GetComponent<SpriteRenderer>().sprite = green;
                Brick5.GetComponent<SpriteRenderer>().sprite = green;
                Brick6.GetComponent<SpriteRenderer>().sprite = green;
                Brick7.GetComponent<SpriteRenderer>().sprite = green;
                Brick8.GetComponent<SpriteRenderer>().sprite = green;
                Brick9.GetComponent<SpriteRenderer>().sprite = green;
                Brick10.GetComponent<SpriteRenderer>().sprite = green;
                Brick11.GetComponent<SpriteRenderer>().sprite = green;
                Brick12.GetComponent<SpriteRenderer>().sprite = green;
                Brick13.GetComponent<SpriteRenderer>().sprite = green;
                Brick14.GetComponent<SpriteRenderer>().sprite = green;
                Brick15.GetComponent<SpriteRenderer>().sprite = green;
                Brick16.GetComponent<SpriteRenderer>().sprite = green;
                Brick17.GetComponent<SpriteRenderer>().sprite = green;
                break;

            // Any score outside -1 to 17 assigns no sprites, so each brick keeps whatever sprite
            // it had last. For example, 18 reached after 17 leaves the bar all green, and -2 after
            // 0 leaves it all black. If the first frame already has such a value, the bricks keep
            // their scene sprites.
            default:
                break;
        }
    }
}
