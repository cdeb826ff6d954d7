/*
 * Naninovel script command x_SelectLeft: calls SelectCardLeft on the SolitaireXController of the
 * SolitaireXAssets object, which must be in the scene.
 */
using UnityEngine;
using Naninovel;

[CommandAlias("x_SelectLeft")]
public class x_SelectLeft : Command
{
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        GameObject SolitaireXPlayingCards;
        SolitaireXPlayingCards = GameObject.Find("SolitaireXAssets");
        SolitaireXPlayingCards.GetComponent<SolitaireXController>().SelectCardLeft();

        return UniTask.CompletedTask;
    }

}
