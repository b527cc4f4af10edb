using System.Windows.Forms;

namespace ClassLibraryBase
{
    /// <summary>
    /// Base of the project's user controls: their colours can be synced to the colour tone.
    /// </summary>
    public class UserControlBase : UserControl, IColorSyncControl
    {
        /// <summary>
        /// Syncs the child controls; derived controls add their own colour work.
        /// </summary>
        public virtual void SyncControlColor()
        {
            NativeDllImport.SyncColor(this);
        }
    }
}
