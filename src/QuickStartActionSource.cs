namespace RandomRat
{
    /// <summary>
    /// Defines types of document sources which can generate 
    /// actions the RandomRat frame should take when a
    /// document is closed
    /// </summary>
    public enum QuickStartActionSource { Generate, NotApplicable }
}
