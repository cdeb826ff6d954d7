/*
 * Checks the ending gallery by building four ending thumbnails under one gallery controller and
 * unlocking only the first through the G_vla26 variable. The tests then click thumbnails or call
 * CheckIfEnding to see which script the player starts. The constructor wires every component and
 * reflected field before the root is switched on, so the gallery first runs with all its endings
 * in place. Each test reads sprites, enabled flags and Player.PlayedScripts.
 */
using System;
using System.Linq;
using Naninovel;
using Naninovel.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace AssemblyCSharp.Tests
{
    public class EndingGalleryTests : SceneTest
    {
        readonly GameObject[] endings;

        /// <summary>
        /// The vl ending gallery: Ending_1..Ending_4, each a thumbnail button with its Naninovel
        /// button, PlayScript and trophy.
        /// </summary>
        public EndingGalleryTests()
        {
            var root = Make("EndingGallery");
            // The root stays inactive until all four endings and the controller's ending fields
            // are set, and is switched on once they are.
            root.SetActive(false);
            var gallery = Add<EndingGalleryController>(root);
            // Index n - 1 gives each ending its own play component type, in the same order that
            // ButtonOf uses.
            var buttons = new[] { typeof(PlayVLEndingOne), typeof(PlayVLEndingTwo), typeof(PlayVLEndingThree), typeof(PlayVLEndingFour) };
            endings = Enumerable.Range(1, 4).Select(n =>
            {
                var ending = Make($"Ending_{n}", root, typeof(Image), typeof(Button), buttons[n - 1]);
                Add<PlayScript>(ending).scriptName = $"VL_ENDING{n}";
                var thumbnail = Add<ThumbnailEndingUnlocksController>(ending);
                (thumbnail.locked, thumbnail.unlocked) = (new Sprite("locked"), new Sprite($"ending{n}"));
                Add<EndingGalleryTrophy>(Make("Trophy", ending, typeof(Image)));
                // The controller's ending1GO to ending4GO fields are filled by reflection by name,
                // so a renamed field gives a null FieldInfo and SetValue throws.
                typeof(EndingGalleryController).GetField($"ending{n}GO").SetValue(gallery, ending);
                return ending;
            }).ToArray();
            root.SetActive(true);
            // G_vla26 is the one unlock variable set here, so only Ending_1 should show its
            // picture. The chapter variable is set so that a click can be seen clearing it.
            SetVar("G_vla26", "True");
            SetVar("chapter", "12");
            Run(0.1f);
        }

        /// <summary>
        /// The index is zero-based, so ButtonOf(0) is the first ending's component type.
        /// </summary>
        Type ButtonOf(int n) => new[] { typeof(PlayVLEndingOne), typeof(PlayVLEndingTwo), typeof(PlayVLEndingThree), typeof(PlayVLEndingFour) }[n];

        [Fact]
        public void AnUnlockedEndingPlaysFromItsThumbnail()
        {
            Assert.Equal("ending1", endings[0].GetComponent<Image>().sprite.name);
            Assert.True(((Behaviour)endings[0].GetComponent(ButtonOf(0))).enabled);
            // Child 0 of each ending is its Trophy, whose image is enabled only for an unlocked
            // ending.
            Assert.True(endings[0].transform.GetChild(0).GetComponent<Image>().enabled);
            for (int n = 1; n < 4; n++)
            {
                Assert.Equal("locked", endings[n].GetComponent<Image>().sprite.name);
                Assert.False(((Behaviour)endings[n].GetComponent(ButtonOf(n))).enabled);
                Assert.False(endings[n].transform.GetChild(0).GetComponent<Image>().enabled);
            }

            endings[0].GetComponent<Button>().onClick.Invoke();
            Assert.Equal(new[] { "VL_ENDING1" }, Player.PlayedScripts);
            // Playing an ending leaves chapter unset, while the unlock flag G_vla26 keeps its
            // value.
            Assert.Null(Var("chapter"));
            Assert.Equal("True", Var("G_vla26"));
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void ALockedEndingPlaysNothing()
        {
            endings[1].GetComponent<Button>().onClick.Invoke();
            // Calling CheckIfEnding on the locked fourth ending must also play nothing, while the
            // same call on the first ending plays VL_ENDING1.
            endings[3].GetComponent<ThumbnailEndingUnlocksController>().CheckIfEnding();
            Assert.Empty(Player.PlayedScripts);
            endings[0].GetComponent<ThumbnailEndingUnlocksController>().CheckIfEnding();
            Assert.Equal(new[] { "VL_ENDING1" }, Player.PlayedScripts);

            // A lower-case "true" on G_vla29 is enough to unlock the fourth ending after a tenth
            // of a second.
            SetVar("G_vla29", "true");
            Run(0.1f);
            endings[3].GetComponent<Button>().onClick.Invoke();
            Assert.Equal("VL_ENDING4", Player.PlayedScripts.Last());
        }
    }
}
