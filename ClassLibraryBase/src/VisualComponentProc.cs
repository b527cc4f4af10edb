/*
 * Static helpers that set properties on Windows Forms controls from any thread. Each public Set
 * method ignores a null target. When the control reports InvokeRequired (and, in all but
 * SetCtrlText, already has a handle), it queues its private underscore twin with BeginInvoke
 * through a matching private delegate. Otherwise it sets the properties directly on the calling
 * thread. BeginInvoke returns at once, so the change has not happened yet when the call returns.
 * An exception from a queued setter surfaces on the UI thread, not in the caller.
 */
using System.Windows.Forms;
using System.Drawing;

namespace ClassLibraryBase
{
    //該類是用於在Windows窗體中跨執行緒操作GUI控件的通用方法

    public sealed class VisualComponentProc
    {
        /// <summary>
        /// Private; all members are static.
        /// </summary>
        private VisualComponentProc()
        {
        }

        /// <summary>
        /// 設置一個最基本的控件（如：Button、TextBox等）的Enabled狀態
        /// </summary>
        /// <param name="Ctrl"></param>
        /// <param name="Value"></param>
        private static void _SetCtrlEnabled(Control Ctrl, bool Value)
        {
            // Runs on the control's thread when queued by SetCtrlEnabled.
            Ctrl.Enabled = Value;
        }
        public static void SetCtrlEnabled(Control Ctrl, bool Value)
        {
            if(Ctrl != null)
            {
                // When no handle exists yet, the value is set directly on the calling thread.
                if(Ctrl.InvokeRequired && Ctrl.IsHandleCreated)
                {
                    DelegateSetControlEnabled _D = new DelegateSetControlEnabled(_SetCtrlEnabled);
                    // Arguments are boxed into the array in the delegate's parameter order; a type
                    // or order mismatch fails only when the UI thread runs it.
                    Ctrl.BeginInvoke(_D, new object[] { Ctrl, Value });
                }
                else
                    Ctrl.Enabled = Value;
            }
        }
        /// <summary>
        /// Must match _SetCtrlEnabled's signature, since BeginInvoke calls it with the boxed
        /// arguments.
        /// </summary>
        private delegate void DelegateSetControlEnabled(Control Ctrl, bool Enabled);


        ///<summary>
        ///設置一個TreeView控件的Node的Checked判斷
        ///</summary>
        ///<param name="Node"></param>
        ///<param name="Value"></param>
        private static void _SetTreeNodeChecked(TreeNode Node, bool Value)
        {
            // Runs on the TreeView's thread when queued by SetTreeNodeChecked.
            Node.Checked = Value;
        }
        public static void SetTreeNodeChecked(TreeNode Node, bool Value)
        {
            if(Node != null)
            {
                // A node not yet added to a TreeView has no control to marshal through and is set
                // directly.
                if(Node.TreeView != null)
                    {
                    if(Node.TreeView.InvokeRequired && Node.TreeView.IsHandleCreated)
                    {
                        DelegateSetTreeNodeChecked _D = new DelegateSetTreeNodeChecked(_SetTreeNodeChecked);
                        // The owning TreeView supplies the thread, because TreeNode is not a
                        // Control and has no BeginInvoke.
                        Node.TreeView.BeginInvoke(_D, new object[] { Node, Value });
                    }
                    else
                        Node.Checked = Value;
                }
                else
                    Node.Checked = Value;
            }
        }
        private delegate void DelegateSetTreeNodeChecked(TreeNode Node, bool Checked);


        ///<summary>
        ///設置一個Control控件的ForeColor
        ///</summary>
        ///<param name="Ctrl"></param>
        ///<param name="Value"></param>
        private static void _SetCtrlForeColor(Control Ctrl, Color Value)
        {
            // Runs on the control's thread when queued by SetCtrlForeColor.
            Ctrl.ForeColor = Value;
        }
        public static void SetCtrlForeColor(Control Ctrl, Color Value)
        {
            if(Ctrl != null)
            {
                if(Ctrl.InvokeRequired && Ctrl.IsHandleCreated)
                {
                    DelegateSetControlForeColor _D = new DelegateSetControlForeColor(_SetCtrlForeColor);
                    // Color is a struct and is boxed into the argument array.
                    Ctrl.BeginInvoke(_D, new object[] { Ctrl, Value });
                }
                else
                    Ctrl.ForeColor = Value;
            }
        }
        private delegate void DelegateSetControlForeColor(Control Ctrl, Color Value);


        /// <summary>
        /// 設置一個Control及衍生類控件的Text
        /// </summary>
        /// <param name="Ctrl"></param>
        /// <param name="Value"></param>
        private static void _SetCtrlText(Control Ctrl, string Value)
        {
            // Runs on the control's thread when queued by SetCtrlText.
            Ctrl.Text = Value;
        }
        public static void SetCtrlText(Control Ctrl, string Value)
        {
            if(Ctrl != null)
            {
                if(Ctrl.InvokeRequired)
                {
                    // Marshals whenever InvokeRequired is true, with no handle check before
                    // BeginInvoke.
                    DelegateSetControlText _D = new DelegateSetControlText(_SetCtrlText);
                    Ctrl.BeginInvoke(_D, new object[] { Ctrl, Value });
                }
                else
                    Ctrl.Text = Value;
            }
        }
        private delegate void DelegateSetControlText(Control Ctrl, string Value);


