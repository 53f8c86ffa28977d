namespace RandomRat
{
    /// <summary>
    /// Defines a list of all types of RandomSet file types.
    /// </summary>
    public enum SetsFileType
    {
        /// <summary>
        /// Only sample .sample files should be considered when browsing
        /// </summary>
        Sample,               // .sample files
        /// <summary>
        /// Only multiple .multiple files should be considered when browsing
        /// </summary>
        Multiple,             // .multiple files
        /// <summary>
        /// Both .sample and .multiple files should be considered when browsing
        /// </summary>
        MultipleOrSample,     // .multiple or .sample files
    }
}
