/*
 * A vertical edit-button strip that stacks edit, save and cancel buttons between a top spacer and
 * a bottom spacer. The spacer height is remembered in _DummyHeight. Hiding the spacers sets their
 * height to 0, and visibility is read back from that height. Each visibility change then calls
 * EditButtonsControlResize to even out the edit and save heights.
 */
using System.ComponentModel;
using System.Windows.Forms;


namespace ClassLibraryBase
{
    [ToolboxItem(true)]
    public class VEditButtonsControl : EditButtonsControl
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Keeps the spacer height while the spacers are hidden at height 0. The constructor
        /// replaces it with the designer height of 6.
        /// </summary>
        int _DummyHeight = 6;

        public VEditButtonsControl() {


            InitializeComponent();

            _DummyHeight = this.VistaButtonSystemDummy0.Height;

        }

        /// <summary>
        /// Averages the three button heights: 30, 30 and 45 give (30 + 30 + 45) / 3 = 35. Cancel
        /// keeps its own height.
        /// </summary>
        protected override void EditButtonsControlResize()
        {
            int newHeight = (this.VistaButtonEdit.Height + this.VistaButtonSave.Height + this.VistaButtonCancel.Height) / 3;

            this.VistaButtonEdit.Height = newHeight;
            this.VistaButtonSave.Height = newHeight;
        }

        public int DummyHeight
        {
            get { return _DummyHeight; }
            // Always stores the value but applies it only while the spacers are shown, so hidden
            // spacers stay at 0 until they are shown again.
            set
            {
                _DummyHeight = value;
                if (DummyButtonVisible)
                {
                    this.VistaButtonSystemDummy0.Height = value;
                    this.VistaButtonSystemDummy1.Height = value;
                }
            }

        }

        public override bool DummyButtonVisible
        {

            // A DummyHeight of 0 makes the spacers read as hidden even after they are set visible.
            get
            {
                return (this.VistaButtonSystemDummy0.Height > 0);
            }

            set
            {
                if (value)
                {
                    this.VistaButtonSystemDummy0.Height = DummyHeight;
                    this.VistaButtonSystemDummy1.Height = DummyHeight;
                }
                else
                {
                    this.VistaButtonSystemDummy0.Height = 0;
                    this.VistaButtonSystemDummy1.Height = 0;
                }
                EditButtonsControlResize();
            }
        } 
        /// <summary> Clean up any resources being used.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> Required method for Designer support - do not modify the contents of this method with the code editor.</summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // VistaButtonSystemDummy0
            // 
            this.VistaButtonSystemDummy0.Dock = System.Windows.Forms.DockStyle.Top;
            this.VistaButtonSystemDummy0.Location = new System.Drawing.Point(0, 0);
            this.VistaButtonSystemDummy0.Size = new System.Drawing.Size(56, 6);
            // 
            // VistaButtonCancel
            // 
            this.VistaButtonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.VistaButtonCancel.Location = new System.Drawing.Point(0, 66);
            this.VistaButtonCancel.Size = new System.Drawing.Size(56, 30);
            // 
            // VistaButtonSave
            // 
            this.VistaButtonSave.Dock = System.Windows.Forms.DockStyle.Top;
            this.VistaButtonSave.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.VistaButtonSave.Location = new System.Drawing.Point(0, 36);
            this.VistaButtonSave.Size = new System.Drawing.Size(56, 30);
            // 
            // VistaButtonSystemDummy1
            // 
            this.VistaButtonSystemDummy1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.VistaButtonSystemDummy1.Location = new System.Drawing.Point(0, 96);
            this.VistaButtonSystemDummy1.Size = new System.Drawing.Size(56, 6);
            // 
            // VistaButtonEdit
            // 
            this.VistaButtonEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.VistaButtonEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.VistaButtonEdit.ImageSize = new System.Drawing.Size(24, 24);
            this.VistaButtonEdit.Location = new System.Drawing.Point(0, 6);
            this.VistaButtonEdit.Size = new System.Drawing.Size(56, 30);
            // 
            // VEditButtonsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "VEditButtonsControl";
            this.Size = new System.Drawing.Size(56, 102);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
