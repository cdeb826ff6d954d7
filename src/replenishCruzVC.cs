/*
 * Naninovel script command replenishCruz: calls ReplenishCruz on the SolitaireVCController of the
 * SolitaireVCAssets object, which must be in the scene.
 */
using UnityEngine;
using Naninovel;

[CommandAlias("replenishCruz")]
public class replenishCruzVC : Command
{
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {

        GameObject SolitaireVCPlayingCards;
        SolitaireVCPlayingCards = GameObject.Find("SolitaireVCAssets");
        SolitaireVCPlayingCards.GetComponent<SolitaireVCController>().ReplenishCruz();

        return UniTask.CompletedTask;
    }

}
