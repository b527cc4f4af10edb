using System;

namespace ClassLibraryBase
{
    /// <summary>
    /// Event arguments that carry one value of any type.
    /// </summary>
    public class GenericEventArgs<T> : EventArgs
    {
        public T Argument { get; private set; }

        public GenericEventArgs(T Argument)
        {
            this.Argument = Argument;
        }
    }
}
