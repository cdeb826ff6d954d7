using UnityEngine;
using Steamworks;

public class AchievementsController : MonoBehaviour
{
    public bool steamActivated;
    // Start is called before the first frame update
    void Start()
    {
    }

    void ResetAllSteamStats()
    {
        if (SteamManager.Initialized == true) //Needed to activate
        {
            // Passing true also clears earned achievements, not just stats.
            SteamUserStats.ResetAllStats(true);
        }
    }

    public void SortAchievementsPerPlatform(string achievementID)
    {
        AchievementsPC(achievementID);
    }

    /// <summary>
    /// Only unlocks an achievement not yet achieved, so repeated calls for the same ID store stats
    /// once.
    /// </summary>
    void AchievementsPC(string achievementID)
    {
        // Nothing happens unless steamActivated is set and Steam reports initialized.
        if (steamActivated == true)
        {
            if (SteamManager.Initialized == true)
            {
                bool achieved;
                SteamUserStats.GetAchievement(achievementID, out achieved); //get status of achievement
                if (achieved == false)
                {
                    SteamUserStats.SetAchievement(achievementID); //sets status of achievement
                    SteamUserStats.StoreStats(); //stores the status
                }
            }
        }
    }
}
