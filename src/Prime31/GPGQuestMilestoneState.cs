namespace Prime31
{
    /// Enum with the possible states of a milestone
    public enum GPGQuestMilestoneState
    {
        /// <summary>
        /// Numbered 0 to 2 by order; an unset state reads as NotCompleted.
        /// </summary>
        NotCompleted,
        CompletedNotClaimed,
        Claimed
    }
}
