/*
 * Exercises the stealth minigame through @stealthCommand. After startStealth, a discard to the
 * right window while unseen wins and a discard to the left loses. Letting the clock run out also
 * loses, with another result code, and a watcher looking toward the window catches a right
 * discard. The constructor builds every object StealthController's fields refer to inside the
 * inactive minigame. It fills the pose sprites by reflection with sprites named after their
 * fields, so tests can compare names, and then turns the game on through stealthOn.
 */
using UnityEngine;
using Xunit;

namespace AssemblyCSharp.Tests
{
    public class StealthTests : SceneTest
    {
        readonly StealthController stealth;

        /// <summary>
        /// StealthOn over "StealthAssets": the two watchers' portraits, Monique's portrait and
        /// sign, the suspicion bar, Boulder's arm and the discarded card with its two windows.
        /// </summary>
        public StealthTests()
        {
            var assets = Minigame<StealthOn>("Stealth", "StealthAssets");
            stealth = Add<StealthController>(assets);
            // Each portrait gets a SpriteRenderer plus a "flash" child with its own renderer.
            GameObject Portrait(string name)
            {
                var go = Make(name, assets);
                Add<SpriteRenderer>(go);
                Add<SpriteRenderer>(Make("flash", go));
                return go;
            }
            stealth.GordoPortrait = Portrait("GordoPortrait");
            stealth.RudoPortrait = Portrait("RudoPortrait");
            stealth.MoniquePortrait = Portrait("MoniquePortrait");
            stealth.SignoMoniqueSmall = Make("SignoMonique", assets);
            Add<SpriteRenderer>(stealth.SignoMoniqueSmall);
            stealth.BarraDeSospecha = Make("Barra", assets);
            Add<Animator>(stealth.BarraDeSospecha);
            stealth.BoulderBrazo = Make("BoulderBrazo", assets);
            stealth.Descarte = Make("Descarte", assets);
            Transform Place(string name, float x) { var t = Make(name, assets).transform; t.position = new Vector3(x, 0, 0); return t; }
            (stealth.initIzquierda, stealth.endIzquierda, stealth.initDerecha, stealth.endDerecha) = (Place("initI", -1), Place("endI", -2), Place("initD", 1), Place("endD", 2));
            // Each sprite is named after the field it fills, so assertions and the theory can find
            // a pose by name.
            foreach (var field in new[] { "gordoCentro", "gordoIzquierda", "gordoDerecha", "rudoCentro", "rudoIzquierda", "rudoDerecha", "moniqueEnojada", "moniqueNormal" })
                typeof(StealthController).GetField(field).SetValue(stealth, new Sprite(field));
            (stealth.r1, stealth.r2) = (5f, 5f);
            TurnOn(assets, "stealthOn");
        }

        static void Command(string command) => Play($"@stealthCommand stealth:{command}");

        [Fact]
        public void DiscardingUnseenWinsAndTheLeftWindowOrTheClockLoses()
        {
            Command("startStealth");
            // An immediate right discard is expected to go unseen and win.
            Command("descartarDerecha");
            Assert.Equal("true", Var("stealthWin"));
            Run(0.3f);
            Assert.Equal(stealth.endDerecha.position, stealth.Descarte.transform.position);
            // After a win the suspicion bar's animator is expected to stop.
            Assert.False(stealth.BarraDeSospecha.GetComponent<Animator>().enabled);

            Command("startStealth");
            Command("descartarIzquierda");
            // A left discard always loses, with result code 2, and Monique turns angry.
            Assert.Equal("true", Var("stealthLose"));
            Assert.Equal("2", Var("stealthResult"));
            Assert.Equal("moniqueEnojada", stealth.MoniquePortrait.GetComponent<SpriteRenderer>().sprite.name);
            Assert.True(stealth.BoulderBrazo.activeSelf);
            Run(0.6f);
            // Boulder's arm shows on the loss and is hidden again within 0.6 seconds.
            Assert.False(stealth.BoulderBrazo.activeSelf);

            // Clears the last result so that the timeout's own code can be seen.
            SetVar("stealthResult", null);
            Command("startStealth");
            Run(9.8f);
            // Nothing has happened 9.8 seconds after the start. By 10.1 seconds the clock has run
            // out with result code 1.
            Assert.Null(Var("stealthResult"));
            Run(0.3f);
            Assert.Equal("1", Var("stealthResult"));
            Assert.Empty(Host.Errors);
        }

        [Theory]
        [InlineData("gordoIzquierda", "rudoCentro", "4")]
        [InlineData("gordoDerecha", "rudoDerecha", "3")]
        [InlineData("gordoIzquierda", "rudoDerecha", "5")]
        public void AWatcherLookingAtTheWindowSeesTheDiscard(string gordo, string rudo, string result)
        {
            Command("startStealth");
            // Lets 5.1 seconds pass, then sets both portraits to the chosen poses, so the watchers
            // face the given way when the discard happens.
            Run(5.1f);
            stealth.GordoPortrait.GetComponent<SpriteRenderer>().sprite = (Sprite)typeof(StealthController).GetField(gordo).GetValue(stealth);
            stealth.RudoPortrait.GetComponent<SpriteRenderer>().sprite = (Sprite)typeof(StealthController).GetField(rudo).GetValue(stealth);
            Command("descartarDerecha");
            Assert.Equal("true", Var("stealthLose"));
            // A caught discard must not also set the win flag.
            Assert.Null(Var("stealthWin"));
            Assert.Equal(result, Var("stealthResult"));
        }
    }
}
