using System;

namespace ClassLibraryBase
{
    /// <summary>
    /// A key typed on the terminal.
    /// </summary>
    public class KeyBoardEventArgs : GenericEventArgs<char>
    {
        public KeyBoardEventArgs(char Key) : base(Key) { }
    }
}
