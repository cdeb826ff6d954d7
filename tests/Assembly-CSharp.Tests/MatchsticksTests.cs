/*
 * Builds a 38-slot matchstick puzzle and plays it through the story commands that the test calls,
 * checking positions, sprites, the move count and the win flag. The constructor wires the whole
 * hierarchy while the root is inactive and activates the root last. It then runs the reset command
 * and zeroes "fosforoMoves". Each test loads a level with "@f_Reset2" and moves matches through
 * the Move helper. The Active property reports which slots hold a match.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace AssemblyCSharp.Tests
{
    public class MatchsticksTests : SceneTest
    {
        readonly FosforosInitialSetting board;
        readonly fosforoController[] matches;
        readonly SpriteRenderer inHand;

        /// <summary>
        /// FosforosActivator "Fosforos" over "FosforosAssets", whose 38 children are the match
        /// slots (each with its marker as child 0), and the "FosforoUI" hand icon and "fMoves" label.
        /// </summary>
        public MatchsticksTests()
        {
            var root = Make("Fosforos");
            // The root stays inactive until every field and child is set, so the components only
            // come on after the board is fully wired.
            root.SetActive(false);
            var activator = Add<FosforosActivator>(root);
            var assets = Make("FosforosAssets", root);
            Add<SpriteRenderer>(assets);
            board = Add<FosforosInitialSetting>(assets);
            matches = Enumerable.Range(1, 38).Select(n =>
            {
                var match = Make($"fosforo_{n}", assets);
                // Slots sit on a 7-wide grid by integer division. For example, n = 8 lands at (1,
                // 1) and n = 7 at (0, 1).
                match.transform.position = new Vector3(n % 7, n / 7, 0);
                Add<SpriteRenderer>(match);
                var controller = Add<fosforoController>(match);
                controller.horizontal = true;
                // The sprite names "match" and "empty" are what the first test compares against
                // each slot's active flag.
                controller.occupied = new Sprite("match");
                controller.notOccupied = new Sprite("empty");
                // The marker must be child 0, because Move reads the target marker with
                // GetChild(0).
                var marker = Make("marker", match);
                Add<SpriteRenderer>(marker).enabled = false;
                Add<FosforosMarkerController>(marker);
                return controller;
            }).ToArray();
            var ui = Make("FosforoUI", root);
            inHand = Add<SpriteRenderer>(ui);
            var label = Make("fMoves", root);
            board.moves = Add<TextMeshProUGUI>(label);
            var icon = Make("FosforoIcon", root);
            board.FosforoUIIcon = icon;
            Add<Image>(icon);
            (activator.go1, activator.go2, activator.go3) = (ui, label, icon);
            // FosforosAssets stays inactive here, and only the root is switched on.
            assets.SetActive(false);
            root.SetActive(true);

            SetVar("matchstickOn", "True");
            Run(0.1f);
            Play("@f_Reset");
            Run(0.1f);
            // Clears the move counter so that each test counts its moves from zero.
            SetVar("fosforoMoves", "0");
        }

        /// <summary>
        /// Returns 0-based indexes, so index i stands for fosforo_{i + 1}.
        /// </summary>
        int[] Active => matches.Select((m, i) => (m, i)).Where(p => p.m.active).Select(p => p.i).ToArray();

        /// <summary>
        /// Steps the selection right until it reaches 'from' and picks that match up. It then steps
        /// the marker right until it reaches 'to' and places the match there. Both loops stop after
        /// 40 presses, so an unreachable slot cannot hang the test; the asserts that follow fail
        /// instead.
        /// </summary>
        void Move(int from, int to)
        {
            for (int i = 0; i < 40 && board.currentSelected != matches[from].gameObject; i++) Play("@f_MoveRight");
            Play("@f_PickUpFosforo");
            Run(0.1f);
            Assert.True(inHand.enabled);
            for (int i = 0; i < 40 && board.currentSelectedSlot != matches[to].gameObject; i++) Play("@f_MoveRightMarker");
            Assert.True(matches[to].transform.GetChild(0).GetComponent<SpriteRenderer>().enabled);
            Play("@f_PlaceFosforo");
            Run(0.1f);
            Assert.False(inHand.enabled);
        }

        [Fact]
        public void MovingTheMatchesToTheSolutionWins()
        {
            Play("@f_Reset2 level:11");
            Run(0.1f);
            // Level 11 starts with eight matches.
            Assert.Equal(new[] { 0, 1, 4, 7, 17, 18, 21, 24 }, Active);
            Assert.All(matches, m => Assert.Equal(m.active ? "match" : "empty", m.GetComponent<SpriteRenderer>().sprite.name));
            Assert.Equal("0", board.moves.text);

            Play("@f_initialSelect");
            Assert.Equal(matches[0].gameObject, board.currentSelected);
            // Moves fosforo_2 to fosforo_28, then fosforo_22 to fosforo_36. This turns {1, 21}
            // into {27, 35} in the list below, and the move count reaches "2".
            Move(1, 27);
            Move(21, 35);
            Assert.Equal(new[] { 0, 4, 7, 17, 18, 24, 27, 35 }, Active);
            Assert.Equal("2", Var("fosforoMoves"));

            Play("@f_CheckSolution");
            Assert.Equal("True", Var("fosforoWin"));
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void OneMatchOffIsNoSolution()
        {
            Play("@f_Reset2 level:11");
            Play("@f_initialSelect");
            Move(1, 27);
            Play("@f_CheckSolution");
            // One move short, the check leaves "fosforoWin" unset rather than setting it to
            // "False".
            Assert.Null(Var("fosforoWin"));
        }

        [Fact]
        public void AnUnknownLevelGivesAnEmptyBoard()
        {
            // Level 5 loads no matches at all, and checking that empty board does not set a win.
            Play("@f_Reset2 level:5");
            Assert.Empty(Active);
            Play("@f_CheckSolution");
            Assert.Null(Var("fosforoWin"));
        }
    }
}
