namespace RandomRat
{
    // Represents the work that background processes need to have done in
    // the user interface.
    public delegate void UIWork();
}
