/*
 * Dialog for choosing a ready removable drive and entering a serial number; OK is enabled only
 * while a drive is selected and the serial text is non-empty. The drive list is rebuilt when the
 * form is first shown and on each Refresh click, which clears any earlier selection.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace JalmeRa
{
    public partial class UsbSelector : Form
    {
        public UsbSelector()
        {
            InitializeComponent();
        }
        public DriveInfo SelectedDrive { get; private set; }
        public string SerialNumber
        {
            get { return SerialNumberTextBoxCtrl.Text.ToUpper(); }
            set
            {
                SerialNumberTextBoxCtrl.Text = value;
                // A non-empty preset value locks the box, while null or empty leaves it editable.
                SerialNumberTextBoxCtrl.ReadOnly = String.IsNullOrEmpty(SerialNumberTextBoxCtrl.Text) == false;
            }
        }
        #region ListBoxUSB
        private class UsbItem
        {
            public DriveInfo Drive { get; set; }
            public UsbItem(DriveInfo Drive) { this.Drive = Drive; }
            /// <summary>
            /// Shown as volume label then root path, e.g. "DATA (E:\)".
            /// </summary>
            public override string ToString() { return Drive.VolumeLabel + " (" + Drive.Name + ")"; }
        }
        private void UsbSelecter_Shown(object sender, EventArgs e)
        {
            RefreshUSB();
        }
        private void ButtonRefresh_Click(object sender, EventArgs e)
        {
            RefreshUSB();
        }
        private void RefreshUSB()
        {
            // Detached so clearing and refilling the list cannot fire the handler midway; the
            // finally block reattaches it even when enumeration throws, and any exception leaves
            // OK disabled.
            ListBoxUSB.SelectedIndexChanged -= ListBoxUSB_SelectedIndexChanged;
            btnOK.Enabled = false;
            try
            {
                ListBoxUSB.Items.Clear();
                // Only removable drives reporting IsReady are listed.
                foreach (DriveInfo Drive in DriveInfo.GetDrives())
                    if (Drive.DriveType == DriveType.Removable && Drive.IsReady)
                        ListBoxUSB.Items.Add(new UsbItem(Drive));
                // After Clear nothing is selected, so this resets SelectedDrive to null and keeps
                // OK disabled.
                ListBoxUSB_SelectedIndexChanged(ListBoxUSB, new EventArgs());
            }
            catch { }
            finally { ListBoxUSB.SelectedIndexChanged += ListBoxUSB_SelectedIndexChanged; }
        }
        private void ListBoxUSB_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ListBoxUSB.SelectedItem != null)
            {
                SelectedDrive = (ListBoxUSB.SelectedItem as UsbItem).Drive;
                btnOK.Enabled = SelectedDrive != null && !String.IsNullOrEmpty(SerialNumberTextBoxCtrl.Text);
            }
            else
            {
                SelectedDrive = null;
                btnOK.Enabled = false;
            }
        }
        private void SerialNumberTextBoxCtrl_TextChanged(object sender, EventArgs e)
        {
            // Applies the same rule as the selection handler, so edits in either control
            // re-evaluate OK.
            btnOK.Enabled = SelectedDrive != null && !String.IsNullOrEmpty(SerialNumberTextBoxCtrl.Text);
        }
        #endregion
    }
}
