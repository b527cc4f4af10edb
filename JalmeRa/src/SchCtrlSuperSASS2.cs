/*
 * A WinForms user control that keeps one event schedule list per serial number for the selected
 * unit model. The left tree is rebuilt from the repository folder in Init, and each child node
 * carries the path of one file. Selecting a node saves the previously shown list if it is dirty,
 * clears the editor, and loads the chosen file into the grid. The editor turns filter numbers, a
 * start time and a duration into records, and Add is enabled only when a filter is picked and the
 * time range passes the grid's check. UnitModel and RepoDataFormat are read by Init to pick the
 * folder and file extension, so they need to be set before it runs.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using ClassLibraryBase;
using System.IO;
using System.Text;

namespace JalmeRa
{
  public class SchCtrlSuperSASS2 : SchCtrl0000, InterfaceSchedulerControl
  {
    /// <summary>
    /// Canister choices for SuperSASS2; the braces are stripped when the combo box is filled, so
    /// "{1,2}" shows as "1,2".
    /// </summary>
    private static readonly List<string> SUPER_SASS_CANISTER_LIST = new List<string>()
    { "{1}", "{2}", "{3}", "{4}", "{1,2}", "{3,4}", "{5,6}", "{7,8}", "{1,2,3}", 
      "{5,6,7}", "{1,2,3,4}", "{5,6,7,8}" };

    /// <summary>
    /// Canister choices for SASS2, each extending the previous one by one canister.
    /// </summary>
    private static readonly List<string> SASS_CANISTER_LIST = new List<string>()
    { "{1}", "{1,2}", "{1,2,3}", "{1,2,3,4}", "{1,2,3,4,5}" };

    /// <summary>
    /// The only IndiaSASS choice, shown as "1,2,3,4,5,6,7,8".
    /// </summary>
    private static readonly List<string> IndiaSASS_CANISTER_LIST = new List<string>()
    { "{1,2,3,4,5,6,7,8}" };

    #region === Declaration & Properties ===

    /// <summary>
    /// Payload stored in TreeNode.Tag: the node kind, the name shown (the serial number for
    /// schedule nodes) and the file it came from, which stays empty for the root.
    /// </summary>
    private class TreeNodeControl : System.EventArgs
    {
      /// <summary>
      /// The numeric values double as ImageList indices; Init casts them into ImageIndex, so root
      /// uses image 0 and schedules use image 1.
      /// </summary>
      public enum TreeNodeType
      {
        Root = 0,
        Schedules = 1
      };

      public string NodeName { get; private set; }
      public TreeNodeType NodeType { get; private set; }

      public string FileName { get; set; }

      public TreeNodeControl(TreeNodeType NodeType, string NodeName)
      {
        this.NodeName = NodeName;
        this.NodeType = NodeType;
        this.FileName = string.Empty;
      }
    }

    /// <summary>
    /// Created once, on the first Init; until then SelectNode does nothing and ExecSaveAs cannot
    /// scan for duplicates.
    /// </summary>
    private TreeNode RootNode = null;
    /// <summary>
    /// Node that was selected when AfterSelect last finished; it decides whether the shown list
    /// must be saved before switching, and is reset to null after a delete.
    /// </summary>
    private TreeNode PreviousNode = null;

    // SchDataFormat
    public SchDataFormat RepoDataFormat { get; set; }

    #endregion

    #region === Constructor ===

    /// <summary>
    /// CustomFormat is replaced by the shared schedule format after the designer sets it; ClearGUI
    /// then puts the start at tomorrow 00:00 with a one-day duration.
    /// </summary>
    public SchCtrlSuperSASS2()
    {
      
      InitializeComponent();
      DateTimePickerStartTime.CustomFormat = SchRec0000.SchDateTimeFormat;
      ClearGUI();
    }


    #endregion

    #region === Async Ctrl ===

    /// <summary>
    /// The tree is in OwnerDrawText mode, but DrawDefault lets the system draw every node as usual.
    /// </summary>
    private void TreeViewSchedules_DrawNode(object sender, DrawTreeNodeEventArgs e)
    {
      e.DrawDefault = true;
    }


    #endregion

    #region === InterfaceSchedulerControl ===

    public event EventHandler<SchStateEventArgs> OnButtonStateChange;

    /// <summary>
    /// Third flag needs the editor panel enabled and at least one grid row; the panel is enabled
    /// only while a schedule node is selected.
    /// </summary>
    private void ExecOnButtonStateChange()
    {
      if (OnButtonStateChange != null)
      {
        // Editor, Save, SaveAs
        OnButtonStateChange(this, new SchStateEventArgs(
          this.PanelEventEditor.Enabled, // true
          this.PanelEventEditor.Enabled, // true
          this.PanelEventEditor.Enabled && this.SchdGridViewCtrl.RecCount > 0));
      }

    }


    /// <summary>
    /// Same three flags as ExecOnButtonStateChange, for a host that polls instead of listening.
    /// </summary>
    public SchStateEventArgs CtrlEnableState
    {
      get
      {
        return new SchStateEventArgs(
          this.PanelEventEditor.Enabled, // true
          this.PanelEventEditor.Enabled, // true
          this.PanelEventEditor.Enabled && this.SchdGridViewCtrl.RecCount > 0);
      }
    }

    /// <summary>
    /// Any dirty list is saved first; passing an empty old name makes ExecSaveAs clear the grid, so
    /// the new file is written empty.
    /// </summary>
    public void AddNew()
    {
      this.CheckAndSaveToRepo();
      ExecSaveAs(string.Empty);
    }

    /// <summary>
    /// Focus moves to the combo box before writing. With no serial number (root selected or editor
    /// cleared) nothing is written. The path comes from model, serial and format.
    /// </summary>
    public void SaveToRepo()
    {
      ComboBoxFilterNumber.Focus();

      // Require a Serial Number
      if (!string.IsNullOrEmpty(SerialNumber))
      {
        // json file path
        String saveFN = SchCtrl0000.GetEventRepoFileName(
          this.UnitModel, this.SerialNumber, this.RepoDataFormat);

        // save to file
        SchdGridViewCtrl.SaveToFile(saveFN, RepoDataFormat, true);
      }
    }


    public void SaveAs()
    {
      CheckAndSaveToRepo();
      ExecSaveAs(this.SerialNumber);
    }

    /// <summary>
    /// The serial dialog is pre-filled with OldName. A name equal (case-sensitive) to an existing
    /// node aborts with nothing written. Otherwise the grid is written under the new name, the old
    /// file is kept, Init rebuilds the tree from disk, and SelectNode loads the new file.
    /// </summary>
    private void ExecSaveAs(string OldName)
    {
      ComboBoxFilterNumber.Focus();

      // save as new json file
      QuerySerialNumber tempFrm = new QuerySerialNumber();
      tempFrm.SerialNumber = OldName;
      if (tempFrm.ShowDialog() == DialogResult.OK)
      {
        // check if exists
        foreach (TreeNode tempNode in RootNode.Nodes)
        {
          // Only nodes carrying a TreeNodeControl are compared; the loop covers children of the
          // root, which are all schedule files.
          if (tempNode.Tag is TreeNodeControl
            && tempFrm.SerialNumber == (tempNode.Tag as TreeNodeControl).NodeName)
          {
            MessageBox.Show("Serial Number Exists!!", "Add New/Save As",
              MessageBoxButtons.OK, MessageBoxIcon.Error);
            return;
          }
        }

        // An empty OldName means Add New, so the grid is cleared before the file is written.
        if (string.IsNullOrEmpty(OldName))
        {
          // add new: clear UI
          ClearGUI();
        }

        // json file path
        String saveFN = SchCtrl0000.GetEventRepoFileName(
          this.UnitModel, tempFrm.SerialNumber, this.RepoDataFormat);

        // save to file
        SchdGridViewCtrl.SaveToFile(saveFN, RepoDataFormat, true);

        // refresh & select
        Init();
        SelectNode(tempFrm.SerialNumber);
      }

    }


    /// <summary>
    /// Old events are handled first: Yes keeps them (saveAll true), No writes only records after
    /// now, Cancel stops. The serial check comes after this prompt.
    /// </summary>
    public void SaveToUSB()
    {
      bool saveAll = true;

      // Step 1: warn about events that start before now
      if (SchdGridViewCtrl.ExpiredRecordExists())
      {
        StringBuilder msg = new StringBuilder();
        msg.AppendLine("There are some event(s) in the event manager");
        msg.AppendLine("with a start time earlier than current date time.");
        msg.AppendLine();
        msg.AppendLine("Are you sure you want to add these events to your USB Event Schedule File?");
        msg.AppendLine("[Yes] to Save All, [No] to Save only records after current date time");

        DialogResult answer = MessageBox.Show(msg.ToString(), "Warning: Old Events",
          MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);

        if (answer == DialogResult.Cancel) return;

        saveAll = (answer == DialogResult.Yes);
      }

      if (string.IsNullOrEmpty(SerialNumber))
      {
        return; // do nothing
      }

      // Step 2: show a list of Drive for selection

      UsbSelector tempFrm = null;

      // Any failure while picking a drive or writing is shown to the user instead of propagating,
      // and the dialog is always disposed.
      try
      {
        tempFrm = new UsbSelector();
        tempFrm.SerialNumber = this.SerialNumber;
        if (tempFrm.ShowDialog() == DialogResult.OK)
        {
          // selected drive
          DriveInfo selectDrive = tempFrm.SelectedDrive;

          // Output is the serial number with the SCH event extension at the drive root, e.g.
          // serial AB123 on drive E:\ gives E:\AB123 with that extension, always written in
          // IndexCode format whatever RepoDataFormat is.
          string saveSN = Path.ChangeExtension(this.SerialNumber, UtilityFunc.FileExtEventSCH);

          saveSN = Path.Combine(selectDrive.Name, saveSN);

          // save
          SchdGridViewCtrl.SaveToUSB(saveSN, SchDataFormat.IndexCode, saveAll);
        }
      }
      catch (Exception ex)
      {
        AccessoryLibrary.ShowException(ex);
      }
      finally
      {
        if (tempFrm != null) tempFrm.Dispose();
      }

    }

    /// <summary>
    /// Reselecting the current serial reloads its file; SelectNode forces AfterSelect when the node
    /// is already selected.
    /// </summary>
    public void LoadEvent()
    {
      if (SerialNumber != string.Empty)
      {
        SelectNode(SerialNumber);
      }
    }

    #endregion

    #region === Methods ===

    /// <summary>
    /// The combo's change handler is detached while the editor is cleared and the list refilled, so
    /// resetting and adding items does not run FilterNumber_SelectedIndexChanged. Removing a
    /// handler that is not attached does nothing, and it is reattached once at the end.
    /// </summary>
    public UnitModelType UnitModel
    {
      get
      {
        return this._UnitModel;
      }
      set
      {
        ComboBoxFilterNumber.SelectedIndexChanged -= new EventHandler(FilterNumber_SelectedIndexChanged);

        this._UnitModel = value;
        ClearGUI();
        this.GroupBoxSerialNumber.Text = value.ToModelName() + " Serial Number";

        ComboBoxFilterNumber.SelectedIndexChanged -= new EventHandler(FilterNumber_SelectedIndexChanged);
        ComboBoxFilterNumber.Items.Clear();
        // ToxicSampler picks channels with four check boxes; every other model uses the combo box.
        this.GroupBoxFilterId.Visible = value != UnitModelType.ToxicSampler;
        this.GroupBoxFilterIdToxic.Visible = value == UnitModelType.ToxicSampler;
        switch (value)
        {
          case UnitModelType.SASS2:
            for (int i = 0; i < SASS_CANISTER_LIST.Count; i++)
            {
              // Strips the braces, e.g. "{1,2,3}" becomes "1,2,3".
              string text = SASS_CANISTER_LIST[i].Replace("{", string.Empty).Replace("}", string.Empty);
              ComboBoxFilterNumber.Items.Add(text);
            }
            break;
          case UnitModelType.SuperSASS2:
            for (int i = 0; i < SUPER_SASS_CANISTER_LIST.Count; i++)
            {
              string text = SUPER_SASS_CANISTER_LIST[i].Replace("{", string.Empty).Replace("}", string.Empty);
              ComboBoxFilterNumber.Items.Add(text);
            }
            break;
          case UnitModelType.IndiaSASS:
            for (int i = 0; i < IndiaSASS_CANISTER_LIST.Count; i++)
            {
              string text = IndiaSASS_CANISTER_LIST[i].Replace("{", string.Empty).Replace("}", string.Empty);
              ComboBoxFilterNumber.Items.Add(text);
            }
            break;
          // Models not listed, including ToxicSampler, leave the combo box empty.
          default:
            break;
        }
        ComboBoxFilterNumber.SelectedIndexChanged += new EventHandler(FilterNumber_SelectedIndexChanged);
      }
    }

    /// <summary>
    /// The root is created once, but its children are rebuilt on every call from files whose
    /// extension matches RepoDataFormat. An unknown format lists nothing, and a missing folder
    /// leaves only the root. Selecting the root at the end disables the editor through AfterSelect
    /// when the selection changes.
    /// </summary>
    public void Init()
    {

      TreeViewSchedules.SuspendLayout();
      // init root node

      if (RootNode == null)
      {
        RootNode = TreeViewSchedules.Nodes.Add("Event Lists");
        RootNode.ImageIndex = (int)TreeNodeControl.TreeNodeType.Root;
        RootNode.SelectedImageIndex = (int)TreeNodeControl.TreeNodeType.Root;

        TreeNodeControl root = new TreeNodeControl(TreeNodeControl.TreeNodeType.Root, "Event Lists");
        RootNode.Tag = root;
      }

      // refresh...
      RootNode.Nodes.Clear();

      // file path
      String runPath = SchCtrl0000.GetEventRepoFolderName(this.UnitModel);

      // list of files
      if (Directory.Exists(runPath))
      {
        string[] fileList;

        switch (RepoDataFormat)
        {
          case SchDataFormat.RawData:
            fileList = Directory.GetFiles(runPath,
              "*" + UtilityFunc.FileExtEventREPO, SearchOption.TopDirectoryOnly);
            break;

          case SchDataFormat.IndexCode:
            fileList = Directory.GetFiles(runPath,
              "*" + UtilityFunc.FileExtEventSCH, SearchOption.TopDirectoryOnly);
            break;

          default:
            fileList = new string[0];
            break;
        }

        foreach (String fn in fileList)
        {
          // The node name is the file name without its extension, which is the serial number used
          // by SelectNode and the duplicate check.
          String title = Path.GetFileNameWithoutExtension(fn);

          TreeNode mNode = RootNode.Nodes.Add(title);

          TreeNodeControl nc = new TreeNodeControl(TreeNodeControl.TreeNodeType.Schedules, title);
          nc.FileName = fn; // file name
          mNode.Tag = nc;

          mNode.ImageIndex = (int)TreeNodeControl.TreeNodeType.Schedules;
          mNode.SelectedImageIndex = (int)TreeNodeControl.TreeNodeType.Schedules;
        }

        // sort labels
        TreeViewSchedules.Sort();
        RootNode.Expand();
      }

      TreeViewSchedules.SelectedNode = RootNode;
      TreeViewSchedules.ResumeLayout();
      IsFilterPicked = (this.ComboBoxFilterNumber.SelectedIndex >= 0);
      IsFilterPicked = (this.CheckBoxChnl1.Checked || this.CheckBoxChnl2.Checked || this.CheckBoxChnl3.Checked || this.CheckBoxChnl4.Checked);
      // Runs the time handler directly so the time label and IsDateTimeValid reflect the current
      // controls.
      EventScheduledTime_ValueChanged(this.DateTimePickerStartTime, new EventArgs());
    }

    /// <summary>
    /// Writes to the repository only when the grid reports unsaved changes.
    /// </summary>
    public void CheckAndSaveToRepo()
    {
      // save event file...
      
      if (SchdGridViewCtrl.Dirty)
      {
        SaveToRepo();
      }
    }

    /// <summary>
    /// Linear search by node name; every child tag is a TreeNodeControl because Init creates them
    /// all that way.
    /// </summary>
    private void SelectNode(string NodeName)
    {
      if (RootNode != null)
      {
        TreeNode oldNode = TreeViewSchedules.SelectedNode;

        foreach (TreeNode tempNode in RootNode.Nodes)
        {
          if ((tempNode.Tag as TreeNodeControl).NodeName == NodeName)
          {
            TreeViewSchedules.SelectedNode = tempNode;
            break;
          }
        }

        // simulate select... if selectnode not triggered
        if (TreeViewSchedules.SelectedNode != null
          && TreeViewSchedules.SelectedNode.Equals(oldNode))
        {
          TreeViewSchedules_AfterSelect(TreeViewSchedules,
            new TreeViewEventArgs(TreeViewSchedules.SelectedNode));
        }
      }
    }

    #endregion

    #region === GUI ===

    /// <summary>
    /// Upper-cased on both read and write; the setter calls ToUpper on its value, so null throws.
    /// </summary>
    private string SerialNumber
    {
      get
      {
        return this.MaskedTextBoxSerialNumber.Text.ToUpper();
      }
      set
      {
        this.MaskedTextBoxSerialNumber.Text = value.ToUpper();
      }
    }

    /// <summary>
    /// Resets the editor to its defaults: empty serial, no filter, tomorrow 00:00, one day.
    /// Changing the picker or duration values runs EventScheduledTime_ValueChanged, which
    /// recomputes the time label and date validity.
    /// </summary>
    private void ClearGUI()
    {
      try
      {
        this.SchdGridViewCtrl.Clear();
        this.MaskedTextBoxSerialNumber.Text = string.Empty;
        this.ComboBoxFilterNumber.SelectedIndex = -1;
        this.CheckBoxChnl1.Checked = false;
        this.CheckBoxChnl2.Checked = false;
        this.CheckBoxChnl3.Checked = false;
        this.CheckBoxChnl4.Checked = false;
        this.DateTimePickerStartTime.Value = DateTime.Today.AddDays(1);
        this.NumericUpDownDurationDay.Value = 1;
        this.NumericUpDownDurationHour.Value = 0;
        this.NumericUpDownDurationMinute.Value = 0;

        this.ButtonAdd.Enabled = IsButtonAddEnabled;
        this.ButtonClear.Enabled = SchdGridViewCtrl.RecCount > 0;

      }
      catch
      {
      }
    }

    /// <summary>
    /// For a schedule node, the file is loaded into the grid and its name shown as the serial. The
    /// editor is then primed for the next event: start = last start + (1 + duration days) days,
    /// e.g. last start day D 08:00 with 2d 6h gives D+3 08:00 and duration fields 2/6/0. The root
    /// node just clears the editor.
    /// </summary>
    private void LoadFromFile(TreeNodeControl NodeCtrl)
    {
      if (NodeCtrl.NodeType == TreeNodeControl.TreeNodeType.Schedules)
      {
        try
        {
          SchdGridViewCtrl.LoadFromFile(NodeCtrl.FileName);
          this.MaskedTextBoxSerialNumber.Text = NodeCtrl.NodeName;

          SchRec0010SuperSASS2 lastRec = SchdGridViewCtrl.GetLastRecord();
          if (lastRec != null)
          {
            this.DateTimePickerStartTime.Value =
              lastRec.StartTime.AddDays(1 + lastRec.Duration.Days);
            this.NumericUpDownDurationDay.Value =
              (Decimal)lastRec.Duration.Days;
            this.NumericUpDownDurationHour.Value =
              (Decimal)lastRec.Duration.Hours;
            this.NumericUpDownDurationMinute.Value =
              (Decimal)lastRec.Duration.Minutes;
          }
        }
        catch (Exception ex)
        {
          AccessoryLibrary.ShowException(ex);
        }
        finally
        {
          // Button states are refreshed whether or not the load succeeded.
          this.ButtonAdd.Enabled = IsButtonAddEnabled;
          this.ButtonClear.Enabled = SchdGridViewCtrl.RecCount > 0;
        }
      }
      else
      {
        ClearGUI();
      }

    }

    /// <summary>
    /// For ToxicSampler, the checked channels are joined with a trailing comma each, e.g. channels
    /// 1 and 3 give "1,3,", and none gives an empty string. Other models return the combo text,
    /// e.g. "5,6,7".
    /// </summary>
    private String GetFilterNumbers()
    {
      String filterNumber;

      switch (this.UnitModel)
      {
        case UnitModelType.ToxicSampler:
          filterNumber = string.Empty;
          if (this.CheckBoxChnl1.Checked) filterNumber += "1,";
          if (this.CheckBoxChnl2.Checked) filterNumber += "2,";
          if (this.CheckBoxChnl3.Checked) filterNumber += "3,";
          if (this.CheckBoxChnl4.Checked) filterNumber += "4,";
          break;

        default:
          filterNumber = ComboBoxFilterNumber.Text.Trim();
          break;
      }
      return filterNumber;
    }

    /// <summary>
    /// The filter text, start and duration can yield several records; each is added in turn and the
    /// loop stops at the first refusal, leaving earlier ones in the grid.
    /// </summary>
    private void ButtonAdd_Click(object sender, EventArgs e)
    {
      // Step 1: add a new rec with current settings & bypass sorting
      {
        String FilterIdList = GetFilterNumbers();

        DateTime startTime = DateTimePickerStartTime.Value;
        TimeSpan rulduration = new TimeSpan(
          (int)NumericUpDownDurationDay.Value,
          (int)NumericUpDownDurationHour.Value,
          (int)NumericUpDownDurationMinute.Value,
          0);

        // create record
        List<SchRec0010SuperSASS2> newRecs = SchRec0010SuperSASS2.CreateRecList(
          FilterIdList, startTime, rulduration);

        bool dumb = false;
        bool bRes = true;
        // add new records
        for (int i = 0; i < newRecs.Count; i++)
        {
          bRes = SchdGridViewCtrl.Add(newRecs[i], true, ref dumb);
          
          if (bRes == false) break;
        }

        // resort
        if (bRes)
        {
          SchdGridViewCtrl.Sort(); // show errors
          DateTimePickerStartTime.Value =
            startTime.AddDays(1 + rulduration.Days);
        }
      }

      SchdGridViewCtrl.Focus();
    }

    /// <summary>
    /// Keeps Add and Clear in step with the grid and tells the host, since Save As depends on the
    /// row count.
    /// </summary>
    private void SchdGridViewCtrl_OnRowAdded(object sender, EventArgs e)
    {
      this.ButtonAdd.Enabled = IsButtonAddEnabled;
      this.ButtonClear.Enabled = SchdGridViewCtrl.RecCount > 0;
      ExecOnButtonStateChange();
    }

    /// <summary>
    /// Everything is removed only after the user confirms.
    /// </summary>
    private void ButtonClear_Click(object sender, EventArgs e)
    {
      DialogResult confirm = MessageBox.Show("Are you sure you want to clear all events!?", "Clear Event List",
       MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

      if (confirm == DialogResult.Yes)
      {
        this.SchdGridViewCtrl.DeleteAll();
      }
    }
    /// <summary>
    /// Mirror of the row-added handler, so Clear and Save As switch off when the grid becomes
    /// empty.
    /// </summary>
    private void SchdGridViewCtrl_OnRowDeleted(object sender, EventArgs e)
    {
      this.ButtonAdd.Enabled = IsButtonAddEnabled;
      this.ButtonClear.Enabled = SchdGridViewCtrl.RecCount > 0;
      ExecOnButtonStateChange();
    }

    #endregion

    #region === Event ===



    /// <summary>
    /// The previous list must be saved before ClearGUI blanks the serial text box, because
    /// SaveToRepo builds its file name from that text. The root node is never saved. A schedule
    /// node gets the delete menu and an enabled editor, and the root disables both.
    /// </summary>
    private void TreeViewSchedules_AfterSelect(object sender, TreeViewEventArgs e)
    {
      if (PreviousNode != null
        && !PreviousNode.Equals(RootNode))
      {
        // save previous
        CheckAndSaveToRepo();
      }

      // clear...
      ClearGUI();

      if (TreeViewSchedules.SelectedNode != null)
      {
        // new selections
        if (TreeViewSchedules.SelectedNode.Equals(RootNode))
        {
          TreeViewSchedules.ContextMenuStrip = null;
          PanelEventEditor.Enabled = false;
        }
        else if (TreeViewSchedules.SelectedNode.Tag is TreeNodeControl)
        {
          TreeViewSchedules.ContextMenuStrip = ContextMenuStripTree;
          LoadFromFile(TreeViewSchedules.SelectedNode.Tag as TreeNodeControl);
          PanelEventEditor.Enabled = true;
        }
      }
      else
      {
        TreeViewSchedules.ContextMenuStrip = null;
        PanelEventEditor.Enabled = false;
      }

      ExecOnButtonStateChange();
      // Recorded last, so the next selection knows which list was on screen.
      PreviousNode = TreeViewSchedules.SelectedNode;
    }

    /// <summary>
    /// AfterSelect is unhooked while the file and node are removed, so selection moves caused by
    /// the removal run no save logic. PreviousNode is cleared so the manual AfterSelect call
    /// afterwards does not write the deleted list back. A root node passes the confirmation but
    /// nothing is deleted.
    /// </summary>
    private void ToolStripMenuItemDelete_Click(object sender, EventArgs e)
    {
      if (TreeViewSchedules.SelectedNode != null
        && TreeViewSchedules.SelectedNode.Tag is TreeNodeControl)
      {
        DialogResult confirm = MessageBox.Show("Are you sure you want to delete this group!?", "Delete Event List",
          MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
        if (confirm == DialogResult.Yes)
        {
          // delete
          // detach event
          TreeViewSchedules.AfterSelect -= new TreeViewEventHandler(TreeViewSchedules_AfterSelect);

          TreeNodeControl nc = TreeViewSchedules.SelectedNode.Tag as TreeNodeControl;
          if (nc.NodeType == TreeNodeControl.TreeNodeType.Schedules)
          {
            if (File.Exists(nc.FileName)) File.Delete(nc.FileName);
            TreeViewSchedules.SelectedNode.Parent.Nodes.Remove(TreeViewSchedules.SelectedNode);
          }

          PreviousNode = null;

          // attach event
          TreeViewSchedules.AfterSelect += new TreeViewEventHandler(TreeViewSchedules_AfterSelect);
          TreeViewSchedules_AfterSelect(TreeViewSchedules,
            new TreeViewEventArgs(TreeViewSchedules.SelectedNode));
        }
      }
    }

    /// <summary>
    /// Splits the client width into four equal columns, e.g. a client width of 316 gives each check
    /// box 79.
    /// </summary>
    private void GroupBoxFilterIdToxic_SizeChanged(object sender, EventArgs e)
    {
      int iWidth = GroupBoxFilterIdToxic.ClientRectangle.Width / 4;
      this.CheckBoxChnl1.Width = iWidth;
      this.CheckBoxChnl2.Width = iWidth;
      this.CheckBoxChnl3.Width = iWidth;
      this.CheckBoxChnl4.Width = iWidth;
    }


    #endregion

    #region === Button State ===

    /// <summary>
    /// Any combo selection counts as a picked filter; index -1 (after ClearGUI) disables Add.
    /// </summary>
    private void FilterNumber_SelectedIndexChanged(object sender, EventArgs e)
    {
      this.IsFilterPicked = (this.ComboBoxFilterNumber.SelectedIndex >= 0);
      this.ButtonAdd.Enabled = IsButtonAddEnabled;
    }

    /// <summary>
    /// At least one channel must be checked for a ToxicSampler event.
    /// </summary>
    private void PickedChnl_CheckedChanged(object sender, EventArgs e)
    {
      this.IsFilterPicked = (this.CheckBoxChnl1.Checked || this.CheckBoxChnl2.Checked || this.CheckBoxChnl3.Checked || this.CheckBoxChnl4.Checked);
      this.ButtonAdd.Enabled = IsButtonAddEnabled;
    }

    /// <summary>
    /// End = start + duration, e.g. start D 22:00 with 0d 3h gives D+1 01:00. Both are shown on two
    /// lines, and the range is valid only when the grid's check returns 0.
    /// </summary>
    private void EventScheduledTime_ValueChanged(object sender, EventArgs e)
    {
      DateTime startTime = DateTimePickerStartTime.Value;
      TimeSpan rulduration = new TimeSpan(
          (int)NumericUpDownDurationDay.Value,
          (int)NumericUpDownDurationHour.Value,
          (int)NumericUpDownDurationMinute.Value,
          0);

      DateTime finishedTime = startTime.Add(rulduration);

      this.LabelTimeInfo.Text = startTime.ToString("yyyy-MM-dd HH:mm") + CtrlString.LF+ finishedTime.ToString("yyyy-MM-dd HH:mm");
      this.IsDateTimeValid = (this.SchdGridViewCtrl.IsValidDateTime(startTime, finishedTime, true) == 0);
      this.ButtonAdd.Enabled = IsButtonAddEnabled;
    }

    private bool IsFilterPicked { get; set; }

    private bool IsDateTimeValid { get; set; }

    /// <summary>
    /// Add needs both a picked filter and a valid time range; every handler that changes either
    /// flag reassigns ButtonAdd.Enabled.
    /// </summary>
    private Boolean IsButtonAddEnabled
    {
      get
      {
        return (IsFilterPicked && IsDateTimeValid);
      }
    }

    #endregion

    #region === Designer ===

    /// <summary>
    /// Disposes the designer's component container, which owns the image list and the context menu.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout and wires every handler. This includes the combo's SelectedIndexChanged,
    /// which the UnitModel setter detaches and reattaches, and AfterSelect, which the delete
    /// handler toggles.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SchCtrlSuperSASS2));
      this.GroupBoxSchedules = new System.Windows.Forms.GroupBox();
      this.PanelEditor1 = new System.Windows.Forms.Panel();
      this.ButtonAdd = new System.Windows.Forms.Button();
      this.ButtonClear = new System.Windows.Forms.Button();
      this.LabelTimeInfo = new System.Windows.Forms.Label();
      this.GroupBoxDuration = new System.Windows.Forms.GroupBox();
      this.PanelDuration = new System.Windows.Forms.Panel();
      this.LabelDurationMinute = new System.Windows.Forms.Label();
      this.NumericUpDownDurationMinute = new System.Windows.Forms.NumericUpDown();
      this.LabelDurationHour = new System.Windows.Forms.Label();
      this.NumericUpDownDurationHour = new System.Windows.Forms.NumericUpDown();
      this.LabelDurationDay = new System.Windows.Forms.Label();
      this.NumericUpDownDurationDay = new System.Windows.Forms.NumericUpDown();
      this.GroupBoxStartTime = new System.Windows.Forms.GroupBox();
      this.DateTimePickerStartTime = new System.Windows.Forms.DateTimePicker();
      this.GroupBoxFilterIdToxic = new System.Windows.Forms.GroupBox();
      this.CheckBoxChnl4 = new System.Windows.Forms.CheckBox();
      this.CheckBoxChnl3 = new System.Windows.Forms.CheckBox();
      this.CheckBoxChnl2 = new System.Windows.Forms.CheckBox();
      this.CheckBoxChnl1 = new System.Windows.Forms.CheckBox();
      this.GroupBoxFilterId = new System.Windows.Forms.GroupBox();
      this.ComboBoxFilterNumber = new System.Windows.Forms.ComboBox();
      this.IconList = new System.Windows.Forms.ImageList(this.components);
      this.PanelTree = new System.Windows.Forms.Panel();
      this.TreeViewSchedules = new System.Windows.Forms.TreeView();
      this.GroupBoxSerialNumber = new System.Windows.Forms.GroupBox();
      this.PanelSN = new System.Windows.Forms.Panel();
      this.MaskedTextBoxSerialNumber = new JalmeRa.SerialNumberTextBox();
      this.PanelEventEditor = new System.Windows.Forms.Panel();
      this.SchdGridViewCtrl = new JalmeRa.SchGridViewCtrlSuperSASS2();
      this.ContextMenuStripTree = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.ToolStripMenuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
      this.GroupBoxSchedules.SuspendLayout();
      this.PanelEditor1.SuspendLayout();
      this.GroupBoxDuration.SuspendLayout();
      this.PanelDuration.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownDurationMinute)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownDurationHour)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownDurationDay)).BeginInit();
      this.GroupBoxStartTime.SuspendLayout();
      this.GroupBoxFilterIdToxic.SuspendLayout();
      this.GroupBoxFilterId.SuspendLayout();
      this.PanelTree.SuspendLayout();
      this.GroupBoxSerialNumber.SuspendLayout();
      this.PanelSN.SuspendLayout();
      this.PanelEventEditor.SuspendLayout();
      this.ContextMenuStripTree.SuspendLayout();
      this.SuspendLayout();
      // 
      // GroupBoxSchedules
      // 
      this.GroupBoxSchedules.Controls.Add(this.PanelEditor1);
      this.GroupBoxSchedules.Dock = System.Windows.Forms.DockStyle.Top;
      this.GroupBoxSchedules.Location = new System.Drawing.Point(0, 68);
      this.GroupBoxSchedules.Name = "GroupBoxSchedules";
      this.GroupBoxSchedules.Padding = new System.Windows.Forms.Padding(3, 6, 3, 3);
      this.GroupBoxSchedules.Size = new System.Drawing.Size(1252, 73);
      this.GroupBoxSchedules.TabIndex = 2;
      this.GroupBoxSchedules.TabStop = false;
      this.GroupBoxSchedules.Text = "New Event";
      // 
      // PanelEditor1
      // 
      this.PanelEditor1.Controls.Add(this.ButtonAdd);
      this.PanelEditor1.Controls.Add(this.ButtonClear);
      this.PanelEditor1.Controls.Add(this.LabelTimeInfo);
      this.PanelEditor1.Controls.Add(this.GroupBoxDuration);
      this.PanelEditor1.Controls.Add(this.GroupBoxStartTime);
      this.PanelEditor1.Controls.Add(this.GroupBoxFilterIdToxic);
      this.PanelEditor1.Controls.Add(this.GroupBoxFilterId);
      this.PanelEditor1.Dock = System.Windows.Forms.DockStyle.Top;
      this.PanelEditor1.Location = new System.Drawing.Point(3, 21);
      this.PanelEditor1.Name = "PanelEditor1";
      this.PanelEditor1.Padding = new System.Windows.Forms.Padding(0, 0, 7, 0);
      this.PanelEditor1.Size = new System.Drawing.Size(1246, 46);
      this.PanelEditor1.TabIndex = 2;
      // 
      // ButtonAdd
      // 
      this.ButtonAdd.Dock = System.Windows.Forms.DockStyle.Right;
      this.ButtonAdd.Image = global::JalmeRa.Properties.Resources.add;
      this.ButtonAdd.Location = new System.Drawing.Point(979, 0);
      this.ButtonAdd.Name = "ButtonAdd";
      this.ButtonAdd.Size = new System.Drawing.Size(130, 46);
      this.ButtonAdd.TabIndex = 1;
      this.ButtonAdd.Text = "Add Event";
      this.ButtonAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.ButtonAdd.UseVisualStyleBackColor = true;
      this.ButtonAdd.Click += new System.EventHandler(this.ButtonAdd_Click);
      // 
      // ButtonClear
      // 
      this.ButtonClear.Dock = System.Windows.Forms.DockStyle.Right;
      this.ButtonClear.Image = global::JalmeRa.Properties.Resources.bin_recycle;
      this.ButtonClear.Location = new System.Drawing.Point(1109, 0);
      this.ButtonClear.Name = "ButtonClear";
      this.ButtonClear.Size = new System.Drawing.Size(130, 46);
      this.ButtonClear.TabIndex = 2;
      this.ButtonClear.Text = "Clear All";
      this.ButtonClear.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.ButtonClear.UseVisualStyleBackColor = true;
      this.ButtonClear.Click += new System.EventHandler(this.ButtonClear_Click);
      // 
      // LabelTimeInfo
      // 
      this.LabelTimeInfo.Dock = System.Windows.Forms.DockStyle.Left;
      this.LabelTimeInfo.ForeColor = System.Drawing.SystemColors.ControlDark;
      this.LabelTimeInfo.Location = new System.Drawing.Point(867, 0);
      this.LabelTimeInfo.Name = "LabelTimeInfo";
      this.LabelTimeInfo.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
      this.LabelTimeInfo.Size = new System.Drawing.Size(121, 46);
      this.LabelTimeInfo.TabIndex = 6;
      this.LabelTimeInfo.Text = "8888-88-88 88:88\r\n8888-88-88 88:88";
      this.LabelTimeInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // GroupBoxDuration
      // 
      this.GroupBoxDuration.Controls.Add(this.PanelDuration);
      this.GroupBoxDuration.Dock = System.Windows.Forms.DockStyle.Left;
      this.GroupBoxDuration.Location = new System.Drawing.Point(628, 0);
      this.GroupBoxDuration.Name = "GroupBoxDuration";
      this.GroupBoxDuration.Size = new System.Drawing.Size(239, 46);
      this.GroupBoxDuration.TabIndex = 0;
      this.GroupBoxDuration.TabStop = false;
      this.GroupBoxDuration.Text = "Duration";
      // 
      // PanelDuration
      // 
      this.PanelDuration.Controls.Add(this.LabelDurationMinute);
      this.PanelDuration.Controls.Add(this.NumericUpDownDurationMinute);
      this.PanelDuration.Controls.Add(this.LabelDurationHour);
      this.PanelDuration.Controls.Add(this.NumericUpDownDurationHour);
      this.PanelDuration.Controls.Add(this.LabelDurationDay);
      this.PanelDuration.Controls.Add(this.NumericUpDownDurationDay);
      this.PanelDuration.Dock = System.Windows.Forms.DockStyle.Top;
      this.PanelDuration.Location = new System.Drawing.Point(3, 18);
      this.PanelDuration.Name = "PanelDuration";
      this.PanelDuration.Size = new System.Drawing.Size(233, 23);
      this.PanelDuration.TabIndex = 0;
      // 
      // LabelDurationMinute
      // 
      this.LabelDurationMinute.Dock = System.Windows.Forms.DockStyle.Left;
      this.LabelDurationMinute.Location = new System.Drawing.Point(202, 0);
      this.LabelDurationMinute.Name = "LabelDurationMinute";
      this.LabelDurationMinute.Size = new System.Drawing.Size(23, 23);
      this.LabelDurationMinute.TabIndex = 5;
      this.LabelDurationMinute.Text = "m";
      this.LabelDurationMinute.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // NumericUpDownDurationMinute
      // 
      this.NumericUpDownDurationMinute.Dock = System.Windows.Forms.DockStyle.Left;
      this.NumericUpDownDurationMinute.Location = new System.Drawing.Point(150, 0);
      this.NumericUpDownDurationMinute.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
      this.NumericUpDownDurationMinute.Name = "NumericUpDownDurationMinute";
      this.NumericUpDownDurationMinute.Size = new System.Drawing.Size(52, 22);
      this.NumericUpDownDurationMinute.TabIndex = 4;
      this.NumericUpDownDurationMinute.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.NumericUpDownDurationMinute.ValueChanged += new System.EventHandler(this.EventScheduledTime_ValueChanged);
      // 
      // LabelDurationHour
      // 
      this.LabelDurationHour.Dock = System.Windows.Forms.DockStyle.Left;
      this.LabelDurationHour.Location = new System.Drawing.Point(127, 0);
      this.LabelDurationHour.Name = "LabelDurationHour";
      this.LabelDurationHour.Size = new System.Drawing.Size(23, 23);
      this.LabelDurationHour.TabIndex = 3;
      this.LabelDurationHour.Text = "h";
      this.LabelDurationHour.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // NumericUpDownDurationHour
      // 
      this.NumericUpDownDurationHour.Dock = System.Windows.Forms.DockStyle.Left;
      this.NumericUpDownDurationHour.Location = new System.Drawing.Point(75, 0);
      this.NumericUpDownDurationHour.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
      this.NumericUpDownDurationHour.Name = "NumericUpDownDurationHour";
      this.NumericUpDownDurationHour.Size = new System.Drawing.Size(52, 22);
      this.NumericUpDownDurationHour.TabIndex = 2;
      this.NumericUpDownDurationHour.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.NumericUpDownDurationHour.ValueChanged += new System.EventHandler(this.EventScheduledTime_ValueChanged);
      // 
      // LabelDurationDay
      // 
      this.LabelDurationDay.Dock = System.Windows.Forms.DockStyle.Left;
      this.LabelDurationDay.Location = new System.Drawing.Point(52, 0);
      this.LabelDurationDay.Name = "LabelDurationDay";
      this.LabelDurationDay.Size = new System.Drawing.Size(23, 23);
      this.LabelDurationDay.TabIndex = 1;
      this.LabelDurationDay.Text = "d";
      this.LabelDurationDay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // NumericUpDownDurationDay
      // 
      this.NumericUpDownDurationDay.Dock = System.Windows.Forms.DockStyle.Left;
      this.NumericUpDownDurationDay.Location = new System.Drawing.Point(0, 0);
      this.NumericUpDownDurationDay.Name = "NumericUpDownDurationDay";
      this.NumericUpDownDurationDay.Size = new System.Drawing.Size(52, 22);
      this.NumericUpDownDurationDay.TabIndex = 0;
      this.NumericUpDownDurationDay.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.NumericUpDownDurationDay.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.NumericUpDownDurationDay.ValueChanged += new System.EventHandler(this.EventScheduledTime_ValueChanged);
      // 
      // GroupBoxStartTime
      // 
      this.GroupBoxStartTime.Controls.Add(this.DateTimePickerStartTime);
      this.GroupBoxStartTime.Dock = System.Windows.Forms.DockStyle.Left;
      this.GroupBoxStartTime.Location = new System.Drawing.Point(473, 0);
      this.GroupBoxStartTime.Name = "GroupBoxStartTime";
      this.GroupBoxStartTime.Size = new System.Drawing.Size(155, 46);
      this.GroupBoxStartTime.TabIndex = 3;
      this.GroupBoxStartTime.TabStop = false;
      this.GroupBoxStartTime.Text = "Start Time";
      // 
      // DateTimePickerStartTime
      // 
      this.DateTimePickerStartTime.CustomFormat = "yyyy-MM-dd HH:mm";
      this.DateTimePickerStartTime.Dock = System.Windows.Forms.DockStyle.Top;
      this.DateTimePickerStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      this.DateTimePickerStartTime.Location = new System.Drawing.Point(3, 18);
      this.DateTimePickerStartTime.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
      this.DateTimePickerStartTime.Name = "DateTimePickerStartTime";
      this.DateTimePickerStartTime.Size = new System.Drawing.Size(149, 22);
      this.DateTimePickerStartTime.TabIndex = 0;
      this.DateTimePickerStartTime.Value = new System.DateTime(2017, 1, 4, 0, 0, 0, 0);
      this.DateTimePickerStartTime.ValueChanged += new System.EventHandler(this.EventScheduledTime_ValueChanged);
      // 
      // GroupBoxFilterIdToxic
      // 
      this.GroupBoxFilterIdToxic.Controls.Add(this.CheckBoxChnl4);
      this.GroupBoxFilterIdToxic.Controls.Add(this.CheckBoxChnl3);
      this.GroupBoxFilterIdToxic.Controls.Add(this.CheckBoxChnl2);
      this.GroupBoxFilterIdToxic.Controls.Add(this.CheckBoxChnl1);
      this.GroupBoxFilterIdToxic.Dock = System.Windows.Forms.DockStyle.Left;
      this.GroupBoxFilterIdToxic.Location = new System.Drawing.Point(155, 0);
      this.GroupBoxFilterIdToxic.Name = "GroupBoxFilterIdToxic";
      this.GroupBoxFilterIdToxic.Size = new System.Drawing.Size(318, 46);
      this.GroupBoxFilterIdToxic.TabIndex = 4;
      this.GroupBoxFilterIdToxic.TabStop = false;
      this.GroupBoxFilterIdToxic.Text = "Filter Number";
      this.GroupBoxFilterIdToxic.Visible = false;
      this.GroupBoxFilterIdToxic.SizeChanged += new System.EventHandler(this.GroupBoxFilterIdToxic_SizeChanged);
      // 
      // CheckBoxChnl4
      // 
      this.CheckBoxChnl4.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.CheckBoxChnl4.Dock = System.Windows.Forms.DockStyle.Left;
      this.CheckBoxChnl4.Location = new System.Drawing.Point(231, 18);
      this.CheckBoxChnl4.Name = "CheckBoxChnl4";
      this.CheckBoxChnl4.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
      this.CheckBoxChnl4.Size = new System.Drawing.Size(76, 25);
      this.CheckBoxChnl4.TabIndex = 3;
      this.CheckBoxChnl4.Text = "Filter 4:";
      this.CheckBoxChnl4.UseVisualStyleBackColor = true;
      this.CheckBoxChnl4.CheckedChanged += new System.EventHandler(this.PickedChnl_CheckedChanged);
      // 
      // CheckBoxChnl3
      // 
      this.CheckBoxChnl3.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.CheckBoxChnl3.Dock = System.Windows.Forms.DockStyle.Left;
      this.CheckBoxChnl3.Location = new System.Drawing.Point(155, 18);
      this.CheckBoxChnl3.Name = "CheckBoxChnl3";
      this.CheckBoxChnl3.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
      this.CheckBoxChnl3.Size = new System.Drawing.Size(76, 25);
      this.CheckBoxChnl3.TabIndex = 2;
      this.CheckBoxChnl3.Text = "Filter 3:";
      this.CheckBoxChnl3.UseVisualStyleBackColor = true;
      this.CheckBoxChnl3.CheckedChanged += new System.EventHandler(this.PickedChnl_CheckedChanged);
      // 
      // CheckBoxChnl2
      // 
      this.CheckBoxChnl2.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.CheckBoxChnl2.Dock = System.Windows.Forms.DockStyle.Left;
      this.CheckBoxChnl2.Location = new System.Drawing.Point(79, 18);
      this.CheckBoxChnl2.Name = "CheckBoxChnl2";
      this.CheckBoxChnl2.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
      this.CheckBoxChnl2.Size = new System.Drawing.Size(76, 25);
      this.CheckBoxChnl2.TabIndex = 1;
      this.CheckBoxChnl2.Text = "Filter 2:";
      this.CheckBoxChnl2.UseVisualStyleBackColor = true;
      this.CheckBoxChnl2.CheckedChanged += new System.EventHandler(this.PickedChnl_CheckedChanged);
      // 
      // CheckBoxChnl1
      // 
      this.CheckBoxChnl1.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.CheckBoxChnl1.Dock = System.Windows.Forms.DockStyle.Left;
      this.CheckBoxChnl1.Location = new System.Drawing.Point(3, 18);
      this.CheckBoxChnl1.Name = "CheckBoxChnl1";
      this.CheckBoxChnl1.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
      this.CheckBoxChnl1.Size = new System.Drawing.Size(76, 25);
      this.CheckBoxChnl1.TabIndex = 0;
      this.CheckBoxChnl1.Text = "Filter 1:";
      this.CheckBoxChnl1.UseVisualStyleBackColor = true;
      this.CheckBoxChnl1.CheckedChanged += new System.EventHandler(this.PickedChnl_CheckedChanged);
      // 
      // GroupBoxFilterId
      // 
      this.GroupBoxFilterId.Controls.Add(this.ComboBoxFilterNumber);
      this.GroupBoxFilterId.Dock = System.Windows.Forms.DockStyle.Left;
      this.GroupBoxFilterId.Location = new System.Drawing.Point(0, 0);
      this.GroupBoxFilterId.Name = "GroupBoxFilterId";
      this.GroupBoxFilterId.Size = new System.Drawing.Size(155, 46);
      this.GroupBoxFilterId.TabIndex = 0;
      this.GroupBoxFilterId.TabStop = false;
      this.GroupBoxFilterId.Text = "Filter Number";
      // 
      // ComboBoxFilterNumber
      // 
      this.ComboBoxFilterNumber.Dock = System.Windows.Forms.DockStyle.Top;
      this.ComboBoxFilterNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.ComboBoxFilterNumber.FormattingEnabled = true;
      this.ComboBoxFilterNumber.Location = new System.Drawing.Point(3, 18);
      this.ComboBoxFilterNumber.Name = "ComboBoxFilterNumber";
      this.ComboBoxFilterNumber.Size = new System.Drawing.Size(149, 22);
      this.ComboBoxFilterNumber.TabIndex = 0;
      this.ComboBoxFilterNumber.SelectedIndexChanged += new System.EventHandler(this.FilterNumber_SelectedIndexChanged);
      // 
      // IconList
      // 
      this.IconList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("IconList.ImageStream")));
      this.IconList.TransparentColor = System.Drawing.Color.Transparent;
      this.IconList.Images.SetKeyName(0, "clock.ico");
      this.IconList.Images.SetKeyName(1, "clock_15.ico");
      this.IconList.Images.SetKeyName(2, "clock_error.ico");
      // 
      // PanelTree
      // 
      this.PanelTree.Controls.Add(this.TreeViewSchedules);
      this.PanelTree.Dock = System.Windows.Forms.DockStyle.Left;
      this.PanelTree.Location = new System.Drawing.Point(0, 0);
      this.PanelTree.Name = "PanelTree";
      this.PanelTree.Padding = new System.Windows.Forms.Padding(0, 0, 7, 0);
      this.PanelTree.Size = new System.Drawing.Size(150, 661);
      this.PanelTree.TabIndex = 2;
      // 
      // TreeViewSchedules
      // 
      this.TreeViewSchedules.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.TreeViewSchedules.Dock = System.Windows.Forms.DockStyle.Fill;
      this.TreeViewSchedules.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
      this.TreeViewSchedules.HideSelection = false;
      this.TreeViewSchedules.ImageIndex = 0;
      this.TreeViewSchedules.ImageList = this.IconList;
      this.TreeViewSchedules.Location = new System.Drawing.Point(0, 0);
      this.TreeViewSchedules.Name = "TreeViewSchedules";
      this.TreeViewSchedules.SelectedImageIndex = 0;
      this.TreeViewSchedules.Size = new System.Drawing.Size(143, 661);
      this.TreeViewSchedules.TabIndex = 0;
      this.TreeViewSchedules.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.TreeViewSchedules_DrawNode);
      this.TreeViewSchedules.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeViewSchedules_AfterSelect);
      // 
      // GroupBoxSerialNumber
      // 
      this.GroupBoxSerialNumber.Controls.Add(this.PanelSN);
      this.GroupBoxSerialNumber.Dock = System.Windows.Forms.DockStyle.Top;
      this.GroupBoxSerialNumber.Location = new System.Drawing.Point(0, 0);
      this.GroupBoxSerialNumber.Name = "GroupBoxSerialNumber";
      this.GroupBoxSerialNumber.Size = new System.Drawing.Size(1252, 68);
      this.GroupBoxSerialNumber.TabIndex = 2;
      this.GroupBoxSerialNumber.TabStop = false;
      this.GroupBoxSerialNumber.Text = "Serial Number";
      // 
      // PanelSN
      // 
      this.PanelSN.Controls.Add(this.MaskedTextBoxSerialNumber);
      this.PanelSN.Dock = System.Windows.Forms.DockStyle.Left;
      this.PanelSN.Location = new System.Drawing.Point(3, 18);
      this.PanelSN.Name = "PanelSN";
      this.PanelSN.Padding = new System.Windows.Forms.Padding(3, 17, 12, 3);
      this.PanelSN.Size = new System.Drawing.Size(155, 47);
      this.PanelSN.TabIndex = 7;
      // 
      // MaskedTextBoxSerialNumber
      // 
      this.MaskedTextBoxSerialNumber.Dock = System.Windows.Forms.DockStyle.Top;
      this.MaskedTextBoxSerialNumber.Flags = 0;
      this.MaskedTextBoxSerialNumber.Location = new System.Drawing.Point(3, 17);
      this.MaskedTextBoxSerialNumber.Name = "MaskedTextBoxSerialNumber";
      this.MaskedTextBoxSerialNumber.NumDigits = 5;
      this.MaskedTextBoxSerialNumber.ReadOnly = true;
      this.MaskedTextBoxSerialNumber.Size = new System.Drawing.Size(140, 22);
      this.MaskedTextBoxSerialNumber.TabIndex = 13;
      this.MaskedTextBoxSerialNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // PanelEventEditor
      // 
      this.PanelEventEditor.Controls.Add(this.SchdGridViewCtrl);
      this.PanelEventEditor.Controls.Add(this.GroupBoxSchedules);
      this.PanelEventEditor.Controls.Add(this.GroupBoxSerialNumber);
      this.PanelEventEditor.Dock = System.Windows.Forms.DockStyle.Fill;
      this.PanelEventEditor.Location = new System.Drawing.Point(150, 0);
      this.PanelEventEditor.Name = "PanelEventEditor";
      this.PanelEventEditor.Size = new System.Drawing.Size(1252, 661);
      this.PanelEventEditor.TabIndex = 4;
      // 
      // SchdGridViewCtrl
      // 
      this.SchdGridViewCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.SchdGridViewCtrl.Font = new System.Drawing.Font("Tahoma", 9F);
      this.SchdGridViewCtrl.Location = new System.Drawing.Point(0, 141);
      this.SchdGridViewCtrl.Name = "SchdGridViewCtrl";
      this.SchdGridViewCtrl.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
      this.SchdGridViewCtrl.Size = new System.Drawing.Size(1252, 520);
      this.SchdGridViewCtrl.TabIndex = 3;
      this.SchdGridViewCtrl.OnRowAdded += new System.EventHandler(this.SchdGridViewCtrl_OnRowAdded);
      this.SchdGridViewCtrl.OnRowDeleted += new System.EventHandler(this.SchdGridViewCtrl_OnRowDeleted);
      // 
      // ContextMenuStripTree
      // 
      this.ContextMenuStripTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemDelete});
      this.ContextMenuStripTree.Name = "ContextMenuStripTree";
      this.ContextMenuStripTree.Size = new System.Drawing.Size(225, 26);
      // 
      // ToolStripMenuItemDelete
      // 
      this.ToolStripMenuItemDelete.Name = "ToolStripMenuItemDelete";
      this.ToolStripMenuItemDelete.Size = new System.Drawing.Size(224, 22);
      this.ToolStripMenuItemDelete.Text = "Delete Current Selected Item";
      this.ToolStripMenuItemDelete.Click += new System.EventHandler(this.ToolStripMenuItemDelete_Click);
      // 
      // SchCtrlSuperSASS2
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.PanelEventEditor);
      this.Controls.Add(this.PanelTree);
      this.Name = "SchCtrlSuperSASS2";
      this.Size = new System.Drawing.Size(1402, 661);
      this.GroupBoxSchedules.ResumeLayout(false);
      this.PanelEditor1.ResumeLayout(false);
      this.GroupBoxDuration.ResumeLayout(false);
      this.PanelDuration.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownDurationMinute)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownDurationHour)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownDurationDay)).EndInit();
      this.GroupBoxStartTime.ResumeLayout(false);
      this.GroupBoxFilterIdToxic.ResumeLayout(false);
      this.GroupBoxFilterId.ResumeLayout(false);
      this.PanelTree.ResumeLayout(false);
      this.GroupBoxSerialNumber.ResumeLayout(false);
      this.PanelSN.ResumeLayout(false);
      this.PanelSN.PerformLayout();
      this.PanelEventEditor.ResumeLayout(false);
      this.ContextMenuStripTree.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    /// <summary>
    /// Positions match the three IconList images set in InitializeComponent, and IndexEnd equals
    /// their count, 3.
    /// </summary>
    private enum IconIndex
    {
      IndexIconRoot,
      IndexIconSchedule,
      IndexIconScheduleErr,
      IndexEnd
    };


    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button ButtonAdd;
    private System.Windows.Forms.Panel PanelTree;
    private System.Windows.Forms.GroupBox GroupBoxSchedules;
    private System.Windows.Forms.GroupBox GroupBoxSerialNumber;
    private System.Windows.Forms.GroupBox GroupBoxDuration;
    private System.Windows.Forms.Panel PanelEditor1;
    private System.Windows.Forms.GroupBox GroupBoxFilterId;
    private System.Windows.Forms.Panel PanelDuration;
    private System.Windows.Forms.Label LabelDurationMinute;
    private System.Windows.Forms.NumericUpDown NumericUpDownDurationMinute;
    private System.Windows.Forms.Label LabelDurationHour;
    private System.Windows.Forms.NumericUpDown NumericUpDownDurationHour;
    private System.Windows.Forms.Label LabelDurationDay;
    private System.Windows.Forms.NumericUpDown NumericUpDownDurationDay;
    private System.Windows.Forms.GroupBox GroupBoxStartTime;
    private System.Windows.Forms.DateTimePicker DateTimePickerStartTime;
    private SchGridViewCtrlSuperSASS2 SchdGridViewCtrl;
    private System.Windows.Forms.TreeView TreeViewSchedules;
    private System.Windows.Forms.ImageList IconList;
    private System.Windows.Forms.Panel PanelSN;
    private System.Windows.Forms.Panel PanelEventEditor;
    private System.Windows.Forms.ContextMenuStrip ContextMenuStripTree;
    private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemDelete;
    private JalmeRa.SerialNumberTextBox MaskedTextBoxSerialNumber;
    private System.Windows.Forms.Button ButtonClear;
    private System.Windows.Forms.ComboBox ComboBoxFilterNumber;
    private System.Windows.Forms.GroupBox GroupBoxFilterIdToxic;
    private System.Windows.Forms.CheckBox CheckBoxChnl1;
    private System.Windows.Forms.CheckBox CheckBoxChnl4;
    private System.Windows.Forms.CheckBox CheckBoxChnl3;
    private System.Windows.Forms.CheckBox CheckBoxChnl2;
    private System.Windows.Forms.Label LabelTimeInfo;
    /// <summary>
    /// The field initializer does not run the UnitModel setter, so the combo box stays empty until
    /// UnitModel is assigned.
    /// </summary>
    private UnitModelType _UnitModel = UnitModelType.SuperSASS2;
    #endregion
  }
}
