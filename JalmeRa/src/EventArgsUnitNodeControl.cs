/*
 * Event data that carries one UnitNodeControl through the shared generic event-args base.
 */
using ClassLibraryBase;

namespace JalmeRa
{
    public class EventArgsUnitNodeControl : GenericEventArgs<UnitNodeControl>
    {
        public EventArgsUnitNodeControl(UnitNodeControl NodeCtrl)
            : base(NodeCtrl)
        {
        }
    }
}
