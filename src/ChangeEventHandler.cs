using System;

namespace RandomRat
{
    /// <summary>
    /// Provide a custom event for when Criteria are changed
    /// </summary>
    public delegate void ChangeEventHandler(object sender, EventArgs e);
}
