using System.ComponentModel;
using System.Windows.Forms;

namespace JalmeRa
{
    /// <summary>
    /// TextBox whose input is ruled by a Behavior.
    /// </summary>
    public class DortevikTextBox : TextBox
    {
        /// <summary>
        /// Stays null when the parameterless constructor is used.
        /// </summary>
        protected Behavior m_behavior;

        public DortevikTextBox()
        {
        }

        public DortevikTextBox(Behavior behavior)
        {
            m_behavior = behavior;
        }

        /// <summary>
        /// Read-only and hidden from the designer; only a constructor sets it.
        /// </summary>
        [Browsable(false)]
        public Behavior Behavior
        {
            get { return m_behavior; }
        }

        /// <summary>
        /// DefaultValue matches the initializer, so None is not written to designer code.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(SerialNumberTextBoxFlags.None)]
        public SerialNumberTextBoxFlags Flags { get; set; } = SerialNumberTextBoxFlags.None;
    }
}
