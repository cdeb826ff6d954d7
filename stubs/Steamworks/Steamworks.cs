// Stand-in for Steamworks.NET (Steamworks.SteamAPI, SteamUserStats) and its usual SteamManager script.
// Not the real client: nothing reaches Steam or the network. SteamAPI.Init starts the stand-in client,
// and achievements are kept in memory.
using System.Collections.Generic;
using UnityEngine;

namespace Steamworks
{
    public static class SteamAPI
    {
        internal static bool Running;
        public static bool Init() => Running = true;
        public static void Shutdown() => Running = false;
    }

    public static class SteamUserStats
    {
        static readonly HashSet<string> achieved = new HashSet<string>();
        static readonly HashSet<string> stored = new HashSet<string>();

        // ---- host hooks: what the Steam client would hold ----
        /// <summary>Achievements as last stored to the client.</summary>
        public static IReadOnlyCollection<string> StoredAchievements => stored;
        /// <summary>How many times the game stored its stats.</summary>
        public static int StoreCount { get; private set; }

        internal static void Reset()
        {
            achieved.Clear();
            stored.Clear();
            StoreCount = 0;
            SteamAPI.Running = false;
        }

        public static bool GetAchievement(string name, out bool pbAchieved)
        {
            pbAchieved = achieved.Contains(name);
            return SteamAPI.Running;
        }

        public static bool SetAchievement(string name)
        {
            if (!SteamAPI.Running) return false;
            achieved.Add(name);
            return true;
        }

        public static bool StoreStats()
        {
            if (!SteamAPI.Running) return false;
            StoreCount++;
            stored.Clear();
            stored.UnionWith(achieved);
            return true;
        }

        public static bool ResetAllStats(bool bAchievementsToo)
        {
            if (bAchievementsToo) achieved.Clear();
            return SteamAPI.Running;
        }
    }
}

/// <summary>The usual SteamManager script: starts the client when its object wakes.</summary>
public class SteamManager : MonoBehaviour
{
    static SteamManager instance;

    public static bool Initialized => instance != null && Steamworks.SteamAPI.Running;

    void Awake()
    {
        if (instance != null) { Destroy(gameObject); return; }
        instance = this;
        Steamworks.SteamAPI.Init();
    }

    void OnDestroy()
    {
        if (instance != this) return;
        instance = null;
        Steamworks.SteamAPI.Shutdown();
    }
}
