/*
 * Reads a route code from a "CurrentTellaRio" object once at start and uses it to keep a paged
 * gallery in step with its arrow buttons and page label. The integer control holds the current
 * page as the grid numbers it. ChangePage moves the grid to the first page of the code's range and
 * sets control to match. The arrow clicks change control by one. Every frame, Update sets which
 * arrows are usable and rewrites the label. The ranges are mm66 from 1 to 3, vl from 4 to 8 and bk
 * from 9 to 12.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Naninovel
{
    public class GalleryHack : MonoBehaviour
    {
        /// <summary>
        /// Holds the CGGalleryGrid that ChangePage asks to select a page.
        /// </summary>
        public GameObject go;
        /// <summary>
        /// Stays "null" when no CurrentTellaRio object exists, so no case below matches and
        /// nothing happens.
        /// </summary>
        public string currentTellaRio = "null";
        GameObject cppController;

        /// <summary>
        /// Current page as passed to SelectPage, for example 4 to 8 for vl. The arrow handlers
        /// change it and Update reads it each frame.
        /// </summary>
        public int control;

        public GameObject LeftArrow, RightArrow;

        public Text pageNumber;

        // Start is called before the first frame update
        void Start()
        {
            if (GameObject.Find("CurrentTellaRio") != null)
            {
                cppController = GameObject.Find("CurrentTellaRio");
                // The controller's cpp value becomes the code that every switch in this class
                // compares against.
                currentTellaRio = cppController.GetComponent<CurrentTellaRioController>().cpp;
            }
                
        }

        // Update is called once per frame
        void Update()
        {

            // Arrow state and label are recomputed each frame, so a change to control made by a
            // click shows on the next frame.
            NextAndPreviousButtonsControl();

            AdjustTextPageNumber();

        }

        public void ChangePage()
        {
            // Each code jumps to the start of its range: mm66 goes to 1, vl to 4 and bk to 9. Any
            // other code leaves both the grid and control unchanged.
            switch (currentTellaRio)
            {
                case "mm66":
                    go.GetComponent<CGGalleryGrid>().SelectPage(1);
                    control = 1;
                    // Refreshes the label at once instead of waiting for the next Update.
                    AdjustTextPageNumber();
                    break;
                case "vl":
                    go.GetComponent<CGGalleryGrid>().SelectPage(4);
                    control = 4;
                    AdjustTextPageNumber();
                    break;
                case "bk":
                    go.GetComponent<CGGalleryGrid>().SelectPage(9);
                    control = 9;
                    AdjustTextPageNumber();
                    break;
            }

        }

        void NextAndPreviousButtonsControl()
        {
            switch (currentTellaRio)
            {
                case "mm66":
                    // For mm66 only the right arrow is switched, off at page 3. The left arrow
                    // keeps whatever state it already has.
                    if (control == 3)
                    {
                        RightArrow.GetComponent<Button>().interactable = false;
                    }
                    else
                    {
                        RightArrow.GetComponent<Button>().interactable = true ;
                    }

                    break;
                case "vl":

                    // The vl range is pages 4 to 8. Left is off at 4 and right is off at 8.
                    if (control == 4)
                    {
                        LeftArrow.GetComponent<Button>().interactable = false;
                    }
                    else
                    {
                        LeftArrow.GetComponent<Button>().interactable = true;
                    }

                    if (control == 8)
                    {
                        RightArrow.GetComponent<Button>().interactable = false;
                    }
                    else
                    {
                        RightArrow.GetComponent<Button>().interactable = true;
                    }

                    break;
                case "bk":

                    // The bk range is pages 9 to 12. Left is off at 9 and right is off at 12.
                    if (control == 9)
                    {
                        LeftArrow.GetComponent<Button>().interactable = false;
                    }
                    else
                    {
                        LeftArrow.GetComponent<Button>().interactable = true;
                    }

                    if (control == 12)
                    {
                        RightArrow.GetComponent<Button>().interactable = false;
                    }
                    else
                    {
                        RightArrow.GetComponent<Button>().interactable = true;
                    }


                    break;
            }

        }

        public void LeftArrowClick()
        {
            // No bound check here. The lower limit depends on the left arrow being
            // non-interactable at the first page.
            control = control - 1;

        }

        public void RightArrowClick()
        {
            // No bound check here either. The upper limit depends on the right arrow being
            // disabled at the last page of the range.
            control = control + 1;
        }

        void AdjustTextPageNumber()
        {
            // Shows the position within the range. For vl, control 4 shows 1 and 8 shows 5. For
            // bk, 9 shows 1 and 12 shows 4. For mm66 the text is left as it is.
            switch (currentTellaRio)
            {
                case "mm66":
                    break;
                case "vl":
                    int vlPage = control - 3;
                    pageNumber.text = vlPage.ToString();
                    break;
                case "bk":
                    int bkPage = control - 8;
                    pageNumber.text = bkPage.ToString();
                    break;
            }
        }


    }

}
