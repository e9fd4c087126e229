namespace Prime31
{
    /// <summary>
    /// Enum with the possible states of a milestone.
    /// Numbered 0 to 2 by order; an unset state reads as NotCompleted.
    /// </summary>
    public enum GPGQuestMilestoneState
    {
        NotCompleted,
        CompletedNotClaimed,
        Claimed
    }
}
