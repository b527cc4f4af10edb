/*
 * Runs a modal dialog where the user picks a unit, edits its connection settings and chooses how
 * much data to retrieve. Selecting a unit stores it in _UnitNodeCtrl and loads its settings into
 * CommConfigCtrl and the radio buttons. ButtonOK_Click writes the edited values back into that
 * node, or into a new NONE-model node if nothing was selected, calls SaveToINI and closes the
 * dialog with OK. DialPhone masks modem dialing both when settings are read and when they are
 * written. Three double-clicks on the button panel toggle the advanced tab, which decides whether
 * time setting survives OK.
 */
using System;
using System.Windows.Forms;
using Newtonsoft.Json;
using ClassLibraryBase;


namespace JalmeRa
{
	public class FormQueryConnectInfo : Form
	{
		private const bool DefaultDialPhone = false;

		/// <summary>
		/// Starts false, so dialing is masked off until a caller sets DialPhone to true.
		/// </summary>
		private bool _DialPhone;
		/// <summary>
		/// Stays null until a unit is selected or OK is clicked; this is the node that OK writes
		/// into and UnitNodeCtrl returns.
		/// </summary>
		private UnitNodeControl _UnitNodeCtrl;

		/// <summary>
		/// Counts double-clicks on the button panel; it is reset to 0 on mouse leave and after each
		/// toggle.
		/// </summary>
		private int ChkCnt;
		private System.ComponentModel.IContainer components;
		private ClassLibraryBase.CommConfig CommConfigCtrl;
		private Button ButtonOK;
		private Button ButtonCancel;
		private Panel PanelMain;
		private Panel PanelButtons;
		private UnitSelectControl UnitSelectCtrl;
		private Panel PanelRetrieval;
		private DateTimePicker DateTimePickerFrom;
		private RadioButton RadioButtonFrom;
		private RadioButton RadioButtonNew;
		private RadioButton RadioButtonAll;


		public FormQueryConnectInfo()
		{
			InitializeComponent();

			// The designer sets AdvancedTabVisible to true. These lines hide it and the phone
			// panel until DialPhone or the triple double-click turns them on.
			CommConfigCtrl.PanelPhoneVisible = false;
			CommConfigCtrl.AdvancedTabVisible = false;
		}


		#region Property
		public bool DialPhone
		{
			get { return _DialPhone; }
			set
			{
				_DialPhone = value;
				// The phone panel is shown or hidden along with the flag, so what the user sees
				// matches the mask in ConnectInfo.
				CommConfigCtrl.PanelPhoneVisible = value;
			}
		}

		public UnitModelType[] ModelFilter
		{
			get
			{
				return UnitSelectCtrl.ModelFilter;
			}
			set
			{
				UnitSelectCtrl.ModelFilter = value;
			}
		}


		public void SelectUnit(UnitNodeControl UnitCtrl)
		{ UnitSelectCtrl.SelectUnit(UnitCtrl); }


		public ClassLibraryBase.ConnectInfoType ConnectInfo
		{
			get
			{
				ConnectInfoType Info = CommConfigCtrl.GetConnectInfo();
				// Dialing stays off unless this dialog allows it, whatever the stored settings
				// say.
				Info.ModemInfo.DialPhoneNumber = DialPhone && Info.ModemInfo.DialPhoneNumber;
				return Info;
			}
			set
			{
				// Dialing is masked the same way before the settings are shown, so reading them
				// back cannot turn it on.
				value.ModemInfo.DialPhoneNumber = DialPhone && value.ModemInfo.DialPhoneNumber;
				CommConfigCtrl.SetConnectInfo(value);
			}
		}


		private void FormQueryConnectInfo_Shown(object sender, EventArgs e)
		{
		}


		public UnitNodeControl UnitNodeCtrl
		{
			// After a Cancel with no unit selected, this is still null.
			get { return _UnitNodeCtrl; }
		}
		#endregion


		#region Event
		private void UnitSelectCtrl_AfterSelect(
			object sender, EventArgsUnitNodeControl e)
		{
			// The node's stored settings replace whatever CommConfigCtrl was showing.
			_UnitNodeCtrl = e.Argument;
			CommConfigCtrl.SetConnectInfo(e.Argument.ConnectInfo);

			// Only these models enable retrieval choices, and the panel starts out disabled.
			switch (_UnitNodeCtrl.UnitModel)
			{
				case UnitModelType.SequentialFRM:
				case UnitModelType.EFrmDC:
				case UnitModelType.SuperSASS2:
				case UnitModelType.SASS2:
				case UnitModelType.ToxicSampler:
				case UnitModelType.IndiaSASS:
					PanelRetrieval.Enabled = true;
					break;
				default:
					PanelRetrieval.Enabled = false;
					break;
			}

