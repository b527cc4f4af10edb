using System;

namespace JalmeRa
{
    /// <summary>
    /// Options of SerialNumberTextBox; the designers set only None.
    /// </summary>
    [Flags]
    public enum SerialNumberTextBoxFlags
    {
        None = 0
    }
}
