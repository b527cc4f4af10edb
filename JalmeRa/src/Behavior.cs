using System;
using System.Media;
using System.Windows.Forms;

namespace JalmeRa
{
    /// <summary>
    /// Input rule attached to a text box: a subclass decides in HandleKeyPress which keys are
    /// taken, and GetValidText gives the text kept after any other change.
    /// </summary>
    public abstract class Behavior
    {
        protected TextBoxBase m_textBox;
        protected Selection m_selection;

        protected Behavior(TextBoxBase textBox, bool addEventHandlers)
        {
            m_textBox = textBox;
            m_selection = new Selection(textBox);
            if (addEventHandlers)
            {
                m_textBox.KeyPress += HandleKeyPress;
                m_textBox.TextChanged += HandleTextChanged;
            }
        }

        public TextBoxBase TextBox
        {
            get { return m_textBox; }
        }

        protected virtual string GetValidText()
        {
            return m_textBox.Text;
        }

        /// <summary>
        /// The base lets the text box handle the key itself.
        /// </summary>
        protected virtual void HandleKeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = false;
        }

        protected virtual void HandleTextChanged(object sender, EventArgs e)
        {
            string text = GetValidText();
            if (text != m_textBox.Text) m_textBox.Text = text;
        }

        protected void MessageBeep(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Exclamation:
                    SystemSounds.Exclamation.Play();
                    break;
                case MessageBoxIcon.Hand:
                    SystemSounds.Hand.Play();
                    break;
                case MessageBoxIcon.Question:
                    SystemSounds.Question.Play();
                    break;
                case MessageBoxIcon.Asterisk:
                    SystemSounds.Asterisk.Play();
                    break;
                default:
                    SystemSounds.Beep.Play();
                    break;
            }
        }

        /// <summary>
        /// The caret range of the text box.
        /// </summary>
        public class Selection
        {
            private readonly TextBoxBase m_textBox;

            public Selection(TextBoxBase textBox)
            {
                m_textBox = textBox;
            }

            public void Get(out int start, out int end)
            {
                start = m_textBox.SelectionStart;
                end = start + m_textBox.SelectionLength;
            }

            public void Set(int start, int end)
            {
                m_textBox.SelectionStart = start;
                m_textBox.SelectionLength = end - start;
            }

            /// <summary>
            /// Puts text in place of the characters from start to end and leaves the caret after
            /// it.
            /// </summary>
            public void SetAndReplace(int start, int end, string text)
            {
                Set(start, end);
                m_textBox.SelectedText = text;
            }
        }
    }
}