			// If Option matches none of these values, no radio button is left checked.
			RadioButtonAll.Checked = _UnitNodeCtrl.Option == UnitNodeControl.RetrievalOption.All;
			RadioButtonNew.Checked = _UnitNodeCtrl.Option == UnitNodeControl.RetrievalOption.New;
			RadioButtonFrom.Checked = _UnitNodeCtrl.Option == UnitNodeControl.RetrievalOption.From;
			// The picker gets this value even when From is not checked, but it stays disabled
			// unless RadioButtonFrom is checked.
			DateTimePickerFrom.Value = _UnitNodeCtrl.DateTimeFrom;
		}


		private void ButtonOK_Click(object sender, EventArgs e)
		{
			if (_UnitNodeCtrl == null)
			{
				// With no unit selected, a node of model NONE is built from the current settings.
				_UnitNodeCtrl = new UnitNodeControl(
					UnitModelType.NONE,
					string.Empty,
					CommConfigCtrl.GetConnectInfo());
			}
			else
			{
				// The node's connect info is replaced as a whole by the current control settings.
				_UnitNodeCtrl.ConnectInfo = CommConfigCtrl.GetConnectInfo();
			}

			// When the advanced tab is hidden, time setting is forced off, so it cannot be applied
			// without being seen.
			if (!CommConfigCtrl.AdvancedTabVisible)
			{
				_UnitNodeCtrl.ConnectInfo.TimeInfo.UseTimeSetting = false;
			}

			// DateTimeFrom is written whatever option is chosen.
			_UnitNodeCtrl.DateTimeFrom = DateTimePickerFrom.Value;

			// If the panel is enabled but no radio button is checked, Option keeps its previous
			// value.
			if (PanelRetrieval.Enabled)
			{
				if (RadioButtonAll.Checked)
				{
					_UnitNodeCtrl.Option = UnitNodeControl.RetrievalOption.All;
				}
				else if (RadioButtonNew.Checked)
				{
					_UnitNodeCtrl.Option = UnitNodeControl.RetrievalOption.New;
				}
				else if (RadioButtonFrom.Checked)
				{
					_UnitNodeCtrl.Option = UnitNodeControl.RetrievalOption.From;
				}
			}
			else
			{
				// Models without retrieval choices always fetch all data.
				_UnitNodeCtrl.Option = UnitNodeControl.RetrievalOption.All;
			}

			// Tag records as a boxed bool whether the advanced tab was visible on OK.
			_UnitNodeCtrl.Tag = CommConfigCtrl.AdvancedTabVisible;

			// Settings are saved before DialogResult is set, because setting it closes the modal
			// dialog.
			_UnitNodeCtrl.SaveToINI();
			this.DialogResult = DialogResult.OK;
		}


		/// <summary>
		/// CheckedChanged fires on both check and uncheck, so the picker is enabled only while From
		/// is chosen.
		/// </summary>
		private void RadioButtonFrom_CheckedChanged(object sender, EventArgs e)
		{ DateTimePickerFrom.Enabled = RadioButtonFrom.Checked; }


		/// <summary>
		/// Hiding the panel does not change its Enabled state, so OK still reads the radio buttons
		/// for supported models.
		/// </summary>
		public void SetOptionVisible(bool Visible)
		{ PanelRetrieval.Visible = Visible; }


		private void PanelButtons_MouseLeave(object sender, EventArgs e)
		{
			ChkCnt = 0;
		}


		private void PanelButtons_DoubleClick(object sender, EventArgs e)
		{
			// MouseLeave resets the count, so the three double-clicks must happen without leaving
			// the panel.
			ChkCnt++;
			// Worked example: the first two double-clicks raise ChkCnt to 1 and then 2; the third
			// makes it 3, which is greater than 2, so the tab flips and the count returns to 0.
			if (ChkCnt > 2)
			{
				if (!CommConfigCtrl.AdvancedTabVisible)
				{
					CommConfigCtrl.AdvancedTabVisible = true;
				}
				else
				{
					CommConfigCtrl.AdvancedTabVisible = false;
				}
				ChkCnt = 0;
			}
		}
		#endregion


