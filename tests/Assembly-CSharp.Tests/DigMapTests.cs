/*
 * Tests the dig map. It builds two sets of column bars VA to VJ and row bars H1 to H6, the second
 * set with a trailing underscore, and wires them by reflection into MapaCavarController's
 * same-named fields. Column i sits at x = i and row i at y = 1 - i. The test sets both
 * coordinates, checks that only their bars show, then plays generateXMap and clearXMap.
 */
using UnityEngine;
using Xunit;

namespace AssemblyCSharp.Tests
{
    public class DigMapTests : SceneTest
    {
        /// <summary>
        /// MapaCavarOn over "MapaCavarAssets": the column bars a..j and row bars 1..6 for each of
        /// the two points (children in that order), then the X, the two points and the diagonals.
        /// </summary>
        [Fact]
        public void TwoCoordinatesPlaceTheirPointsAndTheXBetweenThem()
        {
            var map = Minigame<MapaCavarOn>("MapaCavar", "MapaCavarAssets");
            var controller = Add<MapaCavarController>(map);
            foreach (var (suffix, punto) in new[] { ("", 1), ("_", 2) })
            {
                for (int i = 0; i < 10; i++)
                {
                    // Column names come from 'A' + i, so column c is VC at x = 2 and column h is
                    // VH at x = 7.
                    var bar = Make($"V{(char)('A' + i)}{suffix}", map);
                    bar.transform.position = new Vector3(i, 0, 0);
                    Add<coordinateValues>(bar).punto = punto;
                    typeof(MapaCavarController).GetField(bar.name).SetValue(controller, bar);
                }
                for (int i = 1; i <= 6; i++)
                {
                    var bar = Make($"H{i}{suffix}", map);
                    // Row i sits at y = 1 - i, so row 2 is at -1 and row 6 at -5.
                    bar.transform.position = new Vector3(0, 1 - i, 0);
                    Add<coordinateValues>(bar).punto = punto;
                    typeof(MapaCavarController).GetField(bar.name).SetValue(controller, bar);
                }
            }
            SpriteRenderer Mark(string name) { var go = Make(name, map); return Add<SpriteRenderer>(go); }
            var x = Mark("X");
            controller.Equis = x.gameObject;
            var (p1, p2, d1, d2) = (Mark("punto1"), Mark("punto2"), Mark("diagonal1"), Mark("diagonal2"));
            (controller.punto1, controller.punto2, controller.diagonal1, controller.diagonal2) = (p1.gameObject, p2.gameObject, d1.gameObject, d2.gameObject);
            (controller.cruz, controller.punto, controller.diag1, controller.diag2) = (new Sprite("cruz"), new Sprite("punto"), new Sprite("diag1"), new Sprite("diag2"));
            TurnOn(map, "mapaCavarOn");
            SetVar("currentV", "c");
            SetVar("currentH", "2");
            SetVar("currentV2", "h");
            SetVar("currentH2", "6");
            Run(0.1f);
            Assert.True(controller.VC.activeSelf && controller.H2.activeSelf && controller.VH_.activeSelf && controller.H6_.activeSelf);
            Assert.False(controller.VA.activeSelf || controller.H1.activeSelf);

            Play("@generateXMap");
            // The points land at the crossings, (2, -1) for c2 and (7, -5) for h6, and the X at
            // their midpoint: ((2 + 7) / 2, (-1 - 5) / 2) = (4.5, -3).
            Assert.Equal(new Vector3(2, -1, 0), p1.transform.position);
            Assert.Equal(new Vector3(7, -5, 0), p2.transform.position);
            Assert.Equal(new Vector3(4.5f, -3, 0), x.transform.position);
            Assert.Equal("cruz", x.sprite.name);
            Assert.Equal("diag1", d1.sprite.name);

            Play("@clearXMap");
            // clearXMap is expected to remove the sprites, checked here on the X, the first point
            // and the second diagonal.
            Assert.Null(x.sprite);
            Assert.Null(p1.sprite);
            Assert.Null(d2.sprite);
            Assert.Empty(Host.Errors);
        }
    }
}
