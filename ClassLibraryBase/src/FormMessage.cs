/*
 * Message window that shows read-only text in a rich text box with a Close button, built on
 * FormBase styling.
 */
using System;
using System.Drawing;

namespace ClassLibraryBase
{
    public partial class FormMessage:FormBase
    {
        public string Message
        {
            get { return richTextBox.Text; }
            set { richTextBox.Text = value; }
        }

        public FormMessage(string Message):base()
        {
            InitializeComponent();
            SetComponentParamters(this);
            richTextBox.Font = AccessoryLibrary.GetTerminalFont(this.Font.Size);
            richTextBox.Text = Message;
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FormMessage_Shown(object sender, EventArgs e)
        {
            // Focus moves to Close so that Enter or Space dismisses the window at once.
            buttonClose.Focus();
        }
    }
}
