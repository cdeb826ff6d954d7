/*
 * Naninovel script command x_ReturnLastCardToUncovers: calls ReturnLastCardInList on the
 * SolitaireXController of the SolitaireXAssets object, which must be present.
 */
using UnityEngine;
using Naninovel;

[CommandAlias("x_ReturnLastCardToUncovers")]
public class x_ReturnLastCardToUncovers : Command
{
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        GameObject SolitaireXPlayingCards;
        SolitaireXPlayingCards = GameObject.Find("SolitaireXAssets");
        SolitaireXPlayingCards.GetComponent<SolitaireXController>().ReturnLastCardInList();

        return UniTask.CompletedTask;
    }

}
