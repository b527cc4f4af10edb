/*
 * Lets the user pick or type a configuration name, keeps the list of names in an INI store, and
 * raises save, load or delete events that carry the chosen name. ShowLoadConfig and ShowSaveConfig
 * take the INI store and an optional key prefix, show only the buttons whose events have
 * subscribers, read the stored list into the combo box and then open the form modally. The names
 * are kept in a GlobalConfig section as a count key plus indexed string keys. Save and delete
 * rewrite that whole indexed list from the combo box items, so the combo box order is the stored
 * index order.
 */
using System;
using System.Windows.Forms;

namespace ClassLibraryBase
{
    public partial class FormLoadSaveConfig : FormBaseStyle
    {
        /// <summary>
        /// Member names are used through ToString as the INI section name and the default key
        /// prefixes, so renaming a member changes which keys existing files are read from.
        /// </summary>
        private enum IniTag
        {
            GlobalConfig,
            ConfigLabelCount,
            ConfigLabelString
        }

        /// <summary>
        /// Set by each Show method; while it is null, loading does nothing and saving changes only
        /// the combo box.
        /// </summary>
        private AsciiIniControl IniCtrl;

        /// <summary>
        /// Default key prefixes. A prefix passed to a Show method replaces them, so "Job" gives the
        /// keys JobCount, JobString0, JobString1 and so on. The fields are never reset, so a later
        /// call without a prefix keeps the earlier one.
        /// </summary>
        private string ItemNameStr = IniTag.ConfigLabelString.ToString();
        private string ItemCountStr = IniTag.ConfigLabelCount.ToString();

        protected override void OnWindowsColorToneChagned()
        {
            base.OnWindowsColorToneChagned();
            // sync up from windows color/tone setting
            NativeDllImport.SyncColor(this);
        }

        /// <summary>
        /// A button is visible only if its event has a handler when a Show method runs, so
        /// subscribe before showing the form.
        /// </summary>
        public event EventHandler<EventArgsSaveLoadConfig> OnSaveConfig;
        public event EventHandler<EventArgsSaveLoadConfig> OnLoadConfig;
        public event EventHandler<EventArgsSaveLoadConfig> OnDeleteConfig;

        public FormLoadSaveConfig()
        {
            InitializeComponent();
        }

