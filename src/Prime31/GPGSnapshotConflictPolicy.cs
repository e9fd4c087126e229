namespace Prime31
{
    /// <summary>
    /// Enum with the conflict resolution policies for the engine..
    /// Numbering starts at 2, so a default value matches no policy.
    /// </summary>
    public enum GPGSnapshotConflictPolicy
    {
        LastKnownGood = 2,
        MostRecentlyModified = 3
    }
}
