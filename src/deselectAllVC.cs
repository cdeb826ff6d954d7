/*
 * Naninovel script command deselectAllVC: calls Deselect on the SolitaireVCController found on the
 * SolitaireVCAssets object, which must be present.
 */
using UnityEngine;
using Naninovel;

[CommandAlias("deselectAllVC")]
public class deselectAllVC : Command
{
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {

        GameObject SolitaireVCPlayingCards;
        SolitaireVCPlayingCards = GameObject.Find("SolitaireVCAssets");
        SolitaireVCPlayingCards.GetComponent<SolitaireVCController>().Deselect();

        return UniTask.CompletedTask;
    }

}
