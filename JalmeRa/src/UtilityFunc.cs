/*
 * Shared static helpers: folder and extension names, lazily resolved data folders, date and number
 * format strings, and conversions between DateTime and seconds since 1970-01-01. It also shortens
 * long backslash paths for display, counts how many characters fit in a control, and reads and
 * writes fixed-width, zero-padded single-byte strings. The folder properties cache their value on
 * first read. Setting the root folder discards the cached export folder, so that folder is
 * recomputed under the new root.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Security.Permissions;
using System.Windows.Forms;

using ClassLibraryBase;

namespace JalmeRa
{
    public static class UtilityFunc
    {
        public static readonly string FolderEventREPO = "Event Manager";

        public static readonly string FileExtEventSCH = ".SCH";
        public static readonly string FileExtEventJSN = ".JSON";
        public static readonly string FileExtEventREPO = ".REPO";
        public static readonly string FileExtEVT = ".EVT";
        public static readonly string FileExtCSV = ".CSV";
        public static readonly string FileExtTXT = ".TXT";

        public static readonly string FolderEVT = string.Empty;
        public static readonly string FolderCSV = "CSV";
        public static readonly string FolderTXT = "TXT";
        private static string _RootDataFolder = null;
        /// <summary>
        /// Null means not computed yet. An export folder set directly is kept until the root folder
        /// is set again.
        /// </summary>
        private static string _ExportDataFolder = null;
        public static string RootDataFolder
        {
            get
            {
                if (_RootDataFolder == null)
                {
                    // Defaults to a subfolder of the user's personal folder.
                    _RootDataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "FSBraroNex");
                }
                return _RootDataFolder;
            }
            set
            {
                _RootDataFolder = value;
                _ExportDataFolder = null;
            }
        }
        public static string ExportDataFolder
        {
            get
            {
                if (_ExportDataFolder == null)
                {
                    _ExportDataFolder = Path.Combine(RootDataFolder, FolderCSV);
                }
                return _ExportDataFolder;
            }
            set
            {
                _ExportDataFolder = value;
            }
        }

        private static string _UnitIniFolder = string.Empty;
        public static string UnitIniFolder
        {
            get
            {
                // The value is looked up again while it is blank, so an empty result is retried on
                // the next read.
                if (string.IsNullOrWhiteSpace(_UnitIniFolder))
                {
                    _UnitIniFolder = DirectoryFunc.GetProjectUserIniFolder("Units", true);
                }
                return _UnitIniFolder;
            }
        }

        /// <summary>
        /// Replaces middle segments with dots so the result has exactly Length characters. It first
        /// keeps the first two and last two segments, then the first two and last one, then the
        /// first and last. For example, "C:\Data\Projects\Alpha\Beta\report.txt" (38 characters)
        /// with Length 30 gives "C:\Data\......\Beta\report.txt".
        /// </summary>
        public static string PathShortener(string Path, int Length)
        {
            if (Path.Length <= Length)
            {
                return Path;
            }

            string[] Foldername = Path.Split(new char[] { '\\' });
            if (Foldername == null || Foldername.Length == 0)
            {
                return Path;
            }

            if (Foldername.Length >= 4)
            {
                // The final subtraction of 4 accounts for the four backslashes in the result. When
                // nothing is left for the dots, the code falls through to the next, shorter form.
                int TrimLength = Length
                                    - Foldername[0].Length
                                    - Foldername[1].Length
                                    - Foldername[Foldername.Length - 2].Length
                                    - Foldername[Foldername.Length - 1].Length - 4;
                if (TrimLength > 0)
                {
                    return Foldername[0] + "\\"
                                    + Foldername[1] + "\\"
                                    + String.Empty.PadRight(TrimLength, '.') + "\\"
                                    + Foldername[Foldername.Length - 2] + "\\"
                                    + Foldername[Foldername.Length - 1];
                }
            }
            if (Foldername.Length >= 3)
            {
                int TrimLength = Length
                                    - Foldername[0].Length
                                    - Foldername[1].Length
                                    - Foldername[Foldername.Length - 1].Length - 3;
                if (TrimLength > 0)
                {
                    return Foldername[0] + "\\"
                                    + Foldername[1] + "\\"
                                    + String.Empty.PadRight(TrimLength, '.') + "\\"
                                    + Foldername[Foldername.Length - 1];
                }
            }
            if (Foldername.Length >= 2)
            {
                int TrimLength = Length
                                    - Foldername[0].Length
                                    - Foldername[Foldername.Length - 1].Length - 2;
                if (TrimLength > 0)
                {
                    return Foldername[0] + "\\"
                                    + String.Empty.PadRight(TrimLength, '.') + "\\"
                                    + Foldername[Foldername.Length - 1];
                }
            }
            // The last resort keeps only the last segment, which can still be longer than Length,
            // for example a path with no backslash.
            return Foldername[Foldername.Length - 1];
        }

        public static readonly string DateTimeFormat_yyyyMMddHHmmss = @"yyyyMMddHHmmss";
        public static readonly string DateTimeFormat_yyyy = @"yyyy";
        public static readonly string DateTimeFormat_MM = @"MM";

        public static readonly string ISO_DateTimeFormat = @"yyyy-MM-dd HH:mm:ss";
        /// <summary>
        /// Putting the CSV separator between date and time places them in two columns.
        /// </summary>
        public static readonly string CSV_DateTimeFormat = @"yyyy-MM-dd" + AccessoryLibrary.CsvSeparator + "HH:mm:ss";
        public static readonly string FileName_DateTimeFormat = "yyyy-MM-dd_HH_mm_ss";

        public static readonly string ZeroDecimalFormat = "N0";
        public static readonly string OneDecimalFormat = "N1";
        public static readonly string TwoDecimalFormat = "N2";
        public static readonly string ThreeDecimalFormat = "N3";
        public static readonly string FourDecimalFormat = "N4";
        public static readonly string SixDecimalFormat = "N6";
        public static readonly string HexFormat = "X";

        public static readonly string EndOfJob = "EndOfJob";

        public static readonly DateTime BaseDateTime = new DateTime(1970, 1, 1, 0, 0, 0);
        /// <summary>
        /// The base date plus int.MaxValue seconds: the last moment a signed 32-bit second count
        /// from the base can reach.
        /// </summary>
        public static readonly DateTime Y2038 = BaseDateTime.AddSeconds(int.MaxValue);

        public static int[,] ValidFilterIdCharRange = new int[,] { { 65, 90 }, { 96, 105 }, { 48, 57 } };

        public static Keys[] CtrlKeys = new Keys[] { Keys.Back, Keys.Delete, Keys.Left, Keys.Right, Keys.Tab, Keys.ShiftKey, Keys.RShiftKey, Keys.Capital, Keys.Capital };

        /// <summary>
        /// Measures the text repeated twice on one line in the control's font and client size.
        /// CharFitted is how many characters of that doubled string GDI+ reports as fitting; the
        /// line count is discarded.
        /// </summary>
        public static void GetFittedTextCount(Control Ctrl, string Text, out int CharFitted)
        {
            Text = Text + Text;

            Font font = Ctrl.Font;
            Rectangle rect = Ctrl.ClientRectangle;
            using (Graphics g = Ctrl.CreateGraphics())
            {
                StringFormat SFormat = new StringFormat(StringFormatFlags.NoWrap);
                SFormat.LineAlignment = StringAlignment.Center;
                SFormat.Alignment = StringAlignment.Near;
                SFormat.Trimming = StringTrimming.EllipsisCharacter;
                int AlsoIdentity;
                g.MeasureString(Text, font, rect.Size, SFormat, out CharFitted, out AlsoIdentity);
            }
        }

        /// <summary>
        /// Both bounds are excluded, so the base date itself is not valid.
        /// </summary>
        public static bool ValidDateTime(this DateTime Value)
        {
            return Value > BaseDateTime && Value < Y2038;
        }

        /// <summary>
        /// Zero or negative input returns the base date; for example, 86400 gives 1970-01-02
        /// 00:00:00.
        /// </summary>
        public static DateTime GetDateTime(double SecInc)
        {
            if (SecInc <= 0)
            {
                return BaseDateTime;
            }
            else
            {
                return BaseDateTime.AddSeconds(SecInc);
            }
        }
        /// <summary>
        /// Dates before the base give negative values. The Kind of the DateTime is not taken into
        /// account, here or in ToEpoch.
        /// </summary>
        public static double GetEpoch(DateTime Value)
        {
            return (Value - BaseDateTime).TotalSeconds;
        }

        public static double ToEpoch(this DateTime Value)
        {
            return (Value - BaseDateTime).TotalSeconds;
        }

        /// <summary>
        /// A missing file and any error while reading the length both give 0, just like an empty
        /// file.
        /// </summary>
        public static long GetFileSize(string FileName)
        {
            long lSize = 0;
            if (File.Exists(FileName))
            {
                try
                {
                    System.IO.FileInfo fi1 = new System.IO.FileInfo(FileName);
                    lSize = fi1.Length;
                }
                catch (Exception Ex)
                {
                    Debug.Print(Ex.Message);
                    lSize = 0;
                }
            }
            return lSize;
        }

        /// <summary>
        /// Reads up to Count bytes (fewer at the end of the stream) and stops at the first zero
        /// byte. Each byte becomes the character with the same code, and the result is trimmed; for
        /// example, bytes 'A','B',' ',0,'X' give "AB".
        /// </summary>
        public static string BinaryReadChars(BinaryReader Reader, int Count)
        {
            string Message = string.Empty;
            byte[] Buffer = Reader.ReadBytes(Count);
            for (int Idx = 0; Idx < Buffer.Length; Idx++)
            {
                if (Buffer[Idx] <= 0)
                {
                    break;
                }
                Message += ((char)Buffer[Idx]).ToString();
            }
            return Message.Trim();
        }

        /// <summary>
        /// Always writes exactly Count bytes starting from StartIdx: longer text is cut off and
        /// shorter text is padded with zero bytes. For example, "ABCDE" with StartIdx 1 and Count 6
        /// writes B, C, D, E, 0, 0. Each character is cast to a byte, which keeps only its low 8
        /// bits.
        /// </summary>
        public static void BinaryWriteChars(BinaryWriter Writer, string Data, int StartIdx, int Count)
        {
            for (int Idx = StartIdx; Idx < Data.Length; Idx++)
            {
                if (Count <= 0)
                {
                    break;
                }
                Writer.Write((byte)Data[Idx]);
                Count--;
            }
            while (Count > 0)
            {
                Writer.Write((byte)0);
                --Count;
            }
        }
    }
}
