/*
 * Exercises the arrow minigame. TouretteMinigameController keeps a bar score starting at
 * initialBarScore and lights one of four arrows on "ActivateTarget". On "InterruptTarget" it
 * compares "currentTourette" with the active arrow and its hit area, moves the score by hitValue
 * and writes "touretteHit". BarTouretteController paints seventeen bricks from the score, and
 * "CheckEndState" writes "xantosEndState" for a full or empty bar. xUnit makes a new instance per
 * test, so the constructor builds a fresh scene each time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace AssemblyCSharp.Tests
{
    public class TouretteTests : SceneTest
    {
        readonly TouretteMinigameController tourette;
        readonly GameObject[] arrows;
        readonly SpriteRenderer[] bricks;
        /// <summary>
        /// Same order as the arrows array, so currentTarget - 1 indexes both.
        /// </summary>
        static readonly string[] directions = { "up", "right", "left", "down" };

        /// <summary>
        /// TouretteActivator over "TouretteMinigame": the four arrows (up, right, left, down) and
        /// the seventeen-brick bar.
        /// </summary>
        public TouretteTests()
        {
            var game = Minigame<TouretteActivator>("Tourette", "TouretteMinigame");
            tourette = Add<TouretteMinigameController>(game);
            arrows = new[] { "Arriba", "Derecha", "Izquierda", "Abajo" }.Select(name =>
            {
                var arrow = Make(name, game);
                Add<SpriteRenderer>(arrow);
                Add<Animator>(arrow);
                Add<TouretteArrowController>(arrow);
                typeof(TouretteMinigameController).GetField(name).SetValue(tourette, arrow);
                return arrow;
            }).ToArray();
            (tourette.initialBarScore, tourette.hitValue) = (10, 1);
            var bar = Add<BarTouretteController>(Make("Bar", game));
            bar.Controller = tourette;
            (bar.green, bar.dissolve, bar.black) = (new Sprite("green"), new Sprite("dissolve"), new Sprite("black"));
            bricks = Enumerable.Range(1, 17).Select(n =>
            {
                var brick = Make($"Brick{n}", bar.gameObject);
                typeof(BarTouretteController).GetField($"Brick{n}").SetValue(bar, brick);
                return Add<SpriteRenderer>(brick);
            }).ToArray();
            TurnOn(game, "touretteOn");
        }

        static void Command(string command) => Play($"@Tourette Tourette:{command}");

        TouretteArrowController Activate()
        {
            Command("ActivateTarget");
            // currentTarget counts arrows from 1.
            var arrow = arrows[tourette.currentTarget - 1];
            Assert.True(arrow.GetComponent<Animator>().GetBool("active"));
            return arrow.GetComponent<TouretteArrowController>();
        }

        [Fact]
        public void HittingTheActiveArrowFillsTheBarAndAFullBarEnds()
        {
            Command("StartTourette");
            var arrow = Activate();
            arrow.EnableHitArea();
            SetVar("currentTourette", directions[tourette.currentTarget - 1]);
            Command("InterruptTarget");
            Assert.Equal("True", Var("touretteHit"));
            // A hit gives 10 + 1 = 11 and switches the arrow's "active" off.
            Assert.Equal(11, tourette.barScore);
            Assert.False(arrow.GetComponent<Animator>().GetBool("active"));
            Run(0.1f);
            // At score 11 the eleventh brick (index 10) is the last green, the twelfth shows
            // "dissolve" and the thirteenth "black".
            Assert.Equal("green", bricks[10].sprite.name);
            Assert.Equal("dissolve", bricks[11].sprite.name);
            Assert.Equal("black", bricks[12].sprite.name);

            Command("CheckEndState");
            // Score 11 sets no end state; 17, the brick count, gives "1".
            Assert.Null(Var("xantosEndState"));
            tourette.barScore = 17;
            Command("CheckEndState");
            Assert.Equal("1", Var("xantosEndState"));
            Assert.Empty(Host.Errors);
        }

        [Theory]
        [InlineData(true, false)]
        [InlineData(false, true)]
        public void APressOutsideTheHitAreaOrOnAnotherArrowMisses(bool hitable, bool rightDirection)
        {
            var arrow = Activate();
            if (hitable) arrow.EnableHitArea(); else arrow.DisableHitArea();
            // currentTarget % 4 names the next direction after the active one and wraps from 4 to
            // index 0, so it is always another arrow; target 4 ("down") pairs with "up".
            SetVar("currentTourette", directions[rightDirection ? tourette.currentTarget - 1 : tourette.currentTarget % 4]);
            Command("InterruptTarget");
            Assert.Equal("False", Var("touretteHit"));
            // Either kind of miss gives 10 - 1 = 9.
            Assert.Equal(9, tourette.barScore);
        }

        [Fact]
        public void AnEmptyBarIsTheOtherEnding()
        {
            // Score 0 gives end state "2", and ResetBar restores the initial 10.
            tourette.barScore = 0;
            Command("CheckEndState");
            Assert.Equal("2", Var("xantosEndState"));
            Command("ResetBar");
            Assert.Equal(10, tourette.barScore);
        }
    }
}
