/*
 * Naninovel script command x_SelectRight: calls SelectCardRight on the SolitaireXController of the
 * SolitaireXAssets object, which must be in the scene.
 */
using UnityEngine;
using Naninovel;

[CommandAlias("x_SelectRight")]
public class x_SelectRight : Command
{
    
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        GameObject SolitaireXPlayingCards;
        SolitaireXPlayingCards = GameObject.Find("SolitaireXAssets");
        SolitaireXPlayingCards.GetComponent<SolitaireXController>().SelectCardRight();

        return UniTask.CompletedTask;
    }

}
