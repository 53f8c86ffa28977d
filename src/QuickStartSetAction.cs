/*
 * Enumerates four set actions: print, preview, save as, clipboard copy.
 */
namespace RandomRat
{
    public enum QuickStartSetAction
    {
        Print,
        PrintPreview,
        SaveSetsAs,
        CopyToClipboard
    }
}
