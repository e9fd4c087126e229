/*
 * Leaderboard time scopes, where no member is 0, so a default value matches none of them.
 */
namespace Prime31
{
    public enum GPGLeaderboardTimeScope
    {
        Unknown = -1,
        Today = 1,
        ThisWeek = 2,
        AllTime = 3
    }
}
