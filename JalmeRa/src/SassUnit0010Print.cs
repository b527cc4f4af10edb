/*
 * Queues report text in memory, then lays it out page by page on a GDI+ print surface or writes it
 * as plain text to a file. Subclasses pick a page type with SetEventPage or SetDatalogPage, then
 * queue header rows with AddToHeader and body items with AddToPrintBuffer, AddNewLine and
 * AddFormFeed; each item keeps the page type that was current when it was added. BeginPageEvent
 * creates the lists and zeroes the counters, and SetFont must have supplied the fonts before
 * anything is measured. Each PrintPageEvent call resumes at CurrentLine, prints the header that
 * matches that item's page type, and draws items until the area runs out or a form feed is met. It
 * then sets HasMorePages to ask for another call; the lists are cleared when the run finishes or
 * fails, and also by WritePrintBuffer after it writes the text file.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Drawing;

using ClassLibraryBase;
using ClassLibraryGenericDevice;

namespace JalmeRa
{
    public abstract class SassUnit0010Print : SassUnit0000
    {
        protected bool ShowFlowCutOffWarning = true;
        /// <summary>
        /// Stamped on every header row and body item added, so a call to SetEventPage or
        /// SetDatalogPage only affects items queued after it.
        /// </summary>
        private PrintItem.PageType _PageTypeNow = PrintItem.PageType.EventPage;

        /// <summary>
        /// Copied from the node control in BeginPageEvent.
        /// </summary>
        protected bool ExecPrintEventSummary = true;
        protected bool ExecPrintDatalog = true;

        /// <summary>
        /// Selects one of the three fonts built by SetFont.
        /// </summary>
        protected enum PrintFontType
        {
            MainTitle = 0,
            SubTitle = 1,
            Context = 2
        }

        /// <summary>
        /// One queued text run, or a single-character line-feed or form-feed marker. The default
        /// colours matter to Print, which skips the fill for a white background and uses the stock
        /// black brush for black text.
        /// </summary>
        private class PrintItem
        {
            public enum PageType
            {
                None = 0,
                EventPage = 1,
                DatalogPage = 2
            }

            public PageType PageID;

            public string Data;
            public StringAlignment Dock;
            public PrintFontType FontType;
            public Color BackColor;
            public Color ForeColor;

            /// <summary>
            /// Used for the '\n' and '\f' markers that PrintPageEvent and WritePrintBuffer compare
            /// against CtrlString.LF and CtrlString.FF.
            /// </summary>
            public PrintItem(PageType PageID, char Data)
            {
                this.PageID = PageID;
                this.Data = Data.ToString();
                this.Dock = StringAlignment.Near;
                this.FontType = PrintFontType.Context;
                this.BackColor = Color.White;
                this.ForeColor = Color.Black;
            }
            public PrintItem(PageType PageID, string Data)
            {
                this.PageID = PageID;
                this.Data = Data;
                this.Dock = StringAlignment.Near;
                this.FontType = PrintFontType.Context;
                this.BackColor = Color.White;
                this.ForeColor = Color.Black;
            }
            public PrintItem(PageType PageID, string Data, StringAlignment Dock, PrintFontType FontType, Color BackColor, Color ForeColor)
            {
                this.PageID = PageID;
                this.Data = Data;
                this.Dock = Dock;
                this.FontType = FontType;
                this.BackColor = BackColor;
                this.ForeColor = ForeColor;
            }
        }

        /// <summary>
        /// Number of average-width Context characters that fit inside the margin width, recomputed
        /// on every page.
        /// </summary>
        private int CharPerLine;
        /// <summary>
        /// Index of the next PrintBuffer item, not a text line. It persists between PrintPageEvent
        /// calls so each page resumes where the previous one stopped.
        /// </summary>
        private int CurrentLine;
        private int CurrentPage;
        private Graphics GraphicsWork;

        /// <summary>
        /// The area still free on the current page, in page units. LineFeed moves its top down and
        /// shrinks its height by the same amount.
        /// </summary>
        private Rectangle RectPageSurface;
        /// <summary>
        /// Size of the most recently measured string. Print overwrites it, so LineFeed and
        /// IsPageOut step by the height of the last item drawn.
        /// </summary>
        private SizeF SizeOfString;

        private Font MainTitleFont;
        private Font SubTitleFont;
        private Font ContextFont;

        private List<PrintItem> EventHeader;
        private List<PrintItem> DatalogHeader;
        private List<PrintItem> PrintBuffer;
                
        /// <summary>
        /// Titles are bold multiples of the base size; for example, size 10 gives 25 for main
        /// titles, 15 for subtitles and 10 for context text.
        /// </summary>
        public override void SetFont(string FontName, float FontSize)
        {
            this.MainTitleFont = new Font(FontName, FontSize * 2.5f, FontStyle.Bold);
            this.SubTitleFont = new Font(FontName, FontSize * 1.5f, FontStyle.Bold);
            this.ContextFont = new Font(FontName, FontSize);
        }

        /// <summary>
        /// Must run before any Add call, because the header and body lists are created here.
        /// </summary>
        public override void BeginPageEvent(FileNodeControl NodeCtrl)
        {
            base.BeginPageEvent(NodeCtrl);

            this.EventHeader = new List<PrintItem>();
            this.DatalogHeader = new List<PrintItem>();
            this.PrintBuffer = new List<PrintItem>();
            this.CurrentLine = 0;
            this.CurrentPage = 0;

            this.ExecPrintEventSummary = NodeCtrl.ExecPrintEventSummary;
            this.ExecPrintDatalog = NodeCtrl.ExecPrintDatalog;
        }
        public override void PrintPageEvent(System.Drawing.Printing.PrintPageEventArgs e)
        {
            base.PrintPageEvent(e);

            this.GraphicsWork = e.Graphics;
            this.GraphicsWork.PageUnit = GraphicsUnit.Point;
            // The scale is 72 divided by the device's horizontal dpi; for example, 0.75 at 96 dpi.
            this.GraphicsWork.PageScale = 72 / this.GraphicsWork.DpiX;
            this.GraphicsWork.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            // libgdiplus (Mono) ignores PageScale and lays text out in the surface's own unit: the
            // pixel of a preview bitmap, where Pixel is the unit set above; the point of a printer
            // page (its DpiX is the printer's resolution), where fonts also come out at 96/72 of
            // their size, so that page is scaled by 72/96 and its margins taken at 96 per inch.
            bool MonoPrinter = Type.GetType("Mono.Runtime") != null && this.GraphicsWork.DpiX == e.PageSettings.PrinterResolution.X;
            if (Type.GetType("Mono.Runtime") != null && !MonoPrinter) this.GraphicsWork.PageUnit = GraphicsUnit.Pixel;
            if (MonoPrinter) this.GraphicsWork.Transform = new System.Drawing.Drawing2D.Matrix(0.75f, 0, 0, 0.75f, 0, 0);

            this.RectPageSurface = new Rectangle();
            // MarginBounds is in hundredths of an inch, so multiplying by dpi/100 converts it to
            // device units; for example, X = 100 at 300 dpi gives 300.
            this.RectPageSurface.X = (int)(e.MarginBounds.X * (MonoPrinter ? 96 : this.GraphicsWork.DpiX) / 100);
            this.RectPageSurface.Y = (int)(e.MarginBounds.Y * (MonoPrinter ? 96 : this.GraphicsWork.DpiY) / 100);
            this.RectPageSurface.Width = (int)(e.MarginBounds.Width * (MonoPrinter ? 96 : this.GraphicsWork.DpiX) / 100);
            this.RectPageSurface.Height = (int)(e.MarginBounds.Height * (MonoPrinter ? 96 : this.GraphicsWork.DpiY) / 100);

            this.SizeOfString = new SizeF();
            // The 52-character sample (13 characters repeated four times) is divided by its length
            // to get an average character width. Its height serves as the line height for
            // IsPageOut until the first Print.
            string TestString = "+-1234567890." + "+-1234567890." + "+-1234567890." + "+-1234567890.";
            this.SizeOfString = GetStringSize(TestString, StringAlignment.Near, PrintFontType.Context);
            this.SizeOfString.Width = this.SizeOfString.Width / TestString.Length;

            float TestLength = 0;
            this.CharPerLine = 0;
            // Counts characters until their total width reaches the margin width, then steps back
            // by one. For example, with a width of 500 and a character width of 6, the loop stops
            // at 84 (504), which leaves 83 (498).
            while ((int)TestLength < this.RectPageSurface.Width)
            {
                this.CharPerLine++;
                TestLength += this.SizeOfString.Width;
            }
            this.CharPerLine--;

            this.GraphicsWork.FillRectangle(System.Drawing.Brushes.White, this.RectPageSurface);

            // FirstLoop makes the header print once per page, before the first item. StartLine
            // records where the page began, so a page that cannot fit even one item can be
            // detected.
            bool FirstLoop = true;
            int StartLine = this.CurrentLine;
            while (this.CurrentLine < this.PrintBuffer.Count)
            {
                PrintItem TempItem = (PrintItem)this.PrintBuffer[this.CurrentLine];

                if (FirstLoop == true)
                {
                    FirstLoop = false;

                    this.CurrentPage++;

                    // The header is chosen only by the page type of the first item on this page.
                    if (TempItem.PageID == PrintItem.PageType.EventPage)
                    {
                        for (int Idx = 0; Idx < this.EventHeader.Count; Idx++)
                        {
                            // The page number is drawn right-aligned in the first header row's
                            // rectangle with no LineFeed in between, so it shares that row. For
                            // example, page 7 prints as "Page:   7".
                            if (Idx == 0)
                            {
                                this.Print("Page:" + this.CurrentPage.ToString().PadLeft(4), StringAlignment.Far, PrintFontType.Context, this.EventHeader[Idx].BackColor, this.EventHeader[Idx].ForeColor);
                            }
                            // A header row that does not fit, or that throws, ends the whole job:
                            // the lists are cleared and HasMorePages stays false.
                            if (this.Print(this.EventHeader[Idx].Data, this.EventHeader[Idx].Dock, this.EventHeader[Idx].FontType, this.EventHeader[Idx].BackColor, this.EventHeader[Idx].ForeColor) == false)
                            {
                                this.ClearPrintBuffer();
                                return;
                            }
                            this.LineFeed();
                        }
                    }
                    else if (TempItem.PageID == PrintItem.PageType.DatalogPage)
                    {
                        for (int Idx = 0; Idx < this.DatalogHeader.Count; Idx++)
                        {
                            if (Idx == 0)
                            {
                                this.Print("Page:" + this.CurrentPage.ToString().PadLeft(4), StringAlignment.Far, PrintFontType.Context, this.DatalogHeader[Idx].BackColor, this.DatalogHeader[Idx].ForeColor);
                            }
                            if (this.Print(this.DatalogHeader[Idx].Data, this.DatalogHeader[Idx].Dock, this.DatalogHeader[Idx].FontType, this.DatalogHeader[Idx].BackColor, this.DatalogHeader[Idx].ForeColor) == false)
                            {
                                this.ClearPrintBuffer();
                                return;
                            }
                            this.LineFeed();
                        }
                    }
                }

                if (this.CurrentLine == this.PrintBuffer.Count)
                {
                    break;
                }

                // If a single line no longer fits and nothing has been printed yet on this page,
                // nothing will ever fit, so the job is abandoned. Otherwise the next page is
                // requested with CurrentLine unchanged, and the same item is tried again there.
                if (this.IsPageOut(1))
                {
                    if (this.CurrentLine == StartLine)
                    {
                        this.ClearPrintBuffer();
                        return;
                    }
                    e.HasMorePages = true;
                    return;
                }

                // A form feed is consumed before the page ends, so the next page starts with the
                // following item. If the form feed is the last item, the next call finds nothing
                // left and emits a page with only the white fill.
                if (TempItem.Data == CtrlString.FF)
                {
                    this.CurrentLine++;
                    e.HasMorePages = true;
                    return;
                }
                // Only line-feed items advance the row. Consecutive text items therefore draw on
                // the same row at their own alignments, for example a left label followed by a
                // right-aligned value.
                if (TempItem.Data == CtrlString.LF)
                {
                    this.LineFeed();
                }
                else
                {
                    // A main title needs room for 4 lines and a subtitle for 3, so it is not left
                    // alone at the foot of a page. At the top of a page it is printed anyway.
                    if (TempItem.FontType == PrintFontType.MainTitle)
                    {
                        if (this.IsPageOut(4) && this.CurrentLine != StartLine)
                        {
                            e.HasMorePages = true;
                            return;
                        }
                    }
                    if (TempItem.FontType == PrintFontType.SubTitle)
                    {
                        if (this.IsPageOut(3) && this.CurrentLine != StartLine)
                        {
                            e.HasMorePages = true;
                            return;
                        }
                    }
                    // A body item that does not fit the width, or that throws, aborts the whole
                    // job, the same way a failed header row does.
                    if (this.Print(TempItem.Data, TempItem.Dock, TempItem.FontType, TempItem.BackColor, TempItem.ForeColor) == false)
                    {
                        this.ClearPrintBuffer();
                        return;
                    }
                }

                // CurrentLine advances only after an item is handled, which is why the early
                // page-break returns retry that item.
                this.CurrentLine++;
            }

            // Everything has been printed; HasMorePages keeps its default, so the job ends.
            this.ClearPrintBuffer();
        }
        protected void SetEventPage()
        {
            this._PageTypeNow = PrintItem.PageType.EventPage;
        }
        protected void SetDatalogPage()
        {
            this._PageTypeNow = PrintItem.PageType.DatalogPage;
        }
        
        protected void AddToHeader(string Data, StringAlignment Dock, PrintFontType FontType)
        {
            this.AddToHeader(Data, Dock, FontType, Color.White, Color.Black);
        }
        /// <summary>
        /// A page type with no matching case would drop the row; both values that the setters
        /// assign are handled.
        /// </summary>
        protected void AddToHeader(string Data, StringAlignment Dock, PrintFontType FontType, Color BackColor, Color ForeColor)
        {
            switch (this._PageTypeNow)
            {
                case PrintItem.PageType.EventPage:
                    this.EventHeader.Add(new PrintItem(this._PageTypeNow, Data, Dock, FontType, BackColor, ForeColor));
                    break;
                case PrintItem.PageType.DatalogPage:
                    this.DatalogHeader.Add(new PrintItem(this._PageTypeNow, Data, Dock, FontType, BackColor, ForeColor));
                    break;
            }
        }

        protected void AddNewLine()
        {
            this.PrintBuffer.Add(new PrintItem(this._PageTypeNow, '\n'));
        }
        protected void AddFormFeed()
        {
            this.PrintBuffer.Add(new PrintItem(this._PageTypeNow, '\f'));
        }
        /// <summary>
        /// The trailing line feed makes the next queued item start a new row.
        /// </summary>
        protected void AddToPrintBufferLine(string Data)
        {
            this.AddToPrintBuffer(Data, StringAlignment.Near, PrintFontType.Context, Color.White, Color.Black);
            this.AddNewLine();
        }
        protected void AddToPrintBufferLine(string Data, StringAlignment Dock)
        {
            this.AddToPrintBuffer(Data, Dock, PrintFontType.Context, Color.White, Color.Black);
            this.AddNewLine();
        }
        protected void AddToPrintBuffer(string Data, StringAlignment Dock, PrintFontType FontType)
        {
            this.AddToPrintBuffer(Data, Dock, FontType, Color.White, Color.Black);
        }
        protected void AddToPrintBuffer(string Data, StringAlignment Dock, PrintFontType FontType, Color BackColor, Color ForeColor)
        {
            this.PrintBuffer.Add(new PrintItem(this._PageTypeNow, Data, Dock, FontType, BackColor, ForeColor));
        }

        /// <summary>
        /// Compares whole units of the last measured height, times the line count, against the
        /// space left. For example, a height of 14 with 4 lines needs 56, so 55 remaining counts as
        /// out. A count below 1 is treated as 1.
        /// </summary>
        private bool IsPageOut(int LineCount)
        {
            return (int)this.SizeOfString.Height * Math.Max(1, LineCount) > this.RectPageSurface.Height;
        }
        /// <summary>
        /// Any value other than the two title types falls back to the context font.
        /// </summary>
        private Font GetFont(PrintFontType FontType)
        {
            Font FontWork;

            switch (FontType)
            {
                case PrintFontType.MainTitle:
                    FontWork = this.MainTitleFont;
                    break;
                case PrintFontType.SubTitle:
                    FontWork = this.SubTitleFont;
                    break;
                default:
                    FontWork = this.ContextFont;
                    break;
            }
            return FontWork;
        }
        /// <summary>
        /// Measures without a width limit, so the text never wraps. On an exception it reports the
        /// error and returns a size of 0,0.
        /// </summary>
        private SizeF GetStringSize(string Data, StringAlignment Dock, PrintFontType FontWork)
        {
            SizeF SizeOfString = new SizeF(0, 0);
            StringFormat PrintFormat = new StringFormat();
            try
            {
                PrintFormat.Alignment = Dock;
                PrintFormat.LineAlignment = StringAlignment.Center;

                SizeOfString = this.GraphicsWork.MeasureString(Data, this.GetFont(FontWork), int.MaxValue, PrintFormat);
            }
            catch (Exception Ex)
            {
                AccessoryLibrary.ShowException(Ex);
            }
            finally
            {
                PrintFormat.Dispose();
            }
            return SizeOfString;
        }
        /// <summary>
        /// Draws one string across the full margin width at the top of the remaining area. It
        /// returns false, after telling the user, when the text is wider than that area or the draw
        /// throws.
        /// </summary>
        private bool Print(string Data, StringAlignment Dock, PrintFontType FontType, Color BackColor, Color ForeColor)
        {
            bool BooWork = true;

            StringFormat PrintFormat = new StringFormat();
            PrintFormat.Alignment = Dock;
            PrintFormat.LineAlignment = StringAlignment.Center;

            Font FontWork = this.GetFont(FontType);

            // Also updates the shared SizeOfString. Rounding to whole units keeps the integer
            // comparisons below consistent with the steps LineFeed takes.
            this.SizeOfString = this.GraphicsWork.MeasureString(Data, FontWork, int.MaxValue, PrintFormat);
            this.SizeOfString.Width = (float)Math.Round(this.SizeOfString.Width);
            this.SizeOfString.Height = (float)Math.Round(this.SizeOfString.Height);

            Rectangle RectangleOfString = this.RectPageSurface;
            RectangleOfString.Height = (int)this.SizeOfString.Height;
            try
            {
                // Only zero height and width are checked here; whether the string fits in the
                // height left on the page is left to IsPageOut in the caller.
                if (this.SizeOfString.Height > 0
                    && RectangleOfString.Width >= (int)this.SizeOfString.Width
                    && RectangleOfString.Height >= (int)this.SizeOfString.Height)
                {
                    // The page was already filled white, so a white background needs no fill;
                    // non-default colours get a temporary brush that is disposed right after use.
                    if (BackColor != Color.White)
                    {
                        using (SolidBrush BrushWork = new SolidBrush(BackColor))
                        {
                            this.GraphicsWork.FillRectangle(BrushWork, RectangleOfString);
                        }
                    }
                    if (ForeColor != Color.Black)
                    {
                        using (SolidBrush BrushWork = new SolidBrush(ForeColor))
                        {
                            this.GraphicsWork.DrawString(Data, FontWork, BrushWork, RectangleOfString, PrintFormat);
                        }
                    }
                    else
                    {
                        this.GraphicsWork.DrawString(Data, FontWork, Brushes.Black, RectangleOfString, PrintFormat);
                    }
                }
                else
                {
                    MessageBox.Show("Data length exceeds available width.\nPlease select correct paper size or orientation",
                                     "Print",
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Information);
                    BooWork = false;
                }
            }
            catch (Exception Ex)
            {
                AccessoryLibrary.ShowException(Ex);
                BooWork = false;
            }
            finally
            {
                PrintFormat.Dispose();
            }
            return BooWork;
        }
        /// <summary>
        /// For example, Y = 96 with a last height of 14 becomes Y = 110, and the remaining height
        /// shrinks by 14.
        /// </summary>
        private void LineFeed()
        {
            this.RectPageSurface.Y += (int)this.SizeOfString.Height;
            this.RectPageSurface.Height -= (int)this.SizeOfString.Height;
        }
        /// <summary>
        /// Empties the lists but keeps them, and leaves CurrentLine and CurrentPage alone;
        /// BeginPageEvent resets those.
        /// </summary>
        private void ClearPrintBuffer()
        {
            this.EventHeader.Clear();
            this.DatalogHeader.Clear();
            this.PrintBuffer.Clear();
        }

        /// <summary>
        /// Replaces the three lists with new empty ones once the base conversion returns.
        /// </summary>
        public override void EvtToTxt(string FileNameEVT, string FileNameTXT)
        {
            base.EvtToTxt(FileNameEVT, FileNameTXT);

            this.EventHeader = new List<PrintItem>();
            this.DatalogHeader = new List<PrintItem>();
            this.PrintBuffer = new List<PrintItem>();
        }
        /// <summary>
        /// Writes the event header rows one per line, then a blank line, then the body. The datalog
        /// header is written once, just before the first datalog item. Line feeds become line
        /// breaks, form feeds are dropped, and text items on the same row are joined with no
        /// separator; alignment and colours are ignored.
        /// </summary>
        protected void WritePrintBuffer(string FileNameTXT)
        {
            StreamWriter Writer = null;
            try
            {
                StringBuilder SBuilder = new StringBuilder();

                for (int Loop = 0; Loop < this.EventHeader.Count; Loop++)
                {
                    SBuilder.AppendLine(this.EventHeader[Loop].Data);
                }
                SBuilder.AppendLine();

                bool FirstLoop = true;
                for (int Idx = 0; Idx < this.PrintBuffer.Count; Idx++)
                {
                    PrintItem TempItem = (PrintItem)this.PrintBuffer[Idx];
                    
                    // FirstLoop is cleared only when a datalog item is seen, so the datalog header
                    // appears at most once and only if such an item exists.
                    if (FirstLoop == true)
                    {
                        if (TempItem.PageID == PrintItem.PageType.DatalogPage)
                        {
                            FirstLoop = false;
                            SBuilder.AppendLine();
                            for (int Loop = 0; Loop < this.DatalogHeader.Count; Loop++)
                            {
                                SBuilder.AppendLine(this.DatalogHeader[Loop].Data);
                            }
                        }
                    }

                    if (TempItem.Data != CtrlString.FF)
                    {
                        if (TempItem.Data == CtrlString.LF)
                        {
                            SBuilder.AppendLine();
                        }
                        else
                        {
                            SBuilder.Append(TempItem.Data);
                        }
                    }
                }

                // Overwrites any existing file instead of appending to it.
                Writer = new StreamWriter(FileNameTXT, false);
                Writer.Write(SBuilder.ToString());
            }
            catch (Exception Ex)
            {
                AccessoryLibrary.ShowException(Ex);
            }
            finally
            {
                // The lists are cleared even when building or writing the text fails.
                this.ClearPrintBuffer();
                
                if (Writer != null)
                {
                    Writer.Close();
                    Writer = null;
                }
            }
        }
    }
}
