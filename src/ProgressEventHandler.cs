/*
 * Delegate signature for handlers receiving a sender and ProgressEventArgs.
 */
namespace RandomRat
{
    public delegate void ProgressEventHandler(object sender, ProgressEventArgs e);
}
