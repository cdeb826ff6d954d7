/*
 * Draws a card face up or face down and shows a selection marker, refreshed every frame from
 * public flags. Awake takes the sprite assigned in the editor as the face and swaps in cardBack,
 * so afterwards the face exists only in the card field.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;

public class CardController : MonoBehaviour
{

    SpriteRenderer spr;
    public Sprite cardBack;
    /// <summary>
    /// Face sprite, captured in Awake from the renderer's starting sprite.
    /// </summary>
    Sprite card;

    public bool cardCover;

    public bool red;
    public int cardNumber;
    public int slot;


    public bool selected;
    public bool discarded;

    void Awake()
    {
        //Para mostrar la carta boca abajo

        spr = GetComponent<SpriteRenderer>();
        card = spr.sprite;
        spr.sprite = cardBack;

    }

    void Update()
    {

        UpdateCardGraphics();
        UpdateMarker();

    }

    //Mostrar la carta boca arriba o boca abajo
    public void UpdateCardGraphics()
    {

        if (cardCover == true)
        {

            spr.sprite = cardBack;

        }
        else
        {

            spr.sprite = card;

        }


    }




    public void UpdateMarker()
    {

        // The marker is the first child; its SpriteRenderer is switched on or off to mirror
        // selected.
        if (!selected)
        {

            transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = false;

        }
        else
        {
            transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = true;

        }

    }


}
