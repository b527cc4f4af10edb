/*
 * A Windows Forms control that paints a filled ellipse with centered text. While its timer runs,
 * it moves its own Location by small random steps and stays inside its parent's bounds. Selected
 * picks between two colors, and each color or selection setter triggers a repaint. StartBouncing
 * and StopBouncing attach and detach the tick handler around enabling the timer. Each tick and
 * MoveBall pass the new position through CheckPosition before assigning it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ClassLibraryBase
{
    [ToolboxItem(true)]
    public class BouncingBall : Control
    {
        private IContainer components = null;
        private System.Windows.Forms.Timer TimerBouncing;



        /// <summary>
        /// The timer is created with the components container, so disposing the container also
        /// disposes the timer.
        /// </summary>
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
            components = new System.ComponentModel.Container();
            this.TimerBouncing = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // TimerBouncing
            this.TimerBouncing.Tick += new System.EventHandler(this.TimerBouncing_Tick);
            this.ResumeLayout(false);

        }

        private bool _Selected;
        public bool Selected
        {
            get { return _Selected; }
            // Invalidate makes OnPaint run again, so the ball switches between BallColor and
            // BallColorSelected.
            set { _Selected = value; Invalidate(); }
        }

        private Color _BallColorSelected = Color.Maroon;
        public Color BallColorSelected
        {
            get { return _BallColorSelected; }
            set { _BallColorSelected = value; Invalidate(); }
        }

        private Color _BallColor = Color.RoyalBlue;
        public Color BallColor
        {
            get { return _BallColor; }
            set { _BallColor = value; Invalidate(); }
        }

        public BouncingBall()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Center in parent coordinates, using integer halves: Left 10 with Width 41 gives X 30,
        /// and setting X 30 back gives Left 10 again.
        /// </summary>
        public Point CenterPoint
        {
            get
            {
                return new Point()
                {
                    X = this.Left + this.Width / 2,
                    Y = this.Top + this.Height / 2
                };
            }
            set
            {
                this.Left = value.X - this.Width / 2;
                this.Top = value.Y - this.Height / 2;
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            var Graph = pe.Graphics;
            {
                // Clearing with BackColor paints the corners that the ellipse leaves uncovered.
                Graph.Clear(BackColor);

                Color Color;
                if (Selected)
                    Color = BallColorSelected;
                else
                    Color = BallColor;

                using (var BallBrush = new SolidBrush(Color))
                {
                    // The ellipse fills the whole client area, so a control that is not square
                    // draws an oval.
                    Graph.FillEllipse(BallBrush, ClientRectangle);
                }
                using (var TextBrush = new SolidBrush(ForeColor))
                {
                    StringFormat Sf = new StringFormat();
                    Sf.Alignment = StringAlignment.Center;
                    Sf.LineAlignment = StringAlignment.Center;
                    Graph.DrawString(Text, Font, TextBrush, ClientRectangle, Sf);
                }
            }
        }


        /// <summary>
        /// One generator per ball, reused on every tick.
        /// </summary>
        Random RandomValue = new Random();

        /// <summary>
        /// Clamps a top-left position so the control stays within its parent's width and height:
        /// with Width 40 in a parent 300 wide, X 280 becomes 260. Left and top are clamped first,
        /// so a control larger than its parent ends at a negative coordinate.
        /// </summary>
        private Point CheckPosition(Point Pos)
        {
            if (Pos.X < 0)
                Pos.X = 0;

            if (Pos.Y < 0)
                Pos.Y = 0;

            if (Pos.X + this.Width > Parent.Width)
                Pos.X = Parent.Width - this.Width;

            if (Pos.Y + this.Height > Parent.Height)
                Pos.Y = Parent.Height - this.Height;

            return Pos;
        }
        /// <summary>
        /// Treats StartPos as the wanted center, shifts it to a top-left corner by half the size,
        /// clamps it and places the ball there at once.
        /// </summary>
        public void MoveBall(Point StartPos, Point EndPos, int Steps)
        {
            StartPos.X -= this.Width / 2;
            StartPos.Y -= this.Height / 2;
            StartPos = CheckPosition(StartPos);
            Location = StartPos;
        }
    
        /// <summary>
        /// True from StartBouncing until StopBouncing, since both toggle the timer's Enabled flag.
        /// </summary>
        public bool IsBouncing
        {
            get
            {
                return TimerBouncing.Enabled;
            }
        }
        /// <summary>
        /// Removing before adding leaves exactly one Tick subscription, whether this follows
        /// InitializeComponent, StopBouncing or an earlier StartBouncing.
        /// </summary>
        public void StartBouncing()
        {
            TimerBouncing.Tick -= TimerBouncing_Tick;
            TimerBouncing.Tick += TimerBouncing_Tick;
            TimerBouncing.Enabled = true;
        }
        public void StopBouncing()
        {
            TimerBouncing.Enabled = false;
            TimerBouncing.Tick -= TimerBouncing_Tick;
        }

        /// <summary>
        /// Next(-5, 5) returns -5 to 4, so from Left 100 the new X lies between 95 and 104 before
        /// clamping.
        /// </summary>
        private void TimerBouncing_Tick(object sender, EventArgs e)
        {
            Point Offset = new Point(Left + RandomValue.Next(-5, 5), Top + RandomValue.Next(-5, 5));
            Offset = CheckPosition(Offset);
            Location = Offset;
        }

    }
}
