/*
 * Naninovel script command initialSelectVC: calls InitialSelect on the SolitaireVCController of
 * the SolitaireVCAssets object, which must be in the scene.
 */
using UnityEngine;
using Naninovel;

[CommandAlias("initialSelectVC")]
public class initialSelectVC : Command
{
    
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        GameObject SolitaireVCPlayingCards;
        SolitaireVCPlayingCards = GameObject.Find("SolitaireVCAssets");
        SolitaireVCPlayingCards.GetComponent<SolitaireVCController>().InitialSelect();

        return UniTask.CompletedTask;
    }


}
