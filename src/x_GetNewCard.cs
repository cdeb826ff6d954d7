/*
 * Naninovel script command x_GetNewCard: calls GetANewCard on the SolitaireXController of the
 * SolitaireXAssets object, which must be in the scene.
 */
using UnityEngine;
using Naninovel;

[CommandAlias("x_GetNewCard")]
public class x_GetNewCard : Command
{
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        GameObject SolitaireXPlayingCards;
        SolitaireXPlayingCards = GameObject.Find("SolitaireXAssets");
        SolitaireXPlayingCards.GetComponent<SolitaireXController>().GetANewCard();

        return UniTask.CompletedTask;
    }

}
