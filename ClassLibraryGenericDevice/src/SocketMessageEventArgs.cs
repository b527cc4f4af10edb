/*
 * Wraps a SocketMessageStatus as event arguments; ToString gives its message text.
 */
using ClassLibraryBase;

namespace ClassLibraryGenericDevice
{
    public class SocketMessageEventArgs : GenericEventArgs<SocketMessageStatus>
    {
        public SocketMessageEventArgs(SocketMessageStatus Status) : base(Status)
        {
        }

        public override string ToString()
        {
            return Argument.Msg;
        }
    }
}
