/*
 * Naninovel script command x_AddCardToSum: calls MoveCardToSumList on the SolitaireXController of
 * the SolitaireXAssets object, which must be in the scene.
 */
using UnityEngine;
using Naninovel;

[CommandAlias("x_AddCardToSum")]
public class x_AddCardToSum : Command
{
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        GameObject SolitaireXPlayingCards;
        SolitaireXPlayingCards = GameObject.Find("SolitaireXAssets");
        SolitaireXPlayingCards.GetComponent<SolitaireXController>().MoveCardToSumList();

        return UniTask.CompletedTask;
    }

}
