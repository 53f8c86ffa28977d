/*
 * Delegate signature for handlers receiving a sender and UserActionArgs.
 */
namespace RandomRat
{
    public delegate void UserActionHandaler(object sender, UserActionArgs e);
}
