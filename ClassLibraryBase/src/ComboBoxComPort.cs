/*
 * A drop-down-list combo box whose items are the serial port names from SerialPort.GetPortNames,
 * refreshed whenever the list opens or ComPort is assigned.
 */
using System;
using System.ComponentModel;
using System.IO.Ports;
using System.Windows.Forms;

namespace ClassLibraryBase
{
    [ToolboxItem(true)]
    public class ComboBoxComPort : ComboBox
    {
        protected override void OnDropDown(EventArgs e)
        {
            // Saved before rebinding, since replacing DataSource can move the selection; IndexOf
            // then gives -1 and clears the selection when that port has vanished.
            string text = this.Text;

            DataSource = SerialPort.GetPortNames();

            SelectedIndex = Items.IndexOf(text);

            base.OnDropDown(e);
        }

        public ComboBoxComPort()
            : base()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public string ComPort
        {
            get
            {
                // With nothing selected it falls back to the first listed port, and to "COM1" when
                // there are no ports.
                if (SelectedIndex >= 0)
                {
                    return Items[SelectedIndex].ToString();
                }
                else if (Items.Count > 0)
                {
                    return Items[0].ToString();
                }
                return "COM1";
            }
            set
            {
                DataSource = SerialPort.GetPortNames();

                SelectedIndex = Items.IndexOf(value);
            }
        }
    }
}
