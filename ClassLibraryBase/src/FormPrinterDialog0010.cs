/*
 * Lists the installed printers that report valid settings, lets the user pick one and a copy
 * count, and writes the choice back into Document. When the form is shown, the handler clones
 * Document's printer settings into SelectedPrinter and fills the list. Each click on a list item
 * changes only the clone's printer name. Exec_ButtonOK_Click then puts the clone and the copy
 * count into Document, so Document must be set before the form is shown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace ClassLibraryBase
{
  /// <summary>
  /// Dialog that lists installed printers. The caller sets Document before showing it; OK writes
  /// the chosen printer and copy count back into Document.
  /// </summary>
  public class FormPrinterDialog0010 : FormBase
  {
    public PrintDocument Document;
    /// <summary>
    /// This is a working copy cloned in the Shown handler. Clicks change only its PrinterName, so
    /// Document keeps its settings until OK is handled.
    /// </summary>
    public PrinterSettings SelectedPrinter;

    private IContainer components;
    private ListView ListViewPrinters;
    private ImageList ImageListSmall;
    private ImageList ImageListLarge;
    private Panel panel4;
    private Label label2;
    private NumericUpDown NumericUpDownCopies;
    private Label LabelView;
    private Button ButtonView;
    private Label LabelSelectedPrinter;
    protected Panel panel1;

    #region Constructor
    public FormPrinterDialog0010()
      : base()
    {
      InitializeComponent();
      // The view button and label start hidden, so the list stays in its Tile view unless a
      // derived form shows them.
      LabelView.Text = ListViewPrinters.View.ToString();
      LabelView.Visible = false;
      ButtonView.Visible = false;
    }
    #endregion

    #region Form Event Handler
    private void FormPrinterDialog_Shown(object sender, EventArgs e)
    {
      // With no Document there is nothing to configure, so the dialog cancels itself as soon as it
      // appears.
      if (Document == null)
      {
        DialogResult = DialogResult.Cancel;
        return;
      }
      // Working on a clone means closing the dialog without OK leaves Document's settings as they
      // were.
      SelectedPrinter = (PrinterSettings)Document.PrinterSettings.Clone();

      int CntlgAdapter;
      // Only printers whose settings report IsValid are listed. The one whose name matches the
      // document's current printer exactly, case included, starts selected.
      for (CntlgAdapter = 0; CntlgAdapter < PrinterSettings.InstalledPrinters.Count; CntlgAdapter++)
      {
        // A new PrinterSettings is built for each installed name so IsValid reports on that
        // printer alone.
        PrinterSettings printerSettings = new PrinterSettings();
        printerSettings.PrinterName = PrinterSettings.InstalledPrinters[CntlgAdapter];
        if (printerSettings.IsValid)
        {
          // Image index 0 is the printer icon, which is the only image keyed in both image lists.
          ListViewItem listviewitem = new ListViewItem(printerSettings.PrinterName, 0);
          if (string.Compare(SelectedPrinter.PrinterName, listviewitem.Text) == 0)
          {
            listviewitem.Selected = true;
          }
          ListViewPrinters.Items.Add(listviewitem);
        }
      }
      LabelSelectedPrinter.Text = "Selected: " + SelectedPrinter.PrinterName;
    }
    /// <summary>
    /// The copy count is cast to short. The spinner's minimum is 1, so at least one copy is always
    /// requested.
    /// </summary>
    protected void Exec_ButtonOK_Click()
    {
      // The working copy itself is assigned here, so afterwards Document and SelectedPrinter share
      // one settings object.
      Document.PrinterSettings = SelectedPrinter;
      // The spinner keeps its default maximum of 100, so the value always fits in a short.
      Document.PrinterSettings.Copies = (short)NumericUpDownCopies.Value;
      DialogResult = DialogResult.OK;
    }
    private void ListViewPrinters_Click(object sender, EventArgs e)
    {
      // MultiSelect is off, so index 0 is the whole selection.
      SelectedPrinter.PrinterName = ListViewPrinters.SelectedItems[0].Text;
      LabelSelectedPrinter.Text = "Selected: " + SelectedPrinter.PrinterName;
    }
    private void ButtonView_Click(object sender, EventArgs e)
    {
      // Each click moves one step: LargeIcon, SmallIcon, Tile, List, then back to LargeIcon.
      // Details is not in the cycle and stays unchanged.
      View NewView = ListViewPrinters.View;
      switch (ListViewPrinters.View)
      {
        case View.LargeIcon:
          NewView = View.SmallIcon;
          break;
        case View.SmallIcon:
          NewView = View.Tile;
          break;
        case View.Tile:
          NewView = View.List;
          break;
        case View.List:
          NewView = View.LargeIcon;
          break;
      }
      ListViewPrinters.View = NewView;
      LabelView.Text = ListViewPrinters.View.ToString();
    }
    #endregion

    protected override void Dispose(bool disposing)
    {
      // components owns the two image lists created in InitializeComponent, so disposing it frees
      // them with the form.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new Container();
      ComponentResourceManager resources = new ComponentResourceManager(typeof(FormPrinterDialog0010));
      this.panel1 = new Panel();
      this.LabelView = new Label();
      this.ButtonView = new Button();
      this.ListViewPrinters = new ListView();
      this.ImageListLarge = new ImageList(this.components);
      this.ImageListSmall = new ImageList(this.components);
      this.panel4 = new Panel();
      this.LabelSelectedPrinter = new Label();
      this.label2 = new Label();
      this.NumericUpDownCopies = new NumericUpDown();
      this.panel1.SuspendLayout();
      this.panel4.SuspendLayout();
      ((ISupportInitialize)(this.NumericUpDownCopies)).BeginInit();
      this.SuspendLayout();
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.LabelView);
      this.panel1.Controls.Add(this.ButtonView);
      this.panel1.Dock = DockStyle.Bottom;
      this.panel1.Location = new Point(0, 255);
      this.panel1.Name = "panel1";
      this.panel1.Padding = new Padding(3);
      this.panel1.Size = new Size(523, 32);
      this.panel1.TabIndex = 1;
      // 
      // LabelView
      // 
      this.LabelView.Dock = DockStyle.Left;
      this.LabelView.Location = new Point(108, 3);
      this.LabelView.Name = "LabelView";
      this.LabelView.Size = new Size(105, 26);
      this.LabelView.TabIndex = 11;
      this.LabelView.Text = "View";
      this.LabelView.TextAlign = ContentAlignment.MiddleCenter;
      // 
      // ButtonView
      // 
      this.ButtonView.Dock = DockStyle.Left;
      this.ButtonView.Location = new Point(3, 3);
      this.ButtonView.Name = "ButtonView";
      this.ButtonView.Size = new Size(105, 26);
      this.ButtonView.TabIndex = 10;
      this.ButtonView.Text = "Printer View:";
      this.ButtonView.UseVisualStyleBackColor = true;
      this.ButtonView.Click += new EventHandler(this.ButtonView_Click);
      // 
      // ListViewPrinters
      // 
      this.ListViewPrinters.Dock = DockStyle.Fill;
      this.ListViewPrinters.HideSelection = false;
      this.ListViewPrinters.LargeImageList = this.ImageListLarge;
      this.ListViewPrinters.Location = new Point(0, 0);
      this.ListViewPrinters.MultiSelect = false;
      this.ListViewPrinters.Name = "ListViewPrinters";
      this.ListViewPrinters.Size = new Size(523, 223);
      this.ListViewPrinters.SmallImageList = this.ImageListSmall;
      this.ListViewPrinters.TabIndex = 3;
      this.ListViewPrinters.UseCompatibleStateImageBehavior = false;
      this.ListViewPrinters.View = View.Tile;
      this.ListViewPrinters.Click += new EventHandler(this.ListViewPrinters_Click);
      // 
      // ImageListLarge
      // 
      this.ImageListLarge.ImageStream = ((ImageListStreamer)(resources.GetObject("ImageListLarge.ImageStream")));
      this.ImageListLarge.TransparentColor = Color.Transparent;
      this.ImageListLarge.Images.SetKeyName(0, "printer.ico");
      // 
      // ImageListSmall
      // 
      this.ImageListSmall.ImageStream = ((ImageListStreamer)(resources.GetObject("ImageListSmall.ImageStream")));
      this.ImageListSmall.TransparentColor = Color.Transparent;
      this.ImageListSmall.Images.SetKeyName(0, "printer.ico");
      // 
      // panel4
      // 
      this.panel4.Controls.Add(this.LabelSelectedPrinter);
      this.panel4.Controls.Add(this.label2);
      this.panel4.Controls.Add(this.NumericUpDownCopies);
      this.panel4.Dock = DockStyle.Bottom;
      this.panel4.Location = new Point(0, 223);
      this.panel4.Name = "panel4";
      this.panel4.Padding = new Padding(3);
      this.panel4.Size = new Size(523, 32);
      this.panel4.TabIndex = 5;
      // 
      // LabelSelectedPrinter
      // 
      this.LabelSelectedPrinter.Dock = DockStyle.Fill;
      this.LabelSelectedPrinter.Location = new Point(3, 3);
      this.LabelSelectedPrinter.Name = "LabelSelectedPrinter";
      this.LabelSelectedPrinter.Size = new Size(307, 26);
      this.LabelSelectedPrinter.TabIndex = 4;
      this.LabelSelectedPrinter.Text = "Selected Printer";
      this.LabelSelectedPrinter.TextAlign = ContentAlignment.MiddleCenter;
      // 
      // label2
      // 
      this.label2.Dock = DockStyle.Right;
      this.label2.Location = new Point(310, 3);
      this.label2.Name = "label2";
      this.label2.Size = new Size(105, 26);
      this.label2.TabIndex = 2;
      this.label2.Text = "Copies: ";
      this.label2.TextAlign = ContentAlignment.MiddleRight;
      // 
      // NumericUpDownCopies
      // 
      this.NumericUpDownCopies.Dock = DockStyle.Right;
      this.NumericUpDownCopies.Location = new Point(415, 3);
      this.NumericUpDownCopies.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
      this.NumericUpDownCopies.Name = "NumericUpDownCopies";
      this.NumericUpDownCopies.Size = new Size(105, 22);
      this.NumericUpDownCopies.TabIndex = 3;
      this.NumericUpDownCopies.TextAlign = HorizontalAlignment.Center;
      this.NumericUpDownCopies.Value = new decimal(new int[] { 1, 0, 0, 0 });
      // 
      // FormPrinterDialog0010
      // 
      this.AutoScaleDimensions = new SizeF(7F, 14F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(523, 287);
      this.Controls.Add(this.ListViewPrinters);
      this.Controls.Add(this.panel4);
      this.Controls.Add(this.panel1);
      this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
      this.Name = "FormPrinterDialog0010";
      this.Text = "Select Printer";
      this.Shown += new EventHandler(this.FormPrinterDialog_Shown);
      this.panel1.ResumeLayout(false);
      this.panel4.ResumeLayout(false);
      ((ISupportInitialize)(this.NumericUpDownCopies)).EndInit();
      this.ResumeLayout(false);
    }
  }
}
