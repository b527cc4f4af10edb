/*
 * Base dialog with OK and Cancel buttons anchored to the bottom-right corner; clicking either sets
 * DialogResult, which closes a modally shown form and reports the choice. On a color-tone change
 * the base handler runs first, then NativeDllImport.SyncColor is applied to the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ClassLibraryBase
{
  public class FormQueryBase : FormBase
  {
    private IContainer components;
    protected VistaButton VistaButtonCancel;
    protected VistaButton VistaButtonOK;

    public FormQueryBase()
      : base()
    {
      InitializeComponent();
      // OK stays disabled until a derived form enables it.
      VistaButtonOK.Enabled = false;
      VistaButtonCancel.Enabled = true;
    }
    protected override void OnWindowsColorToneChagned()
    {
      base.OnWindowsColorToneChagned();
      NativeDllImport.SyncColor(this);
    }

    private void VistaButtonOK_Click(object sender, EventArgs e)
    {
      this.DialogResult = DialogResult.OK;
    }

    private void VistaButtonCancel_Click(object sender, EventArgs e)
    {
      this.DialogResult = DialogResult.Cancel;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.VistaButtonCancel = new VistaButton();
      this.VistaButtonOK = new VistaButton();
      this.SuspendLayout();
      // 
      // VistaButtonCancel
      // 
      this.VistaButtonCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
      this.VistaButtonCancel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.VistaButtonCancel.BackColor = Color.Transparent;
      this.VistaButtonCancel.BaseColor = Color.Black;
      this.VistaButtonCancel.ButtonColor = Color.FromArgb(196, 41, 103, 204);
      this.VistaButtonCancel.ButtonColorDisabled = Color.FromArgb(196, 41, 103, 204);
      this.VistaButtonCancel.ButtonColorDown = Color.FromArgb(196, 41, 103, 204);
      this.VistaButtonCancel.ButtonText = "Cancel";
      this.VistaButtonCancel.ButtonTextDown = "Cancel";
      this.VistaButtonCancel.CornerRadius = 0;
      this.VistaButtonCancel.FollowThemeColorTone = true;
      this.VistaButtonCancel.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.VistaButtonCancel.FontDisabled = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.VistaButtonCancel.FontEnabled = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      this.VistaButtonCancel.ForeColorDisabled = Color.DarkGray;
      this.VistaButtonCancel.ForeColorDown = Color.Red;
      this.VistaButtonCancel.ForeColorDownDisabled = Color.DarkGray;
      this.VistaButtonCancel.GlowColor = Color.FromArgb(200, 200, 200);
      this.VistaButtonCancel.HintText = "";
      this.VistaButtonCancel.Location = new Point(320, 83);
      this.VistaButtonCancel.Margin = new Padding(4);
      this.VistaButtonCancel.Name = "VistaButtonCancel";
      this.VistaButtonCancel.OptionalButtonText = null;
      this.VistaButtonCancel.OptionalTextAlign = ContentAlignment.BottomRight;
      this.VistaButtonCancel.OptionalTextColor = Color.DarkGray;
      this.VistaButtonCancel.OptionalTextFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
      this.VistaButtonCancel.Size = new Size(97, 34);
      this.VistaButtonCancel.SyncButtonForeColor = true;
      this.VistaButtonCancel.TabIndex = 94;
      this.VistaButtonCancel.Click += new EventHandler(this.VistaButtonCancel_Click);
      // 
      // VistaButtonOK
      // 
      this.VistaButtonOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
      this.VistaButtonOK.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.VistaButtonOK.BackColor = Color.Transparent;
      this.VistaButtonOK.BaseColor = Color.Black;
      this.VistaButtonOK.ButtonColor = Color.FromArgb(196, 41, 103, 204);
      this.VistaButtonOK.ButtonColorDisabled = Color.FromArgb(196, 41, 103, 204);
      this.VistaButtonOK.ButtonColorDown = Color.FromArgb(196, 41, 103, 204);
      this.VistaButtonOK.ButtonText = "OK";
      this.VistaButtonOK.ButtonTextDown = "OK";
      this.VistaButtonOK.CornerRadius = 0;
      this.VistaButtonOK.Enabled = false;
      this.VistaButtonOK.FollowThemeColorTone = true;
      this.VistaButtonOK.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.VistaButtonOK.FontDisabled = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.VistaButtonOK.FontEnabled = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
      this.VistaButtonOK.ForeColorDisabled = Color.DarkGray;
      this.VistaButtonOK.ForeColorDown = Color.Red;
      this.VistaButtonOK.ForeColorDownDisabled = Color.DarkGray;
      this.VistaButtonOK.GlowColor = Color.FromArgb(200, 200, 200);
      this.VistaButtonOK.HintText = "";
      this.VistaButtonOK.Location = new Point(215, 83);
      this.VistaButtonOK.Margin = new Padding(4);
      this.VistaButtonOK.Name = "VistaButtonOK";
      this.VistaButtonOK.OptionalButtonText = null;
      this.VistaButtonOK.OptionalTextAlign = ContentAlignment.BottomRight;
      this.VistaButtonOK.OptionalTextColor = Color.DarkGray;
      this.VistaButtonOK.OptionalTextFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
      this.VistaButtonOK.Size = new Size(97, 34);
      this.VistaButtonOK.SyncButtonForeColor = true;
      this.VistaButtonOK.TabIndex = 95;
      this.VistaButtonOK.Click += new EventHandler(this.VistaButtonOK_Click);
      // 
      // FormQueryBase
      // 
      this.AutoScaleDimensions = new SizeF(7F, 14F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(430, 130);
      this.Controls.Add(this.VistaButtonOK);
      this.Controls.Add(this.VistaButtonCancel);
      this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
      this.Name = "FormQuery";
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "Query";
      this.Controls.SetChildIndex(this.VistaButtonCancel, 0);
      this.Controls.SetChildIndex(this.VistaButtonOK, 0);
      this.ResumeLayout(false);
    }
  }
}
