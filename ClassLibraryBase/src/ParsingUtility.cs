using System;

namespace ClassLibraryBase
{
    /// <summary>
    /// Separators for splitting text.
    /// </summary>
    public static class ParsingUtility
    {
        public static readonly char[] SplitterDot = { '.' };
    }
}
