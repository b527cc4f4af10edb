/*
 * Tool window that keeps the most recent XML messages, each with its source and direction, in a
 * list with the newest first, and shows the selected message's XML text beside it. Push adds
 * entries and caps the list at MaxCount, and selecting an entry fills the text box. Export writes
 * the retained entries to a text file, oldest first, and then opens it.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace ClassLibraryBase
{
    public class XmlMonitorWindow : FormBase
    {
        /// <summary>
        /// Upper bound on retained entries; Push discards the oldest ones beyond this count.
        /// </summary>
        private const Int32 MaxCount = 100;

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private IContainer components = null;
        private Panel PanelFunc;
        private ListBox ListBoxXmlItem;
        private RichTextBox RichTextBoxXml;
        private Button ButtonClear;
        private Button ButtonHide;
        private Button ButtonExport;
        private Panel PanelXML;
        private Splitter splitter1;

        public XmlMonitorWindow()
        {
            InitializeComponent();
        }

        public void Push(String From, XmlMonitorItem.XmlDirectionType Direction, String XmlString)
        {
            ListBoxXmlItem.Items.Insert(0, new XmlMonitorItem(From, Direction, XmlString));
            // Selecting the new top entry lets ListBoxXmlItem_SelectedIndexChanged display its XML
            // right away.
            ListBoxXmlItem.SelectedIndex = 0;
            // New entries go in at index 0, so the last index always holds the oldest entry, and
            // that is the one trimmed.
            while (ListBoxXmlItem.Items.Count > MaxCount)
            {
                ListBoxXmlItem.Items.RemoveAt(ListBoxXmlItem.Items.Count - 1);
            }
            // The title shows the retained count, which stays at 100 once the cap is reached.
            this.Text = "Xml Monitor.." + "Last " + ListBoxXmlItem.Items.Count.ToString();
        }

        private void ListBoxXmlItem_SelectedIndexChanged(object sender, EventArgs e)
        {
            XmlMonitorItem Item = ListBoxXmlItem.SelectedItem as XmlMonitorItem;
            // The item is null when the selection is cleared, so the text box is left unchanged
            // here.
            if (Item != null)
            {
                RichTextBoxXml.Text = Item.XmlString;
            }
        }

        private void ButtonClear_Click(object sender, EventArgs e)
        {
            ListBoxXmlItem.Items.Clear();
            RichTextBoxXml.Text = String.Empty;
        }

        private void ButtonHide_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        private void ButtonExport_Click(object sender, EventArgs e)
        {
            SaveFileDialog Dialog = new SaveFileDialog();
            Dialog.Title = "Export XML info";
            Dialog.Filter = "TXT|*.TXT";
            Dialog.DefaultExt = "*.TXT";
            Dialog.FileName = Path.Combine(DirectoryFunc.DefaultDiagnosticFolder, "XmlLog.TXT");

            if (Dialog.ShowDialog() == DialogResult.OK)
            {
                StreamWriter Writer = new StreamWriter(Dialog.FileName);
                // Walks from the last index to the first, so entries are written in the order they
                // were pushed, oldest first. Each entry is written as a header line from ToString,
                // then the XML, then a blank line.
                for (Int32 i = ListBoxXmlItem.Items.Count - 1; i >= 0; i--)
                {
                    XmlMonitorItem Item = ListBoxXmlItem.Items[i] as XmlMonitorItem;
                    Writer.WriteLine(Item.ToString());
                    Writer.WriteLine(Item.XmlString);
                    Writer.WriteLine();
                }
                Writer.Close();
                // Opens the exported file with the shell's default handler for its extension.
                Process.Start(Dialog.FileName);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.PanelFunc = new System.Windows.Forms.Panel();
            this.ButtonExport = new System.Windows.Forms.Button();
            this.ButtonClear = new System.Windows.Forms.Button();
            this.ButtonHide = new System.Windows.Forms.Button();
            this.ListBoxXmlItem = new System.Windows.Forms.ListBox();
            this.RichTextBoxXml = new System.Windows.Forms.RichTextBox();
            this.PanelXML = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.PanelFunc.SuspendLayout();
            this.PanelXML.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelFunc
            // 
            this.PanelFunc.Controls.Add(this.ButtonExport);
            this.PanelFunc.Controls.Add(this.ButtonClear);
            this.PanelFunc.Controls.Add(this.ButtonHide);
            this.PanelFunc.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PanelFunc.Location = new System.Drawing.Point(0, 229);
            this.PanelFunc.Name = "PanelFunc";
            this.PanelFunc.Padding = new System.Windows.Forms.Padding(7, 6, 7, 0);
            this.PanelFunc.Size = new System.Drawing.Size(414, 47);
            this.PanelFunc.TabIndex = 0;
            // 
            // ButtonExport
            // 
            this.ButtonExport.BackColor = System.Drawing.Color.White;
            this.ButtonExport.Dock = System.Windows.Forms.DockStyle.Right;
            this.ButtonExport.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(74)))), ((int)(((byte)(74)))));
            this.ButtonExport.FlatAppearance.BorderSize = 2;
            this.ButtonExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ButtonExport.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(74)))), ((int)(((byte)(74)))));
            this.ButtonExport.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ButtonExport.Location = new System.Drawing.Point(146, 6);
            this.ButtonExport.Name = "ButtonExport";
            this.ButtonExport.Size = new System.Drawing.Size(87, 41);
            this.ButtonExport.TabIndex = 43;
            this.ButtonExport.Text = "Export";
            this.ButtonExport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ButtonExport.UseVisualStyleBackColor = false;
            this.ButtonExport.Click += new System.EventHandler(this.ButtonExport_Click);
            // 
            // ButtonClear
            // 
            this.ButtonClear.BackColor = System.Drawing.Color.White;
            this.ButtonClear.Dock = System.Windows.Forms.DockStyle.Right;
            this.ButtonClear.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(74)))), ((int)(((byte)(74)))));
            this.ButtonClear.FlatAppearance.BorderSize = 2;
            this.ButtonClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ButtonClear.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(74)))), ((int)(((byte)(74)))));
            this.ButtonClear.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ButtonClear.Location = new System.Drawing.Point(233, 6);
            this.ButtonClear.Name = "ButtonClear";
            this.ButtonClear.Size = new System.Drawing.Size(87, 41);
            this.ButtonClear.TabIndex = 41;
            this.ButtonClear.Text = "Clear";
            this.ButtonClear.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ButtonClear.UseVisualStyleBackColor = false;
            this.ButtonClear.Click += new System.EventHandler(this.ButtonClear_Click);
            // 
            // ButtonHide
            // 
            this.ButtonHide.BackColor = System.Drawing.Color.White;
            this.ButtonHide.Dock = System.Windows.Forms.DockStyle.Right;
            this.ButtonHide.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(74)))), ((int)(((byte)(74)))));
            this.ButtonHide.FlatAppearance.BorderSize = 2;
            this.ButtonHide.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ButtonHide.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(74)))), ((int)(((byte)(74)))));
            this.ButtonHide.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ButtonHide.Location = new System.Drawing.Point(320, 6);
            this.ButtonHide.Name = "ButtonHide";
            this.ButtonHide.Size = new System.Drawing.Size(87, 41);
            this.ButtonHide.TabIndex = 42;
            this.ButtonHide.Text = "Hide";
            this.ButtonHide.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ButtonHide.UseVisualStyleBackColor = false;
            this.ButtonHide.Click += new System.EventHandler(this.ButtonHide_Click);
            // 
            // ListBoxXmlItem
            // 
            this.ListBoxXmlItem.Dock = System.Windows.Forms.DockStyle.Left;
            this.ListBoxXmlItem.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ListBoxXmlItem.FormattingEnabled = true;
            this.ListBoxXmlItem.ItemHeight = 14;
            this.ListBoxXmlItem.Location = new System.Drawing.Point(7, 6);
            this.ListBoxXmlItem.Name = "ListBoxXmlItem";
            this.ListBoxXmlItem.Size = new System.Drawing.Size(369, 276);
            this.ListBoxXmlItem.TabIndex = 1;
            this.ListBoxXmlItem.SelectedIndexChanged += new System.EventHandler(this.ListBoxXmlItem_SelectedIndexChanged);
            // 
            // RichTextBoxXml
            // 
            this.RichTextBoxXml.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.RichTextBoxXml.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RichTextBoxXml.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RichTextBoxXml.Location = new System.Drawing.Point(0, 0);
            this.RichTextBoxXml.Name = "RichTextBoxXml";
            this.RichTextBoxXml.Size = new System.Drawing.Size(414, 229);
            this.RichTextBoxXml.TabIndex = 3;
            this.RichTextBoxXml.Text = "";
            // 
            // PanelXML
            // 
            this.PanelXML.Controls.Add(this.RichTextBoxXml);
            this.PanelXML.Controls.Add(this.PanelFunc);
            this.PanelXML.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelXML.Location = new System.Drawing.Point(379, 6);
            this.PanelXML.Name = "PanelXML";
            this.PanelXML.Size = new System.Drawing.Size(414, 276);
            this.PanelXML.TabIndex = 5;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(376, 6);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 276);
            this.splitter1.TabIndex = 6;
            this.splitter1.TabStop = false;
            // 
            // XmlMonitorWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(800, 288);
            this.ControlBox = false;
            this.Controls.Add(this.PanelXML);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.ListBoxXmlItem);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "XmlMonitorWindow";
            this.Padding = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Xml Monitor";
            this.PanelFunc.ResumeLayout(false);
            this.PanelXML.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
