/*
 * Tests the darts minigame. The constructor builds a board at y = 0.6 with a 50-point bull at its
 * centre and a 10-point outer area 0.3 to the right. It adds a hand with three sprites and a
 * swaying movement, a crosshair carrying the used dart, and a flash, then turns the game on and
 * plays Reset. The tests drive the game through DartCommand lines and read the score and tell
 * variables, positions and the hand's status number.
 */
using UnityEngine;
using Xunit;

namespace AssemblyCSharp.Tests
{
    public class DartsTests : SceneTest
    {
        readonly bkDartsController darts;
        readonly bkHandDartController hand;
        readonly GameObject crossHair, usedDart;

        /// <summary>
        /// DartsActivator over "bkDartsController": the hand, the crosshair carrying the used dart,
        /// the flash, and the board ("Diana") with two scoring areas tagged "bk_dart".
        /// </summary>
        public DartsTests()
        {
            var game = Minigame<DartsActivator>("Darts", "bkDartsController");
            darts = Add<bkDartsController>(game);
            darts.Diana = Make("Diana", game);
            darts.Diana.transform.position = new Vector3(0, 0.6f, 0);
            darts.circleCollider = Add<CircleCollider2D>(darts.Diana);
            darts.circleCollider.radius = 0.5f;
            // Each area is a 0.1 by 0.1 trigger centred on its offset, so aiming at (0.3, 0.6)
            // overlaps Outer and (0.01, 0.62) overlaps Bull.
            foreach (var (name, score, x) in new[] { ("Bull", 50, 0f), ("Outer", 10, 0.3f) })
            {
                var area = Make(name, darts.Diana);
                area.tag = "bk_dart";
                area.transform.localPosition = new Vector3(x, 0, 0);
                var box = Add<BoxCollider2D>(area);
                box.size = new Vector2(0.1f, 0.1f);
                box.isTrigger = true;
                Add<bk_areaScore>(area).score = score;
            }
            darts.Hand = Make("Hand", game);
            Add<SpriteRenderer>(darts.Hand);
            hand = Add<bkHandDartController>(darts.Hand);
            (hand.Hand, hand.HandAndDart, hand.HandAndDartAndHair) = (new Sprite("hand"), new Sprite("handDart"), new Sprite("handDartHair"));
            var movement = Add<bkHandMovement>(darts.Hand);
            (movement.moveDistance, movement.moveDuration, movement.moveInterval) = (0.2f, 0.3f, 0.5f);
            crossHair = darts.CrossHair = Make("CrossHair", game);
            Add<SpriteRenderer>(crossHair).enabled = false;
            Add<CircleCollider2D>(crossHair).radius = 0.01f;
            Add<CrossHairController>(crossHair).DartController = game;
            usedDart = darts.UsedDart = Make("UsedDart", crossHair);
            Add<SpriteRenderer>(usedDart);
            Add<BoxCollider2D>(usedDart).size = new Vector2(0.01f, 0.01f);
            Add<UsedDartController>(usedDart).DartController = game;
            darts.FlashAnim = Make("Flash", game);
            Add<SpriteRenderer>(darts.FlashAnim);
            Add<FlashDartActivator>(darts.FlashAnim);
            (darts.speed, darts.adjustBulls, darts.waitingTellTime) = (1f, 0.02f, 1f);
            TurnOn(game, "bk_dartsOn");
            Play("@bkDarts DartCommand:Reset");
        }

        /// <summary>
        /// Places the crosshair directly and runs 0.1 seconds so trigger contacts at the new spot
        /// are registered before a throw.
        /// </summary>
        void AimAt(float x, float y)
        {
            crossHair.transform.position = new Vector3(x, y, 0);
            Run(0.1f);
        }

        [Fact]
        public void ADartThrownOverAnAreaScoresItAndTheTellIsCaught()
        {
            Assert.False(usedDart.GetComponent<SpriteRenderer>().enabled);
            // Hand status numbers are compared as given: 2 after Reset, 4 after a throw or a tell
            // check, 3 while a random tell shows.
            Assert.Equal(2, hand.handStatus);

            SetVar("bk_handAim", "True");
            Play("@bkDarts DartCommand:StartCrossHair");
            var handStart = darts.Hand.transform.position;
            Run(1.2f);
            Assert.True(crossHair.GetComponent<SpriteRenderer>().enabled);
            Assert.NotEqual(handStart, darts.Hand.transform.position);
            Assert.InRange(darts.Hand.transform.position.x, handStart.x - 0.2f, handStart.x + 0.2f);

            SetVar("bk_handAim", "False");
            // Aiming first at the outer area and then at the bull checks that only the last
            // position counts: the score is 50, not 10.
            AimAt(0.3f, 0.6f);
            AimAt(0.01f, 0.62f);
            Play("@bkDarts DartCommand:ThrowDart");
            Assert.Equal("50", Var("bk_currentDartScore"));
            Assert.Equal("False", Var("bk_handAim"));
            Assert.Equal(-0.01f, crossHair.transform.position.x, 3);
            Run(0.1f);
            Assert.True(usedDart.GetComponent<SpriteRenderer>().enabled);
            Assert.Equal(4, hand.handStatus);
            Assert.Equal(handStart, darts.Hand.transform.position);

            Play("@bkDarts DartCommand:Reset");
            Play("@bkDarts DartCommand:DartsHair");
            Run(0.1f);
            Assert.Equal("handDartHair", darts.Hand.GetComponent<SpriteRenderer>().sprite.name);
            Play("@bkDarts DartCommand:CheckTell");
            Assert.Equal("True", Var("bk_HairTell"));
            // After a caught tell, the used dart is expected at the board's centre, (0, 0.6, 0).
            Assert.Equal(new Vector3(0, 0.6f, 0), usedDart.transform.position);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void TheOuterAreaScoresItsOwnValue()
        {
            AimAt(0.3f, 0.6f);
            Play("@bkDarts DartCommand:ThrowDart");
            Assert.Equal("10", Var("bk_currentDartScore"));
            Assert.Equal(0.3f, crossHair.transform.position.x, 3);
        }

        [Fact]
        public void ATellCheckedTooLateIsMissed()
        {
            Play("@bkDarts DartCommand:RandomTell");
            SetVar("bk_randomHairTell", "True");
            // With nextActivationTime 0.5, the tell is expected to be showing at 0.7 seconds; with
            // waitingTellTime 1 it is over by 1.7 seconds, so the later check misses it.
            darts.nextActivationTime = 0.5f;
            Run(0.7f);
            Assert.Equal(3, hand.handStatus);
            Run(1f);
            Assert.Equal(2, hand.handStatus);
            Play("@bkDarts DartCommand:CheckTell");
            Assert.Equal("False", Var("bk_HairTell"));
            Assert.Equal(4, hand.handStatus);
        }
    }
}
