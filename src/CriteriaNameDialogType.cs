namespace RandomRat
{
    /// <summary>
    /// Defines types of circumstances to use the CriteriaNameDialog.
    /// </summary>
    public enum CriteriaNameDialogType { SaveAs, Rename }
}
