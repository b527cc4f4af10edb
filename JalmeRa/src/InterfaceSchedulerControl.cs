/*
 * Declares a scheduler control that initialises, adds entries, saves them to a repository, USB or
 * a chosen path, and reports button enable states.
 */
using System;

namespace JalmeRa
{
    public interface InterfaceSchedulerControl
    {
        void Init();
        void AddNew();
        void SaveToRepo();
        void SaveToUSB();
        void SaveAs();
        void CheckAndSaveToRepo();
        event EventHandler<SchStateEventArgs> OnButtonStateChange;
        SchStateEventArgs CtrlEnableState { get; }
        UnitModelType UnitModel { get; set;}
    }
}
