using System;
using System.Drawing;
using System.Windows.Forms;

namespace BAM1022RemoteControlPlugin
{
    /// <summary>
    /// On-screen keyboard that BAM1022RC shows for an "m _ max" command. Typed keys build
    /// currentKeyboardString up to maxCharacters; Enter hides the keyboard and sends the text
    /// followed by CR through the parent, the same form "g s0".."g s9" answers with later.
    /// </summary>
    public class KeyboardMacro : UserControl
    {
        const char CR = '\r';
        const string BACKSPACE = "<-";
        const string ENTER = "Enter";
        const string SPACE = "Space";

        private static readonly string[] KeyRows = { "1234567890", "QWERTYUIOP", "ASDFGHJKL-", "ZXCVBNM.,/" };

        private BAM1022RC parent;
        private Label labelText;

        public string currentKeyboardString = "";
        public int maxCharacters;

        public KeyboardMacro(BAM1022RC parent)
        {
            this.parent = parent;
            this.Size = new Size(480, 192);
            this.BackColor = Color.LightGray;

            labelText = new Label();
            labelText.Location = new Point(0, 0);
            labelText.Size = new Size(480, 32);
            labelText.BackColor = Color.White;
            labelText.BorderStyle = BorderStyle.FixedSingle;
            labelText.TextAlign = ContentAlignment.MiddleLeft;
            labelText.Font = new Font("Microsoft Sans Serif", 14);
            this.Controls.Add(labelText);

            for (int row = 0; row < KeyRows.Length; row++)
            {
                for (int col = 0; col < KeyRows[row].Length; col++)
                {
                    AddKey(KeyRows[row][col].ToString(), col * 48, 32 + row * 32, 48);
                }
            }
            AddKey(SPACE, 0, 160, 240);
            AddKey(BACKSPACE, 240, 160, 96);
            AddKey(ENTER, 336, 160, 144);
        }

        private void AddKey(string text, int x, int y, int width)
        {
            Button key = new Button();
            key.Text = text;
            key.Location = new Point(x, y);
            key.Size = new Size(width, 32);
            key.TabStop = false;
            key.Click += new EventHandler(Key_Click);
            this.Controls.Add(key);
        }

        private void Key_Click(object sender, EventArgs e)
        {
            PressKey(((Button)sender).Text);
        }

        private void PressKey(string key)
        {
            switch (key)
            {
                case ENTER:
                    this.Visible = false;
                    parent.CmdToSendHelper(currentKeyboardString + CR);
                    return;
                case BACKSPACE:
                    if (currentKeyboardString.Length > 0)
                        currentKeyboardString = currentKeyboardString.Substring(0, currentKeyboardString.Length - 1);
                    break;
                default:
                    if (currentKeyboardString.Length < maxCharacters)
                        currentKeyboardString += (key == SPACE) ? " " : key;
                    break;
            }
            labelText.Text = currentKeyboardString;
        }

        /// <summary>
        /// Each showing ("m" command) starts a new entry; the text stays readable by "g sN" after
        /// Enter hides the keyboard.
        /// </summary>
        protected override void SetVisibleCore(bool value)
        {
            if (value)
            {
                currentKeyboardString = "";
                labelText.Text = "";
            }
            base.SetVisibleCore(value);
        }
    }
}
