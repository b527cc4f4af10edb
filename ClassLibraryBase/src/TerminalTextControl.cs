/*
 * Shows terminal output in a RichTextBox. Other threads call the SendToTerminal overloads, which
 * use BeginInvoke to queue the work on the control's thread. The private append methods then add
 * the text under a mutex, trim the buffer and can restyle the new text. Keystrokes are not
 * inserted directly: Enter, Backspace and typed characters are raised through TerminalKeyPress. A
 * received carriage return is held in LFneeded until the next character decides whether a line
 * feed is written.
 */
namespace ClassLibraryBase
{
    using System;
    using System.ComponentModel;
    using System.Security.Permissions;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;


    [ToolboxItem(false)]
    public class TerminalTextControl : RichTextBox
    {
        private const int WM_CHAR = 0x0102;

        // Create a delegate to this function, because we want to make a call to a control that is in another thread
        private delegate void DelegateAppendCharToTerminal(char Data);
        private DelegateAppendCharToTerminal ExecAppendCharToTerminal;

        // Create a delegate to this function, because we want to make a call to a control that is in another thread
        private delegate void DelegateAppendCharArrayToTerminal(char[] Data);
        private DelegateAppendCharArrayToTerminal ExecAppendCharArrayToTerminal;

        // Create a delegate to this function, because we want to make a call to a control that is in another thread
        private delegate void DelegateAppendByteArrayToTerminal(byte[] Data);
        private DelegateAppendByteArrayToTerminal ExecAppendByteArrayToTerminal;

        // Create a delegate to this function, because we want to make a call to a control that is in another thread
        private delegate void DelegateClearTextEdit();

        /// <summary>
        /// True only while BackSpace edits the text, so the key overrides pass keys to the base
        /// class instead of raising TerminalKeyPress.
        /// </summary>
        private bool SkipKeyBoardEvent;

        /// <summary>
        /// Held by each append method for the whole check, append and restyle sequence, and
        /// released in finally.
        /// </summary>
        private Mutex MutexTerminalTextCtrl = new Mutex();

        /// <summary>
        /// Set by a received '\r' and cleared whenever a line feed is written, so a following '\n'
        /// or ordinary character produces one line break.
        /// </summary>
        private bool LFneeded;

        public bool TerminalActive { get; set; } = true;
        public bool TerminalReceiveData { get; set; } = true;

        /// <summary>
        /// Running count of characters since the last resync with TextLength; '\r' and '\b' are
        /// counted too, so it can run ahead of the real length, which only makes CheckTextCtrlSize
        /// look sooner.
        /// </summary>
        private int TotalCharCount;

        private const int MaxTerminalBufferSize = 10485760; //10MB

        public TerminalTextControl()
        {
            // Set up the delegate that is used to call this object to print a string
            Echo = false;

            this.GotFocus += new EventHandler(TerminalTextControl_GotFocus);

            ExecAppendCharToTerminal = new DelegateAppendCharToTerminal(AppendCharToTerminal);
            ExecAppendCharArrayToTerminal = new DelegateAppendCharArrayToTerminal(AppendCharArrayToTerminal);
            ExecAppendByteArrayToTerminal = new DelegateAppendByteArrayToTerminal(AppendByteArrayToTerminal);
        }

        private void TerminalTextControl_GotFocus(object sender, EventArgs e)
        {
            // An empty selection at the end keeps any later editing at the end of the output.
            this.SelectionStart = this.TextLength;
            this.SelectionLength = 0;
        }

        #region events

        [Category("Key")]
        [Description("Occurs when the control has focus and the user presses and releases a key.")]
        public event EventHandler<KeyBoardEventArgs> TerminalKeyPress;

        #endregion events

        #region properties

        /// <summary>
        /// The only setter is private and the constructor sets it to false, so ProcessKeyMessage
        /// consumes typed characters instead of letting the box insert them.
        /// </summary>
        [Bindable(true)]
        [Category("Behavior")]
        [DefaultValue(false)]
        [Description("Indicates whether the control echos key presses.")]
        public bool Echo { get; private set; }

        public void BackSpace()
        {
            try
            {
                // The flag is set while the last character is removed; finally clears it even if
                // removing throws.
                SkipKeyBoardEvent = true;
                // Delete the last received character directly and leave the caret at the end.
                if (this.TextLength > 0)
                {
                    // Example: with text "ab", start 1 and length 1 select "b", and replacing it
                    // with an empty string leaves "a".
                    this.SelectionStart = this.TextLength - 1;
                    this.SelectionLength = 1;
                    this.SelectedText = string.Empty;
                }
            }
            finally
            {
                SkipKeyBoardEvent = false;
            }
        }