		#region Private Method
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) components.Dispose();
			base.Dispose(disposing);
		}


		/// <summary>
		/// CommConfigCtrl docks right at 217 pixels wide out of 414. That leaves 197 pixels for
		/// UnitSelectCtrl and PanelRetrieval, which starts disabled.
		/// </summary>
		private void InitializeComponent()
		{
			this.ButtonOK = new Button();
			this.ButtonCancel = new Button();
			this.PanelMain = new Panel();
			this.PanelRetrieval = new Panel();
			this.DateTimePickerFrom = new DateTimePicker();
			this.RadioButtonFrom = new RadioButton();
			this.RadioButtonNew = new RadioButton();
			this.RadioButtonAll = new RadioButton();
			this.PanelButtons = new Panel();
			this.CommConfigCtrl = new ClassLibraryBase.CommConfig();
			this.UnitSelectCtrl = new UnitSelectControl();
			this.PanelMain.SuspendLayout();
			this.PanelRetrieval.SuspendLayout();
			this.PanelButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// ButtonOK
			// 
			this.ButtonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.ButtonOK.Location = new System.Drawing.Point(246, 16);
			this.ButtonOK.Name = "ButtonOK";
			this.ButtonOK.Size = new System.Drawing.Size(75, 23);
			this.ButtonOK.TabIndex = 1;
			this.ButtonOK.Text = "OK";
			this.ButtonOK.UseVisualStyleBackColor = true;
			this.ButtonOK.Click += new EventHandler(this.ButtonOK_Click);
			// 
			// ButtonCancel
			// 
			this.ButtonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.ButtonCancel.DialogResult = DialogResult.Cancel;
			this.ButtonCancel.Location = new System.Drawing.Point(327, 16);
			this.ButtonCancel.Name = "ButtonCancel";
			this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
			this.ButtonCancel.TabIndex = 2;
			this.ButtonCancel.Text = "Cancel";
			this.ButtonCancel.UseVisualStyleBackColor = true;
			// 
			// PanelMain
			// 
			this.PanelMain.Controls.Add(this.UnitSelectCtrl);
			this.PanelMain.Controls.Add(this.PanelRetrieval);
			this.PanelMain.Controls.Add(this.CommConfigCtrl);
			this.PanelMain.Dock = DockStyle.Fill;
			this.PanelMain.Location = new System.Drawing.Point(0, 0);
			this.PanelMain.Name = "PanelMain";
			this.PanelMain.Size = new System.Drawing.Size(414, 392);
			this.PanelMain.TabIndex = 3;
			// 
			// PanelRetrieval
			// 
			this.PanelRetrieval.Controls.Add(this.DateTimePickerFrom);
			this.PanelRetrieval.Controls.Add(this.RadioButtonFrom);
			this.PanelRetrieval.Controls.Add(this.RadioButtonNew);
			this.PanelRetrieval.Controls.Add(this.RadioButtonAll);
			this.PanelRetrieval.Dock = DockStyle.Bottom;
			this.PanelRetrieval.Enabled = false;
			this.PanelRetrieval.Location = new System.Drawing.Point(0, 259);
			this.PanelRetrieval.Name = "PanelRetrieval";
			this.PanelRetrieval.Padding = new Padding(10);
			this.PanelRetrieval.Size = new System.Drawing.Size(197, 133);
			this.PanelRetrieval.TabIndex = 2;
			// 
			// DateTimePickerFrom
			// 
			this.DateTimePickerFrom.CustomFormat = "yyyy/MM/dd HH:mm:ss";
			this.DateTimePickerFrom.Dock = DockStyle.Top;
			this.DateTimePickerFrom.Enabled = false;
			this.DateTimePickerFrom.Format = DateTimePickerFormat.Custom;
			this.DateTimePickerFrom.Location = new System.Drawing.Point(10, 93);
			this.DateTimePickerFrom.Name = "DateTimePickerFrom";
			this.DateTimePickerFrom.Size = new System.Drawing.Size(177, 20);
			this.DateTimePickerFrom.TabIndex = 3;
			// 
			// RadioButtonFrom
			// 
			this.RadioButtonFrom.Dock = DockStyle.Top;
			this.RadioButtonFrom.Location = new System.Drawing.Point(10, 58);
			this.RadioButtonFrom.Name = "RadioButtonFrom";
			this.RadioButtonFrom.Padding = new Padding(0, 10, 0, 0);
			this.RadioButtonFrom.Size = new System.Drawing.Size(177, 35);
			this.RadioButtonFrom.TabIndex = 2;
			this.RadioButtonFrom.TabStop = true;
			this.RadioButtonFrom.Text = "From";
			this.RadioButtonFrom.UseVisualStyleBackColor = true;
			this.RadioButtonFrom.CheckedChanged += new EventHandler(this.RadioButtonFrom_CheckedChanged);
			// 
			// RadioButtonNew
			// 
			this.RadioButtonNew.Dock = DockStyle.Top;
			this.RadioButtonNew.Location = new System.Drawing.Point(10, 34);
			this.RadioButtonNew.Name = "RadioButtonNew";
			this.RadioButtonNew.Size = new System.Drawing.Size(177, 24);
			this.RadioButtonNew.TabIndex = 1;
			this.RadioButtonNew.TabStop = true;
			this.RadioButtonNew.Text = "New";
			this.RadioButtonNew.UseVisualStyleBackColor = true;
			// 
			// RadioButtonAll
			// 
			this.RadioButtonAll.Dock = DockStyle.Top;
			this.RadioButtonAll.Location = new System.Drawing.Point(10, 10);
			this.RadioButtonAll.Name = "RadioButtonAll";
			this.RadioButtonAll.Size = new System.Drawing.Size(177, 24);
			this.RadioButtonAll.TabIndex = 0;
			this.RadioButtonAll.TabStop = true;
			this.RadioButtonAll.Text = "All";
			this.RadioButtonAll.UseVisualStyleBackColor = true;
			// 
			// PanelButtons
			// 
			this.PanelButtons.Controls.Add(this.ButtonCancel);
			this.PanelButtons.Controls.Add(this.ButtonOK);
			this.PanelButtons.Dock = DockStyle.Bottom;
			this.PanelButtons.Location = new System.Drawing.Point(0, 392);
			this.PanelButtons.Name = "PanelButtons";
			this.PanelButtons.Size = new System.Drawing.Size(414, 55);
			this.PanelButtons.TabIndex = 4;
			this.PanelButtons.DoubleClick += new EventHandler(this.PanelButtons_DoubleClick);
			this.PanelButtons.MouseLeave += new System.EventHandler(this.PanelButtons_MouseLeave);
			// 
			// CommConfigCtrl
			// 
			this.CommConfigCtrl.AdvancedTabVisible = true;
			this.CommConfigCtrl.AutoScroll = true;
			this.CommConfigCtrl.ConnectType = ClassLibraryBase.ConnectType.DIRECT;
			this.CommConfigCtrl.Dock = DockStyle.Right;
			this.CommConfigCtrl.Location = new System.Drawing.Point(197, 0);
			this.CommConfigCtrl.Name = "CommConfigCtrl";
			this.CommConfigCtrl.OperateType = ClassLibraryBase.SocketOperateType.SocketServer;
			this.CommConfigCtrl.PanelDisableVisible = false;
			this.CommConfigCtrl.PanelPhoneVisible = false;
			this.CommConfigCtrl.PanelSerialVisible = true;
			this.CommConfigCtrl.PanelSocketVisible = false;
			this.CommConfigCtrl.PanelSwitchPortVisible = true;
			this.CommConfigCtrl.PanelTcpIpVisible = true;
			this.CommConfigCtrl.PhoneNumber = "";
			this.CommConfigCtrl.SendCharWait = 0;
			this.CommConfigCtrl.Size = new System.Drawing.Size(217, 392);
			this.CommConfigCtrl.SwitchPort = "";
			this.CommConfigCtrl.TabIndex = 0;
			this.CommConfigCtrl.UseAdvancedSetting = false;
			this.CommConfigCtrl.WaitFirstByte = 3000;
			this.CommConfigCtrl.WaitNextByte = 100;
			// 
			// UnitSelectCtrl
			// 
			this.UnitSelectCtrl.AutoScroll = true;
			this.UnitSelectCtrl.Dock = DockStyle.Fill;
			this.UnitSelectCtrl.Location = new System.Drawing.Point(0, 0);
			this.UnitSelectCtrl.ModelFilter = null;
			this.UnitSelectCtrl.Name = "UnitSelectCtrl";
			this.UnitSelectCtrl.Padding = new Padding(6);
			this.UnitSelectCtrl.Size = new System.Drawing.Size(197, 259);
			this.UnitSelectCtrl.TabIndex = 1;
			this.UnitSelectCtrl.AfterSelect += new EventHandler<EventArgsUnitNodeControl>(this.UnitSelectCtrl_AfterSelect);
			// 
			// FormQueryConnectInfo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(414, 447);
			this.Controls.Add(this.PanelMain);
			this.Controls.Add(this.PanelButtons);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = "FormQueryConnectInfo";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Data Retrieval";
			this.Shown += new EventHandler(this.FormQueryConnectInfo_Shown);
			this.PanelMain.ResumeLayout(false);
			this.PanelRetrieval.ResumeLayout(false);
			this.PanelButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