        /// <summary>
        /// 設置NumericUpDown控件的DecimalPlaces，Increment，ThousandsSeparator
        /// </summary>
        /// <param name="NumericUpDownCtrl"></param>
        /// <param name="DecimalPlaces"></param>
        /// <param name="Increment"></param>
        /// <param name="ThousandsSeparator"></param>
        private static void _SetNumericUpDownCtrlParam(NumericUpDown NumericUpDownCtrl, int DecimalPlaces, decimal Increment, bool ThousandsSeparator)
        {
            // Set in the order DecimalPlaces, Increment, ThousandsSeparator, the same order the
            // direct path uses.
            NumericUpDownCtrl.DecimalPlaces = DecimalPlaces;
            NumericUpDownCtrl.Increment     = Increment;
            NumericUpDownCtrl.ThousandsSeparator = ThousandsSeparator;
        }
        public static void SetNumericUpDownCtrlParam(NumericUpDown Ctrl, int DecimalPlaces, decimal Increment, bool ThousandsSeparator)
        {
            if(Ctrl != null)
            {
                if(Ctrl.InvokeRequired && Ctrl.IsHandleCreated)
                {
                    DelegateSetNumericUpDownControlParam _D = new DelegateSetNumericUpDownControlParam(_SetNumericUpDownCtrlParam);
                    // Four arguments in order: control, decimal places, increment and separator
                    // flag; the int, decimal and bool are boxed.
                    Ctrl.BeginInvoke(_D, new object[] { Ctrl, DecimalPlaces, Increment, ThousandsSeparator });
                }
                else
                {
                    Ctrl.DecimalPlaces = DecimalPlaces;
                    Ctrl.Increment     = Increment;
                    Ctrl.ThousandsSeparator = ThousandsSeparator;
                }
            }
        }
        /// <summary>
        /// Must match _SetNumericUpDownCtrlParam parameter for parameter.
        /// </summary>
        private delegate void DelegateSetNumericUpDownControlParam(NumericUpDown NumericUpDownCtrl, int DecimalPlaces, decimal Increment, bool ThousandsSeparator);


        /// <summary>
        /// 設置NumericUpDown控件的Value
        /// </summary>
        /// <param name="NumericUpDownCtrl"></param>
        /// <param name="Value"></param>
        private static void _SetNumericUpDownCtrlValue(NumericUpDown NumericUpDownCtrl, decimal Value)
        {
            // A Value outside Minimum to Maximum makes NumericUpDown throw
            // ArgumentOutOfRangeException. When queued, that happens on the UI thread after
            // SetNumericUpDownCtrlValue has returned.
            NumericUpDownCtrl.Value = Value;
        }
        public static void SetNumericUpDownCtrlValue(NumericUpDown Ctrl, decimal Value)
        {
            if(Ctrl != null)
            {
                if(Ctrl.InvokeRequired && Ctrl.IsHandleCreated)
                {
                    DelegateSetNumericUpDownControlValue _D = new DelegateSetNumericUpDownControlValue(_SetNumericUpDownCtrlValue);
                    Ctrl.BeginInvoke(_D, new object[] { Ctrl, Value });
                }
                else
                    Ctrl.Value = Value;
            }
        }
        private delegate void DelegateSetNumericUpDownControlValue(NumericUpDown NumericUpDownCtrl, decimal Value);


        /// <summary>
        /// 設置VistaButton控件的Text
        /// </summary>
        /// <param name="Ctrl"></param>
        /// <param name="Text"></param>
        private static void _SetVistaButtonText(VistaButton Ctrl, string Text)
        {
            // Writes ButtonText on the control's thread when queued by SetVistaButtonText.
            Ctrl.ButtonText = Text;
        }
        public static void SetVistaButtonText(VistaButton Ctrl, string Value)
        {
            if(Ctrl != null)
            {
                if(Ctrl.InvokeRequired && Ctrl.IsHandleCreated)
                {
                    DelegateSetVistaButtonText _D = new DelegateSetVistaButtonText(_SetVistaButtonText);
                    // The queued helper receives Value as its Text argument.
                    Ctrl.BeginInvoke(_D, new object[] { Ctrl, Value });
                }
                else
                    Ctrl.ButtonText = Value;
            }
        }
        private delegate void DelegateSetVistaButtonText(VistaButton Ctrl, string Text);


        /// <summary>
        /// 設置VistaButton控件的Enabled，Down，ButtonText
        /// </summary>
        /// <param name="Ctrl"></param>
        /// <param name="Enabled"></param>
        /// <param name="Down"></param>
        /// <param name="ButtonText"></param>
        private static void _SetVistaButtonParam(VistaButton Ctrl, bool Enabled, bool Down, string ButtonText)
        {
            // Set in the order Enabled, Down, ButtonText; the direct path keeps the same order.
            Ctrl.Enabled    = Enabled;
            Ctrl.Down = Down;
            Ctrl.ButtonText = ButtonText;
        }
        public static void SetVistaButtonParam(VistaButton Ctrl, bool Enabled, bool Down, string ButtonText)
        {
            if(Ctrl != null)
            {
                if(Ctrl.InvokeRequired && Ctrl.IsHandleCreated)
                {
                    DelegateSetVistaButtonParam _D = new DelegateSetVistaButtonParam(_SetVistaButtonParam);
                    // Arguments in the order control, Enabled, Down, ButtonText, matching
                    // DelegateSetVistaButtonParam.
                    Ctrl.BeginInvoke(_D, new object[] { Ctrl, Enabled, Down, ButtonText });
                }
                else
                {
                    Ctrl.Enabled = Enabled;
                    Ctrl.Down = Down;
                    Ctrl.ButtonText = ButtonText;
                }
            }
        }
        private delegate void DelegateSetVistaButtonParam(VistaButton Ctrl, bool Enabled, bool Down, string ButtonText);
    }
}
