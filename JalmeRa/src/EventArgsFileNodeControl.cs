/*
 * Passes a FileNodeControl to GenericEventArgs as its typed payload.
 */
using ClassLibraryBase;

namespace JalmeRa
{
    public class EventArgsFileNodeControl : GenericEventArgs<FileNodeControl>
    {
        public EventArgsFileNodeControl(FileNodeControl NodeCtrl) : base(NodeCtrl) {}
    }
}
