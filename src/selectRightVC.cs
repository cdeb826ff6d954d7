/*
 * Naninovel script command selectRightVC: calls SelectCardRight on the SolitaireVCController of
 * the SolitaireVCAssets object, which must be in the scene.
 */
using UnityEngine;
using Naninovel;



[CommandAlias("selectRightVC")]
public class selectRightVC : Command
{
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        GameObject SolitaireVCPlayingCards;
        SolitaireVCPlayingCards = GameObject.Find("SolitaireVCAssets");
        SolitaireVCPlayingCards.GetComponent<SolitaireVCController>().SelectCardRight();

        return UniTask.CompletedTask;
    }

}
