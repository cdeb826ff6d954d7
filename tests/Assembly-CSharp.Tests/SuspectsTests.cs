/*
 * Exercises the suspicion UI. bk_suspicionController reads the speaker label. SuspicionActivator
 * shows or hides the seven-slot trust meter. SlotTrustController lights slots from the per-suspect
 * "<name>_t" variables and, while "runTrustAnim" is "True", blinks a newly gained slot. Build
 * wires the scene graph for each case, and Run advances simulated time so per-frame updates fire.
 * A last case covers the drawer minigame, its random clue picks and an indicator that follows
 * "currentCajon".
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace AssemblyCSharp.Tests
{
    public class SuspectsTests : SceneTest
    {
        /// <summary>
        /// Kept after Build so cases can change the speaker, check the meter and count lit slots.
        /// </summary>
        TextMeshProUGUI speaker;
        GameObject meter;
        SpriteRenderer[] slots;

        /// <summary>
        /// The dialogue on "ModalUI" (the speaker's name label and, six levels down, the portrait),
        /// "bk_suspicionController", and SuspicionActivator over the trust meter with its seven slots.
        /// </summary>
        void Build(string name)
        {
            // Every suspect's trust starts at "0", so a case only raises the one it checks.
            foreach (var suspect in new[] { "vincent", "kevin", "keith", "luca", "monique", "toni" }) SetVar($"{suspect}_t", "0");
            var modal = Make("ModalUI");
            var level = modal;
            // Level1 to Level5 plus the portrait itself put the portrait six levels below ModalUI.
            for (int i = 1; i <= 5; i++) level = Make($"Level{i}", level);
            var portrait = Add<Image>(Make("Portrait", level));
            portrait.sprite = new Sprite("portrait");
            speaker = Add<TextMeshProUGUI>(Make("Name", Make("NamePanel", modal)));
            speaker.text = name;
            var suspicion = Add<bk_suspicionController>(Make("bk_suspicionController"));
            (suspicion.text, suspicion.image) = (speaker, portrait);

            var root = Make("Suspicion");
            // The root stays inactive until the meter and its slots are wired, so
            // SuspicionActivator sees them when it is enabled.
            root.SetActive(false);
            Add<SuspicionActivator>(root);
            meter = Make("TrustMeter", root);
            var trust = Add<SlotTrustController>(meter);
            (trust.slot1_2, trust.slot3_4, trust.slot5_6, trust.slot7) = (new Sprite("1_2"), new Sprite("3_4"), new Sprite("5_6"), new Sprite("7"));
            slots = Enumerable.Range(1, 7).Select(n =>
            {
                var slot = Make($"slot_{n}", meter);
                // Fields slot_1 to slot_7 are found by name; a renamed field makes GetField return
                // null and SetValue throw at run time.
                typeof(SlotTrustController).GetField($"slot_{n}").SetValue(trust, slot);
                return Add<SpriteRenderer>(slot);
            }).ToArray();
            // The meter starts hidden so the cases can see the activator turn it on.
            meter.SetActive(false);
            root.SetActive(true);
        }

        /// <summary>
        /// An unlit slot has a null sprite, so this counts the lit ones.
        /// </summary>
        int Lit => slots.Count(s => s.sprite != null);

        [Fact]
        public void ASuspectSpeakingShowsTheTrustMeter()
        {
            Build("KEITH");
            // Trust 5 without animation lights five slots at once; the fifth (index 4) carries the
            // "5_6" sprite shared by slots 5 and 6.
            SetVar("keith_t", "5");
            SetVar("runTrustAnim", "False");
            Run(0.1f);
            Assert.Equal("True", Var("bk_suspicionOn"));
            Assert.True(meter.activeSelf);
            Assert.Equal("Keith", Var("bk_char_active"));
            Assert.Equal(5, Lit);
            Assert.Equal("5_6", slots[4].sprite.name);

            // A speaker who is not a suspect turns the flag to "False" and hides the meter again.
            speaker.text = "LOU";
            Run(0.1f);
            Assert.Equal("False", Var("bk_suspicionOn"));
            Assert.False(meter.activeSelf);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void ToniIsASuspectWithHisOwnTrust()
        {
            Build("TONI");
            SetVar("toni_t", "3");
            SetVar("runTrustAnim", "False");
            Run(0.1f);
            Assert.Equal("True", Var("bk_suspicionOn"));
            Assert.Equal("Toni", Var("bk_char_active"));
            Assert.Equal(3, Lit);
        }

        [Fact]
        public void ARiseInTrustBlinksTheNewSlot()
        {
            Build("TONI");
            SetVar("toni_t", "2");
            SetVar("runTrustAnim", "False");
            // Trust 2 settles without animation first. Raising it to 3 with the flag up still
            // shows 2 slots at first.
            Run(0.1f);
            SetVar("toni_t", "3");
            SetVar("runTrustAnim", "True");
            Run(0.1f);
            Assert.Equal(2, Lit);
            // At about 1.2 s the third slot (index 2) shows "3_4", at 1.4 s it is blank, and by
            // 2.0 s it stays lit with the flag reset to "False".
            Run(1f);
            Assert.Equal("3_4", slots[2].sprite.name);
            Run(0.2f);
            Assert.Null(slots[2].sprite);
            Run(0.6f);
            Assert.Equal(3, Lit);
            Assert.Equal("False", Var("runTrustAnim"));
        }

        [Fact]
        public void TrustSetWithoutTheAnimationIsNotAnimatedLater()
        {
            Build("TONI");
            SetVar("toni_t", "3");
            // Trust settles at 3 unanimated. Raising the flag afterwards finds no change to blink,
            // so the count stays 3 and the flag stays "True".
            Run(0.1f);
            Assert.Equal(3, Lit);
            SetVar("runTrustAnim", "True");
            Run(0.5f);
            Assert.Equal(3, Lit);
            Assert.Equal("True", Var("runTrustAnim"));
        }

        [Fact]
        public void AChangeOfSpeakerWhileTheFlagIsUpBlinksNothing()
        {
            Build("TONI");
            SetVar("toni_t", "2");
            SetVar("monique_t", "6");
            SetVar("runTrustAnim", "False");
            Run(0.1f);
            SetVar("runTrustAnim", "True");
            Run(0.1f);
            // Switching speaker while the flag is up stores the new speaker's trust (6) as the old
            // value and shows all six slots. animControl stays false and the flag is left up.
            speaker.text = "MONIQUE";
            Run(0.5f);
            Assert.Equal(6, meter.GetComponent<SlotTrustController>().oldTrust_monique);
            Assert.False(meter.GetComponent<SlotTrustController>().animControl);
            Assert.Equal("True", Var("runTrustAnim"));
            Assert.Equal(6, Lit);
        }

        [Fact]
        public void TheDrawersHideThreeDifferentCluesAndTheIndicatorFollowsTheDrawer()
        {
            var drawers = Add<SecreterIndicatorController>(Minigame<bk_secreterOn>("Secreter", "SecreterAssets"));
            drawers.vector3List.AddRange(Enumerable.Range(1, 15).Select(n => new Vector3(n, 0, 0)));
            TurnOn(drawers.gameObject, "bk_secreterOn");
            // getRandom writes three clue drawers that must differ and lie in 1..15, the count of
            // positions in vector3List.
            Play("@secreterCommand secreter:getRandom");
            var clues = new[] { "bk_foto", "bk_declaracion", "bk_titulo" }.Select(v => int.Parse(Var(v))).ToArray();
            Assert.Equal(3, clues.Distinct().Count());
            Assert.All(clues, c => Assert.InRange(c, 1, 15));
            // Drawer 4 moves the indicator to (4,0,0), the fourth list entry, so the drawer number
            // indexes the list from 1.
            SetVar("currentCajon", "4");
            Run(0.1f);
            Assert.Equal(new Vector3(4, 0, 0), drawers.transform.position);
        }
    }
}
