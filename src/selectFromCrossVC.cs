/*
 * Naninovel script command selectFromCrossVC: calls SelectCardFromCross on the
 * SolitaireVCController of the SolitaireVCAssets object, which must exist.
 */
using UnityEngine;
using Naninovel;

[CommandAlias("selectFromCrossVC")]
public class selectFromCrossVC : Command
{
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        GameObject SolitaireVCPlayingCards;
        SolitaireVCPlayingCards = GameObject.Find("SolitaireVCAssets");
        SolitaireVCPlayingCards.GetComponent<SolitaireVCController>().SelectCardFromCross();

        return UniTask.CompletedTask;
    }

}