        [SecurityPermissionAttribute(SecurityAction.LinkDemand,
                Flags = SecurityPermissionFlag.UnmanagedCode)]
        protected override bool ProcessCmdKey(ref Message m, Keys keyData)
        {
            // While BackSpace removes a character, keys go to the base handler and are not
            // reported as a key press.
            if (SkipKeyBoardEvent) return (base.ProcessCmdKey(ref m, keyData));

            // Enter and Backspace are reported as '\r' and '\b', and returning true stops the box
            // from inserting a newline or deleting text itself.
            if (keyData == (Keys.Enter))
            {
                if (TerminalKeyPress != null) TerminalKeyPress.Invoke(this, new KeyBoardEventArgs('\r'));
                return (true);
            }
            else if (keyData == (Keys.Back))
            {
                if (TerminalKeyPress != null) TerminalKeyPress.Invoke(this, new KeyBoardEventArgs('\b'));
                return (true);
            }

            return (base.ProcessCmdKey(ref m, keyData));
        }

        [SecurityPermissionAttribute(SecurityAction.LinkDemand,
            Flags = SecurityPermissionFlag.UnmanagedCode)]
        protected override bool ProcessKeyMessage(ref Message m)
        {

            if (SkipKeyBoardEvent) return (base.ProcessKeyMessage(ref m));

            // With echo off, each WM_CHAR becomes a TerminalKeyPress carrying the character code
            // from WParam and is consumed, so typed text only appears if it is later sent through
            // SendToTerminal.
            if (m.Msg == WM_CHAR && (!Echo))
            {
                char c = (char)(int)m.WParam;
                if (TerminalKeyPress != null) TerminalKeyPress.Invoke(this, new KeyBoardEventArgs(c));
                return (true);
            }

            return (base.ProcessKeyMessage(ref m));
        }

        /// <summary>
        /// If the user changes the font, reset the font of all the existing characters in terminal
        /// to the font selected by the user.
        /// </summary>
        public bool ResetTerminalFont { get; set; }
        #endregion

        #region methods


        //Determines how to handle the char.
        private void ProcessChar(char CharData)
        {
            // Example: "a\r\nb" appends a, holds the CR, writes one LF for the \n, then appends b.
            // "a\rb" also gives a, LF, b, because the pending CR writes the LF before b.
            switch (CharData)
            {
                case '\n':
                    LFneeded = false;
                    AppendText(CtrlString.LF);
                    NativeDllImport.VScrollBottom(this);
                    break;
                // A received backspace removes the last character shown, the same way BackSpace
                // does for callers.
                case '\b':
                    BackSpace();
                    break;
                default:
                    if (CharData == '\r')
                    {
                        LFneeded = true;
                    }
                    else
                    {
                        if (LFneeded)
                        {
                            LFneeded = false;
                            AppendText(CtrlString.LF);
                            NativeDllImport.VScrollBottom(this);
                        }
                        AppendText(CharData.ToString());
                    }
                    break;
            }
            TotalCharCount++;
        }


        private void CheckTextCtrlSize()
        {
            // TotalCharCount is only an estimate, so the real TextLength is compared again before
            // anything is trimmed.
            if (TotalCharCount > MaxTerminalBufferSize)
            {
                TotalCharCount = TextLength;
                if (TotalCharCount <= MaxTerminalBufferSize)
                {
                    return;
                }
                // The search for a line break starts at a quarter of the limit, which is offset
                // 2621440. At least that many characters are dropped, and the kept text begins
                // just after a line break.
                string DataToDelete = Text.Substring(MaxTerminalBufferSize / 4);
                int StartIdx = DataToDelete.IndexOf('\n');
                if (StartIdx >= 0 && StartIdx + 1 < DataToDelete.Length)
                {
                    Text = DataToDelete.Substring(StartIdx + 1);
                }
                else
                {
                    // If no line break follows, or it is the last character, the whole text is
                    // cleared and any pending CR is forgotten.
                    Clear();
                    LFneeded = false;
                }
                TotalCharCount = Text.Length;
            }
        }

        /// <summary>
        /// Applies the control's Font from StartLocation to the end, so only text appended in the
        /// current call is restyled. It then puts the caret back where it was, with no selection.
        /// </summary>
        private void ResetFont(int StartLocation)
        {
            int CursorLocation = SelectionStart;
            SelectionStart = StartLocation;
            SelectionLength = TextLength - StartLocation;
            SelectionFont = this.Font;
            SelectionStart = CursorLocation;
            SelectionLength = 0;
        }


