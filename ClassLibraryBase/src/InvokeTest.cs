using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace ClassLibraryBase
{
    /// <summary>
    /// Base component whose derived classes run a delegate on the UI thread when a suitable control
    /// is known, otherwise run it directly on the calling thread.
    /// </summary>
    public class InvokeTest : Component
    {
        /// <summary>
        /// Global access control
        /// </summary>
        protected Control GuiControl;
        /// <summary>
        /// If true, the control has already been looked up
        /// </summary>
        protected bool HaveQueriedForControl = false;

        /* Constructors */
        /// <summary>
        /// Construction methed
        /// </summary>
        public InvokeTest()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Construction methed
        /// </summary>
        /// <param name="container"></param>
        public InvokeTest(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }
        /// <summary>
        /// Component call
        /// </summary>
        /// <param name="ExecDelegate"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        protected object InvokeDelegate(Delegate ExecDelegate, params object[] args)
        {
            object _Result = null;

            //First look for a good UI control
            if(GuiControl == null && HaveQueriedForControl == false)
                try
                {
                    if(Container is Control)
                    {
                        GuiControl = (Control)Container;
                    }
                    else
                    {
                        // MainWindowHandle is IntPtr.Zero until the main form is shown, so an
                        // early first call leaves GuiControl null for good.
                        IntPtr hWnd = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;
                        if(hWnd != IntPtr.Zero)
                        {
                            GuiControl = Control.FromHandle(hWnd);
                        }
                    }
                }
                catch
                {
                }
                finally
                {
                    HaveQueriedForControl = true;
                }
            //Automatically calls the control to do the delegate invocation
            if(GuiControl != null && GuiControl.InvokeRequired && GuiControl.IsDisposed == false)
                GuiControl.BeginInvoke(ExecDelegate, args);
            else
                _Result = ExecDelegate.DynamicInvoke(args);

            return _Result;

        }
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer Generated Code
        /// <summary>
        /// Required method for designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
        }
        #endregion
    }
}
