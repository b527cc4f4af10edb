using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ClassLibraryBase
{
    /// <summary>
    /// Login dialog: the user name and password must match one of UserAccounts. On success the
    /// matching account is LoggedInAccount and the dialog closes with OK.
    /// FormChangePassword and FormCreateNewUser build on it.
    /// </summary>
    public class FormLogin : FormBaseStyle
    {
        private System.ComponentModel.IContainer components;
        protected Panel PanelWorkBase;
        protected GroupBox GroupBoxItems;
        protected Panel PanelButtons;
        protected VistaButton VistaButtonOK;
        protected VistaButton VistaButtonCancel;
        protected VistaButton VistaButtonReset;
        protected Label LabelUserName;
        protected ComboBox ComboBoxUserName;
        protected Label LabelPassword;
        protected MaskedTextBox MaskedTextBoxPassword;
        protected CheckBox CheckBoxShowPassword;

        /// <summary> Seed the accounts made here salt their passwords with. </summary>
        protected readonly string Seed = string.Empty;

        /// <summary> Shown when OK finds no matching account. </summary>
        protected string ErrorMessage = "User Name or Password Invalid";
        protected string ErrorTitle = "Login";

        public FormLogin()
        {
            InitializeComponent();
        }

        public FormLogin(string Seed)
        {
            this.Seed = Seed ?? string.Empty;
            InitializeComponent();
        }

        /// <summary> Accounts the user name and password are checked against. </summary>
        public List<ProjectUserAccountControl> UserAccounts { get; } = new List<ProjectUserAccountControl>();

        /// <summary> The account that passed the check; null until then. </summary>
        public ProjectUserAccountControl LoggedInAccount { get; protected set; }

        public virtual string UserName
        {
            get { return ComboBoxUserName.Text; }
            set { ComboBoxUserName.Text = value; }
        }

        public string Password
        {
            get { return MaskedTextBoxPassword.Text; }
        }

        /// <summary> Enter in a text box clicks OK, Esc clicks Cancel. </summary>
        public virtual void EnableKeyEnterEsc()
        {
            ComboBoxUserName.KeyPress -= new KeyPressEventHandler(MaskedTextBox_KeyPress);
            ComboBoxUserName.KeyPress += new KeyPressEventHandler(MaskedTextBox_KeyPress);
            MaskedTextBoxPassword.KeyPress -= new KeyPressEventHandler(MaskedTextBox_KeyPress);
            MaskedTextBoxPassword.KeyPress += new KeyPressEventHandler(MaskedTextBox_KeyPress);
        }

        protected void MaskedTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
                VistaButtonOK.TriggerButtonClick();
            }
            else if (e.KeyChar == (char)Keys.Escape)
            {
                e.Handled = true;
                VistaButtonCancel.TriggerButtonClick();
            }
        }

        protected void EnabledButtonOK(bool Enabled)
        {
            VistaButtonOK.Enabled = Enabled;
        }

        /// <summary>
        /// Checks the user name and password against UserAccounts.
        /// </summary>
        /// <returns>True closes the dialog with OK.</returns>
        protected virtual bool OnButtonOK()
        {
            LoggedInAccount = UserAccounts.Find(Account => Account != null && Account.UserName == UserName && Account.CheckPassword(Password));
            if (LoggedInAccount != null) return true;
            MessageBox.Show(ErrorMessage, ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
        }

        /// <returns>True closes the dialog with Cancel.</returns>
        protected virtual bool OnButtonCancel()
        {
            return true;
        }

        /// <summary> OK can be clicked once a password is typed. </summary>
        protected virtual void CurrentPasswordTextChanged()
        {
            EnabledButtonOK(MaskedTextBoxPassword.Text.Length > 0);
        }

        #region Control Event Handlers
        private void FormLogin_Load(object sender, EventArgs e)
        {
            string TypedName = ComboBoxUserName.Text;
            ComboBoxUserName.Items.Clear();
            foreach (ProjectUserAccountControl Account in UserAccounts)
                if (Account != null) ComboBoxUserName.Items.Add(Account.UserName);
            ComboBoxUserName.Text = TypedName;
            EnableKeyEnterEsc();
        }

        private void VistaButtonOK_Click(object sender, EventArgs e)
        {
            if (OnButtonOK()) this.DialogResult = DialogResult.OK;
        }

        private void VistaButtonCancel_Click(object sender, EventArgs e)
        {
            if (OnButtonCancel()) this.DialogResult = DialogResult.Cancel;
        }

        private void VistaButtonReset_Click(object sender, EventArgs e)
        {
            MaskedTextBoxPassword.Text = string.Empty;
            MaskedTextBoxPassword.Focus();
        }

        private void MaskedTextBoxPassword_TextChanged(object sender, EventArgs e)
        {
            CurrentPasswordTextChanged();
        }

        private void MaskedTextBoxPassword_Click(object sender, EventArgs e)
        {
            MaskedTextBoxPassword.SelectAll();
        }

        private void CheckBoxShowPassword_CheckedChanged(object sender, EventArgs e)
        {
            MaskedTextBoxPassword.UseSystemPasswordChar = !CheckBoxShowPassword.Checked;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private VistaButton NewButton(string Name, string Text, Point Location, int TabIndex)
        {
            VistaButton Button = new VistaButton();
            Button.BackColor = Color.Transparent;
            Button.BaseColor = Color.Black;
            Button.ButtonText = Text;
            Button.ButtonTextDown = Text;
            Button.CornerRadius = 0;
            Button.Font = new Font("Tahoma", 9F);
            Button.FontDisabled = new Font("Tahoma", 9F);
            Button.FontEnabled = new Font("Tahoma", 9F, FontStyle.Bold);
            Button.ForeColorDisabled = Color.DarkGray;
            Button.ForeColorDown = Color.Red;
            Button.ForeColorDownDisabled = Color.DarkGray;
            Button.Location = Location;
            Button.Name = Name;
            Button.Size = new Size(85, 28);
            Button.TabIndex = TabIndex;
            return Button;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.PanelWorkBase = new Panel();
            this.GroupBoxItems = new GroupBox();
            this.PanelButtons = new Panel();
            this.VistaButtonOK = NewButton("VistaButtonOK", "OK", new Point(191, 6), 6);
            this.VistaButtonCancel = NewButton("VistaButtonCancel", "Cancel", new Point(278, 6), 7);
            this.VistaButtonReset = NewButton("VistaButtonReset", "Reset", new Point(239, 78), 8);
            this.LabelUserName = new Label();
            this.ComboBoxUserName = new ComboBox();
            this.LabelPassword = new Label();
            this.MaskedTextBoxPassword = new MaskedTextBox();
            this.CheckBoxShowPassword = new CheckBox();
            this.GroupBoxItems.SuspendLayout();
            this.PanelButtons.SuspendLayout();
            this.PanelWorkBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // LabelUserName
            // 
            this.LabelUserName.AutoSize = true;
            this.LabelUserName.Location = new Point(14, 18);
            this.LabelUserName.Name = "LabelUserName";
            this.LabelUserName.Text = "User Name :";
            // 
            // ComboBoxUserName
            // 
            this.ComboBoxUserName.Location = new Point(17, 36);
            this.ComboBoxUserName.Name = "ComboBoxUserName";
            this.ComboBoxUserName.Size = new Size(214, 22);
            this.ComboBoxUserName.TabIndex = 1;
            // 
            // LabelPassword
            // 
            this.LabelPassword.AutoSize = true;
            this.LabelPassword.Location = new Point(14, 61);
            this.LabelPassword.Name = "LabelPassword";
            this.LabelPassword.Text = "Password :";
            // 
            // MaskedTextBoxPassword
            // 
            this.MaskedTextBoxPassword.Location = new Point(17, 79);
            this.MaskedTextBoxPassword.Name = "MaskedTextBoxPassword";
            this.MaskedTextBoxPassword.Size = new Size(214, 22);
            this.MaskedTextBoxPassword.TabIndex = 2;
            this.MaskedTextBoxPassword.UseSystemPasswordChar = true;
            this.MaskedTextBoxPassword.Click += new EventHandler(this.MaskedTextBoxPassword_Click);
            this.MaskedTextBoxPassword.TextChanged += new EventHandler(this.MaskedTextBoxPassword_TextChanged);
            // 
            // CheckBoxShowPassword
            // 
            this.CheckBoxShowPassword.AutoSize = true;
            this.CheckBoxShowPassword.Location = new Point(17, 108);
            this.CheckBoxShowPassword.Name = "CheckBoxShowPassword";
            this.CheckBoxShowPassword.TabIndex = 3;
            this.CheckBoxShowPassword.Text = "Show Password";
            this.CheckBoxShowPassword.CheckedChanged += new EventHandler(this.CheckBoxShowPassword_CheckedChanged);
            // 
            // VistaButtonReset
            // 
            this.VistaButtonReset.Click += new EventHandler(this.VistaButtonReset_Click);
            // 
            // GroupBoxItems
            // 
            this.GroupBoxItems.Controls.Add(this.CheckBoxShowPassword);
            this.GroupBoxItems.Controls.Add(this.MaskedTextBoxPassword);
            this.GroupBoxItems.Controls.Add(this.LabelPassword);
            this.GroupBoxItems.Controls.Add(this.VistaButtonReset);
            this.GroupBoxItems.Controls.Add(this.ComboBoxUserName);
            this.GroupBoxItems.Controls.Add(this.LabelUserName);
            this.GroupBoxItems.Dock = DockStyle.Fill;
            this.GroupBoxItems.Location = new Point(0, 0);
            this.GroupBoxItems.Name = "GroupBoxItems";
            this.GroupBoxItems.Size = new Size(371, 138);
            this.GroupBoxItems.TabIndex = 0;
            this.GroupBoxItems.TabStop = false;
            // 
            // VistaButtonOK / VistaButtonCancel
            // 
            this.VistaButtonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.VistaButtonOK.Enabled = false;
            this.VistaButtonOK.Click += new EventHandler(this.VistaButtonOK_Click);
            this.VistaButtonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.VistaButtonCancel.Click += new EventHandler(this.VistaButtonCancel_Click);
            // 
            // PanelButtons
            // 
            this.PanelButtons.Controls.Add(this.VistaButtonOK);
            this.PanelButtons.Controls.Add(this.VistaButtonCancel);
            this.PanelButtons.Dock = DockStyle.Bottom;
            this.PanelButtons.Location = new Point(0, 138);
            this.PanelButtons.Name = "PanelButtons";
            this.PanelButtons.Size = new Size(371, 40);
            this.PanelButtons.TabIndex = 1;
            // 
            // PanelWorkBase
            // 
            this.PanelWorkBase.Controls.Add(this.GroupBoxItems);
            this.PanelWorkBase.Controls.Add(this.PanelButtons);
            this.PanelWorkBase.Dock = DockStyle.Fill;
            this.PanelWorkBase.Location = new Point(0, 27);
            this.PanelWorkBase.Name = "PanelWorkBase";
            this.PanelWorkBase.Size = new Size(371, 178);
            this.PanelWorkBase.TabIndex = 0;
            // 
            // FormLogin
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(371, 205);
            this.Controls.Add(this.PanelWorkBase);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "FormLogin";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Login";
            this.Load += new EventHandler(this.FormLogin_Load);
            this.Controls.SetChildIndex(this.PanelWorkBase, 0);
            this.GroupBoxItems.ResumeLayout(false);
            this.GroupBoxItems.PerformLayout();
            this.PanelButtons.ResumeLayout(false);
            this.PanelWorkBase.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
