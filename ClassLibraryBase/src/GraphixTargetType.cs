/*
 * Names where drawn graphics go: this control itself, a file, a print preview or a printer.
 */
using System.Windows.Forms;

namespace ClassLibraryBase
{
    public enum GraphixTargetType
    {
        ThisControl,
        File,
        PrintPreview,
        Printer,
    }
}
