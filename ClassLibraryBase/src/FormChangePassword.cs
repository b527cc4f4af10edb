/*
 * Lets a logged-in user change their password by adding a new-password box and a retype box under
 * the current-password field inherited from FormLogin. Each edit of the new password clears the
 * retype box, and each retype edit re-runs the match check, which recolours the status label and
 * turns the OK button on or off. The form starts with OK disabled when it is shown. On OK, the
 * base check of the current password runs first, and only then is the matching new password
 * written to LoggedInAccount. Cancel shows a notice before deferring to the base cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ClassLibraryBase
{
	/// <summary>
	/// Change Password using Masked Text Box Form
	/// </summary>
	public class FormChangePassword : FormLogin
	{
        /// <summary>
        /// Designer component container; Dispose releases it only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The confirmation box; its text must equal MaskedTextBoxNewPassword for Identical to be
        /// true.
        /// </summary>
        protected System.Windows.Forms.MaskedTextBox MaskedTextBoxRetypePassword;
        protected System.Windows.Forms.Label LabelRetypePassword;
        protected System.Windows.Forms.MaskedTextBox MaskedTextBoxNewPassword;
        protected System.Windows.Forms.Label LabelNewPassword;
        /// <summary>
        /// Shows "Matched" in blue or "Not Matched" in red, set by
        /// MaskedTextBoxRetypePassword_TextChanged.
        /// </summary>
        protected System.Windows.Forms.Label LabelIdentical;

        /// <summary>
        /// Constructor
        /// </summary>
        public FormChangePassword()
		{
            // Required to design 
            InitializeComponent();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Seed"></param>
        public FormChangePassword(string Seed) : base(Seed)
        {
            // Required to design 
            InitializeComponent();
        }

        /// <summary>
        /// Property for New Password
        /// </summary>
        public string NewPassword
        {
            // Returns the raw box text, which may be empty; callers check for that through
            // Identical.
            get
            {
                return MaskedTextBoxNewPassword.Text;
            }
        }

        /// <summary>
        /// Property for Retype Password
        /// </summary>
        private string RetypePassword
        {
            get
            {
                return MaskedTextBoxRetypePassword.Text;
            }
        }

        /// <summary>
		/// Is New Password and Retype Password Identical
		/// </summary>
		/// <returns></returns>
		private bool Identical
		{
			// An empty new password fails first, then an empty retype, and only then are the two
			// strings compared with a culture-aware, case-sensitive compare. For example,
			// "abc"/"abc" gives true, while "abc"/"ABC" and ""/"" both give false.
			get
			{
                // Check New Password null
                bool IsIdentical = !string.IsNullOrEmpty(MaskedTextBoxNewPassword.Text);

                // Check Retype Password null
                if (IsIdentical) IsIdentical = !string.IsNullOrEmpty(MaskedTextBoxRetypePassword.Text);

                // Check Identical
                if (IsIdentical) IsIdentical = string.Compare(NewPassword, RetypePassword) == 0 ? true : false;

                // return Result
                return IsIdentical;
            }
		}

        /// <summary>
        /// Base Setting, Overridden For Special Function
        /// </summary>
        public override void EnableKeyEnterEsc()
        {
            // System Base ESC Button Setting
            base.EnableKeyEnterEsc();

            // Masked Text Box New Password Key Press
            MaskedTextBoxNewPassword.KeyPress -= new KeyPressEventHandler(MaskedTextBox_KeyPress);
            // The handler is removed before it is added, so calling this method again still leaves
            // exactly one subscription.
            MaskedTextBoxNewPassword.KeyPress += new KeyPressEventHandler(MaskedTextBox_KeyPress);
            MaskedTextBoxRetypePassword.KeyPress -= new KeyPressEventHandler(MaskedTextBox_KeyPress);
            MaskedTextBoxRetypePassword.KeyPress += new KeyPressEventHandler(MaskedTextBox_KeyPress);
        }

        // New Password
        private void MaskedTextBoxNewPassword_Click(object sender, EventArgs e)
        {
            // Selects the whole entry on click so that typing replaces it instead of appending to
            // it.
            MaskedTextBoxNewPassword.SelectAll();
        }

        // Retype Password
        private void MaskedTextBoxRetypePassword_Click(object sender, EventArgs e)
        {
            MaskedTextBoxRetypePassword.SelectAll();
        }

        /// <summary>
        /// New Password TextChanged
        /// </summary>
        private void MaskedTextBoxNewPassword_TextChanged(object sender, EventArgs e)
        {
            // Clear New Password Confirm
            MaskedTextBoxRetypePassword.Text = string.Empty;
        }

        /// <summary>
        /// New Password and Retype Password Must Be Identical
        /// </summary>
        private void MaskedTextBoxRetypePassword_TextChanged(object sender, EventArgs e)
        {
            // Runs on every retype keystroke, so OK is enabled only while both boxes hold equal,
            // non-empty text.
            if (Identical)
            {
                // Restores the normal text colour by copying it from the new-password box.
                MaskedTextBoxRetypePassword.ForeColor = MaskedTextBoxNewPassword.ForeColor;
                LabelIdentical.ForeColor = Color.Blue;
                LabelIdentical.Text = "Matched";

                // OK Button Enabled
                EnabledButtonOK(true);
            }
            else
            {
                // Red text marks a retype that is empty or different from the new password.
                MaskedTextBoxRetypePassword.ForeColor = Color.Red;
                LabelIdentical.ForeColor = Color.Red;
                LabelIdentical.Text = "Not Matched";

                // OK Button Disabled
                EnabledButtonOK(false);
            }
        }

        /// <summary>
		/// For Show Password CheckBox
		/// </summary>
		private void CheckBoxShowPassword_CheckStateChanged(object sender, EventArgs e)
		{
            // Show New Password
			MaskedTextBoxNewPassword.UseSystemPasswordChar = !CheckBoxShowPassword.Checked;
            // Both new boxes follow the checkbox together, so showing one password also shows the
            // other.
            MaskedTextBoxRetypePassword.UseSystemPasswordChar = !CheckBoxShowPassword.Checked;
        }

		/// <summary>
		/// Base Setting, Overridden For Special Function
		/// </summary>
		/// <returns></returns>
		protected override bool OnButtonOK()
		{
            // Current Password Error
            ErrorMessage = "Current Password Invalid";
            // ErrorMessage and ErrorTitle are set before base.OnButtonOK runs, so anything that
            // call reports carries the change-password wording.
            ErrorTitle = "Change Password";

            // Current Password Compare
            if (base.OnButtonOK())
			{
				// Identical
				if (Identical)
				{
                    // This point is reached only after the base check passes and the two new
                    // entries match.
                    LoggedInAccount.Password = NewPassword;
                    MessageBox.Show("Password Changed Successfully", "Change Password", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // Returning true reports a successful change to the caller.
                    return true;
				}
                else
                {
                    // This branch means the current password passed the base check but the new
                    // pair is empty or different, so false is returned further down.
                    MessageBox.Show("New/Retype Password Not Match or Blank", "Change Password", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
			}

            // Password Not Changed
            return false;
        }

        /// <summary>
        /// Base Setting, Overridden Cancle to Warning Password Not Changed
        /// </summary>
        /// <returns></returns>
        protected override bool OnButtonCancel()
        {
            // The notice is shown before the base cancel runs, whatever that call then returns.
            MessageBox.Show("Password Not Changed", "Change Password", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            // Cancel Excute
            return base.OnButtonCancel();
        }

        // Shown
        private void FormChangePassword_Shown(object sender, EventArgs e)
        {
            // Disable OK Button
            EnabledButtonOK(false);
        }

        /// <summary>
		/// Current Password TextChanged
		/// </summary>
		protected override void CurrentPasswordTextChanged()
		{
			// Do Nothing
		}

        /// <summary>
        /// Dipose Overwrite by Windows Form Designer
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only during explicit disposal, not when finalizing.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base form always disposes its own controls, even when components is null.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.MaskedTextBoxNewPassword = new System.Windows.Forms.MaskedTextBox();
            this.LabelNewPassword = new System.Windows.Forms.Label();
            this.MaskedTextBoxRetypePassword = new System.Windows.Forms.MaskedTextBox();
            this.LabelRetypePassword = new System.Windows.Forms.Label();
            this.LabelIdentical = new System.Windows.Forms.Label();
            this.GroupBoxItems.SuspendLayout();
            this.PanelButtons.SuspendLayout();
            this.PanelWorkBase.SuspendLayout();
            this.PanelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TrackBarOpacity)).BeginInit();
            this.SuspendLayout();
            // 
            // LabelPassword
            // 
            this.LabelPassword.Size = new System.Drawing.Size(111, 14);
            this.LabelPassword.Text = "Current Password :";
            // 
            // CheckBoxShowPassword
            // 
            this.CheckBoxShowPassword.Location = new System.Drawing.Point(17, 194);
            this.CheckBoxShowPassword.TabIndex = 5;
            this.CheckBoxShowPassword.CheckStateChanged += new System.EventHandler(this.CheckBoxShowPassword_CheckStateChanged);
            // 
            // ComboBoxUserName
            // 
            this.ComboBoxUserName.BackColor = System.Drawing.SystemColors.Control;
            this.ComboBoxUserName.Enabled = false;
            // 
            // VistaButtonReset
            // 
            this.VistaButtonReset.Visible = false;
            // 
            // GroupBoxItems
            // 
            this.GroupBoxItems.Controls.Add(this.LabelIdentical);
            this.GroupBoxItems.Controls.Add(this.MaskedTextBoxRetypePassword);
            this.GroupBoxItems.Controls.Add(this.LabelRetypePassword);
            this.GroupBoxItems.Controls.Add(this.MaskedTextBoxNewPassword);
            this.GroupBoxItems.Controls.Add(this.LabelNewPassword);
            this.GroupBoxItems.Size = new System.Drawing.Size(371, 224);
            this.GroupBoxItems.Controls.SetChildIndex(this.VistaButtonReset, 0);
            this.GroupBoxItems.Controls.SetChildIndex(this.ComboBoxUserName, 0);
            this.GroupBoxItems.Controls.SetChildIndex(this.LabelPassword, 0);
            this.GroupBoxItems.Controls.SetChildIndex(this.MaskedTextBoxPassword, 0);
            this.GroupBoxItems.Controls.SetChildIndex(this.CheckBoxShowPassword, 0);
            this.GroupBoxItems.Controls.SetChildIndex(this.LabelNewPassword, 0);
            this.GroupBoxItems.Controls.SetChildIndex(this.MaskedTextBoxNewPassword, 0);
            this.GroupBoxItems.Controls.SetChildIndex(this.LabelRetypePassword, 0);
            this.GroupBoxItems.Controls.SetChildIndex(this.MaskedTextBoxRetypePassword, 0);
            this.GroupBoxItems.Controls.SetChildIndex(this.LabelIdentical, 0);
            // 
            // PanelButtons
            // 
            this.PanelButtons.Location = new System.Drawing.Point(0, 224);
            this.PanelButtons.Size = new System.Drawing.Size(371, 40);
            // 
            // VistaButtonCancel
            // 
            this.VistaButtonCancel.Location = new System.Drawing.Point(278, 6);
            // 
            // VistaButtonOK
            // 
            this.VistaButtonOK.Location = new System.Drawing.Point(191, 6);
            // 
            // PanelWorkBase
            // 
            this.PanelWorkBase.Size = new System.Drawing.Size(371, 264);
            // 
            // PanelTop
            // 
            this.PanelTop.Size = new System.Drawing.Size(371, 27);
            // 
            // VistaButtonFormMover
            // 
            this.VistaButtonFormMover.Size = new System.Drawing.Size(315, 27);
            // 
            // VistaButtonHide
            // 
            this.VistaButtonHide.Location = new System.Drawing.Point(254, 0);
            // 
            // VistaButtonTmsg1
            // 
            this.VistaButtonTmsg1.Location = new System.Drawing.Point(329, 0);
            // 
            // VistaButtonTmsg2
            // 
            this.VistaButtonTmsg2.Location = new System.Drawing.Point(343, 0);
            // 
            // VistaButtonOpacity
            // 
            this.VistaButtonOpacity.Location = new System.Drawing.Point(357, 0);
            // 
            // TrackBarOpacity
            // 
            this.TrackBarOpacity.Size = new System.Drawing.Size(371, 16);
            // 
            // VistaButtonStayOnTop
            // 
            this.VistaButtonStayOnTop.Location = new System.Drawing.Point(254, 0);
            // 
            // MaskedTextBoxNewPassword
            // 
            this.MaskedTextBoxNewPassword.Location = new System.Drawing.Point(17, 122);
            this.MaskedTextBoxNewPassword.Name = "MaskedTextBoxNewPassword";
            this.MaskedTextBoxNewPassword.Size = new System.Drawing.Size(214, 22);
            this.MaskedTextBoxNewPassword.TabIndex = 3;
            this.MaskedTextBoxNewPassword.UseSystemPasswordChar = true;
            this.MaskedTextBoxNewPassword.Click += new System.EventHandler(this.MaskedTextBoxNewPassword_Click);
            this.MaskedTextBoxNewPassword.TextChanged += new System.EventHandler(this.MaskedTextBoxNewPassword_TextChanged);
            // 
            // LabelNewPassword
            // 
            this.LabelNewPassword.AutoSize = true;
            this.LabelNewPassword.Location = new System.Drawing.Point(14, 104);
            this.LabelNewPassword.Name = "LabelNewPassword";
            this.LabelNewPassword.Size = new System.Drawing.Size(95, 14);
            this.LabelNewPassword.TabIndex = 5;
            this.LabelNewPassword.Text = "New Password :";
            // 
            // MaskedTextBoxRetypePassword
            // 
            this.MaskedTextBoxRetypePassword.ForeColor = System.Drawing.Color.Red;
            this.MaskedTextBoxRetypePassword.Location = new System.Drawing.Point(17, 165);
            this.MaskedTextBoxRetypePassword.Name = "MaskedTextBoxRetypePassword";
            this.MaskedTextBoxRetypePassword.Size = new System.Drawing.Size(214, 22);
            this.MaskedTextBoxRetypePassword.TabIndex = 4;
            this.MaskedTextBoxRetypePassword.UseSystemPasswordChar = true;
            this.MaskedTextBoxRetypePassword.Click += new System.EventHandler(this.MaskedTextBoxRetypePassword_Click);
            this.MaskedTextBoxRetypePassword.TextChanged += new System.EventHandler(this.MaskedTextBoxRetypePassword_TextChanged);
            // 
            // LabelRetypePassword
            // 
            this.LabelRetypePassword.AutoSize = true;
            this.LabelRetypePassword.Location = new System.Drawing.Point(14, 148);
            this.LabelRetypePassword.Name = "LabelRetypePassword";
            this.LabelRetypePassword.Size = new System.Drawing.Size(109, 14);
            this.LabelRetypePassword.TabIndex = 7;
            this.LabelRetypePassword.Text = "Retype Password :";
            // 
            // LabelIdentical
            // 
            this.LabelIdentical.AutoSize = true;
            this.LabelIdentical.ForeColor = System.Drawing.Color.Red;
            this.LabelIdentical.Location = new System.Drawing.Point(239, 168);
            this.LabelIdentical.Name = "LabelIdentical";
            this.LabelIdentical.Size = new System.Drawing.Size(78, 14);
            this.LabelIdentical.TabIndex = 9;
            this.LabelIdentical.Text = "Not Matched";
            // 
            // FormChangePassword
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(371, 291);
            this.Name = "FormChangePassword";
            this.Text = "Change Password";
            this.Shown += new System.EventHandler(this.FormChangePassword_Shown);
            this.Controls.SetChildIndex(this.PanelTop, 0);
            this.Controls.SetChildIndex(this.TrackBarOpacity, 0);
            this.Controls.SetChildIndex(this.PanelWorkBase, 0);
            this.GroupBoxItems.ResumeLayout(false);
            this.GroupBoxItems.PerformLayout();
            this.PanelButtons.ResumeLayout(false);
            this.PanelWorkBase.ResumeLayout(false);
            this.PanelTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TrackBarOpacity)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
