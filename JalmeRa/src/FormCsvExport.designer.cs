using System.Windows.Forms;

namespace JalmeRa
{
    /// <summary>
    /// class representing this Form on screen
    /// </summary>
    public partial class FormCsvExport
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private Panel PanelFunction;
        private Panel PanelTree;
        private Button ButtonOK;
        private Button ButtonCancel;
        private Button ButtonFolder;
        private MaskedTextBox MaskedTextBoxFolder;
        private DataFile.TreeViewEvtSelector TreeViewExportCSV;
        private GroupBox GroupBoxType;
        private MaskedTextBox MaskedTextBoxAggregateFileName;
        private RadioButton RadioButtonAggregate;
        private RadioButton RadioButtonIndividual;
        private GroupBox GroupBoxOutPutFolder;

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.PanelFunction = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ButtonReset = new System.Windows.Forms.Button();
            this.ButtonSelect1 = new System.Windows.Forms.Button();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.ButtonSelect2 = new System.Windows.Forms.Button();
            this.GroupBoxType = new System.Windows.Forms.GroupBox();
            this.MaskedTextBoxAggregateFileName = new System.Windows.Forms.MaskedTextBox();
            this.RadioButtonAggregate = new System.Windows.Forms.RadioButton();
            this.RadioButtonIndividual = new System.Windows.Forms.RadioButton();
            this.GroupBoxOutPutFolder = new System.Windows.Forms.GroupBox();
            this.MaskedTextBoxFolder = new System.Windows.Forms.MaskedTextBox();
            this.ButtonFolder = new System.Windows.Forms.Button();
            this.PanelTree = new System.Windows.Forms.Panel();
            this.TreeViewExportCSV = new JalmeRa.DataFile.TreeViewEvtSelector();
            this.LabelFileName = new System.Windows.Forms.Label();
            this.PanelFunction.SuspendLayout();
            this.panel1.SuspendLayout();
            this.GroupBoxType.SuspendLayout();
            this.GroupBoxOutPutFolder.SuspendLayout();
            this.PanelTree.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelFunction
            // 
            this.PanelFunction.Controls.Add(this.panel1);
            this.PanelFunction.Controls.Add(this.GroupBoxType);
            this.PanelFunction.Controls.Add(this.GroupBoxOutPutFolder);
            this.PanelFunction.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PanelFunction.Location = new System.Drawing.Point(0, 476);
            this.PanelFunction.Name = "PanelFunction";
            this.PanelFunction.Size = new System.Drawing.Size(593, 149);
            this.PanelFunction.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ButtonReset);
            this.panel1.Controls.Add(this.ButtonSelect1);
            this.panel1.Controls.Add(this.ButtonOK);
            this.panel1.Controls.Add(this.ButtonCancel);
            this.panel1.Controls.Add(this.ButtonSelect2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 104);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(6);
            this.panel1.Size = new System.Drawing.Size(593, 45);
            this.panel1.TabIndex = 10;
            // 
            // ButtonReset
            // 
            this.ButtonReset.Dock = System.Windows.Forms.DockStyle.Left;
            this.ButtonReset.Location = new System.Drawing.Point(280, 6);
            this.ButtonReset.Name = "ButtonReset";
            this.ButtonReset.Size = new System.Drawing.Size(75, 33);
            this.ButtonReset.TabIndex = 9;
            this.ButtonReset.Text = "Reset";
            this.ButtonReset.UseVisualStyleBackColor = true;
            this.ButtonReset.Click += new System.EventHandler(this.ButtonReset_Click);
            // 
            // ButtonSelect1
            // 
            this.ButtonSelect1.Dock = System.Windows.Forms.DockStyle.Left;
            this.ButtonSelect1.Location = new System.Drawing.Point(143, 6);
            this.ButtonSelect1.Name = "ButtonSelect1";
            this.ButtonSelect1.Size = new System.Drawing.Size(137, 33);
            this.ButtonSelect1.TabIndex = 7;
            this.ButtonSelect1.Text = "Select All in Between";
            this.ButtonSelect1.UseVisualStyleBackColor = true;
            this.ButtonSelect1.Click += new System.EventHandler(this.ButtonSelect1_Click);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Dock = System.Windows.Forms.DockStyle.Right;
            this.ButtonOK.Location = new System.Drawing.Point(437, 6);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(75, 33);
            this.ButtonOK.TabIndex = 3;
            this.ButtonOK.Text = "Export";
            this.ButtonOK.UseVisualStyleBackColor = true;
            this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.ButtonCancel.Location = new System.Drawing.Point(512, 6);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 33);
            this.ButtonCancel.TabIndex = 2;
            this.ButtonCancel.Text = "Cancel";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            // 
            // ButtonSelect2
            // 
            this.ButtonSelect2.Dock = System.Windows.Forms.DockStyle.Left;
            this.ButtonSelect2.Location = new System.Drawing.Point(6, 6);
            this.ButtonSelect2.Name = "ButtonSelect2";
            this.ButtonSelect2.Size = new System.Drawing.Size(137, 33);
            this.ButtonSelect2.TabIndex = 8;
            this.ButtonSelect2.Text = "Select All Till The End";
            this.ButtonSelect2.UseVisualStyleBackColor = true;
            this.ButtonSelect2.Click += new System.EventHandler(this.ButtonSelect2_Click);
            // 
            // GroupBoxType
            // 
            this.GroupBoxType.Controls.Add(this.LabelFileName);
            this.GroupBoxType.Controls.Add(this.MaskedTextBoxAggregateFileName);
            this.GroupBoxType.Controls.Add(this.RadioButtonAggregate);
            this.GroupBoxType.Controls.Add(this.RadioButtonIndividual);
            this.GroupBoxType.Dock = System.Windows.Forms.DockStyle.Top;
            this.GroupBoxType.Location = new System.Drawing.Point(0, 52);
            this.GroupBoxType.Name = "GroupBoxType";
            this.GroupBoxType.Padding = new System.Windows.Forms.Padding(10, 3, 10, 3);
            this.GroupBoxType.Size = new System.Drawing.Size(593, 52);
            this.GroupBoxType.TabIndex = 5;
            this.GroupBoxType.TabStop = false;
            this.GroupBoxType.Text = "Export Type";
            // 
            // MaskedTextBoxAggregateFileName
            // 
            this.MaskedTextBoxAggregateFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.MaskedTextBoxAggregateFileName.Enabled = false;
            this.MaskedTextBoxAggregateFileName.Location = new System.Drawing.Point(318, 23);
            this.MaskedTextBoxAggregateFileName.Name = "MaskedTextBoxAggregateFileName";
            this.MaskedTextBoxAggregateFileName.Size = new System.Drawing.Size(263, 20);
            this.MaskedTextBoxAggregateFileName.TabIndex = 2;
            // 
            // RadioButtonAggregate
            // 
            this.RadioButtonAggregate.Dock = System.Windows.Forms.DockStyle.Left;
            this.RadioButtonAggregate.Location = new System.Drawing.Point(120, 16);
            this.RadioButtonAggregate.Name = "RadioButtonAggregate";
            this.RadioButtonAggregate.Size = new System.Drawing.Size(110, 33);
            this.RadioButtonAggregate.TabIndex = 1;
            this.RadioButtonAggregate.Text = "Aggregate CSV";
            this.RadioButtonAggregate.UseVisualStyleBackColor = true;
            this.RadioButtonAggregate.CheckedChanged += new System.EventHandler(this.RadioButtonAggregate_CheckedChanged);
            // 
            // RadioButtonIndividual
            // 
            this.RadioButtonIndividual.Checked = true;
            this.RadioButtonIndividual.Dock = System.Windows.Forms.DockStyle.Left;
            this.RadioButtonIndividual.Location = new System.Drawing.Point(10, 16);
            this.RadioButtonIndividual.Name = "RadioButtonIndividual";
            this.RadioButtonIndividual.Size = new System.Drawing.Size(110, 33);
            this.RadioButtonIndividual.TabIndex = 0;
            this.RadioButtonIndividual.TabStop = true;
            this.RadioButtonIndividual.Text = "Individual CSV";
            this.RadioButtonIndividual.UseVisualStyleBackColor = true;
            // 
            // GroupBoxOutPutFolder
            // 
            this.GroupBoxOutPutFolder.Controls.Add(this.MaskedTextBoxFolder);
            this.GroupBoxOutPutFolder.Controls.Add(this.ButtonFolder);
            this.GroupBoxOutPutFolder.Dock = System.Windows.Forms.DockStyle.Top;
            this.GroupBoxOutPutFolder.Location = new System.Drawing.Point(0, 0);
            this.GroupBoxOutPutFolder.Name = "GroupBoxOutPutFolder";
            this.GroupBoxOutPutFolder.Size = new System.Drawing.Size(593, 52);
            this.GroupBoxOutPutFolder.TabIndex = 4;
            this.GroupBoxOutPutFolder.TabStop = false;
            this.GroupBoxOutPutFolder.Text = "Output Folder";
            // 
            // MaskedTextBoxFolder
            // 
            this.MaskedTextBoxFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.MaskedTextBoxFolder.Location = new System.Drawing.Point(6, 19);
            this.MaskedTextBoxFolder.Name = "MaskedTextBoxFolder";
            this.MaskedTextBoxFolder.Size = new System.Drawing.Size(500, 20);
            this.MaskedTextBoxFolder.TabIndex = 0;
            // 
            // ButtonFolder
            // 
            this.ButtonFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonFolder.Location = new System.Drawing.Point(512, 17);
            this.ButtonFolder.Name = "ButtonFolder";
            this.ButtonFolder.Size = new System.Drawing.Size(75, 23);
            this.ButtonFolder.TabIndex = 1;
            this.ButtonFolder.Text = "Browse";
            this.ButtonFolder.UseVisualStyleBackColor = true;
            this.ButtonFolder.Click += new System.EventHandler(this.ButtonFolder_Click);
            // 
            // PanelTree
            // 
            this.PanelTree.Controls.Add(this.TreeViewExportCSV);
            this.PanelTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelTree.Location = new System.Drawing.Point(0, 0);
            this.PanelTree.Name = "PanelTree";
            this.PanelTree.Size = new System.Drawing.Size(593, 476);
            this.PanelTree.TabIndex = 1;
            // 
            // TreeViewExportCSV
            // 
            this.TreeViewExportCSV.CheckBoxes = false;
            this.TreeViewExportCSV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TreeViewExportCSV.Font = new System.Drawing.Font("Tahoma", 9F);
            this.TreeViewExportCSV.Location = new System.Drawing.Point(0, 0);
            this.TreeViewExportCSV.Name = "TreeViewExportCSV";
            this.TreeViewExportCSV.Padding = new System.Windows.Forms.Padding(3);
            this.TreeViewExportCSV.PanelFuncVisible = false;
            this.TreeViewExportCSV.ShowTXT = false;
            this.TreeViewExportCSV.Size = new System.Drawing.Size(593, 476);
            this.TreeViewExportCSV.TabIndex = 0;
            this.TreeViewExportCSV.OnNodeChecked += new System.EventHandler<System.Windows.Forms.TreeViewEventArgs>(this.TreeViewExportCSV_OnNodeChecked);
            // 
            // LabelFileName
            // 
            this.LabelFileName.Dock = System.Windows.Forms.DockStyle.Left;
            this.LabelFileName.Location = new System.Drawing.Point(230, 16);
            this.LabelFileName.Name = "LabelFileName";
            this.LabelFileName.Size = new System.Drawing.Size(82, 33);
            this.LabelFileName.TabIndex = 3;
            this.LabelFileName.Text = "File Name:";
            this.LabelFileName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FormCsvExport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(593, 625);
            this.Controls.Add(this.PanelTree);
            this.Controls.Add(this.PanelFunction);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "FormCsvExport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CSV Export";
            this.Shown += new System.EventHandler(this.FormCsvExport_Shown);
            this.PanelFunction.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.GroupBoxType.ResumeLayout(false);
            this.GroupBoxType.PerformLayout();
            this.GroupBoxOutPutFolder.ResumeLayout(false);
            this.GroupBoxOutPutFolder.PerformLayout();
            this.PanelTree.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Button ButtonReset;
        private Button ButtonSelect2;
        private Button ButtonSelect1;
        private Panel panel1;
        private Label LabelFileName;
    }
}
