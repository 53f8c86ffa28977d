namespace RandomRat
{
    /// <summary>
    /// Defines a list of criteria to use when RandomRat starts.
    /// </summary>
    public enum StartupCriteriaType
    { Blank, Specified }
}
