/*
 * Naninovel script command turnOverCard: calls TurnOverCard on the SolitaireController of the
 * solitaire_Assets object, which must exist.
 */
using UnityEngine;
using Naninovel;

[CommandAlias("turnOverCard")]
public class TurnOverCard : Command
{
    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        GameObject PlayingCards;
        PlayingCards = GameObject.Find("solitaire_Assets");
        PlayingCards.GetComponent<SolitaireController>().TurnOverCard();

        return UniTask.CompletedTask;
    }

}
