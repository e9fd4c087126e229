namespace Prime31
{
    /// Enum with the possible state of a quest
    public enum GPGQuestState
    {
        /// <summary>
        /// Numbered 0 to 5 by order; inserting a member renumbers later ones.
        /// </summary>
        Upcoming,
        Open,
        Accepted,
        Completed,
        Expired,
        Failed
    }
}
