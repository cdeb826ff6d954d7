/*
 * Naninovel script command selectLeftVC: calls SelectCardLeft on the SolitaireVCController of the
 * SolitaireVCAssets object, which must be in the scene.
 */
using UnityEngine;
using Naninovel;

[CommandAlias("selectLeftVC")]
public class selectLeftVC : Command
{
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        GameObject SolitaireVCPlayingCards;
        SolitaireVCPlayingCards = GameObject.Find("SolitaireVCAssets");
        SolitaireVCPlayingCards.GetComponent<SolitaireVCController>().SelectCardLeft();

        return UniTask.CompletedTask;
    }

}