        private void FormLoadSaveConfig_Shown(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The list style limits the choice to stored names, and the first name is preselected when
        /// there is one. The call blocks until the form closes.
        /// </summary>
        public void ShowLoadConfig(AsciiIniControl IniSourceCtrl, string ItemPrefix = null)
        {
            IniCtrl = IniSourceCtrl;
            if (!string.IsNullOrEmpty(ItemPrefix))
            {
                ItemCountStr = ItemPrefix + "Count";
                ItemNameStr = ItemPrefix + "String";
            }

            VistaButtonDel.Visible = OnDeleteConfig != null;
            VistaButtonLoad.Visible = OnLoadConfig != null;
            VistaButtonSave.Visible = OnSaveConfig != null;

            ExecLoadAllConfig();

            Text = "Load Configuration";
            ComboBoxConfigName.DropDownStyle = ComboBoxStyle.DropDownList;
            if(ComboBoxConfigName.Items.Count > 0)
            {
                ComboBoxConfigName.SelectedIndex = 0;
            }
            ShowDialog();
        }

        /// <summary>
        /// The editable style lets a new name be typed, and the text starts empty.
        /// </summary>
        public void ShowSaveConfig(AsciiIniControl IniSourceCtrl, string ItemPrefix = null)
        {
            IniCtrl = IniSourceCtrl;
            if (!string.IsNullOrEmpty(ItemPrefix))
            {
                ItemCountStr = ItemPrefix + "Count";
                ItemNameStr = ItemPrefix + "String";
            }

            VistaButtonDel.Visible = OnDeleteConfig != null;
            VistaButtonLoad.Visible = OnLoadConfig != null;
            VistaButtonSave.Visible = OnSaveConfig != null;

            ExecLoadAllConfig();

            Text = "Save Configuration";
            ComboBoxConfigName.DropDownStyle = ComboBoxStyle.DropDown;
            ComboBoxConfigName.Text = string.Empty;
            ShowDialog();
        }

        /// <summary>
        /// With a stored count of 3 this reads String0, String1 and String2. Empty or missing
        /// values are skipped, so gaps in the stored indexes close up in the combo box.
        /// </summary>
        private void ExecLoadAllConfig()
        {
            if (IniCtrl == null)
                return;

            ComboBoxConfigName.Items.Clear();
            string name = IniTag.GlobalConfig.ToString();
            // The default of 0 makes a section without a count key give an empty list.
            int cnt = IniCtrl.PopIniRecord(name, ItemCountStr, 0);
            for (int i = 0; i < cnt; i++)
            {
                string itemname = ItemNameStr + i.ToString();
                string itemvalue = IniCtrl.PopIniRecord(name, itemname, string.Empty);
                if (!string.IsNullOrEmpty(itemvalue))
                {
                    ComboBoxConfigName.Items.Add(itemvalue);
                }
            }
        }

        /// <summary>
        /// A new name goes in at index 0, so the newest name comes first. Saving C into [A,B]
        /// stores count 3 and String0=C, String1=A, String2=B. A name already in the list keeps its
        /// place.
        /// </summary>
        private void ExecSaveThisConfig(string ConfigID)
        {
            if(string.IsNullOrEmpty(ConfigID))
            {
                return;
            }

            if (ComboBoxConfigName.Items.IndexOf(ConfigID) < 0)
            {
                ComboBoxConfigName.Items.Insert(0, ConfigID);
            }

            if (IniCtrl != null)
            {
                string name = IniTag.GlobalConfig.ToString();
                IniCtrl.PushIniRecord(name, ItemCountStr, ComboBoxConfigName.Items.Count);
                for (int i = 0; i < ComboBoxConfigName.Items.Count; i++)
                {
                    string itemname = ItemNameStr + i.ToString();
                    IniCtrl.PushIniRecord(name, itemname, ComboBoxConfigName.Items[i].ToString());
                }
            }
        }

        private void ExecDeleteThisConfig(string ConfigID)
        {
            if (string.IsNullOrEmpty(ConfigID))
            {
                return;
            }

            string name = IniTag.GlobalConfig.ToString();
            // Runs before the removal so it also clears the highest index. That key would not be
            // rewritten after the list shrinks.
            for (int i = 0; i < ComboBoxConfigName.Items.Count; i++)
            {
                string itemname = ItemNameStr + i.ToString();
                IniCtrl.DeleteIniRecord(name, itemname);
            }

            // Deleting A from [C,A,B] clears String0 to String2, then writes count 2 with
            // String0=C and String1=B.
            int index = ComboBoxConfigName.Items.IndexOf(ConfigID);
            if (index >= 0)
            {
                ComboBoxConfigName.Items.RemoveAt(index);
            }

            if (IniCtrl != null)
            {
                IniCtrl.PushIniRecord(name, ItemCountStr, ComboBoxConfigName.Items.Count);
                for (int i = 0; i < ComboBoxConfigName.Items.Count; i++)
                {
                    string itemname = ItemNameStr + i.ToString();
                    IniCtrl.PushIniRecord(name, itemname, ComboBoxConfigName.Items[i].ToString());
                }
            }
        }

        /// <summary>
        /// Uses the trimmed text. The list is written to the INI store before the event is raised.
        /// Setting DialogResult closes the modal form, while declining the overwrite prompt leaves
        /// it open.
        /// </summary>
        private void VistaButtonSave_Click(object sender, EventArgs e)
        {
            string ConfigName = ComboBoxConfigName.Text.Trim();
            if (!string.IsNullOrEmpty(ConfigName))
            {
                if (ComboBoxConfigName.Items.IndexOf(ConfigName) >= 0)
                {
                    if (MessageBox.Show("Overwrite Existing Configuration: " + CtrlString.LF + CtrlString.LF + ConfigName, "Save Configuration", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
                    {
                        ExecSaveThisConfig(ConfigName);

                        if (OnSaveConfig != null)
                        {
                            OnSaveConfig(this, new EventArgsSaveLoadConfig(ConfigName));
                        }
                        DialogResult = DialogResult.OK;
                    }
                }
                else
                {
                    ExecSaveThisConfig(ConfigName);

                    if (OnSaveConfig != null)
                    {
                        OnSaveConfig(this, new EventArgsSaveLoadConfig(ConfigName));
                    }
                    DialogResult = DialogResult.OK;
                }
            }
            else
            {
                MessageBox.Show("Configuration Name is not set !!");
            }
        }

        /// <summary>
        /// Only a name that is in the list is deleted; any other name does nothing without a
        /// message. No DialogResult is set, so the form stays open for further deletions.
        /// </summary>
        private void VistaButtonDel_Click(object sender, EventArgs e)
        {
            string ConfigName = ComboBoxConfigName.Text.Trim();
            if (!string.IsNullOrEmpty(ConfigName))
            {
                if (ComboBoxConfigName.Items.IndexOf(ConfigName) >= 0)
                {
                    if (MessageBox.Show("Delete Configuration: " + CtrlString.LF + CtrlString.LF + ConfigName, "Delete Configuration", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
                    {
                        ExecDeleteThisConfig(ConfigName);

                        if (OnDeleteConfig != null)
                        {
                            OnDeleteConfig(this, new EventArgsSaveLoadConfig(ConfigName));
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show("Configuration Name is not set !!");
            }
        }

        /// <summary>
        /// The name is passed on without checking that it is in the stored list, and the form then
        /// closes.
        /// </summary>
        private void VistaButtonLoad_Click(object sender, EventArgs e)
        {
            string ConfigName = ComboBoxConfigName.Text.Trim();
            if (!string.IsNullOrEmpty(ConfigName))
            {
                if (OnLoadConfig != null)
                {
                    OnLoadConfig(this, new EventArgsSaveLoadConfig(ConfigName));
                }
                DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show("Configuration Name is not set !!");
            }
        }

        private void VistaButtonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }


    /// <summary>
    /// Passes the configuration name to the generic base as its payload.
    /// </summary>
    public class EventArgsSaveLoadConfig : GenericEventArgs<string>
    {
        public EventArgsSaveLoadConfig(string ConfigID)
        : base(ConfigID)
        {
        }
    }
}
