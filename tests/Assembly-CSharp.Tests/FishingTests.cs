/*
 * Plays the fishing minigame with a hook that stays where the test puts it. Each StopBar places a
 * target in the slot under the hook. Stopping on a target of the required kind counts a hit until
 * the catch lands, and stopping on another kind loses the catch. The constructor builds the
 * activator, the controller, nine stacked trigger slots and an inactive Target template. SetCatch
 * draws a roll from UnityEngine.Random, and ReplayRoll seeds that roll so a test knows it in
 * advance. Results are read from pescaCatch, pescaOk, fishingVarneyLakeOn, maxBar,
 * requiredFishingCount and the clones under Targets.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace AssemblyCSharp.Tests
{
    public class FishingTests : SceneTest
    {
        readonly FishingVLActivator activator;
        readonly FishingVLController fishing;
        /// <summary>
        /// Holds the slot objects by band, so bands[k - 1] is slot k.
        /// </summary>
        readonly GameObject[] bands = new GameObject[9];

        /// <summary>
        /// "FishingVL" (FishingVLActivator) over "FishingVLController": the bar with the hook, the
        /// nine target slots, the targets' parent, the next and required target UI and the Target
        /// prefab. The hook is held still, so a stop happens wherever the host puts it.
        /// </summary>
        public FishingTests()
        {
            var root = Make("FishingVL");
            root.SetActive(false);
            activator = Add<FishingVLActivator>(root);
            var game = Make("FishingVLController", root);
            fishing = activator.Fishing = Add<FishingVLController>(game);
            activator.Ripples = Make("Ripples", root);
            Make("ripple_1", activator.Ripples);
            Make("ripple_2", activator.Ripples);
            (activator.sabalo_c, activator.sabaloAlbino_c, activator.bagre_c, activator.trucha_c, activator.anguila_c, activator.zapato_c, activator.fedora_c) = (4, 6, 8, 10, 12, 14, 16);

            fishing.Bar = Make("Bar", game);
            Add<SpriteRenderer>(fishing.Bar);
            fishing.FishingHandle = Make("Hook", fishing.Bar);
            Add<SpriteRenderer>(fishing.FishingHandle);
            // The hook is only 0.02 tall, so placed at a slot's centre it is expected to register
            // in that slot and not in the next one.
            Add<BoxCollider2D>(fishing.FishingHandle).size = new Vector2(0.05f, 0.02f);
            fishing.Targets = Make("Targets", game);
            var bar = Make("FishingBar", game);
            fishing.fishingBar = Add<FishingBarController>(bar);
            for (int k = 1; k <= 9; k++)
            {
                var slot = bands[k - 1] = Make($"slot{k}", bar);
                // Slot centres are 0.08 apart, from y 0.68 for slot 1 down to y 0.04 for slot 9.
                // All of them lie inside the 0.7 upper and -0.2 lower limits set below. Each
                // trigger is only 0.06 tall, so the slots do not overlap.
                slot.transform.position = new Vector3(0, 0.76f - 0.08f * k, 0);
                var check = Add<CheckFishingTarget>(slot);
                check.targetNumber = k;
                var box = Add<BoxCollider2D>(slot);
                box.size = new Vector2(0.1f, 0.06f);
                box.isTrigger = true;
                // Fills FishingBarController.slot1 to slot9 by field name.
                typeof(FishingBarController).GetField($"slot{k}").SetValue(fishing.fishingBar, slot);
            }
            GameObject Ui(string name) { var go = Make(name, game); Add<Image>(go); return go; }
            fishing.TargetNextUI = Ui("TargetNext");
            fishing.TargetRequiredUIOk = Ui("TargetRequiredOk");
            fishing.Compulsa = Make("Compulsa", game);
            fishing.Anzuelo = Make("Anzuelo", game);
            Add<SpriteRenderer>(fishing.Compulsa);
            Add<SpriteRenderer>(fishing.Anzuelo);
            (fishing.speed, fishing.waitingTime, fishing.waitingTimeAfterInput) = (0f, 0.1f, 0.1f);
            (fishing.upperLimit, fishing.lowerLimit, fishing.whenHitting, fishing.whenMissing) = (0.7f, -0.2f, 1, 2);

            var target = Make("Target");
            target.SetActive(false);
            Add<SpriteRenderer>(target);
            Add<BoxCollider2D>(target);
            Add<CheckFishingTarget>(target);
            // Each target shows one of three state sprites. The tests compare this component's
            // state with requiredTarget.
            var kind = Add<AdjustColliderToDrawMode>(target);
            (kind.state_1, kind.state_2, kind.state_3) = (new Sprite("green"), new Sprite("yellow"), new Sprite("red"));
            // The template stays inactive and is registered with the host as the prefab that is
            // cloned for each target.
            fishing.Target = Host.Prefab(target);

            game.SetActive(false);
            root.SetActive(true);
            // Place 2 is the default. There, a roll of 0 to 80 catches sabalo, and any higher roll
            // catches sabaloAlbino.
            SetVar("vl_fishingPlace", "2");
            SetVar("zapatoCaught", "False");
            SetVar("fedoraCaught", "False");
        }

        static int ReplayRoll()
        {
            // Returns the first draw of seed 7, a value from 0 to 99, and reseeds so that the next
            // draw repeats the same value.
            UnityEngine.Random.InitState(7);
            int roll = UnityEngine.Random.Range(0, 100);
            UnityEngine.Random.InitState(7);
            return roll;
        }

        /// <summary>
        /// Picks the catch first, then turns the lake game on, giving each step a tenth of a
        /// second.
        /// </summary>
        void Start()
        {
            Run(0.1f);
            Play("@FishingCommand2 fishingCommand:SetCatch");
            SetVar("fishingVarneyLakeOn", "True");
            Run(0.1f);
        }

        /// <summary>
        /// Returns null when no target clone currently carries that band number.
        /// </summary>
        AdjustColliderToDrawMode TargetIn(int band) =>
            fishing.Targets.GetComponentsInChildren<CheckFishingTarget>().FirstOrDefault(t => t.targetNumber == band)?.GetComponent<AdjustColliderToDrawMode>();

        void StopAt(int band)
        {
            // Puts the hook at the slot's centre, then gives the stop half a second to resolve.
            fishing.FishingHandle.transform.position = bands[band - 1].transform.position;
            Play("@FishingCommand fishingCommand:StopBar");
            Run(0.5f);
        }

        [Fact]
        public void HittingTheRequiredTargetsLandsTheCatch()
        {
            ReplayRoll();
            Start();
            Assert.NotNull(Var("pescaCatch"));
            // Place 2 yields either sabalo with maxBar 4 or sabaloAlbino with maxBar 6. The
            // required count starts at half of maxBar, 2 or 3.
            Assert.Equal(Var("pescaCatch") == "sabalo" ? 4 : 6, fishing.maxBar);
            Assert.Equal(fishing.maxBar / 2, fishing.requiredFishingCount);

            fishing.FishingHandle.transform.position = bands[2].transform.position;
            Run(0.1f);
            Assert.True(bands[2].GetComponent<CheckFishingTarget>().isInside);
            Assert.False(bands[3].GetComponent<CheckFishingTarget>().isInside);

            // Stopping once on every empty band spawns one target in each, and each clone sits at
            // its slot's position.
            for (int band = 1; band <= 9; band++) StopAt(band);
            Assert.All(Enumerable.Range(1, 9), band => Assert.NotNull(TargetIn(band)));
            Assert.Equal("Target(Clone)", TargetIn(3).name);
            Assert.Equal(bands[2].transform.position, TargetIn(3).transform.position);

            for (int hits = 0; hits < 20 && Var("pescaOk") != "True"; hits++)
            {
                // Picks the lowest band whose target matches the requested kind. The loop is
                // capped at 20 stops, so a catch that never lands fails the assertion below it.
                int band = Enumerable.Range(1, 9).First(b => TargetIn(b) != null && TargetIn(b).state == fishing.requiredTarget);
                int before = fishing.requiredFishingCount;
                StopAt(band);
                Assert.True(fishing.requiredFishingCount == before + 1 || Var("pescaOk") == "True");
                // A hit target can vanish from its band, so one more stop there fills the band
                // again.
                if (TargetIn(band) == null) StopAt(band);
            }
            Assert.Equal("True", Var("pescaOk"));
            Run(0.3f);
            // Landing the catch turns the lake game off and hides the controller shortly
            // afterwards.
            Assert.Equal("False", Var("fishingVarneyLakeOn"));
            Assert.False(fishing.gameObject.activeInHierarchy);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void AStopWhileTheHookIsStoppedIsIgnored()
        {
            Start();
            fishing.FishingHandle.transform.position = bands[4].transform.position;
            Play("@FishingCommand fishingCommand:StopBar");
            // The second StopBar arrives while the first is still settling, and only one target
            // and no hit may result.
            Play("@FishingCommand fishingCommand:StopBar");
            Run(0.5f);
            Assert.Equal(1, fishing.Targets.transform.childCount);
            Assert.Equal(fishing.maxBar / 2, fishing.requiredFishingCount);
        }

        [Fact]
        public void RemovingTheHelpKeepsTheStoppedHooksTarget()
        {
            Start();
            Play("@FishingCommand fishingCommand:AnzueloHelp");
            fishing.FishingHandle.transform.position = bands[4].transform.position;
            Play("@FishingCommand fishingCommand:StopBar");
            // The help is removed after the stop, and the target placed by that stop must remain.
            Play("@FishingCommand fishingCommand:RemoveHelp");
            Run(0.5f);
            Assert.Equal(1, fishing.Targets.transform.childCount);
            Assert.False(fishing.Anzuelo.GetComponent<SpriteRenderer>().enabled);
        }

        [Fact]
        public void MissingTheRequiredTargetLosesTheCatch()
        {
            Start();
            StopAt(5);
            // state % 3 + 1 maps 1 to 2, 2 to 3 and 3 to 1, so the required kind always differs
            // from the target under the hook.
            fishing.requiredTarget = TargetIn(5).state % 3 + 1;
            StopAt(5);
            Assert.Equal("False", Var("pescaOk"));
            Assert.Equal("False", Var("fishingVarneyLakeOn"));
        }

        [Theory]
        [InlineData("1")]
        [InlineData("2")]
        public void TheSeededRollPicksTheCatchOfThePlace(string place)
        {
            SetVar("vl_fishingPlace", place);
            int roll = ReplayRoll();
            Run(0.1f);
            Play("@FishingCommand2 fishingCommand:SetCatch");
            // Worked case: at place 1, a roll of 50 passes 30 but not 65, so the catch is trucha
            // with maxBar 10. At place 2 the same roll gives sabalo with maxBar 4.
            var expected = place == "2" ? (roll <= 80 ? ("sabalo", 4) : ("sabaloAlbino", 6))
                : roll <= 30 ? ("bagre", 8) : roll <= 65 ? ("trucha", 10) : roll <= 92 ? ("anguila", 12) : roll <= 97 ? ("zapato", 14) : ("fedora", 16);
            Assert.Equal(expected.Item1, Var("pescaCatch"));
            Assert.Equal(expected.Item2, fishing.maxBar);
        }
    }
}
