/*
 * Asks the user for an item name. The caller sets QueryMessage as the prompt and can prefill
 * ItemName, shows the dialog, then reads ItemName back; the OK button stays enabled only while the
 * box holds text.
 */
using System;

namespace ClassLibraryBase
{
    public partial class FormQueryItemName : FormQueryBase
    {
        protected override void OnWindowsColorToneChagned()
        {
            base.OnWindowsColorToneChagned();
            NativeDllImport.SyncColor(this);
        }

        public FormQueryItemName()
        {
            InitializeComponent();
        }

        public string QueryMessage
        {
            get
            {
                return this.LabelItemName.Text;
            }
            set
            {
                this.LabelItemName.Text = value;
            }
        }

        public string ItemName
        {
            get 
            {
                return this.MaskedTextBoxItemName.Text;
            }
            set
            {
                // Assigning here raises TextChanged, so a prefilled name also updates the OK
                // button.
                this.MaskedTextBoxItemName.Text = value;
            }
        }

        private void MaskedTextBoxItemName_TextChanged(object sender, EventArgs e)
        {
            // Only an empty box disables OK; a name of spaces still counts.
            this.VistaButtonOK.Enabled = !string.IsNullOrEmpty(this.MaskedTextBoxItemName.Text);
        }

        private void FormQueryItemName_Shown(object sender, EventArgs e)
        {
            // Focus is set on Shown because a control cannot take focus before the form is
            // visible.
            this.MaskedTextBoxItemName.Focus();
        }
    }
}
