namespace SelroLia.Dialogs
{
    /// <summary>
    /// What ObjectSelectControlFilter.GetNextMatch found.
    /// </summary>
    public enum ObjectSelectControlGetNextMatchResult : int
    {
        /// <summary>No more matches; the object is null.</summary>
        NoMoreMatches,
        /// <summary>The object is the next match.</summary>
        Match
    }
}
