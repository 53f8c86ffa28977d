namespace RandomRat
{
    /// <summary>
    /// Defines a list of all Criteria summary types.
    /// </summary>
    public enum SummaryType
    {
        /// <summary>
        /// Summary lists criteria using shortened names instead of full ones.
        /// </summary>
        AbbreviatedNames,
        FullNames
    }
}
