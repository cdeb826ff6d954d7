/*
 * Naninovel script command x_ConvertTen: calls ConvertTen on the SolitaireXController of the
 * SolitaireXAssets object, which must be in the scene.
 */
using UnityEngine;
using Naninovel;

[CommandAlias("x_ConvertTen")]
public class x_ConvertTen : Command
{
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        GameObject SolitaireXPlayingCards;
        SolitaireXPlayingCards = GameObject.Find("SolitaireXAssets");
        SolitaireXPlayingCards.GetComponent<SolitaireXController>().ConvertTen();

        return UniTask.CompletedTask;
    }

}
