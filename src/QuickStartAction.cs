/*
 * Enumerates five actions: exit, new criteria, wizard, load file, close.
 */
namespace RandomRat
{
    public enum QuickStartAction
    {
        ExitRandomRat,
        NewCriteria,
        NewCriteriaWizard,
        LoadFromFile,
        CloseQuickStart
    }
}
