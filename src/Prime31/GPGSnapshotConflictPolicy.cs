namespace Prime31
{
    /// Enum with the conflict resolution policies for the engine.
    public enum GPGSnapshotConflictPolicy
    {
        /// <summary>
        /// Numbering starts at 2, so a default value matches no policy.
        /// </summary>
        LastKnownGood = 2,
        MostRecentlyModified = 3
    }
}
