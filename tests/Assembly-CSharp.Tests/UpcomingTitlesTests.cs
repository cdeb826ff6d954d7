/*
 * Checks UpcomingTitlesController and WishlistMothmen. For a cover index, the controller activates
 * covers under "UpcomingCovers", shows the arrows and story button that belong to it, selects that
 * button and links its left navigation. WishlistMothmen opens a store page only while "G_tellaRio"
 * is "bk".
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace AssemblyCSharp.Tests
{
    public class UpcomingTitlesTests : SceneTest
    {
        /// <summary>
        /// "CurrentTellaRio" for bk, an EventSystem, the seven "UpcomingCovers" and the upcoming
        /// titles screen with its buttons and the wishlist button.
        /// </summary>
        [Fact]
        public void TheStorysCoverShowsWithItsButtonAndTheWishlistOpensItsStorePage()
        {
            var current = Make("CurrentTellaRio");
            current.SetActive(false);
            // cpp is set while the object is inactive, so the controller has it when enabled.
            Add<CurrentTellaRioController>(current).cpp = "bk";
            current.SetActive(true);
            var events = Add<EventSystem>(Make("EventSystem"));
            var covers = Make("UpcomingCovers");
            var coverList = Enumerable.Range(0, 7).Select(i => Make($"cover{i}", covers)).ToArray();
            var screen = Make("UpcomingTitles");
            // The screen stays inactive while its button fields are filled by name, so the
            // controller has them when it is enabled.
            screen.SetActive(false);
            var upcoming = Add<UpcomingTitlesController>(screen);
            foreach (var name in new[] { "LeftGO", "RightGO", "VarneyLakeGO", "ComingSoonGO", "ReturnGO", "BahnsenGO", "Mothmen1966GO" })
            {
                var button = Make(name, screen);
                Add<Button>(button);
                typeof(UpcomingTitlesController).GetField(name).SetValue(upcoming, button);
            }
            var wishlist = Add<WishlistMothmen>(upcoming.VarneyLakeGO);
            screen.SetActive(true);
            Run(0.1f);

            upcoming.ShowCorrectCover(1);
            // Afterwards only covers at indices 1 and 6 are active.
            Assert.Equal(new[] { 1, 6 }, coverList.Select((c, i) => (c, i)).Where(p => p.c.activeSelf).Select(p => p.i));
            // Cover 1 shows the left arrow and VarneyLakeGO, hides the right arrow and
            // Mothmen1966GO, and VarneyLakeGO is selected.
            Assert.True(upcoming.LeftGO.activeSelf && upcoming.VarneyLakeGO.activeSelf);
            Assert.False(upcoming.RightGO.activeSelf || upcoming.Mothmen1966GO.activeSelf);
            Assert.Same(upcoming.VarneyLakeGO, events.currentSelectedGameObject);
            Assert.Same(upcoming.LeftGO.GetComponent<Button>(), upcoming.VarneyLakeGO.GetComponent<Button>().navigation.selectOnLeft);

            SetVar("G_tellaRio", "bk");
            wishlist.WishlistMM66();
            Assert.Equal(new[] { "http://s.team/a/1933190" }, Application.OpenedURLs);
            SetVar("G_tellaRio", "other");
            // With another story value nothing opens, so the list still holds one URL.
            wishlist.WishlistMM66();
            Assert.Single(Application.OpenedURLs);
            Assert.Empty(Host.Errors);
        }
    }
}
