/*
 * Paints optional UI controls as indicator lamps, one slot per ComPortSignalType value, using an
 * on color and an off color. The indexer sets a steady on or off state, while
 * RaisePortStatusSignal flashes a lamp on and then off after a delay on a background invocation.
 * Every color change goes through SetControlColor, which moves the work to the control's UI thread
 * when needed. ExecSetControlColor then picks which color property to set from StatusColorItem.
 * Changing OnColor or OffColor repaints the controls whose stored state matches.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace ClassLibraryBase
{
    [ToolboxItem(true)]
    public class TerminalStatusControl : Component
    {

        /// <summary>
        /// Per-signal slot: the attached indicator control, if any, and the last state set through
        /// the indexer or ClearSignal.
        /// </summary>
        private struct StatusControlInfo
        {
            public Control      StatusControl;
            public bool         Light;
        }
        private Array ComPortSignals;
        private StatusControlInfo[]  ControlInfo;
        private IContainer components;

        /// <summary>
        /// Defaults: red means on, dark green means off.
        /// </summary>
        private Color       StatusOnColor = Color.Red;
        private Color       StatusOffColor = Color.DarkGreen;

        /// <summary>
        /// Sizes ControlInfo to the number of ComPortSignalType values. The signal methods index it
        /// by casting the enum to int, so the values must run from 0 upward without gaps.
        /// </summary>
        private void Init()
        {
            ComPortSignals      = Enum.GetValues(typeof(ComPortSignalType));
            ControlInfo         = new StatusControlInfo[ComPortSignals.Length];

            for(int i = 0 ; i < ControlInfo.Length ; i ++)
            {
                ControlInfo[i].StatusControl    = null;
                ControlInfo[i].Light            = false;
            }
            RaiseSignalStatus           = new DelegateRaiseSignalStatus(SetSignalStatusHigh);
            DelegateSetCtrlColor        = new DelegateSetControlItemColor(ExecSetControlColor);
        }
        public TerminalStatusControl()
        {
            InitializeComponent();

            Init();
        }

        public TerminalStatusControl(IContainer container)
        {
            container.Add(this);

            InitializeComponent();

            Init();
        }

        private delegate void DelegateRaiseSignalStatus(ComPortSignalType Index, int MilliSecond);
        private DelegateRaiseSignalStatus RaiseSignalStatus;

        /// <summary>
        /// Flashes the lamp for MilliSecond ms without blocking the caller by invoking
        /// SetSignalStatusHigh asynchronously. Nothing starts when no control is attached or its
        /// ForeColor already equals the on color. With StatusColorItem set to ForeColor, that check
        /// ignores calls made while a flash is still lit.
        /// </summary>
        public void RaisePortStatusSignal(ComPortSignalType ComPortSignalID, int MilliSecond)
        {
            if(ControlInfo[(int)ComPortSignalID].StatusControl != null &&
               ControlInfo[(int)ComPortSignalID].StatusControl.ForeColor != StatusOnColor)
                RaiseSignalStatus.BeginInvoke(ComPortSignalID, MilliSecond, null, null);
        }

        /// <summary>
        /// Paints the on color, sleeps on the current thread, then paints the off color; a
        /// MilliSecond of 0 or less leaves the lamp lit. Light is not touched, so a flash does not
        /// change the indexer state. Example: 50 turns the lamp on and back off about 50 ms later.
        /// </summary>
        public void SetSignalStatusHigh(ComPortSignalType Index, int MilliSecond)
        {
            try
            {
                if (ControlInfo[(int)Index].StatusControl != null)
                {
                    SetControlColor(ControlInfo[(int)Index].StatusControl, StatusOnColor);

                    if (MilliSecond <= 0) return;

                    Thread.Sleep(MilliSecond);
                    SetControlColor(ControlInfo[(int)Index].StatusControl, StatusOffColor);
                }
            }
            catch(Exception ex)
            {
                AccessoryLibrary.ShowException(ex);
            }
        }

        private delegate void DelegateSetControlItemColor(Control Ctrl, Color ForeColor);
        private DelegateSetControlItemColor DelegateSetCtrlColor;
        private StatusColorItemType         _StatusColorItem;

        /// <summary>
        /// Picks the color property from StatusColorItem. A VistaButton accepts seven items; any
        /// other control supports only ForeColor and BackColor, and other item types fall back to
        /// ForeColor.
        /// </summary>
        private void ExecSetControlColor(Control Ctrl, Color ItemColor)
        {
            if(Ctrl is VistaButton)
            {
                VistaButton BtnCtrl = Ctrl as VistaButton;
                switch(_StatusColorItem)
                {
                    case StatusColorItemType.ForeColor:
                        try { BtnCtrl.ForeColor = ItemColor; }  catch(Exception ex) { AccessoryLibrary.ShowException(ex); }
                        break;

                    case StatusColorItemType.BackColor:
                        try { BtnCtrl.BackColor = ItemColor; }  catch(Exception ex) { AccessoryLibrary.ShowException(ex); }
                        break;

                    case StatusColorItemType.ButtonColor:
                        try { BtnCtrl.ButtonColor = ItemColor; }  catch(Exception ex) { AccessoryLibrary.ShowException(ex); }
                        break;

                    case StatusColorItemType.ButtonColorDisabled:
                        try { BtnCtrl.ButtonColorDisabled = ItemColor; }  catch(Exception ex) { AccessoryLibrary.ShowException(ex); }
                        break;

                    case StatusColorItemType.ForeColorDisabled:
                        try { BtnCtrl.ForeColorDisabled = ItemColor; }  catch(Exception ex) { AccessoryLibrary.ShowException(ex); }
                        break;

                    case StatusColorItemType.ForeColorDown:
                        try { BtnCtrl.ForeColorDown = ItemColor; }  catch(Exception ex) { AccessoryLibrary.ShowException(ex); }
                        break;

                    case StatusColorItemType.ForeColorDownDisabled:
                        try { BtnCtrl.ForeColorDownDisabled = ItemColor; }  catch(Exception ex) { AccessoryLibrary.ShowException(ex); }
                        break;
                }
            }
            else
            {
                switch(_StatusColorItem)
                {
                    case StatusColorItemType.ForeColor:
                        try { Ctrl.ForeColor = ItemColor; }  catch(Exception ex) { AccessoryLibrary.ShowException(ex); }
                        break;

                    case StatusColorItemType.BackColor:
                        try { Ctrl.BackColor = ItemColor; }  catch(Exception ex) { AccessoryLibrary.ShowException(ex); }
                        break;

                    default:
                        try { Ctrl.ForeColor = ItemColor; }  catch(Exception ex) { AccessoryLibrary.ShowException(ex); }
                        break;
                }
            }
        }
        private void SetControlColor(Control Ctrl, Color ItemColor)
        {
            // Off the UI thread, the change is posted with BeginInvoke and this method returns
            // before it is applied; on the UI thread it is applied at once.
            if (Ctrl.InvokeRequired)
                Ctrl.BeginInvoke(DelegateSetCtrlColor, new object[] {Ctrl, ItemColor});
            else
                ExecSetControlColor(Ctrl, ItemColor);
        }

        public Control GetStatusObject(ComPortSignalType index)
        {
            return ControlInfo[(int)index].StatusControl;
        }

        /// <summary>
        /// A null item is ignored, so an attached control cannot be removed this way. The new
        /// control is painted with the off color at once, whatever the stored Light state.
        /// </summary>
        public void SetStatusObject(ComPortSignalType index, Control item)
        {
            if (item != null)
            {
                ControlInfo[(int)index].StatusControl = item;
                if (item != null)
                    SetControlColor(item, StatusOffColor);
            }
        }

        /// <summary>
        /// Getter returns the stored state; setter stores it and repaints the attached control, if
        /// any, with the on or off color.
        /// </summary>
        public bool this[ComPortSignalType Index]
        {
            get
            {
                return ControlInfo[(int)Index].Light;
            }

            set
            {
                ControlInfo[(int)Index].Light = value;
                if(ControlInfo[(int)Index].StatusControl != null)
                {
                    if (value)
                        SetControlColor(ControlInfo[(int)Index].StatusControl, StatusOnColor);
                    else
                        SetControlColor(ControlInfo[(int)Index].StatusControl, StatusOffColor);
                }
            }
        }

        /// <summary>
        /// Turns every signal off and repaints each attached control.
        /// </summary>
        public void ClearSignal()
        {
            for(int i = 0 ; i  < ControlInfo.Length ; i ++)
            {
                ControlInfo[i].Light    = false;
                if(ControlInfo[i].StatusControl != null)
                    SetControlColor(ControlInfo[i].StatusControl, StatusOffColor);
            }
        }

        /// <summary>
        /// Read by ExecSetControlColor on each paint, so a change affects later paints only, not
        /// colors already shown.
        /// </summary>
        public StatusColorItemType StatusColorItem
        {
            get { return _StatusColorItem; }
            set { _StatusColorItem = value; }
        }

        /// <summary>
        /// Changing the on color repaints only the signals whose stored Light is true.
        /// </summary>
        public Color OnColor
        {
            get { return StatusOnColor; }
            set
            {
                StatusOnColor   = value;
                for(int i = 0 ; i < ComPortSignals.Length ; i ++)
                {
                    if(ControlInfo[i].StatusControl != null && ControlInfo[i].Light)
                        SetControlColor(ControlInfo[i].StatusControl, StatusOnColor);
                }
            }
        }
        /// <summary>
        /// Changing the off color repaints only the signals whose stored Light is false.
        /// </summary>
        public Color OffColor
        {
            get { return StatusOffColor; }
            set
            {
                StatusOffColor  = value;
                for(int i = 0 ; i < ComPortSignals.Length ; i ++)
                {
                    if(ControlInfo[i].StatusControl != null && ControlInfo[i].Light == false)
                        SetControlColor(ControlInfo[i].StatusControl, StatusOffColor);
                }
            }
        }

        /// <summary>
        /// Disposes the designer container, then the base component.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
