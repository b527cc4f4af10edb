/*
 * A Windows Forms device control that adds a TerminalThreadFSBraroNex003X as its thread control
 * and switches a message's visibility around StartListening jobs. The message is shown while a
 * StartListening job is processing, provided the control itself is visible, and hidden when that
 * job is done or fails. Processing of any other job hides it. TerminalReceiveData reads and writes
 * the TerminalCtrl value directly.
 */
using ClassLibraryGenericDevice;

namespace JalmeRa
{
	public class TerminalDeviceFSBraroNex0030 : TerminalDeviceBaseLogger0020
	{
		#region IContainer
		private System.ComponentModel.IContainer components;
		#endregion


		#region Constructor
		public TerminalDeviceFSBraroNex0030()
		{
			InitializeComponent();
		}
		#endregion


		#region Override Method
		protected override void CreateDefaultThreadControl()
		{
			// Only creates the thread when none is set yet, so a ThreadCtrl assigned earlier is
			// kept before the base setup runs.
			if (ThreadCtrl == null)
			{ ThreadCtrl = new TerminalThreadFSBraroNex003X(this); }
			base.CreateDefaultThreadControl();
		}


		/// <summary>
		/// Declared with new, so a call made through a base-typed reference goes to the base member
		/// instead.
		/// </summary>
		public new void AddQueue(ThreadJobControl JobCtrl)
		{ base.AddQueue(JobCtrl); }


		public bool TerminalReceiveData
		{
			get { return TerminalCtrl.TerminalReceiveData; }
			set { TerminalCtrl.TerminalReceiveData = value; }
		}


		public new void SetMessageVisible(bool Value)
		{ MessageVisible = Value; }


		#region ExecWhenJobXXX
		protected override void ExecWhenJobProcessing(ThreadResultControl ResultInfo)
		{
			base.ExecWhenJobProcessing(ResultInfo);
			switch (ResultInfo.JobToDo)
			{
				case ThreadJobType.StartListening:
					// The message shows only while the socket server starts listening, and only if
					// this device is visible. Every other job hides it.
					MessageVisible = Visible;
					break;
				default:
					MessageVisible = false;
					break;
			}
		}


		protected override void ExecWhenJobDone(ThreadResultControl ResultInfo)
		{
			base.ExecWhenJobDone(ResultInfo);
			switch (ResultInfo.JobToDo)
			{
				case ThreadJobType.StartListening:
					// The message is hidden when listening has started, whether it succeeds or fails.
					MessageVisible = false;
					break;
				default:
					break;
			}
		}


		protected override void ExecWhenJobFailed(ThreadResultControl ResultInfo)
		{
			base.ExecWhenJobFailed(ResultInfo);
			switch (ResultInfo.JobToDo)
			{
				case ThreadJobType.StartListening:
					// A failed StartListening hides the message, just as a finished one does.
					MessageVisible = false;
					break;
				default:
					break;
			}
		}
		#endregion


		protected override void Dispose(bool disposing)
		{
			// The container is disposed only on explicit disposal, before the base releases its
			// own resources.
			if (disposing && (components != null)) components.Dispose();
			base.Dispose(disposing);
		}
		#endregion


		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode =
				System.Windows.Forms.AutoScaleMode.Font;
		}
	}
}
