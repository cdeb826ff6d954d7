/*
 * Tests the dice hopscotch minigame. The constructor lays out ten tiles, each with a highlight and
 * a hidden stone, and gives the die six face sprites. It wires tiles and faces into the
 * controllers by reflection on their slot_n and sp_n fields, so those public names must exist.
 * Tests play HSCommand lines and read the HS variables, the die's top and left values and its
 * current slot. Race adds the versus AI and opponent portraits over the same die and tiles.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace AssemblyCSharp.Tests
{
    public class DiceHopscotchTests : SceneTest
    {
        /// <summary>
        /// Index n - 1 holds tile n.
        /// </summary>
        readonly GameObject[] tiles = new GameObject[10];
        readonly DiceHSController die;
        readonly SpriteRenderer uiFace;

        /// <summary>
        /// DiceHopscotchActivator over "DiceHopscotchController": ten tiles in two rows of five
        /// (each with its highlight as child 0 and its stone as child 1), the die, and the UI face
        /// that shows the die's top.
        /// </summary>
        public DiceHopscotchTests()
        {
            var board = Minigame<DiceHopscotchActivator>("DiceHopscotch", "DiceHopscotchController");
            var controller = Add<DiceHopscotchController>(board);
            for (int n = 1; n <= 10; n++)
            {
                var tile = tiles[n - 1] = Make($"slot_{n}", board);
                // Tiles 1 to 5 form the row at y = 1 and tiles 6 to 10 the row at y = 0, each with
                // x from 0 to 4, so tile 3 is at (2, 1) and tile 7 at (1, 0).
                tile.transform.position = new Vector3((n - 1) % 5, n <= 5 ? 1 : 0, 0);
                Add<SpriteRenderer>(tile);
                var slot = Add<DiceHopscotchSlotController>(tile);
                slot.slot = n;
                slot.playerSlot = true;
                Add<SpriteRenderer>(Make("highlight", tile));
                Add<SpriteRenderer>(Make("stone", tile)).enabled = false;
                typeof(DiceHopscotchController).GetField($"slot_{n}").SetValue(controller, tile);
            }
            var dice = Make("dice", board);
            Add<SpriteRenderer>(dice);
            die = Add<DiceHSController>(dice);
            foreach (var n in Enumerable.Range(1, 6)) typeof(DiceHSController).GetField($"sp_{n}").SetValue(die, new Sprite($"face_{n}"));
            for (int n = 1; n <= 10; n++) typeof(DiceHSController).GetField($"slot_{n}").SetValue(die, tiles[n - 1]);
            controller.dice = dice;
            var ui = Make("diceUI", board);
            uiFace = Add<SpriteRenderer>(ui);
            var face = Add<HSdiceUIController>(ui);
            face.dice = dice;
            // The UI face gets only sprites 1 and 6; the first test checks face_1 once the die has
            // rolled 1 to the top.
            face.sp_1 = die.sp_1;
            face.sp_6 = die.sp_6;
            TurnOn(board, "diceHopscotchOn");
        }

        static void Command(string command) => Play($"@DiceHopscotch HSCommand:{command}");

        /// <summary>
        /// Expected die position over tile n: the tile's position lifted by 0.014 on the top row or
        /// 0.016 on the bottom row.
        /// </summary>
        Vector3 Tile(int n) => tiles[n - 1].transform.position + new Vector3(0, n <= 5 ? 0.014f : 0.016f, 0);
        /// <summary>
        /// A stone counts as present only when the slot's withStone flag and its stone sprite
        /// (child 1) agree.
        /// </summary>
        bool StoneOn(int n) => tiles[n - 1].GetComponent<DiceHopscotchSlotController>().withStone && tiles[n - 1].transform.GetChild(1).GetComponent<SpriteRenderer>().enabled;

        [Fact]
        public void AStoneLeftIsPickedUpWithOneOnTopAndTheRollWins()
        {
            int seed = 0;
            // Searches from seed 1 for the first seed whose first Random.Range(0, 6) is 5, then
            // reseeds with it, so RollDice draws 5 and the win condition reads 6.
            do UnityEngine.Random.InitState(++seed); while (UnityEngine.Random.Range(0, 6) != 5);
            UnityEngine.Random.InitState(seed);

            Command("ResetEverything");
            Run(0.1f);
            Assert.Equal(Tile(1), die.transform.position);
            Assert.Equal("2", Var("HSSelector"));

            SetVar("HSSelector", "3");
            Command("SelectPurge");
            Assert.True(tiles[2].transform.GetChild(0).GetComponent<SpriteRenderer>().enabled);
            Command("LeaveStone");
            Assert.True(StoneOn(3));

            // From tile 1, two MoveRight rolls bring the die to tile 3 with 1 on top, where it may
            // pick up the stone; moving back to tile 1 with none left is a win.
            Command("RollDice");
            Assert.Equal("6", Var("HSWinCondition"));
            Command("MoveRight");
            Command("MoveRight");
            Run(0.1f);
            Assert.Equal(Tile(3), die.transform.position);
            Assert.Equal("face_1", uiFace.sprite.name);
            Assert.Equal("True", Var("HSIsStoneHere"));
            Command("PickupStone");
            Assert.Equal("True", Var("HSConfirmPickup"));
            Assert.False(StoneOn(3));

            Command("MoveLeft");
            Command("MoveLeft");
            Command("CheckWinCondition");
            Assert.Equal("False", Var("HSAreThereStones"));
            Assert.Equal("True", Var("HSIsWin"));
            Assert.Empty(Host.Errors);
        }

        [Theory]
        [InlineData("MoveRight", 3, 5, 5, 4)]
        [InlineData("MoveLeft", 1, 2, 5, 1)]
        [InlineData("MoveUp", 1, 2, 3, 2)]
        [InlineData("MoveDown", 2, 1, 3, 1)]
        public void TheDieRollsOverItsFaces(string move, int top, int left, int newTop, int newLeft)
        {
            die.currentSlot = 7;
            die.diceValue = top;
            die.diceValueLeft = left;
            Command(move);
            Assert.Equal(newTop, die.diceValue);
            Assert.Equal(newLeft, die.diceValueLeft);
            // From slot 7 (bottom row, x = 1): right gives 8, left 6, up 2 (7 - 5, the tile
            // above), and down stays on 7 since there is no lower row.
            Assert.Equal(move == "MoveRight" ? 8 : move == "MoveLeft" ? 6 : move == "MoveUp" ? 2 : 7, die.currentSlot);
        }

        [Fact]
        public void AStoneStaysUnderAnotherFaceAndTheWrongFaceDoesNotWin()
        {
            Command("ResetEverything");
            SetVar("HSSelector", "2");
            Command("SelectPurge");
            Command("LeaveStone");
            // With 4 on top and 2 on the left, one MoveRight brings 2 to the top on tile 2, which
            // is expected not to allow the pickup.
            die.diceValue = 4;
            die.diceValueLeft = 2;
            Command("MoveRight");
            Command("PickupStone");
            Assert.Equal("False", Var("HSConfirmPickup"));
            Assert.True(StoneOn(2));
            Assert.Equal("True", Var("HSIsStoneHere"));
            Command("MoveRight");
            Assert.Equal("False", Var("HSIsStoneHere"));
            Command("CheckWinCondition");
            Assert.Equal("True", Var("HSAreThereStones"));
            Assert.Equal("False", Var("HSIsWin"));
        }
    
        [Fact]
        public void TheAIPicksUpItsStoneAndWinsTheRace()
        {
            Play("@VSDiceHopscotch VSHSCommand:StartRace");
            // Before the versus AI exists, StartRace is expected to leave the die at slot 0.
            Assert.Equal(0, die.currentSlot);
            var (ai, faces) = Race(0.02f);

            Play("@HSContrincante HSContrincante:Sue");
            Assert.True(faces[0].GetComponent<SpriteRenderer>().enabled);
            // With opponent 1 chosen, StartRace puts the die on slot 10, and Jump drops exactly
            // one stone on tiles 2 to 9 (Range(2, 8)).
            SetVar("currentHSContrincante", "1");
            Play("@VSDiceHopscotch VSHSCommand:StartRace");
            Assert.Equal(10, die.currentSlot);
            Play("@VSDiceHopscotch VSHSCommand:Jump");
            Assert.Single(Enumerable.Range(2, 8), StoneOn);

            bool pickedUp = false;
            // Steps frame by frame until HSLost is True, with a 3000-second cap so a stuck race
            // ends the loop. The first frame with no stone on tiles 2 to 9 must show 1 on the die
            // and face 3 on Sue.
            while (Var("HSLost") != "True" && Time.time < 3000f)
            {
                Host.Frame();
                if (!pickedUp && !Enumerable.Range(2, 8).Any(StoneOn))
                {
                    pickedUp = true;
                    Assert.Equal(1, die.diceValue);
                    Assert.Equal(3, faces[0].face);
                }
            }
            Assert.True(pickedUp);
            Assert.Equal("True", Var("HSLost"));
            Assert.Equal(1, die.currentSlot);
            // Losing is expected with the die back on slot 1 and its top equal to the AI's win
            // condition; 3.1 seconds later Sue's face returns to 2 with the normal sprite.
            Assert.Equal(ai.vsWinCondition, die.diceValue);
            Run(3.1f);
            Assert.Equal(2, faces[0].face);
            Assert.Equal("normal", faces[0].GetComponent<SpriteRenderer>().sprite.name);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void ARestartedRaceKeepsOneOpponentLoop()
        {
            // With 0.5 seconds per AI move and a restart 0.25 seconds in, a 1.05-second window
            // should see exactly two moves; a second opponent loop left running would add more.
            Race(0.5f);
            SetVar("currentHSContrincante", "1");
            Play("@VSDiceHopscotch VSHSCommand:StartRace");
            Run(0.25f);
            Play("@VSDiceHopscotch VSHSCommand:StartRace");
            int moves = 0;
            for (float end = Time.time + 1.05f; Time.time < end; )
            {
                int before = die.currentSlot;
                Host.Frame();
                if (die.currentSlot != before) moves++;
            }
            Assert.Equal(2, moves);
        }

        /// <summary>
        /// The race against Sue: "HSversus" with the AI on the same board and die, and
        /// "HSContrincantes" with the five portraits.
        /// </summary>
        (HSVersusAI, vsHopScotchFaces[]) Race(float thinking)
        {
            var rivals = Make("HSContrincantes");
            Add<HSContrincantesController>(rivals);
            var faces = new[] { "Sue", "Gary", "Rob", "Scott", "Terry" }.Select(name =>
            {
                var portrait = Make(name, rivals);
                Add<SpriteRenderer>(portrait).enabled = false;
                var face = Add<vsHopScotchFaces>(portrait);
                face.face_2 = new Sprite("normal");
                face.face_3 = new Sprite("happy");
                return face;
            }).ToArray();
            var versus = Make("HSversus");
            var ai = Add<HSVersusAI>(versus);
            ai.dice = die.gameObject;
            for (int n = 1; n <= 10; n++) typeof(HSVersusAI).GetField($"slot_{n}").SetValue(ai, tiles[n - 1]);
            (ai.Sue, ai.Gary, ai.Rob, ai.Scott, ai.Terry) = (faces[0].gameObject, faces[1].gameObject, faces[2].gameObject, faces[3].gameObject, faces[4].gameObject);
            // Equal low and high speeds fix the AI's wait per move at the given thinking time.
            ai.mentalSpeedLow = ai.mentalSpeedHigh = thinking;
            ai.mindPower = 100;
            Run(0.1f);
            return (ai, faces);
        }
    }
}
