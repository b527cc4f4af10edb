/*
 * Acts as a remote screen driven by a line-based text protocol. Bytes passed to TxSioOutputByte
 * are buffered until a carriage return, and each finished line is dispatched on its first
 * character to a handler. Drawing handlers paint onto an offscreen bitmap, which pictureBox1
 * copies on every repaint. Each handled line is answered through the CmdToSend event with ">" for
 * success, "!" for a parse failure or "?" for an unknown command. Start sends the opening command
 * and sets the status to STARTING; the first successful reply moves it to ONLINE, while the
 * reconnect timer retries and finally gives up if the link stays silent. Clicks inside registered
 * hotspots send "x" plus the hotspot key back through the same event.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Linq;

using System.IO;
using System.Drawing.Imaging;

namespace BAM1022RemoteControlPlugin
{
    public partial class BAM1022RC : UserControl
    {
        /// <summary>
        /// Terminates every incoming command line and every reply sent through CmdToSend.
        /// </summary>
        const char CR = '\r';
        /// <summary>
        /// Prefixes the start command sent by Start and the bare stop sequence sent by Stop and the
        /// reconnect timer; an incoming line that begins with it goes to EvalStop.
        /// </summary>
        const char ESC = (char)27;

        /// <summary>
        /// Overlay panel for the hotspot currently pressed; MouseDown replaces it with a new panel
        /// for each hit, and MouseUp disposes it.
        /// </summary>
        private Panel ButtonPress = new Panel();
        /// <summary>
        /// Number of silent 15-second periods the reconnect timer will retry before it reports
        /// ONLINEFAILED and stops; with 2, the third silent period ends the session.
        /// </summary>
        private int StartingRetriesLimit = 2;

        /// <summary>
        /// Holds the characters of the current line until ProcessData sees a carriage return; it is
        /// emptied after each line is evaluated.
        /// </summary>
        StringBuilder sb = new StringBuilder();

        string s0 = "";
        string s1 = "";
        string s2 = "";
        string s3 = "";
        string s4 = "";
        string s5 = "";
        string s6 = "";
        string s7 = "";
        string s8 = "";
        string s9 = "";

        /// <summary>
        /// Values returned by "g i0" to "g i9" and replaced by "s iN value"; each reads "165" until
        /// a set command changes it.
        /// </summary>
        string i0 = "165";
        string i1 = "165";
        string i2 = "165";
        string i3 = "165";
        string i4 = "165";
        string i5 = "165";
        string i6 = "165";
        string i7 = "165";
        string i8 = "165";
        string i9 = "165";

        /// <summary>
        /// Changed through SetStatus, except in BAM1022RC_Load, which writes INIT directly without
        /// raising EStatus.
        /// </summary>
        public EventStatus currentStatus = EventStatus.INIT;

        public BAM1022RC()
        {
            InitializeComponent();
        }

        public event EventHandler<CommandEventArgs> CmdToSend;
        public event EventHandler<StatusEvent> EStatus;

        /// <summary>
        /// Stores the new state and raises EStatus with the enum member's name as text, for example
        /// "ONLINE" for EventStatus.ONLINE.
        /// </summary>
        private void SetStatus(EventStatus e)
        {
            currentStatus = e;
            if (EStatus != null)
            {
                EStatus(this, new StatusEvent(Enum.GetName(typeof(EventStatus), currentStatus)));
            }
        }

        public string GetStatus()
        {
            return currentStatus.ToString();
        }

        /// <summary>
        /// Resets the silence clock so the timer's first tick does not count an old gap, replaces
        /// the hotspot list with an empty one, and enables the one-second reconnect timer. The
        /// timer is switched off again by the first good reply while the status is STARTING.
        /// </summary>
        private void init_Remote()
        {
            lastCharRecieved = DateTime.Now;
            currentHotSpotList = new List<HOTSPOT>();
            timerReconnect.Enabled = true;

            SetStatus(EventStatus.STARTING);
        }

        /// <summary>
        /// Also called by the reconnect timer for each retry. The start command goes out, and
        /// RCRunning becomes true, only when something is subscribed to CmdToSend; without a
        /// subscriber, mouse clicks on hotspots are ignored.
        /// </summary>
        public void Start()
        {
            this.init_Remote();

            if (CmdToSend != null)
            {
                CmdToSend(this, new CommandEventArgs(ESC + "Z" + CR));
                RCRunning = true;
            }
        }

        /// <summary>
        /// Stops the timer first so it cannot restart the session, then blanks the bitmap and drops
        /// every hotspot. The retry count returns to zero, so a later Start gets the full number of
        /// retries again. Status always ends as STOPPED, even when EvalStop or the timer set
        /// another state just before.
        /// </summary>
        public void Stop()
        {

            timerReconnect.Enabled = false;
            ClearScreen();
            currentHotSpotList.Clear();
            if (CmdToSend != null)
            {
                CmdToSend(this, new CommandEventArgs(ESC.ToString() + CR));

                RCRunning = false;
            }
            SetStatus(EventStatus.STOPPED);
            StartingRetries = 0;
        }

        /// <summary>
        /// Entry point for incoming data. Each call decodes its bytes as UTF-8 and feeds the
        /// characters one at a time to ProcessData, so a command can arrive spread over several
        /// calls.
        /// </summary>
        public void TxSioOutputByte(byte[] data)
        {
            String s = Encoding.UTF8.GetString(data);

            foreach (char c in s)
                this.ProcessData(c);
        }

        /// <summary>
        /// Public wrapper so the host can blank the display; the hotspots and the hidden keyboard
        /// state are not touched apart from hiding it.
        /// </summary>
        public void ClearGUI()
        {
            ClearScreen();
        }

        /// <summary>
        /// Time of the last received character; the reconnect timer compares it with now minus 15
        /// seconds.
        /// </summary>
        private DateTime lastCharRecieved;
        /// <summary>
        /// Offscreen drawing surface; all drawing methods write to it, and pictureBox1_Paint copies
        /// it to the screen.
        /// </summary>
        private Bitmap image;

        /// <summary>
        /// Current colours: the foreground is used for outlines, lines and text, and the background
        /// is used for clearing and for erasing behind text. Both are set by an "S" command; the
        /// background keeps its default value until then.
        /// </summary>
        private Color gForeColor;
        private Color gBackColor;
        private Font gFont;
        private int gTextsize;
        private int gLineSize;
        /// <summary>
        /// Shared alignment for text drawing and for the erase box in ClearPrevText; a "t" command
        /// with two tokens changes it, and DrawText resets its horizontal part afterwards.
        /// </summary>
        private StringFormat gTextAlign;
        private int StartingRetries;
        private List<HOTSPOT> currentHotSpotList;
        /// <summary>
        /// True after Start has sent its command to a subscriber and false after Stop; MouseDown
        /// handles hotspots only while it is true.
        /// </summary>
        bool RCRunning;

        /// <summary>
        /// Read when the window handle is created; it adds one extended-style flag to the base
        /// window parameters.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x02000000;
                return cp;
            }
        }

        /// <summary>
        /// Must run before any drawing or clearing, because it creates the bitmap and the keyboard
        /// control that ClearScreen and the draw methods use. The bitmap takes the picture box's
        /// client size at load time and is not resized later. The keyboard is added above the
        /// picture at (0,80) and starts hidden.
        /// </summary>
        private void BAM1022RC_Load(object sender, EventArgs e)
        {
            gForeColor = Color.Black;
            gTextsize = 14;
            gLineSize = 1;
            gFont = new Font("Microsoft Sans Serif", gTextsize);
            gTextAlign = new StringFormat();
            gTextAlign.LineAlignment = StringAlignment.Center;
            gTextAlign.Alignment = StringAlignment.Near;
            gTextAlign.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;

            image = new Bitmap(pictureBox1.ClientSize.Width, pictureBox1.ClientSize.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            currentKeyboard = new KeyboardMacro(this);
            currentKeyboard.Location = new Point(0, 80);
            this.Controls.Add(currentKeyboard); currentKeyboard.Show(); currentKeyboard.BringToFront(); currentKeyboard.Visible = false;

            currentStatus = EventStatus.INIT;
            ClearScreen();

        }

        /// <summary>
        /// Applied to each Graphics opened on the bitmap so that text is drawn anti-aliased.
        /// </summary>
        private void SetUpGraphic(Graphics g)
        {
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
        }

        /// <summary>
        /// Hides the on-screen keyboard as well as filling the whole bitmap with the background
        /// colour, then invalidates the picture box so Paint shows the blank image.
        /// </summary>
        private void ClearScreen()
        {
            currentKeyboard.Visible = false;

            using (System.Drawing.Graphics graph = System.Drawing.Graphics.FromImage(image))
            {
                graph.Clear(gBackColor);

                this.pictureBox1.Invalidate();
            }
        }

        /// <summary>
        /// Takes corner coordinates and converts them to a width and height; for example, corners
        /// (10,20) and (110,70) give a 100 by 50 outline drawn with the foreground colour and the
        /// current line width.
        /// </summary>
        private void DrawRect(int X1, int Y1, int X2, int Y2)
        {
            using (System.Drawing.Graphics graph = System.Drawing.Graphics.FromImage(image))
            {
                SetUpGraphic(graph);

                System.Drawing.Pen pen = new System.Drawing.Pen(gForeColor, gLineSize);
                graph.DrawRectangle(pen, X1, Y1, X2 - X1, Y2 - Y1);
                this.pictureBox1.Invalidate();
            }
        }

        /// <summary>
        /// Fills the area between the two corners with the given colour instead of the foreground
        /// colour; the width and height come from the differences between the corners, as in
        /// DrawRect.
        /// </summary>
        private void DrawRectFill(Color c, int X1, int Y1, int X2, int Y2)
        {
            using (System.Drawing.Graphics graph = System.Drawing.Graphics.FromImage(image))
            {
                SetUpGraphic(graph);

                System.Drawing.SolidBrush sb = new System.Drawing.SolidBrush(c);
                graph.FillRectangle(sb, X1, Y1, X2 - X1, Y2 - Y1);
                this.pictureBox1.Invalidate();
            }
        }

        /// <summary>
        /// Square caps extend the line by half the pen width past each endpoint, so thick lines
        /// meet at clean corners.
        /// </summary>
        private void DrawLine(int X1, int Y1, int X2, int Y2)
        {
            using (System.Drawing.Graphics graph = System.Drawing.Graphics.FromImage(image))
            {
                SetUpGraphic(graph);

                System.Drawing.Pen pen = new System.Drawing.Pen(gForeColor, gLineSize);
                pen.EndCap = System.Drawing.Drawing2D.LineCap.Square;
                pen.StartCap = System.Drawing.Drawing2D.LineCap.Square;
                graph.DrawLine(pen, X1, Y1, X2, Y2);
                this.pictureBox1.Invalidate();
            }
        }

        /// <summary>
        /// Erases a box the size of the new text in the background colour before drawing it, so
        /// shorter text written over longer text leaves no stale pixels. After drawing, the
        /// horizontal alignment falls back to Near, so a "t" alignment command affects the
        /// horizontal position of only the next text, while the vertical alignment stays in force.
        /// </summary>
        private void DrawText(string Text, int X1, int Y1)
        {
            using (System.Drawing.Graphics graph = System.Drawing.Graphics.FromImage(image))
            {
                SetUpGraphic(graph);

                System.Drawing.SolidBrush sb = new System.Drawing.SolidBrush(gForeColor);
                System.Drawing.SolidBrush sbClearer = new System.Drawing.SolidBrush(gBackColor);
                ClearPrevText(graph, sbClearer, Text, X1, Y1);

                graph.DrawString(Text, gFont, sb, X1, Y1, gTextAlign);
                this.pictureBox1.Invalidate();

                gTextAlign.Alignment = StringAlignment.Near;
            }
        }

        /// <summary>
        /// Every character refreshes the silence clock, including the carriage return. On a
        /// carriage return the buffered line has every ",g," sequence removed before evaluation;
        /// for example, "t ,g,Hi 10 20" becomes "t Hi 10 20". The buffer is then emptied for the
        /// next line.
        /// </summary>
        private void ProcessData(char c)
        {
            lastCharRecieved = DateTime.Now;
            if (c == CR)
            {
                string tsb = sb.ToString();
                tsb = tsb.Replace(",g,", string.Empty);
                this.EvalCmd(tsb);
                sb.Length = 0;
            }
            else
                sb.Append(c);
        }

        /// <summary>
        /// Dispatches on the first character of the line. Any exception thrown by a handler, for
        /// example from int.Parse or from a missing token, is caught here and answered with "!". An
        /// empty line is answered with "&gt;". A line starting with ESC gets no reply unless it
        /// stops the session.
        /// </summary>
        private void EvalCmd(string s)
        {
            try
            {
                s = s.Replace(CR.ToString(), string.Empty);
                if (!string.IsNullOrEmpty(s))
                {
                    switch (s.Substring(0, 1)[0])
                    {
                        case ESC: EvalStop(s); break;
                        case '*': GoodResponse(); break;
                        case 'S': EvalColor(s); break;
                        case 'b': GoodResponse(); break;
                        case 'f': EvalFont(s); break;
                        case 'g': EvalGet(s); break;
                        case 'l': EvalLine(s); break;
                        case 'm': EvalKeyboard(s); break;
                        case 'p': EvalLineSize(s); break;
                        case 'r': EvalRect(s); break;
                        case 's': EvalSet(s); break;
                        case 't': EvalCmdT(s); break;
                        case 'x': EvalTouchArea(s); break;
                        case 'z': ClearScreen(); currentHotSpotList.Clear(); GoodResponse(); break;
                        default: UnkownResponse(); break;
                    }
                }
                else
                    GoodResponse();
            }
            catch (Exception)
            {
                BadResponse();
            }
        }

        /// <summary>
        /// Sends the success reply. While the status is STARTING, the first success also ends the
        /// start phase: it stops the reconnect timer, blanks the screen and reports ONLINE before
        /// the "&gt;" goes out.
        /// </summary>
        private void GoodResponse()
        {
            if (currentStatus == EventStatus.STARTING)
            {
                timerReconnect.Enabled = false;
                ClearScreen();
                SetStatus(EventStatus.ONLINE);
            }

            if (CmdToSend != null) { CmdToSend(this, new CommandEventArgs(">" + CR)); }
        }

        /// <summary>
        /// Reply for a line whose form or values could not be handled.
        /// </summary>
        private void BadResponse()
        {
            if (CmdToSend != null) { CmdToSend(this, new CommandEventArgs("!" + CR)); }
        }

        /// <summary>
        /// Reply for a line whose first character matches no known command.
        /// </summary>
        private void UnkownResponse()
        {
            if (CmdToSend != null) { CmdToSend(this, new CommandEventArgs("?" + CR)); }
        }

        /// <summary>
        /// Appends one timestamped line to a file in the current directory named with the date in
        /// yyyy_MM_dd_ form followed by Log.txt, so each day gets its own file. Line feeds in the
        /// text are removed to keep each entry on one line, and any write error is shown in a
        /// message box instead of being thrown.
        /// </summary>
        public void LogResponse(string Response)
        {
            try
            {
                const string LOG_FILENAME = "Log.txt";
                var now = DateTime.Now;

                using (var wr = new StreamWriter(now.ToString("yyyy_MM_dd_") + LOG_FILENAME, true))
                {
                    wr.WriteLine(String.Format("[{0}] {1}", now.ToString("yyyy-MM-dd HH:mm:ss"), Response.Replace("\n", "")));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Same file and entry format as the single-argument overload, followed by the exception's
        /// full ToString output on the following lines.
        /// </summary>
        public void LogResponse(string Response, Exception ex)
        {
            try
            {
                const string LOG_FILENAME = "Log.txt";
                var now = DateTime.Now;

                using (var wr = new StreamWriter(now.ToString("yyyy_MM_dd_") + LOG_FILENAME, true))
                {
                    wr.WriteLine(String.Format("[{0}] {1}", now.ToString("yyyy-MM-dd HH:mm:ss"), Response.Replace("\n", "")));

                    wr.WriteLine(ex.ToString());
                }
            }
            catch (Exception ex2)
            {
                MessageBox.Show(ex2.Message);
            }
        }

        /// <summary>
        /// The behaviour depends on the token count. With 2 tokens, "xbbs" only replies, while "xd
        /// N" and "xe N" disable or enable every hotspot whose key is N; any other two-token word
        /// gets no reply at all. With 3 tokens the line is only acknowledged. With 6 tokens it is
        /// "word key x1 y1 x2 y2" and adds an enabled hotspot. Duplicate keys are not checked, so
        /// several hotspots can share a key.
        /// </summary>
        private void EvalTouchArea(string s)
        {
            char[] delimiter = new char[] { ' ' };
            string[] TextArray = s.Split(delimiter);
            int hotSpot = 0;

            if (TextArray.Length == 2)
            {
                switch (TextArray[0])
                {
                    case "xbbs": GoodResponse(); break;
                    case "xd": hotSpot = int.Parse(TextArray[1]); foreach (HOTSPOT hs in currentHotSpotList) { if (hs.HSKey == hotSpot) { hs.Enabled = false; } } GoodResponse(); break;
                    case "xe": hotSpot = int.Parse(TextArray[1]); foreach (HOTSPOT hs in currentHotSpotList) { if (hs.HSKey == hotSpot) { hs.Enabled = true; } } GoodResponse(); break;
                    default: break;
                }
            }
            else if (TextArray.Length == 3)
            {
                GoodResponse();
            }
            else if (TextArray.Length == 6)
            {
                HOTSPOT hSpot;
                hSpot = new HOTSPOT();
                hSpot.X1 = int.Parse(TextArray[2]);
                hSpot.Y1 = int.Parse(TextArray[3]);
                hSpot.X2 = int.Parse(TextArray[4]);
                hSpot.Y2 = int.Parse(TextArray[5]);
                hSpot.HSKey = int.Parse(TextArray[1]);
                hSpot.Enabled = true;

                currentHotSpotList.Add(hSpot);

                GoodResponse();
            }
            else
                BadResponse();
        }

        /// <summary>
        /// With 5 tokens it is "r x1 y1 x2 y2" and draws an outline. With 7 tokens the rectangle is
        /// filled with the colour code in the last token; the sixth token is not read. Any other
        /// count replies "!".
        /// </summary>
        private void EvalRect(string s)
        {
            char[] delimiter = new char[] { ' ' };
            string[] TextArray = s.Split(delimiter);

            if (TextArray.Length == 5)
            {

                int X1 = int.Parse(TextArray[1]);
                int Y1 = int.Parse(TextArray[2]);
                int X2 = int.Parse(TextArray[3]);
                int Y2 = int.Parse(TextArray[4]);

                DrawRect(X1, Y1, X2, Y2);

                GoodResponse();
            }
            else if (TextArray.Length == 7)
            {
                Color c = new Color();
                c = ReturnBackColor(TextArray[6]);

                int X1 = int.Parse(TextArray[1]);
                int Y1 = int.Parse(TextArray[2]);
                int X2 = int.Parse(TextArray[3]);
                int Y2 = int.Parse(TextArray[4]);

                DrawRectFill(c, X1, Y1, X2, Y2);

                GoodResponse();
            }
            else
                BadResponse();



        }

        /// <summary>
        /// Maps the colour codes used as fill and background colours; any code not listed falls
        /// back to white.
        /// </summary>
        private Color ReturnBackColor(string s)
        {
            switch (s)
            {
                case "FFF":
                    return Color.White;
                case "FA0":
                    return Color.Orange;
                case "093":
                    return Color.FromArgb(70, 170, 45);
                case "555":
                    return Color.FromArgb(89, 99, 106);
            }
            return Color.White;
        }

        /// <summary>
        /// Maps the colour codes used for the foreground; any code not listed falls back to black.
        /// </summary>
        private Color ReturnForeColor(string s)
        {
            switch (s)
            {
                case "CCC":
                    return Color.LightGray;
                case "F00":
                    return Color.Red;
                case "FA0":
                    return Color.Orange;
                case "000":
                    return Color.Black;
                case "00F":
                    return Color.Blue;
                case "FFF":
                    return Color.White;
                case "093":
                    return Color.FromArgb(70, 170, 45);
                case "555":
                    return Color.FromArgb(89, 99, 106);
                default:
                    return Color.Black;
            }
        }

        /// <summary>
        /// Expects "S fore back"; both colours change together, and unknown codes fall back to the
        /// defaults of the two mapping methods.
        /// </summary>
        private void EvalColor(string s)
        {
            char[] delimiter = new char[] { ' ' };
            string[] TextArray = s.Split(delimiter);

            if (TextArray.Length == 3)
            {
                this.gForeColor = ReturnForeColor(TextArray[1]);
                this.gBackColor = ReturnBackColor(TextArray[2]);
                GoodResponse();
            }
            else
                BadResponse();
        }

        /// <summary>
        /// Expects "f name". Listed names replace the current font with a fixed face, size and
        /// style. The names in the trailing group and any unknown name keep the current font, but
        /// they are still acknowledged with "&gt;".
        /// </summary>
        private void EvalFont(string s)
        {
            char[] delimiter = new char[] { ' ' };
            string[] TextArray = s.Split(delimiter);

            if (TextArray.Length == 2)
            {
                switch (TextArray[1])
                {
                    case "8": gFont = new Font("Microsoft Sans Serif", 4, FontStyle.Regular); break;
                    case "10":
                    case "10S": gFont = new Font("Microsoft Sans Serif", 6, FontStyle.Regular); break;
                    case "13": gFont = new Font("Microsoft Sans Serif", 8, FontStyle.Regular); break;
                    case "13B": gFont = new Font("Microsoft Sans Serif", 8, FontStyle.Bold); break;
                    case "16": gFont = new Font("Microsoft Sans Serif", 10, FontStyle.Regular); break;
                    case "16B": gFont = new Font("Microsoft Sans Serif", 10, FontStyle.Bold); break;
                    case "18BC": gFont = new Font("Comic Sans MS", 10, FontStyle.Bold); break;
                    case "24": gFont = new Font("Microsoft Sans Serif", 14, FontStyle.Regular); break;
                    case "24B": gFont = new Font("Microsoft Sans Serif", 14, FontStyle.Bold); break;
                    case "24BC": gFont = new Font("Comic Sans MS", 14, FontStyle.Bold); break;
                    case "32": gFont = new Font("Microsoft Sans Serif", 18, FontStyle.Regular); break;
                    case "32B": gFont = new Font("Microsoft Sans Serif", 18, FontStyle.Bold); break;
                    case "4x6": gFont = new Font("Microsoft Sans Serif", 4, FontStyle.Regular); break;
                    case "32x64": gFont = new Font("Microsoft Sans Serif", 32, FontStyle.Regular); break;
                    case "AR12": gFont = new Font("Segoe UI", 10, FontStyle.Regular); break;
                    case "AR16": gFont = new Font("Segoe UI", 14, FontStyle.Regular); break;

                    case "6x8":
                    case "6x9":
                    case "8x8":
                    case "8x9":
                    case "8x10":
                    case "8x12":
                    case "8x13":
                    case "8x15B":
                    case "8x16":
                    case "8x16L":
                    case "12x24":
                    case "14x24":
                    case "16x32":
                    case "16x32i":
                    case "24x48":
                    case "40x80":
                    case "60x120":
                    default: break;

                }

                GoodResponse();
            }
            else
                BadResponse();
        }

        /// <summary>
        /// Two tokens set the alignment: the first letter of the second token picks the horizontal
        /// alignment (L, R or C) and the second letter picks the vertical one (T, B or C). Other
        /// letters leave that axis unchanged, and a one-letter token throws and is answered with
        /// "!". Four or more tokens draw text whose last two tokens are x and y.
        /// </summary>
        private void EvalCmdT(string s)
        {
            char[] delimiter = new char[] { ' ' };
            string[] TextArray = s.Split(delimiter);
            StringBuilder sb;

            if (TextArray.Length == 2)
            {
                //alignment
                if (TextArray[1][0] == 'L')
                    this.gTextAlign.Alignment = StringAlignment.Near;
                else if (TextArray[1][0] == 'R')
                    this.gTextAlign.Alignment = StringAlignment.Far;
                else if (TextArray[1][0] == 'C')
                    this.gTextAlign.Alignment = StringAlignment.Center;

                if (TextArray[1][1] == 'T')
                    this.gTextAlign.LineAlignment = StringAlignment.Near;
                else if (TextArray[1][1] == 'B')
                    this.gTextAlign.LineAlignment = StringAlignment.Far;
                else if (TextArray[1][1] == 'C')
                    this.gTextAlign.LineAlignment = StringAlignment.Center;

                GoodResponse();
            }
            else if (TextArray.Length >= 4)
            {
                //textdraw
                sb = new StringBuilder();
                // Joins every token between the command and the coordinates, each followed by a
                // space, and strips double quotes from the text built so far. For example, t
                // "Hello World" 10 20 gives the text Hello World with a trailing space, which is
                // measured because of MeasureTrailingSpaces.
                for (int i = 1; i < TextArray.Length - 2; i++)
                {
                    sb.Append(TextArray[i]).Replace(@"""", string.Empty);
                    sb.Append(@" ");
                }

                DrawText(sb.ToString(), int.Parse(TextArray[TextArray.Length - 2]), int.Parse(TextArray[TextArray.Length - 1]));

                GoodResponse();

            }
            else
                BadResponse();
        }

        /// <summary>
        /// Expects three tokens; only the third is used, as the keyboard's character limit. While
        /// the keyboard is visible, the reconnect timer does not count silence.
        /// </summary>
        private void EvalKeyboard(string s)
        {
            char[] delimiter = new char[] { ' ' };
            string[] TextArray = s.Split(delimiter);

            if (TextArray.Length == 3)
            {
                currentKeyboard.Visible = true;
                currentKeyboard.BringToFront();
                currentKeyboard.maxCharacters = int.Parse(TextArray[2]);

                GoodResponse();
            }
            else
                BadResponse();
        }

        /// <summary>
        /// "g s0" to "g s9" all return the keyboard's current text, and "g i0" to "g i9" return the
        /// stored value. Either way the value line is followed by "&gt;", so the host receives two
        /// replies; an unknown name gets only "&gt;". A line with no name throws and is answered
        /// with "!".
        /// </summary>
        private void EvalGet(string s)
        {
            char[] delimiter = new char[] { ' ' };
            string[] TextArray = s.Split(delimiter);

            switch (TextArray[1])
            {
                case "s0": if (CmdToSend != null) { CmdToSend(this, new CommandEventArgs(currentKeyboard.currentKeyboardString + CR)); } break;
                case "s1": if (CmdToSend != null) { CmdToSend(this, new CommandEventArgs(currentKeyboard.currentKeyboardString + CR)); } break;
                case "s2": if (CmdToSend != null) { CmdToSend(this, new CommandEventArgs(currentKeyboard.currentKeyboardString + CR)); } break;
                case "s3": if (CmdToSend != null) { CmdToSend(this, new CommandEventArgs(currentKeyboard.currentKeyboardString + CR)); } break;
                case "s4": if (CmdToSend != null) { CmdToSend(this, new CommandEventArgs(currentKeyboard.currentKeyboardString + CR)); } break;
                case "s5": if (CmdToSend != null) { CmdToSend(this, new CommandEventArgs(currentKeyboard.currentKeyboardString + CR)); } break;
                case "s6": if (CmdToSend != null) { CmdToSend(this, new CommandEventArgs(currentKeyboard.currentKeyboardString + CR)); } break;
                case "s7": if (CmdToSend != null) { CmdToSend(this, new CommandEventArgs(currentKeyboard.currentKeyboardString + CR)); } break;
                case "s8": if (CmdToSend != null) { CmdToSend(this, new CommandEventArgs(currentKeyboard.currentKeyboardString + CR)); } break;
                case "s9": if (CmdToSend != null) { CmdToSend(this, new CommandEventArgs(currentKeyboard.currentKeyboardString + CR)); } break;
                case "i0": if (CmdToSend != null) { CmdToSend(this, new CommandEventArgs(i0 + CR)); } break;
                case "i1": if (CmdToSend != null) { CmdToSend(this, new CommandEventArgs(i1 + CR)); } break;
                case "i2": if (CmdToSend != null) { CmdToSend(this, new CommandEventArgs(i2 + CR)); } break;
                case "i3": if (CmdToSend != null) { CmdToSend(this, new CommandEventArgs(i3 + CR)); } break;
                case "i4": if (CmdToSend != null) { CmdToSend(this, new CommandEventArgs(i4 + CR)); } break;
                case "i5": if (CmdToSend != null) { CmdToSend(this, new CommandEventArgs(i5 + CR)); } break;
                case "i6": if (CmdToSend != null) { CmdToSend(this, new CommandEventArgs(i6 + CR)); } break;
                case "i7": if (CmdToSend != null) { CmdToSend(this, new CommandEventArgs(i7 + CR)); } break;
                case "i8": if (CmdToSend != null) { CmdToSend(this, new CommandEventArgs(i8 + CR)); } break;
                case "i9": if (CmdToSend != null) { CmdToSend(this, new CommandEventArgs(i9 + CR)); } break;
                default: break;
            }
            GoodResponse();
        }

        /// <summary>
        /// Expects "s name value". Only the i0 to i9 names store anything, replacing that slot's
        /// text with the third token; the s names and unknown names are acknowledged without
        /// change. An i name with no value throws and is answered with "!".
        /// </summary>
        private void EvalSet(string s)
        {
            char[] delimiter = new char[] { ' ' };
            string[] TextArray = s.Split(delimiter);

            switch (TextArray[1])
            {
                case "s0": break;
                case "s1": break;
                case "s2": break;
                case "s3": break;
                case "s4": break;
                case "s5": break;
                case "s6": break;
                case "s7": break;
                case "s8": break;
                case "s9": break;
                case "i0": i0 = TextArray[2]; break;
                case "i1": i1 = TextArray[2]; break;
                case "i2": i2 = TextArray[2]; break;
                case "i3": i3 = TextArray[2]; break;
                case "i4": i4 = TextArray[2]; break;
                case "i5": i5 = TextArray[2]; break;
                case "i6": i6 = TextArray[2]; break;
                case "i7": i7 = TextArray[2]; break;
                case "i8": i8 = TextArray[2]; break;
                case "i9": i9 = TextArray[2]; break;
                default: break;
            }
            GoodResponse();
        }

        /// <summary>
        /// The width follows the letter with no space, as one token; for example, "p3" sets a
        /// 3-pixel pen for later lines and outlines. A space in the line makes more than one token
        /// and gets "!".
        /// </summary>
        private void EvalLineSize(string s)
        {
            char[] delimiter = new char[] { ' ' };
            string[] TextArray = s.Split(delimiter);

            if (TextArray.Length == 1)
            {
                gLineSize = int.Parse(TextArray[0].Substring(1));
                GoodResponse();
            }
            else
                BadResponse();

        }

        /// <summary>
        /// Expects "l x1 y1 x2 y2" and draws with the current foreground colour and line width.
        /// </summary>
        private void EvalLine(string s)
        {
            char[] delimiter = new char[] { ' ' };
            string[] TextArray = s.Split(delimiter);

            if (TextArray.Length == 5)
            {
                DrawLine(int.Parse(TextArray[1]), int.Parse(TextArray[2]), int.Parse(TextArray[3]), int.Parse(TextArray[4]));
                GoodResponse();
            }
            else
                BadResponse();
        }

        /// <summary>
        /// Only an ESC line containing an 'x' ends the session, and it sends no reply. Status is
        /// reported as OFFLINE and then as STOPPED by Stop, so EStatus fires twice.
        /// </summary>
        private void EvalStop(string s)
        {
            if (s.Contains('x'))
            {
                this.SetStatus(EventStatus.OFFLINE);
                this.Stop();
            }
        }

        /// <summary>
        /// Expands \xHH escapes into bytes and collects consecutive escaped bytes before decoding
        /// them together as UTF-8, so multi-byte characters survive; for example, \xC3\xA9 becomes
        /// é. Other escapes are copied with their backslash, and a trailing backslash, or \x with
        /// fewer than two characters left, is kept as written. Non-hex digits after \x make
        /// Convert.ToByte throw.
        /// </summary>
        private string Decode(string input)
        {
            StringBuilder sb = new StringBuilder();
            int i = 0;
            List<byte> bytes = new List<byte>();
            while (i < input.Length)
            {
                char c = input[i++];
                if (c == '\\' && i < input.Length)
                {
                    c = input[i++];
                    if (c == 'x' && i <= input.Length - 2)
                    {
                        byte b = Convert.ToByte(input.Substring(i, 2), 16);
                        i += 2;
                        bytes.Add(b);
                    }
                    else
                    {
                        AppendBytes(sb, bytes);
                        sb.Append('\\');
                        sb.Append(c);
                    }
                }
                else
                {
                    AppendBytes(sb, bytes);
                    sb.Append(c);
                }
            }
            AppendBytes(sb, bytes);
            return (sb.ToString());
        }

        /// <summary>
        /// Flushes the pending escaped bytes as one UTF-8 string and empties the list, so the next
        /// run of escapes starts fresh; an empty list adds nothing.
        /// </summary>
        private void AppendBytes(StringBuilder sb, List<byte> bytes)
        {
            if (bytes.Count > 0)
            {
                string text = Encoding.UTF8.GetString(bytes.ToArray());
                sb.Append(text);
                bytes.Clear();
            }
        }

        /// <summary>
        /// Works out the erase box from the text's measured size and the current alignment, since
        /// the anchor point is a corner, an edge midpoint or the centre of the text. For example,
        /// with Center and Center at (100,50) and a 40 by 20 measurement, the box starts at
        /// (80,40).
        /// </summary>
        private void ClearPrevText(Graphics g, SolidBrush sb, string NewText, int X1, int Y1)
        {
            Point p = new Point(X1, Y1);

            int lW = (int)g.MeasureString(NewText, gFont, p, gTextAlign).Width;
            int lH = (int)g.MeasureString(NewText, gFont, p, gTextAlign).Height;

            switch (gTextAlign.Alignment)
            {
                case StringAlignment.Near:
                    {
                        switch (gTextAlign.LineAlignment)
                        {
                            case StringAlignment.Near:
                                g.FillRectangle(sb, X1, Y1, lW, lH);
                                break;
                            case StringAlignment.Center:
                                g.FillRectangle(sb, X1, Y1 - (lH / 2), lW, lH);
                                break;
                            case StringAlignment.Far:
                                g.FillRectangle(sb, X1, Y1 - lH, lW, lH);
                                break;
                        }
                        break;
                    }
                case StringAlignment.Center:
                    {
                        switch (gTextAlign.LineAlignment)
                        {
                            case StringAlignment.Near:
                                g.FillRectangle(sb, X1 - (lW / 2), Y1, lW, lH);
                                break;
                            case StringAlignment.Center:
                                g.FillRectangle(sb, X1 - (lW / 2), Y1 - (lH / 2), lW, lH);
                                break;
                            case StringAlignment.Far:
                                g.FillRectangle(sb, X1 - (lW / 2), Y1 - lH, lW, lH);
                                break;
                        }
                        break;
                    }
                case StringAlignment.Far:
                    {
                        switch (gTextAlign.LineAlignment)
                        {
                            case StringAlignment.Near:
                                g.FillRectangle(sb, X1 - lW, Y1, lW, lH);
                                break;
                            case StringAlignment.Center:
                                g.FillRectangle(sb, X1 - lW, Y1 - (lH / 2), lW, lH);
                                break;
                            case StringAlignment.Far:
                                g.FillRectangle(sb, X1 - lW, Y1 - lH, lW, lH);
                                break;
                        }
                        break;
                    }
            }
        }
        #region Touch Panel
        /// <summary>
        /// Copies the whole offscreen bitmap at its own size; areas outside it show the control's
        /// white background.
        /// </summary>
        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.DrawImage(image, 0, 0, image.Width, image.Height);
        }

        /// <summary>
        /// Runs every second while enabled, which is from Start until the first good reply. After
        /// 15 seconds without a character, and only while the keyboard is hidden, it counts one
        /// retry: it sends a bare ESC line, restarts the session, which also clears the hotspots,
        /// and resets the silence clock. Once retries exceed the limit it reports ONLINEFAILED and
        /// calls Stop.
        /// </summary>
        private void timerReconnect_Tick(object sender, EventArgs e)
        {
            if ((lastCharRecieved < DateTime.Now.AddSeconds(-15)) && (!currentKeyboard.Visible))
            {
                StartingRetries++;
                if (StartingRetries <= StartingRetriesLimit)
                {
                    if (CmdToSend != null)
                    {
                        CmdToSend(this, new CommandEventArgs(ESC.ToString() + CR));
                    }

                    this.Start();
                    lastCharRecieved = DateTime.Now;
                }
                else
                {
                    SetStatus(EventStatus.ONLINEFAILED);
                    this.Stop();
                }
            }
        }

        /// <summary>
        /// Releasing any mouse button removes the press overlay added by MouseDown.
        /// </summary>
        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            removePanels();
            ButtonPress.Dispose();
        }

        /// <summary>
        /// Removes the press overlays that MouseDown added as children of the picture box.
        /// </summary>
        private void removePanels()
        {
            foreach (Panel item in pictureBox1.Controls)
            {
                pictureBox1.Controls.Remove(item);
            }
        }

        /// <summary>
        /// Only left clicks count. A hit must fall strictly inside an enabled hotspot, and every
        /// hotspot that matches sends its key, so overlapping hotspots send several commands. The
        /// overlay is 5 pixels larger on each side: a hotspot from (10,10) to (50,30) gets a panel
        /// at (5,5) of size 50 by 30.
        /// </summary>
        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            removePanels();
            if (RCRunning)
            {
                if (e.Button == MouseButtons.Left)
                {
                    for (int x = 0; x < currentHotSpotList.Count; x++)
                    {
                        int x1 = currentHotSpotList[x].X1;
                        int y1 = currentHotSpotList[x].Y1;
                        int x2 = currentHotSpotList[x].X2;
                        int y2 = currentHotSpotList[x].Y2;

                        if (e.X > x1 && e.X < x2 && e.Y > y1 && e.Y < y2 && currentHotSpotList[x].Enabled)
                        {
                            x1 = x1 - 5;
                            y1 = y1 - 5;
                            x2 = x2 + 5;
                            y2 = y2 + 5;

                            ButtonPress = new Panel();
                            ButtonPress.Location = new Point(x1, y1);
                            ButtonPress.Size = new Size(x2 - x1, y2 - y1);
                            ButtonPress.BackColor = Color.Transparent;
                            ButtonPress.BorderStyle = BorderStyle.Fixed3D;

                            pictureBox1.Controls.Add(ButtonPress);

                            CmdToSend(this, new CommandEventArgs("x" + currentHotSpotList[x].HSKey.ToString() + CR));
                        }
                    }
                }
            }
        }
        #endregion


        /// <summary>
        /// Lets other controls, such as the keyboard, send a single character through this
        /// control's CmdToSend event without adding a carriage return.
        /// </summary>
        public void CmdToSendHelper(char c)
        {
            if (CmdToSend != null)
            {
                CmdToSend(this, new CommandEventArgs(c));
            }
        }

        /// <summary>
        /// Same as the character overload but forwards a whole string unchanged.
        /// </summary>
        public void CmdToSendHelper(string s)
        {
            if (CmdToSend != null)
            {
                CmdToSend(this, new CommandEventArgs(s));
            }
        }

        /// <summary>
        /// States are reported in this order: INIT at load, STARTING after Start, then ONLINE on
        /// the first good reply or ONLINEFAILED when retries run out, with STOPPED after every Stop
        /// and OFFLINE just before it when the remote ends the session.
        /// </summary>
        public enum EventStatus
        {
            INIT = -1,
            STARTING = 0,
            ONLINE = 1,
            ONLINEFAILED = 2,
            STOPPED = 3,
            OFFLINE = 4,
        }

        /// <summary>
        /// Created in BAM1022RC_Load; its visibility also pauses the reconnect timer's silence
        /// check.
        /// </summary>
        KeyboardMacro currentKeyboard;
    }
}
