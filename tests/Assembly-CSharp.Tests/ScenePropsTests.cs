/*
 * Checks small scene props that follow story variables. The Cuadros bar goes to the current
 * picture's position. The helicopter terrain cycles until a jump freezes it and records whether it
 * is water. Simple activators show their child only for the exact value "True". A label shows the
 * beer count, and a shelf check writes whether every shelf holds one book.
 */
using System;
using TMPro;
using UnityEngine;
using Xunit;

namespace AssemblyCSharp.Tests
{
    public class ScenePropsTests : SceneTest
    {
        [Fact]
        public void TheCuadrosBarFollowsItsPicture()
        {
            var root = Make("Cuadros");
            Add<CuadrosBarOn>(root);
            var bar = Add<CuadrosBarController>(Make("CuadrosBar", root));
            // Only cuadro4 is given a position, so picture 7 leaves the bar where picture 4 put
            // it.
            bar.cuadro4 = new Vector3(4, 0, 0);
            SetVar("dannyCuadrosOn", "True");
            SetVar("currentCuadro", "4");
            Run(0.1f);
            Assert.Equal(bar.cuadro4, bar.transform.position);
            SetVar("currentCuadro", "7");
            Run(0.1f);
            Assert.Equal(bar.cuadro4, bar.transform.position);
            // Turning "dannyCuadrosOn" off deactivates the bar itself.
            SetVar("dannyCuadrosOn", "False");
            Run(0.1f);
            Assert.False(bar.gameObject.activeSelf);
        }

        [Fact]
        public void TheHelicopterJumpStopsTheTerrainAndTellsIfItIsWater()
        {
            var terrain = Helicopter();
            // Running 3 s lets the terrain cycle show some sprite before the jump.
            Run(3f);
            var shown = terrain.GetComponent<SpriteRenderer>().sprite;
            Assert.NotNull(shown);
            Play("@saltarHeli");
            // "aguaOn" is "true" only when the terrain shown at the jump is the water sprite, and
            // "false" otherwise.
            Assert.Equal(shown.name == "agua" ? "true" : "false", Var("aguaOn"));
            Run(3f);
            // After the jump, the terrain stays on the same sprite.
            Assert.Same(shown, terrain.GetComponent<SpriteRenderer>().sprite);
            Assert.Empty(Host.Errors);
        }

        /// <summary>HelicopterOn over "Terreno_bk", the terrain cycle with its four sprites, turned on.</summary>
        static GameObject Helicopter()
        {
            var terrain = Minigame<HelicopterOn>("Helicopter", "Terreno_bk");
            var cycle = Add<helicopter_terrain>(terrain);
            cycle.spr = Add<SpriteRenderer>(terrain);
            (cycle.agua, cycle.tierra, cycle.bosque, cycle.niebla) = (new Sprite("agua"), new Sprite("tierra"), new Sprite("bosque"), new Sprite("niebla"));
            // Helicopter_bk is added as a sibling of the terrain, under the minigame root.
            Make("Helicopter_bk", terrain.transform.parent.gameObject);
            TurnOn(terrain, "helicopterOn");
            return terrain;
        }

        [Fact]
        public void AJumpOnTheFirstTerrainTellsIfThatTerrainIsWater()
        {
            // Seeding Random makes the first terrain repeatable when the jump comes straight after
            // turn-on.
            UnityEngine.Random.InitState(2);
            var shown = Helicopter().GetComponent<SpriteRenderer>().sprite;
            Play("@saltarHeli");
            Assert.Equal(shown.name == "agua" ? "true" : "false", Var("aguaOn"));
        }

        [Theory]
        [InlineData(typeof(LibrosOn), "librosOn")]
        [InlineData(typeof(RueditasOn), "rueditasOn")]
        [InlineData(typeof(BeerOn), "bk_beerOn")]
        public void APropShowsOnlyForTrue(Type activator, string variable)
        {
            var root = Make("Prop", null, activator);
            var prop = Make("Child", root);
            SetVar(variable, "True");
            Run(0.1f);
            Assert.True(prop.activeSelf);
            // Only the exact string "True" shows the prop. Lower-case "true" hides it.
            SetVar(variable, "true");
            Run(0.1f);
            Assert.False(prop.activeSelf);
        }

        [Fact]
        public void TheBeerCountShowsInItsLabel()
        {
            var label = Make("Beers");
            Add<TextMeshProUGUI>(label);
            Add<bk_beer_updater>(label);
            SetVar("bk_beers", "3");
            Run(0.1f);
            Assert.Equal("3", label.GetComponent<TextMeshProUGUI>().text);
        }

        [Theory]
        [InlineData("C", "True")]
        [InlineData("A", "False")]
        public void ShelvesInOrderAreOrdered(string lastBook, string orden)
        {
            // Every slot of shelf 1 holds "A", shelf 2 "B" and shelf 3 "C". Changing the last slot
            // to "A" breaks shelf 3 and gives "False".
            foreach (var (shelf, book) in new[] { (1, "A"), (2, "B"), (3, "C") })
                for (int slot = 1; slot <= 3; slot++) SetVar($"estante{shelf}_{slot}", book);
            SetVar("estante3_3", lastBook);
            Play("@OrdenarEstante");
            Assert.Equal(orden, Var("orden"));
        }
    }
}
