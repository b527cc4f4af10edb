using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace JalmeRa
{
	/// <summary>
	/// Restricts input to one letter followed by a number of digits.
	/// The letter is automatically capitalized.
	/// </summary>
	public class SerialNumberBehavior : Behavior
	{
        /// <summary>
        /// With the default of 4, a complete serial number is five characters, for example A1234.
        /// </summary>
        private int numDigits = 4;

		public SerialNumberBehavior( TextBoxBase textBox ) : base( textBox, true )
		{
		}

		protected override string GetValidText()
		{
			string text = m_textBox.Text;
			// Text longer than MaxLength is cut to its first MaxLength characters; with MaxLength
			// 5, "A12345" becomes "A1234".
			if( text.Length > m_textBox.MaxLength )
			{
				text = text.Remove( m_textBox.MaxLength, text.Length - m_textBox.MaxLength );
			}

			return text;
		}

        /// <summary>
        /// Number of digits following the leading letter
        /// </summary>
        public int NumDigits
        {
            get
            {
                return numDigits;
            }
            set
            {
                numDigits = value;
            }
        }

		protected override void HandleKeyPress( object sender, KeyPressEventArgs e )
		{
			if( m_textBox.ReadOnly )
			{
				return;
			}

			char keyChar = e.KeyChar;
			e.Handled = true;		// assume we're handling the key until we discover otherwise

			string text = m_textBox.Text;
            bool isEditAllowed = true;
            // Keys are judged by the current text length, not by the caret position: the first
            // character must be a letter, the next numDigits may be digits, backspace or '%', and
            // after that only backspace is accepted.
            if (text.Length == 0)
            {
                // Empty field - only accept a letter
                if (!Char.IsLetter(keyChar))
                {
                    isEditAllowed = false;
                }
                else
                {
                    keyChar = Char.ToUpper(keyChar);
                }
            }
            else if (text.Length < (numDigits + 1))
            {
                // Partial serial number - allow numbers, backspace and '%'
                if ((!Char.IsNumber(keyChar)) && (keyChar != (char)Keys.Back) && (keyChar != '%'))
                {
                    isEditAllowed = false;
                }
            }
			else if( keyChar != (char)Keys.Back )
			{
				isEditAllowed = false;
			}

			if( !isEditAllowed )
			{
				MessageBeep( MessageBoxIcon.Exclamation );
				return;
			}

			int selectionStart, selectionEnd;
			m_selection.Get( out selectionStart, out selectionEnd );	// get the selection in the text box
			// This branch needs a positive MaxLength; when the box is full, a printable key
			// overwrites the character at the caret instead of inserting one.
			if( (text.Length == m_textBox.MaxLength) && (m_textBox.MaxLength > 0) && !Char.IsControl( keyChar ) )
			{
				// text box is full - the only editing we can handle is if they're pressing
				// a key to replace a character
				if( selectionStart < m_textBox.MaxLength )
				{
					// they're replacing a character - just select the character to be replaced and put the new character
					// in the selection
					m_selection.SetAndReplace( selectionStart, selectionStart+1, keyChar.ToString() );
				}
				else
				{
					// they're trying to add a character to the end of a full text box - we're not allowing that
				}
			}
			else if( !Char.IsControl( keyChar ) )
			{
				// Put the new character after the text that precedes the selection
				text = m_textBox.Text.Substring( 0, selectionStart ) + keyChar.ToString();
				// An empty trim set makes TrimEnd remove trailing white space.
				text = text.TrimEnd( new char[] {});

				// replace the text up to the end of the selection with the new text
				m_selection.SetAndReplace( 0, selectionEnd, text );
				return;
			}
			else
			{
				// just let the textbox handle the key
				base.HandleKeyPress( sender, e );
			}
		}
	}

	/// <summary>
	/// <see cref="TextBox"/> control which supports the Serial Number behavior.
	/// </summary>
	[Description( "TextBox control which supports the SerialNumber behavior." )]
	public class SerialNumberTextBox : DortevikTextBox
	{
		/// <summary>
		/// Initializes a new instance of <see cref="SerialNumberTextBox"/>
		/// </summary>
		public SerialNumberTextBox() : base()
		{
			m_behavior = new SerialNumberBehavior( this );
		}

		public SerialNumberTextBox( SerialNumberBehavior behavior ) : base( behavior )
		{
		}

        /// <summary>
        /// Number of digits following the leading letter
        /// </summary>
        [Category("Behavior")]
        [Description("The number of digits in the serial number.")]
        public int NumDigits
        {
            get
            {
                return Behavior.NumDigits;
            }
            set
            {
                Behavior.NumDigits = value;
            }
        }

		[Browsable( false )]
		public new SerialNumberBehavior Behavior
		{
			// This cast requires m_behavior to be a SerialNumberBehavior. The parameterless
			// constructor sets one, and NumDigits on the control goes through it.
			get{ return (SerialNumberBehavior)m_behavior; }
		}
	}
}
