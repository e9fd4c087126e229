namespace Prime31
{
    /// <summary>
    /// Enum with the possible state of a quest.
    /// Numbered 0 to 5 by order; inserting a member renumbers later ones.
    /// </summary>
    public enum GPGQuestState
    {
        Upcoming,
        Open,
        Accepted,
        Completed,
        Expired,
        Failed
    }
}
