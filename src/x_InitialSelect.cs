/*
 * Naninovel script command x_InitialSelect: calls InitialSelect on the SolitaireXController of the
 * SolitaireXAssets object, which must be in the scene.
 */
using UnityEngine;
using Naninovel;

[CommandAlias("x_InitialSelect")]
public class x_InitialSelect : Command
{
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {

        GameObject SolitaireXPlayingCards;
        SolitaireXPlayingCards = GameObject.Find("SolitaireXAssets");
        SolitaireXPlayingCards.GetComponent<SolitaireXController>().InitialSelect();

        return UniTask.CompletedTask;
    }

}