        private void AppendCharToTerminal(char CharData)
        {
            // The return inside try still runs finally, which releases the mutex.
            if (MutexTerminalTextCtrl.WaitOne())
            {
                try
                {
                    CheckTextCtrlSize();
                    int StartLocation = TextLength;
                    ProcessChar(CharData);
                    if (ResetTerminalFont)
                    {
                        ResetFont(StartLocation);
                    }
                    return;
                }
                catch (Exception ex)
                {
                    // Exceptions are shown through AccessoryLibrary.ShowException and not rethrown
                    // out of the queued call.
                    AccessoryLibrary.ShowException(ex);
                }
                finally
                {
                    MutexTerminalTextCtrl.ReleaseMutex();
                }
            }
        }

        private void AppendCharArrayToTerminal(char[] CharArray)
        {
            if (CharArray.Length == 0)
                return;
            if (MutexTerminalTextCtrl.WaitOne())
            {
                try
                {

                    CheckTextCtrlSize();
                    int StartLocation = TextLength;
                    string Data = new string(CharArray);
                    // Only arrays containing '\b' go character by character through ProcessChar.
                    // Otherwise the whole string, including any '\r' or '\n', is appended
                    // unchanged and counted by its length.
                    if (Data.IndexOf('\b') < 0)
                    {
                        AppendText(Data);
                        TotalCharCount += Data.Length;
                    }
                    else
                    {
                        for (int i = 0; i < CharArray.Length; i++)
                        {
                            ProcessChar(CharArray[i]);
                        }
                    }

                    if (ResetTerminalFont)
                    {
                        ResetFont(StartLocation);
                    }
                    return;
                }
                catch (Exception ex)
                {
                    AccessoryLibrary.ShowException(ex);
                }
                finally
                {
                    // Scrolls to the bottom after every non-empty call, also when an exception was
                    // caught.
                    NativeDllImport.VScrollBottom(this);
                    MutexTerminalTextCtrl.ReleaseMutex();
                }
            }
        }

        private void AppendByteArrayToTerminal(byte[] ByteArray)
        {
            if (ByteArray.Length == 0)
                return;

            if (MutexTerminalTextCtrl.WaitOne())
            {
                try
                {
                    CheckTextCtrlSize();
                    int StartLocation = TextLength;
                    // Bytes are decoded as UTF-8, so the count added is in characters, not bytes.
                    string Data = Encoding.UTF8.GetString(ByteArray);

                    if (Data.IndexOf('\b') < 0)
                    {
                        AppendText(Data);
                        TotalCharCount += Data.Length;
                    }
                    else
                    {
                        char[] CharArray = Encoding.UTF8.GetChars(ByteArray);
                        for (int i = 0; i < CharArray.Length; i++)
                        {
                            ProcessChar(CharArray[i]);
                        }
                    }
                    if (ResetTerminalFont)
                    {
                        ResetFont(StartLocation);
                    }
                    return;
                }
                catch (Exception ex)
                {
                    AccessoryLibrary.ShowException(ex);
                }
                finally
                {
                    NativeDllImport.VScrollBottom(this);
                    MutexTerminalTextCtrl.ReleaseMutex();
                }
            }
        }

        public void SendToTerminal(char CharData)
        {
            // BeginInvoke queues the append on the thread that owns the handle and returns without
            // waiting, so calls from other threads are applied in order on that thread.
            BeginInvoke(ExecAppendCharToTerminal, CharData);
        }

        public void SendToTerminal(byte ByteData)
        {
            // The byte is cast directly to a char, so each value from 0 to 255 becomes the code
            // point with the same number. The byte array overload decodes UTF-8 instead.
            BeginInvoke(ExecAppendCharToTerminal, (char)ByteData);
        }

        public void SendToTerminal(string StringData)
        {
            char[] CharArray = StringData.ToCharArray();
            BeginInvoke(ExecAppendCharArrayToTerminal, CharArray);
        }

        public void SendToTerminal(char[] CharArray)
        {
            BeginInvoke(ExecAppendCharArrayToTerminal, new object[] { CharArray });
        }

        public void SendToTerminal(byte[] ByteArray)
        {
            BeginInvoke(ExecAppendByteArrayToTerminal, new object[] { ByteArray });
        }

        private void ExecClearText()
        {
            Clear();
            LFneeded = false;
        }

        public void ClearTerminal()
        {
            // Clearing is skipped when no window handle exists yet, since BeginInvoke needs one.
            if (IsHandleCreated)
            {
                DelegateClearTextEdit d = new DelegateClearTextEdit(ExecClearText);
                BeginInvoke(d);
            }
        }

        #endregion methods

    }
}
