/*
 * Builds a 4x4 knight-move board and checks where the pieces start and which slots light up for
 * each knight's moves. The constructor lays out sixteen slots row by row and wires each one into
 * the controller's numbered fields. The knights and pebbles are placed on slot numbers. The Lit
 * property reads the result back from slot colours, so it depends on slotSelected being red. Each
 * test then drives the controller through story commands and the "currentKnight" variable.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace AssemblyCSharp.Tests
{
    public class MagneticKnightsTests : SceneTest
    {
        readonly MagneticKnightsController controller;
        /// <summary>
        /// Holds slot_1 to slot_16 at indexes 0 to 15, so slots[n - 1] is slot number n.
        /// </summary>
        readonly GameObject[] slots = new GameObject[16];

        /// <summary>
        /// MagneticKnightsActivator over "MagneticKnightsController" on a 4x4 board, with two
        /// pebbles, two knights and the selector.
        /// </summary>
        public MagneticKnightsTests()
        {
            var board = Minigame<MagneticKnightsActivator>("MagneticKnights", "MagneticKnightsController");
            controller = Add<MagneticKnightsController>(board);
            for (int n = 1; n <= 16; n++)
            {
                var slot = slots[n - 1] = Make($"slot_{n}", board);
                // Slots fill rows left to right and go downward, one unit apart. For example, n =
                // 7 gives ((6 % 4), -(6 / 4)) = (2, -1, 0).
                slot.transform.position = new Vector3((n - 1) % 4, -((n - 1) / 4), 0);
                Add<SpriteRenderer>(slot);
                Add<MagneticKnightSlot>(slot).slot = n;
                // Reflection fills the public fields slot_1 to slot_16. If a field name is
                // missing, GetField returns null and the constructor throws.
                typeof(MagneticKnightsController).GetField($"slot_{n}").SetValue(controller, slot);
            }
            controller.Pebble_1 = Make("Pebble_1", board);
            controller.Pebble_2 = Make("Pebble_2", board);
            controller.Knight_1 = Make("Knight_1", board);
            controller.Knight_2 = Make("Knight_2", board);
            controller.Selector = Make("Selector", board);
            Add<SpriteRenderer>(controller.Selector).enabled = false;
            (controller.objective_1, controller.objective_2, controller.knightStart_1, controller.knightStart_2) = (16, 13, 1, 4);
            // The padding shows up as the (0.2, -0.2) offset that the first test expects between
            // slot 16 and Pebble_1.
            controller.padding = 0.2f;
            // Lit treats a slot as lit only when its colour equals this exact value.
            controller.slotSelected = Color.red;
            controller.slotNormal = Color.white;
            TurnOn(board, "magneticKnightsOn");
        }

        /// <summary>
        /// Returns the 1-based numbers of the red slots in ascending order.
        /// </summary>
        int[] Lit => Enumerable.Range(1, 16).Where(n => slots[n - 1].GetComponent<SpriteRenderer>().color == Color.red).ToArray();

        [Fact]
        public void TheFirstKnightIsSelectedAndShowsItsMoves()
        {
            Assert.Equal(slots[0].transform.position, controller.Knight_1.transform.position);
            Assert.Equal(slots[3].transform.position, controller.Knight_2.transform.position);
            Assert.Equal(slots[15].transform.position + new Vector3(0.2f, -0.2f, 0), controller.Pebble_1.transform.position);

            Play("@MagneticKnights magneticKnightsCommand:Knight1");
            // Selecting Knight1 places the selector 0.15 below knight 1's slot and makes it
            // visible.
            Assert.Equal(slots[0].transform.position + new Vector3(0, -0.15f, 0), controller.Selector.transform.position);
            Assert.True(controller.Selector.GetComponent<SpriteRenderer>().enabled);

            SetVar("currentKnight", "1");
            Play("@MagneticKnights magneticKnightsCommand:PossibleMovements");
            // Knight 1 stands on slot 1 at (0, 0). Its only knight moves that stay on the board
            // are (2, -1), which is slot 7, and (1, -2), which is slot 10.
            Assert.Equal(new[] { 7, 10 }, Lit);
            Assert.False(controller.Selector.GetComponent<SpriteRenderer>().enabled);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void TheSecondKnightLightsItsOwnMovesAndClearsTheFirstsMoves()
        {
            SetVar("currentKnight", "1");
            Play("@MagneticKnights magneticKnightsCommand:PossibleMovements");
            SetVar("currentKnight", "2");
            Play("@MagneticKnights magneticKnightsCommand:PossibleMovements");
            // Knight 2 on slot 4 at (3, 0) reaches (1, -1), slot 6, and (2, -2), slot 11. Slots 7
            // and 10 are no longer red, so the first knight's moves were cleared.
            Assert.Equal(new[] { 6, 11 }, Lit);
        }
    }
}
