using System.Linq;
using Naninovel;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace AssemblyCSharp.Tests
{
    public class CGGalleryTests : SceneTest
    {
        GalleryHack gallery;
        Text page;
        EventSystem events;

        /// <summary>
        /// "CurrentTellaRio" for the story, an EventSystem, and the CG gallery: the grid, the page
        /// arrows, "PageNumberTextGallery" and the pager (GalleryHack).
        /// </summary>
        void Build(string cpp)
        {
            var current = Make("CurrentTellaRio");
            // The object is kept inactive until cpp is set, so the controller starts with the
            // chosen story.
            current.SetActive(false);
            Add<CurrentTellaRioController>(current).cpp = cpp;
            current.SetActive(true);
            events = Add<EventSystem>(Make("EventSystem"));
            var root = Make("CGGallery");
            gallery = Add<GalleryHack>(root);
            gallery.go = Make("Grid", root);
            Add<CGGalleryGrid>(gallery.go);
            gallery.LeftArrow = Make("LeftArrow", root);
            gallery.RightArrow = Make("RightArrow", root);
            Add<Button>(gallery.LeftArrow);
            Add<Button>(gallery.RightArrow);
            page = gallery.pageNumber = Add<Text>(Make("PageNumberTextGallery", root));
        }

        bool Left => gallery.LeftArrow.GetComponent<Button>().interactable;
        bool Right => gallery.RightArrow.GetComponent<Button>().interactable;

        [Fact]
        public void TheVLGalleryPagesThroughItsOwnPagesAndTheSlotsFollow()
        {
            Build("vl");
            var slots = Make("Slots");
            var firstSlot = Make("Slot1", slots);
            // There is one label per page, and each label sits under its own "labels" object. The
            // number in a label's name is the first slot of its page, with six slots to a page:
            // page n has label 6(n−1)+1, so page 3 has 13.
            var labels = new[] { 1, 7, 13, 19, 25 }.Select(n => Make($"Label_vl_{n}", Make("labels", slots))).ToArray();
            for (int i = 2; i <= 6; i++) Make($"Slot{i}", slots);
            var manager = Add<SlotGalleryManager>(firstSlot);
            (manager.Label_vl_1, manager.Label_vl_7, manager.Label_vl_13, manager.Label_vl_19, manager.Label_vl_25) = (labels[0], labels[1], labels[2], labels[3], labels[4]);
            Run(0.1f);

            gallery.ChangePage();
            Run(0.1f);
            // For vl the grid's first page is 4 while the label reads "1". Each story numbers its
            // own pages from 1.
            Assert.Equal(4, gallery.go.GetComponent<CGGalleryGrid>().CurrentPage);
            Assert.Equal("1", page.text);
            Assert.False(Left);
            Assert.True(Right);
            Assert.True(labels[0].activeSelf);

            gallery.RightArrowClick();
            gallery.RightArrowClick();
            Run(0.1f);
            Assert.Equal("3", page.text);
            Assert.True(Left);
            // Two clicks from page 1 reach page 3, so only Label_vl_13 stays shown.
            Assert.Equal(new[] { false, false, true, false, false }, labels.Select(l => l.activeSelf));
            Assert.Empty(Host.Errors);
        }

        [Theory]
        [InlineData("vl", 4, "5")]
        [InlineData("bk", 3, "4")]
        public void TheRightArrowStopsOnTheStorysLastPage(string cpp, int clicks, string lastPage)
        {
            Build(cpp);
            Run(0.1f);
            gallery.ChangePage();
            for (int i = 0; i < clicks; i++) gallery.RightArrowClick();
            Run(0.1f);
            Assert.Equal(lastPage, page.text);
            Assert.False(Right);
            Assert.True(Left);
        }

        [Fact]
        public void TheMM66GalleryStopsItsRightArrowOnPageThree()
        {
            Build("mm66");
            Run(0.1f);
            gallery.ChangePage();
            // mm66 starts on grid page 1, and two clicks reach its last page.
            Assert.Equal(1, gallery.go.GetComponent<CGGalleryGrid>().CurrentPage);
            gallery.RightArrowClick();
            gallery.RightArrowClick();
            Run(0.1f);
            Assert.False(Right);
        }

        /// <summary>
        /// A slot holding a locked picture with its trophy label and description, the big image
        /// viewer, and the gallery's star label.
        /// </summary>
        [Fact]
        public void LockedPicturesHideTheirTrophyAndTheViewerTakesFocus()
        {
            Build("mm66");
            // Page "3" together with Slot16 places the slot on the page that is being viewed.
            page.text = "3";
            var slot = Make("Slot16");
            Add<CanvasGroup>(slot);
            var picture = Make("Picture", slot, typeof(RectTransform));
            // A texture named "lockedAchievement" is what marks the picture as locked.
            Add<RawImage>(picture).texture = new Texture("lockedAchievement");
            var label = Make("Label16", slot, typeof(RectTransform));
            label.transform.localPosition = new Vector3(100, 0, 0);
            Add<ScaleToZeroGalleryGoldenImage>(label);
            var trophy = Make("Trophy", label);
            Add<Image>(trophy);
            Add<CheckUnlockingStatus>(trophy);
            Add<AchievementDescriptionAdjust>(label);

            var viewer = Make("Viewer");
            var group = Add<CanvasGroup>(viewer);
            var big = Add<RawImage>(Make("BigImage", viewer));
            big.texture = new Texture("cg_3");
            var controller = Add<GalleryControllerpp>(viewer);
            controller.dummy = Make("Dummy");
            Add<Button>(controller.dummy);
            controller.go = slot;

            var star = Make("CgGalleryLabel");
            var stars = Add<StarIndicatorAccordingLanguage>(star);
            (stars.Star, stars.StarJP) = (Make("Star", star), Make("StarJP", star));
            SetVar("G_starIndicator", "True");
            Run(0.1f);

            Assert.Equal(Vector3.zero, picture.transform.localScale);
            Assert.False(slot.GetComponent<CanvasGroup>().interactable);
            Assert.False(trophy.GetComponent<Image>().enabled);
            // While the picture is locked the label sits 25 to the left (100 to 75), and it moves
            // back once the picture is unlocked.
            Assert.Equal(75f, label.transform.localPosition.x);
            // While the viewer is open, the focus sits on its dummy button.
            Assert.Same(controller.dummy, events.currentSelectedGameObject);
            Assert.True(controller.dummy.GetComponent<Button>().interactable);
            Assert.True(stars.Star.activeSelf);
            // With G_starIndicator set and no Japanese language chosen, only Star is shown.
            Assert.False(stars.StarJP.activeSelf);

            // Any other texture counts as unlocked. Closing the viewer then clears the big image
            // and hands the focus back to the slot.
            picture.GetComponent<RawImage>().texture = new Texture("cg_16");
            controller.RemoveBigImageShown();
            Run(0.1f);
            Assert.Equal(Vector3.one, picture.transform.localScale);
            Assert.True(trophy.GetComponent<Image>().enabled);
            Assert.Equal(100f, label.transform.localPosition.x);
            Assert.Same(slot, events.currentSelectedGameObject);
            Assert.Null(big.texture);
            Assert.Empty(Host.Errors);
        }
    }
}
