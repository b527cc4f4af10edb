/*
 * A static front for one shared FormThreadManager window that tracks registered background thread
 * controls. Adding or removing a control refreshes the window only while it is showing.
 * TerminateAllThreadControl reopens the window modally in terminate mode, and
 * ShowBackGroundThreadInfo opens it modelessly or brings it forward.
 */
using System.Windows.Forms;
using ClassLibraryBase;
namespace ClassLibraryGenericDevice
{
    public sealed class ThreadManager
    {
        #region Static Variable

        /// <summary>
        /// All members are static, so no instance is ever created.
        /// </summary>
        private ThreadManager()
        {

        }
        static FormThreadManager frmManager = new FormThreadManager();
        public static int ThreadCount { get { return frmManager.ThreadCount; } }
        #endregion
        public static void AddThreadControl(ThreadRegisterControl ThreadRegisterCtrl)
        {
            frmManager.AddThreadControl(ThreadRegisterCtrl);
            if (frmManager.Visible)
            {
                frmManager.UpdateDisplay();
            }
        }
        public static void RemoveThreadControl(object ThreadCtrl)
        {
            frmManager.RemoveThreadControl(ThreadCtrl);
            if (frmManager.Visible)
            {
                frmManager.UpdateDisplay();
            }
        }

        public static DialogResult TerminateAllThreadControl(object ParentCtrlFilter)
        {
            if (frmManager.Visible)
            {
                // ShowDialog cannot be used on a form that is already visible, so the window is
                // hidden first.
                frmManager.Hide();
            }
            // With no threads registered, nothing is left to terminate, so OK is returned without
            // showing the dialog.
            if (frmManager.ThreadCount == 0) return DialogResult.OK;
            frmManager.ParentCtrlFilter = ParentCtrlFilter;
            frmManager.OperOption = FormThreadManager.OpType.TerminateThread;
            return frmManager.ShowDialog();
        }
        public static void ShowBackGroundThreadInfo()
        {
            if (frmManager.Visible)
            {
                frmManager.BringToFront();
            }
            else
            {
                frmManager.OperOption = FormThreadManager.OpType.ShowRegisteredThread;
                frmManager.Show();
            }
        }




    }
}
