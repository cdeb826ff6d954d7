/*
 * Naninovel script command x_UndoAllMoves: calls UndoAllMovements on the SolitaireXController of
 * the SolitaireXAssets object, which must be in the scene.
 */
using UnityEngine;
using Naninovel;

[CommandAlias("x_UndoAllMoves")]
public class x_UndoAllMoves : Command
{
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {

        GameObject SolitaireXPlayingCards;
        SolitaireXPlayingCards = GameObject.Find("SolitaireXAssets");
        SolitaireXPlayingCards.GetComponent<SolitaireXController>().UndoAllMovements();

        return UniTask.CompletedTask;
    }

}
