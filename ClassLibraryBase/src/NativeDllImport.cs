using System.Drawing;
using System.Windows.Forms;

namespace ClassLibraryBase
{
    /// <summary>
    /// Colour tone and scrolling helpers for the forms and controls. Managed WinForms calls only,
    /// so they run under Mono as well.
    /// </summary>
    public static class NativeDllImport
    {
        /// <summary>
        /// Colours the controls follow; refreshed by UpdateDwmCompositionState.
        /// </summary>
        public static ColorSyncType ThemeColor { get; private set; } = new ColorSyncType();

        /// <summary>
        /// Re-reads the colour tone. The tone is the one DefaultColorConstant gives (by default
        /// the system ActiveCaption colour).
        /// </summary>
        public static void UpdateDwmCompositionState()
        {
            ThemeColor = new ColorSyncType();
        }

        /// <summary>
        /// Every child of Ctrl that can sync its colours (IColorSyncControl: VistaButton,
        /// UserControlBase ...) does so; other children are searched for such controls.
        /// Ctrl itself is not synced, so a control may call this from its own SyncControlColor.
        /// </summary>
        public static void SyncColor(Control Ctrl)
        {
            if (Ctrl == null) return;
            foreach (Control Child in Ctrl.Controls)
            {
                if (Child is IColorSyncControl)
                    (Child as IColorSyncControl).SyncControlColor();
                else
                    SyncColor(Child);
            }
        }

        /// <summary>
        /// Syncs the colours of every VistaButton inside Ctrl, at any depth.
        /// </summary>
        public static void SyncButton(Control Ctrl)
        {
            if (Ctrl == null) return;
            foreach (Control Child in Ctrl.Controls)
            {
                if (Child is VistaButton)
                    (Child as VistaButton).SyncControlColor();
                else
                    SyncButton(Child);
            }
        }

        /// <summary>
        /// Scrolls a text box to its last line, or a scrollable control to its bottom.
        /// </summary>
        public static void VScrollBottom(Control Ctrl)
        {
            if (Ctrl is TextBoxBase)
            {
                TextBoxBase TextCtrl = Ctrl as TextBoxBase;
                TextCtrl.SelectionStart = TextCtrl.TextLength;
                TextCtrl.ScrollToCaret();
            }
            else if (Ctrl is ScrollableControl)
            {
                ScrollableControl ScrollCtrl = Ctrl as ScrollableControl;
                ScrollCtrl.AutoScrollPosition = new Point(-ScrollCtrl.AutoScrollPosition.X, ScrollCtrl.DisplayRectangle.Height);
            }
        }
    }
}
