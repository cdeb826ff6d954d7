using System;
using System.Linq;
using Naninovel;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AssemblyCSharp.Tests
{
    /// <summary>
    /// Plays the host's part: each test starts on an empty scene with the Naninovel engine
    /// initialised, builds the objects its job needs and drives the game through the engine loop.
    /// </summary>
    public abstract class SceneTest
    {
        protected SceneTest()
        {
            Host.Reset();
            Engine.Initialize();
            UnityEngine.Random.InitState(1);
        }

        protected static ICustomVariableManager Variables => Engine.GetService<ICustomVariableManager>();
        protected static ScriptPlayer Player => (ScriptPlayer)Engine.GetService<IScriptPlayer>();

        protected static string Var(string name) => Variables.GetVariableValue(name);
        protected static void SetVar(string name, string value) => Variables.SetVariableValue(name, value);
        protected static void Play(string line) => Player.PlayLine(line);
        protected static void Run(float seconds) => Host.Run(seconds);

        /// <summary>A new object under the parent, with the components in order.</summary>
        protected static GameObject Make(string name, GameObject parent = null, params Type[] components)
        {
            var go = new GameObject(name, components.Where(c => c == typeof(RectTransform)).ToArray());
            if (parent != null) go.transform.SetParent(parent.transform, false);
            foreach (var component in components.Where(c => c != typeof(RectTransform))) go.AddComponent(component);
            return go;
        }

        protected static T Add<T>(GameObject go) where T : Component => go.AddComponent<T>();

        /// <summary>
        /// A minigame as the scenes hold it: its activator over the game object, which the activator
        /// shows from a story variable. Both start inactive, so fields are set before Awake.
        /// </summary>
        protected static GameObject Minigame<TActivator>(string activator, string game) where TActivator : Component
        {
            var root = Make(activator);
            root.SetActive(false);
            Add<TActivator>(root);
            var child = Make(game, root);
            child.SetActive(false);
            return child;
        }

        /// <summary>Loads the minigame's scene and turns it on through its story variable.</summary>
        protected static void TurnOn(GameObject game, string variable)
        {
            game.transform.parent.gameObject.SetActive(true);
            SetVar(variable, "True");
            Run(0.1f);
        }

        /// <summary>
        /// "ShoulderIconController" with the input prompts and the control panel's Auto (the
        /// Naninovel Auto button), Skip, Log and Menu buttons, and eight icons per story.
        /// </summary>
        protected static ShoulderIconController MakeShoulderIcons(GameObject parent = null)
        {
            var go = Make("ShoulderIconController", parent);
            go.SetActive(false);
            var icons = Add<ShoulderIconController>(go);
            foreach (var field in typeof(ShoulderIconController).GetFields())
                if (field.FieldType == typeof(GameObject) && field.Name.Length > 4)
                    field.SetValue(icons, Make(field.Name, go));
            foreach (var (field, name) in new[] { ("Auto", "AutoButton"), ("Skip", "SkipButton"), ("Log", "LogButton"), ("Menu", "MenuButton") })
            {
                var button = Make(name, go, typeof(Image), typeof(Button));
                if (field == "Auto") Add<Naninovel.UI.ControlPanelPlayButtonPP>(button);
                typeof(ShoulderIconController).GetField(field).SetValue(icons, button);
            }
            Sprite[] Icons(string story, int count) => Enumerable.Range(0, count).Select(i => new Sprite($"{story}_{i}")).ToArray();
            (icons.mm66_icons, icons.vl_icons, icons.bk_icons) = (Icons("mm66", 8), Icons("vl", 16), Icons("bk", 8));
            go.SetActive(true);
            return icons;
        }

        /// <summary>"Credits" with its three children, one per story, as CurrentTellaRioController restyles it.</summary>
        protected static GameObject MakeCredits()
        {
            var credits = Make("Credits");
            foreach (var story in new[] { "mm66", "vl", "bk" }) Make(story, credits);
            return credits;
        }

        /// <summary>
        /// The order in which the seeded Fisher-Yates shuffle the card games use deals count
        /// cards: element k is the index of the child dealt k-th. Random is seeded again after.
        /// </summary>
        protected static int[] SeededDealOrder(int count)
        {
            var order = Enumerable.Range(0, count).ToArray();
            for (int t = 0; t < count; t++)
            {
                int r = UnityEngine.Random.Range(t, count);
                (order[t], order[r]) = (order[r], order[t]);
            }
            UnityEngine.Random.InitState(1);
            return order;
        }

        /// <summary>A playing card: face sprite, CardController and a selection marker as child 0.</summary>
        protected static CardController MakeCard(GameObject parent, int number, bool red)
        {
            var card = Make($"card_{number}_{(red ? "red" : "black")}", parent);
            Add<SpriteRenderer>(card).sprite = new Sprite(card.name);
            var controller = Add<CardController>(card);
            controller.cardBack = new Sprite("back");
            controller.cardNumber = number;
            controller.red = red;
            Add<SpriteRenderer>(Make("marker", card));
            return controller;
        }
    }
}
