namespace RandomRat
{
    /// <summary>
    /// Defines a list of all RandomSet printing options
    /// </summary>
    public enum RandomSetPrintMode { PrintWithDiolog, PrintWithOutDiolog, PrintPreview }
}
