namespace ClassLibraryBase
{
    partial class FormQueryItemName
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.MaskedTextBoxItemName = new System.Windows.Forms.MaskedTextBox();
            this.LabelItemName = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // VistaButtonCancel
            // 
            this.VistaButtonCancel.Location = new System.Drawing.Point(235, 62);
            // 
            // VistaButtonOK
            // 
            this.VistaButtonOK.Location = new System.Drawing.Point(130, 62);
            // 
            // MaskedTextBoxItemName
            // 
            this.MaskedTextBoxItemName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MaskedTextBoxItemName.Location = new System.Drawing.Point(15, 26);
            this.MaskedTextBoxItemName.Name = "MaskedTextBoxItemName";
            this.MaskedTextBoxItemName.Size = new System.Drawing.Size(316, 22);
            this.MaskedTextBoxItemName.TabIndex = 95;
            this.MaskedTextBoxItemName.TextChanged += new System.EventHandler(this.MaskedTextBoxItemName_TextChanged);
            // 
            // LabelItemName
            // 
            this.LabelItemName.AutoSize = true;
            this.LabelItemName.Location = new System.Drawing.Point(12, 9);
            this.LabelItemName.Name = "LabelItemName";
            this.LabelItemName.Size = new System.Drawing.Size(102, 14);
            this.LabelItemName.TabIndex = 96;
            this.LabelItemName.Text = "Input Item Name";
            // 
            // FormQueryItemName
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(345, 107);
            this.Controls.Add(this.LabelItemName);
            this.Controls.Add(this.MaskedTextBoxItemName);
            this.Name = "FormQueryItemName";
            this.Text = "Query Item Name";
            this.Shown += new System.EventHandler(this.FormQueryItemName_Shown);
            this.Controls.SetChildIndex(this.VistaButtonCancel, 0);
            this.Controls.SetChildIndex(this.VistaButtonOK, 0);
            this.Controls.SetChildIndex(this.MaskedTextBoxItemName, 0);
            this.Controls.SetChildIndex(this.LabelItemName, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MaskedTextBox MaskedTextBoxItemName;
        private System.Windows.Forms.Label LabelItemName;
    }
}
