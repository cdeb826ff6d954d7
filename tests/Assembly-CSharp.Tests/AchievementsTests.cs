using Steamworks;
using UnityEngine;
using Xunit;

namespace AssemblyCSharp.Tests
{
    public class AchievementsTests : SceneTest
    {
        readonly CurrentTellaRioController current;

        /// <summary>The SteamManager, "AchievementsController" and "CurrentTellaRio".</summary>
        public AchievementsTests()
        {
            Add<SteamManager>(Make("SteamManager"));
            Add<AchievementsController>(Make("AchievementsController")).steamActivated = true;
            var go = Make("CurrentTellaRio");
            // The object stays inactive while the controller is added, so cpp is already "vl" when
            // it wakes up on reactivation.
            go.SetActive(false);
            current = Add<CurrentTellaRioController>(go);
            current.cpp = "vl";
            go.SetActive(true);
        }

        [Fact]
        public void AnAchievementIsSetAndStoredOnce()
        {
            Assert.True(SteamManager.Initialized);
            Play("@CheckAchievement achievementID:VL_ENDING_1");
            Assert.Equal(new[] { "VL_ENDING_1" }, SteamUserStats.StoredAchievements);
            Assert.Equal(1, SteamUserStats.StoreCount);
            // The same ID a second time must not store again: StoreCount stays at 1.
            Play("@CheckAchievement achievementID:VL_ENDING_1");
            Assert.Equal(1, SteamUserStats.StoreCount);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void TheDemoEarnsNoAchievement()
        {
            current.ppDemoControl = true;
            SetVar("G_ppDemo", "True");
            // A short run lets the controller copy G_ppDemo into demoCurrent before the command
            // plays.
            Run(0.1f);
            Assert.Equal("True", current.demoCurrent);
            Play("@CheckAchievement achievementID:VL_ENDING_1");
            Assert.Empty(SteamUserStats.StoredAchievements);
            Assert.Equal(0, SteamUserStats.StoreCount);
        }
    }
}
