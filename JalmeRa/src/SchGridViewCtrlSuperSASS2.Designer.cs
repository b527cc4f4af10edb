namespace JalmeRa
{
    partial class SchGridViewCtrlSuperSASS2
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.DataGridViewSchedules = new System.Windows.Forms.DataGridView();
            this.ColumnGroupID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnStartTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDuration = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFilterNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFilterID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDel = new System.Windows.Forms.DataGridViewButtonColumn();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridViewSchedules)).BeginInit();
            this.SuspendLayout();
            // 
            // DataGridViewSchedules
            // 
            this.DataGridViewSchedules.AllowUserToAddRows = false;
            this.DataGridViewSchedules.AllowUserToDeleteRows = false;
            this.DataGridViewSchedules.AllowUserToResizeRows = false;
            this.DataGridViewSchedules.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DataGridViewSchedules.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.DataGridViewSchedules.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridViewSchedules.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnGroupID,
            this.ColumnStartTime,
            this.ColumnDuration,
            this.ColumnFilterNumber,
            this.ColumnFilterID,
            this.ColumnDel});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DataGridViewSchedules.DefaultCellStyle = dataGridViewCellStyle2;
            this.DataGridViewSchedules.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DataGridViewSchedules.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.DataGridViewSchedules.Location = new System.Drawing.Point(0, 0);
            this.DataGridViewSchedules.MultiSelect = false;
            this.DataGridViewSchedules.Name = "DataGridViewSchedules";
            this.DataGridViewSchedules.RowHeadersVisible = false;
            this.DataGridViewSchedules.RowHeadersWidth = 20;
            this.DataGridViewSchedules.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DataGridViewSchedules.Size = new System.Drawing.Size(830, 546);
            this.DataGridViewSchedules.TabIndex = 1;
            this.DataGridViewSchedules.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridViewSchedules_CellClick);
            this.DataGridViewSchedules.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridViewSchedules_CellEndEdit);
            this.DataGridViewSchedules.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.DataGridViewSchedules_CellPainting);
            this.DataGridViewSchedules.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.DataGridViewSchedules_EditingControlShowing);
            // 
            // ColumnGroupID
            // 
            this.ColumnGroupID.FillWeight = 50F;
            this.ColumnGroupID.HeaderText = "Group";
            this.ColumnGroupID.Name = "ColumnGroupID";
            this.ColumnGroupID.ReadOnly = true;
            // 
            // ColumnStartTime
            // 
            this.ColumnStartTime.HeaderText = "Start Time";
            this.ColumnStartTime.Name = "ColumnStartTime";
            this.ColumnStartTime.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnStartTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnDuration
            // 
            this.ColumnDuration.HeaderText = "Duration";
            this.ColumnDuration.Name = "ColumnDuration";
            this.ColumnDuration.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnDuration.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnFilterNumber
            // 
            this.ColumnFilterNumber.HeaderText = "Filter Number";
            this.ColumnFilterNumber.Name = "ColumnFilterNumber";
            // 
            // ColumnFilterID
            // 
            this.ColumnFilterID.HeaderText = "Filter ID (Editable)";
            this.ColumnFilterID.MaxInputLength = 8;
            this.ColumnFilterID.Name = "ColumnFilterID";
            this.ColumnFilterID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnDel
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Red;
            this.ColumnDel.DefaultCellStyle = dataGridViewCellStyle3;
            this.ColumnDel.FillWeight = 30F;
            this.ColumnDel.HeaderText = "Delete";
            this.ColumnDel.Name = "ColumnDel";
            this.ColumnDel.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnDel.Text = "";
            this.ColumnDel.ToolTipText = "Delete records of this group";
            // 
            // SchGridViewCtrlSuperSASS2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.DataGridViewSchedules);
            this.Name = "SchGridViewCtrlSuperSASS2";
            this.Size = new System.Drawing.Size(830, 546);
            ((System.ComponentModel.ISupportInitialize)(this.DataGridViewSchedules)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView DataGridViewSchedules;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnGroupID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnStartTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDuration;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFilterNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFilterID;
        private System.Windows.Forms.DataGridViewButtonColumn ColumnDel;
    }
}
