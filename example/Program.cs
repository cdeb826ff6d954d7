using System;
using System.IO;
using Naninovel;
using UnityEngine;

/// <summary>
/// Plays the host's part for the classic solitaire: builds the table with a full deck, starts the
/// solitaire from the story variable and plays a story script of solitaire commands, printing after
/// each line the variables the story reads. The script path may be given as the argument.
/// </summary>
public static class Program
{
    static readonly string[] storyVariables = { "deckWasDealt", "canTurnOver", "canDiscard", "cardsDiscardedNani", "solitaireLost", "s_win" };

    public static void Main(string[] args)
    {
        Host.Reset();
        Engine.Initialize();
        UnityEngine.Random.InitState(13);
        BuildTable();

        var variables = Engine.GetService<ICustomVariableManager>();
        variables.SetVariableValue("solitaireOn", "True");
        Host.Run(0.1f);

        var script = File.ReadAllText(args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "solitaire.nani"));
        var player = (ScriptPlayer)Engine.GetService<IScriptPlayer>();
        player.PlayText(script, line =>
        {
            if (!line.StartsWith("@")) return;
            Console.WriteLine(line);
            foreach (var name in storyVariables) Console.WriteLine($"    {name} = {variables.GetVariableValue(name) ?? "(unset)"}");
        });
    }

    // The scene Unity would load: SolitaireActivator over "solitaire_Assets", holding 52 cards and
    // "s_Slots" with the 28 peak slots in rows of 3, 6, 9 and 10.
    static void BuildTable()
    {
        var activator = new GameObject("Solitaire");
        activator.SetActive(false);
        activator.AddComponent<SolitaireActivator>();
        var table = new GameObject("solitaire_Assets");
        table.transform.SetParent(activator.transform);
        table.AddComponent<SolitaireController>();
        var slots = new GameObject("s_Slots");
        slots.transform.SetParent(table.transform);
        foreach (var (row, count) in new[] { (0, 3), (1, 6), (2, 9), (3, 10) })
            for (int i = 0; i < count; i++)
            {
                var slot = new GameObject("slot");
                slot.transform.SetParent(slots.transform);
                slot.transform.position = new Vector3((i - count / 2f) * 0.2f, 0.3f - row * 0.1f, 0);
            }
        string[] suits = { "hearts", "spades", "diamonds", "clubs" };
        for (int n = 0; n < 52; n++)
        {
            var card = new GameObject($"{n % 13 + 1}_of_{suits[n / 13]}");
            card.transform.SetParent(table.transform);
            card.AddComponent<SpriteRenderer>().sprite = new Sprite(card.name);
            var controller = card.AddComponent<CardController>();
            controller.cardBack = new Sprite("back");
            controller.cardNumber = n % 13 + 1;
            controller.red = n / 13 % 2 == 0;
            new GameObject("marker").AddComponent<SpriteRenderer>().transform.SetParent(card.transform);
        }
        table.SetActive(false);
        activator.SetActive(true);
    }
}
