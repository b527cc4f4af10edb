#region Namespace
using System;
using System.Windows.Forms;

using ClassLibraryBase;

#endregion

namespace ClassLibraryGenericDevice
{
	/// <summary>
	/// Base window that adds a thread-message button which opens the shared background thread list.
	/// </summary>
	public class FormBaseThread: FormBaseStyle
	{
		#region Windows Form Designer generated code
		
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            PanelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TrackBarOpacity)).BeginInit();
            this.SuspendLayout();
            // 
            // VistaButtonFormMover
            // 
            this.VistaButtonFormMover.Size = new System.Drawing.Size(681, 27);
            // 
            // VistaButtonThreadMessage
            // 
            this.VistaButtonThreadMessage.Click += new System.EventHandler(this.VistaButtonThreadMessage_Click);
            // 
            // TrackBarOpacity
            // 
            this.TrackBarOpacity.Size = new System.Drawing.Size(737, 16);
            // 
            // VistaButtonStayOnTop
            // 
            this.VistaButtonStayOnTop.Location = new System.Drawing.Point(620, 0);
            // 
            // FormBaseThread
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(737, 480);
            this.Name = "FormBaseThread";
            this.Text = "FormBaseThreadStyle";
            this.Load += new System.EventHandler(this.FormBaseThread_Load);
            this.Controls.SetChildIndex(this.PanelTop, 0);
            this.Controls.SetChildIndex(this.TrackBarOpacity, 0);
            this.PanelTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TrackBarOpacity)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
		#endregion
		
		#region Standard FormStyle Routines
		/// <summary>
		/// Sync color-related graphics after Windows Color Tone is changed.
		/// </summary>
		protected override void OnWindowsColorToneChagned()
		{
			base.OnWindowsColorToneChagned();

			// Runs after the base handler so the native colour sync sees the tone the base has
			// already applied.
			NativeDllImport.SyncColor(this);
		}
		#endregion

		#region Additional Routine
        public FormBaseThread()
		   : base()
		{
			// Required for Windows Form Designer support
			InitializeComponent();
        }

        public FormBaseThread(SubWindowType SubWindowStyle)
           : base(FormStyleType.None, SubWindowStyle)
        {
            // Required for Windows Form Designer support
            InitializeComponent();
        }

        public FormBaseThread(FormStyleType TransparentStyle)
            : base(TransparentStyle, SubWindowType.None)
        { 
			// Required for Windows Form Designer support
			InitializeComponent();
        }

        public FormBaseThread(FormStyleType TransparentStyle, SubWindowType SubWindowStyle)
            : base(TransparentStyle, SubWindowStyle)
        {
            // Required for Windows Form Designer support
            InitializeComponent();
        }

        private void FormBaseThread_Load(object sender, EventArgs e)
        {
            // The button starts disabled on every load; something else must enable it once
            // background work is registered.
            VistaButtonThreadMessage.Enabled = false;
        }

        private void VistaButtonThreadMessage_Click(object sender, EventArgs e)
        {
            ThreadManager.ShowBackGroundThreadInfo();
        }

        #endregion
    }
}
