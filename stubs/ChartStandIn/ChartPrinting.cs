// Stand-in for the framework chart control (System.Windows.Forms.DataVisualization), which Mono
// lacks: printing of the chart image, fitted into the page margins.
using System.Drawing;
using System.Drawing.Printing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class ChartPrinting
    {
        private readonly Chart Chart;
        private PrintDocument Document;

        internal ChartPrinting(Chart chart) { Chart = chart; }

        /// <summary>One document per chart, so page settings and name set on it stay for later jobs.</summary>
        public PrintDocument PrintDocument
        {
            get
            {
                if (Document == null)
                {
                    Document = new PrintDocument();
                    Document.PrintPage += PrintPage;
                }
                return Document;
            }
        }

        /// <summary>With showPrintDialog the print dialog comes first, and Cancel prints nothing.</summary>
        public void Print(bool showPrintDialog)
        {
            if (showPrintDialog)
                using (PrintDialog dialog = new PrintDialog { Document = PrintDocument, UseEXDialog = true })
                    if (dialog.ShowDialog() != DialogResult.OK) return;
            PrintDocument.Print();
        }

        public void PrintPreview()
        {
            using (PrintPreviewDialog dialog = new PrintPreviewDialog { Document = PrintDocument })
                dialog.ShowDialog();
        }

        /// <summary>The chart as on screen, scaled to the margins with its aspect kept.</summary>
        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            e.HasMorePages = false;
            if (Chart.Width <= 0 || Chart.Height <= 0) return;
            using (Bitmap image = new Bitmap(Chart.Width, Chart.Height))
            {
                using (Graphics g = Graphics.FromImage(image))
                    Chart.Draw(g, new Rectangle(Point.Empty, image.Size));
                Rectangle m = e.MarginBounds;
                float k = Math.Min((float)m.Width / image.Width, (float)m.Height / image.Height);
                e.Graphics.DrawImage(image, m.X, m.Y, image.Width * k, image.Height * k);
            }
        }
    }
}
