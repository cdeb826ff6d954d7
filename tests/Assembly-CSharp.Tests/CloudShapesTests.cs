/*
 * Tests the cloud-shape guessing minigame. The constructor builds every shape's halves and reveal
 * picture, and wires each into the RushmoreController field of the same name by reflection. It
 * then sets the halves' start and target positions, turns the game on and plays GenerateRushmore,
 * so each test starts with the rushmore shape chosen. The tests advance time, set
 * currentCloudGuess and play CheckClouds, then read cloudGuessOK and the objects' active states.
 */
using UnityEngine;
using Xunit;

namespace AssemblyCSharp.Tests
{
    public class CloudShapesTests : SceneTest
    {
        /// <summary>
        /// The controller under test; the tests read the shape objects through the fields the
        /// constructor filled by reflection.
        /// </summary>
        readonly RushmoreController clouds;

        /// <summary>
        /// MountRushmoreActivator over "RushmoreController": the sky as child 0, then each shape's
        /// right and left halves and its "_Ok" picture, which fades in. A guess is right while the
        /// halves sit between 0.4 and 0.6 from the middle.
        /// </summary>
        public CloudShapesTests()
        {
            var sky = Minigame<MountRushmoreActivator>("MountRushmore", "RushmoreController");
            clouds = Add<RushmoreController>(sky);
            Make("Sky", sky);
            foreach (var shape in new[] { "Calavera", "Conejo", "Corazon", "Moai", "Rushmore" })
                foreach (var part in new[] { "Derecha", "Izquierda", "Ok" })
                {
                    var go = Make($"{shape}_{part}", sky);
                    // Every sprite starts fully transparent, matching cloudInit, so the reveal
                    // test can watch the Ok picture's alpha rise to 1.
                    Add<SpriteRenderer>(go).color = new Color(1, 1, 1, 0);
                    if (part == "Ok") Add<FadeIn_pp>(go).fade = 2f;
                    go.SetActive(false);
                    // Relies on each object's name, such as Rushmore_Ok, matching a public field
                    // on RushmoreController; GetField returns null for an unknown name and the
                    // SetValue call then throws.
                    typeof(RushmoreController).GetField(go.name).SetValue(clouds, go);
                }
            (clouds.Derecha_startingPosition, clouds.Izquierda_startingPosition) = (new Vector3(1, 0, 0), new Vector3(-1, 0, 0));
            (clouds.RightCloudA, clouds.RightCloudB, clouds.LeftCloudA, clouds.LeftCloudB) = (0.4f, 0.6f, -0.4f, -0.6f);
            clouds.cloudInit = new Color(1, 1, 1, 0);
            TurnOn(sky, "mountRushmoreOn");
            Play("@Rushmore rushmoreCommand:GenerateRushmore");
        }

        [Fact]
        public void GuessingTheShapeWhenTheHalvesMeetRevealsIt()
        {
            Assert.Equal("rushmore", Var("vl_currentForm"));
            Assert.True(clouds.Rushmore_Derecha.activeSelf && clouds.Rushmore_Izquierda.activeSelf);
            Run(2.5f);
            // Precision 1 compares to one decimal place, so after 2.5 seconds any x that rounds to
            // 0.5, inside the 0.4 to 0.6 window, passes.
            Assert.Equal(0.5f, clouds.Rushmore_Derecha.transform.position.x, 1);
            SetVar("currentCloudGuess", "rushmore");
            Play("@Rushmore rushmoreCommand:CheckClouds");
            Assert.Equal("True", Var("cloudGuessOK"));
            Assert.False(clouds.Rushmore_Derecha.activeSelf);
            Assert.True(clouds.Rushmore_Ok.activeSelf);
            Run(0.6f);
            Assert.True(clouds.Rushmore_Ok.GetComponent<SpriteRenderer>().color.a >= 1f);
            Assert.Empty(Host.Errors);
        }

        [Theory]
        [InlineData("rushmore", 0.5f)]
        [InlineData("moai", 2.5f)]
        public void AnEarlyOrWrongGuessFails(string guess, float after)
        {
            // The two cases are a right guess made too early (0.5 seconds, before the halves reach
            // the window) and a wrong guess made once they have met (2.5 seconds).
            Run(after);
            SetVar("currentCloudGuess", guess);
            Play("@Rushmore rushmoreCommand:CheckClouds");
            Assert.Equal("False", Var("cloudGuessOK"));
            Assert.True(clouds.Rushmore_Derecha.activeSelf);
            Assert.False(clouds.Rushmore_Ok.activeSelf);
        }
    }
}
