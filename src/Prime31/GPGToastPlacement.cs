namespace Prime31
{
    /// Enum used to set where in the Screen a toast alert is showed
    public enum GPGToastPlacement
    {
        /// <summary>
        /// Top is 0, so an unset placement means Top.
        /// </summary>
        Top,
        Bottom,
        Center
    }
}
