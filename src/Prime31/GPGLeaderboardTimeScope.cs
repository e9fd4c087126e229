namespace Prime31
{
    public enum GPGLeaderboardTimeScope
    {
        /// <summary>
        /// No member is zero, so a default-initialized scope matches no name.
        /// </summary>
        Unknown = -1,
        Today = 1,
        ThisWeek = 2,
        AllTime = 3
    }
}
