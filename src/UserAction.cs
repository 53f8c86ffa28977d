/*
 * Enumerates three user actions: selection changed, selection made, criteria deleted.
 */
namespace RandomRat
{
    public enum UserAction
    {
        SelectionChanged,
        SelectionMade,
        DeletedAllCriteria
    }
}
