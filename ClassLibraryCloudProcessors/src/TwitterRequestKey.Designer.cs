namespace ClassLibraryCloudProcessors
{
  partial class TwitterRequestKey
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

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

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.panel1 = new System.Windows.Forms.Panel();
      this.richTextBox1 = new System.Windows.Forms.RichTextBox();
      this.webBrowser1 = new System.Windows.Forms.WebBrowser();
      this.panel2 = new System.Windows.Forms.Panel();
      this.PanelChannelAddDel = new System.Windows.Forms.Panel();
      this.label1 = new System.Windows.Forms.Label();
      this.maskedTextBox1 = new System.Windows.Forms.MaskedTextBox();
      this.ButtonOK = new System.Windows.Forms.Button();
      this.ButtonCancel = new System.Windows.Forms.Button();
      this.TimerStart = new System.Windows.Forms.Timer(this.components);
      this.panel1.SuspendLayout();
      this.panel2.SuspendLayout();
      this.PanelChannelAddDel.SuspendLayout();
      this.SuspendLayout();
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.richTextBox1);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panel1.Location = new System.Drawing.Point(0, 464);
      this.panel1.Name = "panel1";
      this.panel1.Padding = new System.Windows.Forms.Padding(6);
      this.panel1.Size = new System.Drawing.Size(589, 45);
      this.panel1.TabIndex = 0;
      // 
      // richTextBox1
      // 
      this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.richTextBox1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
      this.richTextBox1.Location = new System.Drawing.Point(6, 6);
      this.richTextBox1.Name = "richTextBox1";
      this.richTextBox1.ReadOnly = true;
      this.richTextBox1.Size = new System.Drawing.Size(577, 33);
      this.richTextBox1.TabIndex = 0;
      this.richTextBox1.Text = "Copy the Token in the browser to the Token box below\nThen, click [OK]";
      // 
      // webBrowser1
      // 
      this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.webBrowser1.Location = new System.Drawing.Point(6, 6);
      this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
      this.webBrowser1.Name = "webBrowser1";
      this.webBrowser1.Size = new System.Drawing.Size(577, 452);
      this.webBrowser1.TabIndex = 1;
      // 
      // panel2
      // 
      this.panel2.Controls.Add(this.webBrowser1);
      this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel2.Location = new System.Drawing.Point(0, 0);
      this.panel2.Name = "panel2";
      this.panel2.Padding = new System.Windows.Forms.Padding(6);
      this.panel2.Size = new System.Drawing.Size(589, 464);
      this.panel2.TabIndex = 2;
      // 
      // PanelChannelAddDel
      // 
      this.PanelChannelAddDel.Controls.Add(this.label1);
      this.PanelChannelAddDel.Controls.Add(this.maskedTextBox1);
      this.PanelChannelAddDel.Controls.Add(this.ButtonOK);
      this.PanelChannelAddDel.Controls.Add(this.ButtonCancel);
      this.PanelChannelAddDel.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.PanelChannelAddDel.Location = new System.Drawing.Point(0, 509);
      this.PanelChannelAddDel.Name = "PanelChannelAddDel";
      this.PanelChannelAddDel.Padding = new System.Windows.Forms.Padding(0, 3, 6, 2);
      this.PanelChannelAddDel.Size = new System.Drawing.Size(589, 32);
      this.PanelChannelAddDel.TabIndex = 30;
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(12, 10);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(41, 13);
      this.label1.TabIndex = 3;
      this.label1.Text = "Token:";
      // 
      // maskedTextBox1
      // 
      this.maskedTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.maskedTextBox1.Location = new System.Drawing.Point(59, 7);
      this.maskedTextBox1.Name = "maskedTextBox1";
      this.maskedTextBox1.Size = new System.Drawing.Size(293, 20);
      this.maskedTextBox1.TabIndex = 2;
      // 
      // ButtonOK
      // 
      this.ButtonOK.Dock = System.Windows.Forms.DockStyle.Right;
      this.ButtonOK.Location = new System.Drawing.Point(358, 3);
      this.ButtonOK.Name = "ButtonOK";
      this.ButtonOK.Size = new System.Drawing.Size(113, 27);
      this.ButtonOK.TabIndex = 0;
      this.ButtonOK.Text = "OK";
      this.ButtonOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.ButtonOK.UseVisualStyleBackColor = true;
      this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
      // 
      // ButtonCancel
      // 
      this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.ButtonCancel.Dock = System.Windows.Forms.DockStyle.Right;
      this.ButtonCancel.Location = new System.Drawing.Point(471, 3);
      this.ButtonCancel.Name = "ButtonCancel";
      this.ButtonCancel.Size = new System.Drawing.Size(112, 27);
      this.ButtonCancel.TabIndex = 1;
      this.ButtonCancel.Text = "Cancel";
      this.ButtonCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.ButtonCancel.UseVisualStyleBackColor = true;
      // 
      // TimerStart
      // 
      this.TimerStart.Interval = 500;
      this.TimerStart.Tick += new System.EventHandler(this.TimerStart_Tick);
      // 
      // TwitterRequestKey
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(589, 541);
      this.Controls.Add(this.panel2);
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.PanelChannelAddDel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
      this.Name = "FrmRequestKey";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Create Twitter Key";
      this.Shown += new System.EventHandler(this.FrmRequestKey_Shown);
      this.panel1.ResumeLayout(false);
      this.panel2.ResumeLayout(false);
      this.PanelChannelAddDel.ResumeLayout(false);
      this.PanelChannelAddDel.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.WebBrowser webBrowser1;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.RichTextBox richTextBox1;
    private System.Windows.Forms.Panel PanelChannelAddDel;
    private System.Windows.Forms.MaskedTextBox maskedTextBox1;
    private System.Windows.Forms.Button ButtonOK;
    private System.Windows.Forms.Button ButtonCancel;
    private System.Windows.Forms.Timer TimerStart;
    private System.Windows.Forms.Label label1;
  }
}
