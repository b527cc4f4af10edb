/*
 * Collects a new account's user name and a password typed twice, replacing the inherited user-name
 * combo box with a free-text box. Editing the password clears the retype box, and each retype edit
 * checks the pair, which updates a status label and enables OK only while they match. On OK, a new
 * ProjectUserAccountControl is built from the base Seed with the entered name and password and is
 * stored in LoggedInAccount. A failed OK leaves LoggedInAccount null.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ClassLibraryBase
{
	/// <summary>
	/// Create New User using Masked Text Box Form
	/// </summary>
	public class FormCreateNewUser : FormLogin
	{
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Status label switched between blue "Matched" and red "Not Matched" by the retype
        /// handler.
        /// </summary>
        protected System.Windows.Forms.Label LabelIdentical;
        protected System.Windows.Forms.MaskedTextBox MaskedTextBoxRetypePassword;
        protected System.Windows.Forms.Label LabelRetypePassword;
        /// <summary>
        /// Free-text user-name entry that takes the place of the hidden ComboBoxUserName.
        /// </summary>
        private System.Windows.Forms.MaskedTextBox MaskedTextBoxUserName;

        /// <summary>
        /// Constructor
        /// </summary>
        public FormCreateNewUser()
		{
            // Required to design 
            InitializeComponent();

            // Hide User Name ComboBox
            ComboBoxUserName.Visible = false;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Seed"></param>
        public FormCreateNewUser(string Seed) : base(Seed)
        {
            // Required to design 
            InitializeComponent();

            // Hide User Name ComboBox
            ComboBoxUserName.Visible = false;
        }

        /// <summary>
        /// Property for UserName
        /// </summary>
        public override string UserName
        {
            // Overrides the base property so that UserName reads this box instead of the combo
            // box.
            get
            {
                return MaskedTextBoxUserName.Text;
            }
            set
            {
                // Writing UserName fills the text box, so callers that preset a name see it here.
                MaskedTextBoxUserName.Text = value;
            }
        }

        // Retype Password
        private void MaskedTextBoxRetypePassword_Click(object sender, EventArgs e)
        {
            // Clicking selects the whole entry, so typing overwrites the old retype.
            MaskedTextBoxRetypePassword.SelectAll();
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
		/// Is Password and Retype Password Identical
		/// </summary>
		/// <returns></returns>
		private bool Identical
		{
			// Compares against the inherited MaskedTextBoxPassword. Both must be non-empty and
			// must compare equal with a culture-aware, case-sensitive compare, so "pw"/"pw" gives
			// true while "pw"/"" gives false.
			get
			{
                // Check Password null
                bool IsIdentical = !string.IsNullOrEmpty(MaskedTextBoxPassword.Text);

                // Check Retype Password null
                if (IsIdentical) IsIdentical = !string.IsNullOrEmpty(MaskedTextBoxRetypePassword.Text);

                // Check Identical
                if (IsIdentical) IsIdentical = string.Compare(Password, RetypePassword) == 0 ? true : false;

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

            // Masked Text Box Retype Password Key Press
            MaskedTextBoxRetypePassword.KeyPress -= new KeyPressEventHandler(MaskedTextBox_KeyPress);
            // Remove-then-add keeps a single KeyPress subscription even if this method runs more
            // than once.
            MaskedTextBoxRetypePassword.KeyPress += new KeyPressEventHandler(MaskedTextBox_KeyPress);
        }

        /// <summary>
        /// Password TextChanged
        /// </summary>
        private void MaskedTextBoxPassword_TextChanged(object sender, EventArgs e)
        {
            // Clear Retype Password
            MaskedTextBoxRetypePassword.Text = string.Empty;
        }

        /// <summary>
        /// Password and Retype Password Must Be Identical
        /// </summary>
        private void MaskedTextBoxRetypePassword_TextChanged(object sender, EventArgs e)
        {
            // Runs after each retype edit, including the clear caused by editing the password.
            if (Identical)
            {
                // Matching text takes the normal colour of the password box.
                MaskedTextBoxRetypePassword.ForeColor = MaskedTextBoxPassword.ForeColor;
                LabelIdentical.ForeColor = Color.Blue;
                LabelIdentical.Text = "Matched";
            }
            else
            {
                // Red marks a retype that is still empty or differs from the password.
                MaskedTextBoxRetypePassword.ForeColor = Color.Red;
                LabelIdentical.ForeColor = Color.Red;
                // The OK state below is set from a fresh evaluation of Identical, which agrees
                // with the colours chosen here.
                LabelIdentical.Text = "Not Matched";
            }

            // OK Button Enabled
            EnabledButtonOK(Identical);
        }

        /// <summary>
		/// For Show Password CheckBox
		/// </summary>
		private void CheckBoxShowPassword_CheckStateChanged(object sender, EventArgs e)
		{
            // Show Retype Password
			MaskedTextBoxRetypePassword.UseSystemPasswordChar = !CheckBoxShowPassword.Checked;
        }

        /// <summary>
        /// Base Setting, Overridden For Special Function
        /// </summary>
        /// <returns></returns>
        protected override bool OnButtonOK()
        {
            // Clearing LoggedInAccount first means a rejected OK never leaves an account from an
            // earlier attempt.
            LoggedInAccount = null;

            // for Create New User
            if (Identical)
            {
                // A new account object is built from the inherited Seed only when the two
                // passwords match.
                LoggedInAccount = new ProjectUserAccountControl(Seed);
                // Only the password pair is checked, so the user name is copied as typed, even
                // when it is empty.
                LoggedInAccount.UserName = UserName;
                LoggedInAccount.Password = Password;
                // Returning true tells the caller that LoggedInAccount now holds the new user.
                return true;
            }

            // Not Identical
            return false;
        }

        // Shown
        private void FormCreateNewUser_Shown(object sender, EventArgs e)
        {
            // Disable OK Button
            EnabledButtonOK(false);

            // Set Focus to User Name
            MaskedTextBoxUserName.Focus();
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
            // The container is released only on explicit disposal and only when it exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Base disposal always runs so that the inherited controls are released too.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.LabelIdentical = new System.Windows.Forms.Label();
            this.MaskedTextBoxRetypePassword = new System.Windows.Forms.MaskedTextBox();
            this.LabelRetypePassword = new System.Windows.Forms.Label();
            this.MaskedTextBoxUserName = new System.Windows.Forms.MaskedTextBox();
            this.GroupBoxItems.SuspendLayout();
            this.PanelButtons.SuspendLayout();
            this.PanelWorkBase.SuspendLayout();
            this.PanelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TrackBarOpacity)).BeginInit();
            this.SuspendLayout();
            // 
            // MaskedTextBoxPassword
            // 
            this.MaskedTextBoxPassword.TextChanged += new System.EventHandler(this.MaskedTextBoxPassword_TextChanged);
            // 
            // CheckBoxShowPassword
            // 
            this.CheckBoxShowPassword.Location = new System.Drawing.Point(17, 151);
            this.CheckBoxShowPassword.TabIndex = 4;
            this.CheckBoxShowPassword.CheckStateChanged += new System.EventHandler(this.CheckBoxShowPassword_CheckStateChanged);
            // 
            // ComboBoxUserName
            // 
            this.ComboBoxUserName.Visible = false;
            // 
            // VistaButtonReset
            // 
            this.VistaButtonReset.Visible = false;
            // 
            // GroupBoxItems
            // 
            this.GroupBoxItems.Controls.Add(this.MaskedTextBoxUserName);
            this.GroupBoxItems.Controls.Add(this.LabelIdentical);
            this.GroupBoxItems.Controls.Add(this.MaskedTextBoxRetypePassword);
            this.GroupBoxItems.Controls.Add(this.LabelRetypePassword);
            this.GroupBoxItems.Size = new System.Drawing.Size(371, 181);
            this.GroupBoxItems.Controls.SetChildIndex(this.VistaButtonReset, 0);
            this.GroupBoxItems.Controls.SetChildIndex(this.CheckBoxShowPassword, 0);
            this.GroupBoxItems.Controls.SetChildIndex(this.ComboBoxUserName, 0);
            this.GroupBoxItems.Controls.SetChildIndex(this.LabelPassword, 0);
            this.GroupBoxItems.Controls.SetChildIndex(this.MaskedTextBoxPassword, 0);
            this.GroupBoxItems.Controls.SetChildIndex(this.LabelRetypePassword, 0);
            this.GroupBoxItems.Controls.SetChildIndex(this.MaskedTextBoxRetypePassword, 0);
            this.GroupBoxItems.Controls.SetChildIndex(this.LabelIdentical, 0);
            this.GroupBoxItems.Controls.SetChildIndex(this.MaskedTextBoxUserName, 0);
            // 
            // PanelButtons
            // 
            this.PanelButtons.Location = new System.Drawing.Point(0, 181);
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
            this.PanelWorkBase.Size = new System.Drawing.Size(371, 221);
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
            // LabelIdentical
            // 
            this.LabelIdentical.AutoSize = true;
            this.LabelIdentical.ForeColor = System.Drawing.Color.Red;
            this.LabelIdentical.Location = new System.Drawing.Point(239, 125);
            this.LabelIdentical.Name = "LabelIdentical";
            this.LabelIdentical.Size = new System.Drawing.Size(78, 14);
            this.LabelIdentical.TabIndex = 12;
            this.LabelIdentical.Text = "Not Matched";
            // 
            // MaskedTextBoxRetypePassword
            // 
            this.MaskedTextBoxRetypePassword.ForeColor = System.Drawing.Color.Red;
            this.MaskedTextBoxRetypePassword.Location = new System.Drawing.Point(17, 122);
            this.MaskedTextBoxRetypePassword.Name = "MaskedTextBoxRetypePassword";
            this.MaskedTextBoxRetypePassword.Size = new System.Drawing.Size(214, 22);
            this.MaskedTextBoxRetypePassword.TabIndex = 3;
            this.MaskedTextBoxRetypePassword.UseSystemPasswordChar = true;
            this.MaskedTextBoxRetypePassword.Click += new System.EventHandler(this.MaskedTextBoxRetypePassword_Click);
            this.MaskedTextBoxRetypePassword.TextChanged += new System.EventHandler(this.MaskedTextBoxRetypePassword_TextChanged);
            // 
            // LabelRetypePassword
            // 
            this.LabelRetypePassword.AutoSize = true;
            this.LabelRetypePassword.Location = new System.Drawing.Point(14, 104);
            this.LabelRetypePassword.Name = "LabelRetypePassword";
            this.LabelRetypePassword.Size = new System.Drawing.Size(109, 14);
            this.LabelRetypePassword.TabIndex = 10;
            this.LabelRetypePassword.Text = "Retype Password :";
            // 
            // MaskedTextBoxUserName
            // 
            this.MaskedTextBoxUserName.Location = new System.Drawing.Point(17, 36);
            this.MaskedTextBoxUserName.Name = "MaskedTextBoxUserName";
            this.MaskedTextBoxUserName.Size = new System.Drawing.Size(214, 22);
            this.MaskedTextBoxUserName.TabIndex = 1;
            // 
            // FormCreateNewUser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(371, 248);
            this.Name = "FormCreateNewUser";
            this.Text = "Create New Account";
            this.Shown += new System.EventHandler(this.FormCreateNewUser_Shown);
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
