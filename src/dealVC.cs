/*
 * Naninovel script command dealVC: calls DealSolitaire on the SolitaireVCController of the
 * SolitaireVCAssets object, which must exist in the scene.
 */
using UnityEngine;
using Naninovel;

[CommandAlias("dealVC")]
public class dealVC : Command
{
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {

        GameObject SolitaireVCPlayingCards;
        SolitaireVCPlayingCards = GameObject.Find("SolitaireVCAssets");
        SolitaireVCPlayingCards.GetComponent<SolitaireVCController>().DealSolitaire();

        return UniTask.CompletedTask;
    }

}
