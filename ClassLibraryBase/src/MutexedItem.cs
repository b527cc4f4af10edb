using System;

namespace ClassLibraryBase
{
    /// <summary>
    /// A value read and written under a lock, shared between threads.
    /// </summary>
    public class MutexedItem<T>
    {
        private readonly object Lock = new object();
        private T Item;

        public T Value
        {
            get { lock (Lock) { return (Item); } }
            set { lock (Lock) { Item = value; } }
        }
    }
}
