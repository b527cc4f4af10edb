/*
 * Renders a wind rose chart from the data in a WindVectorControl: a calm disc in the centre,
 * stacked pie sectors per direction and speed range, ratio rings, direction labels, a speed-range
 * legend, an info box, a title and a footer. GraphixWindRose stores that data in a field and sends
 * the chart to one of four targets: this panel's background, a saved file, or a print job page for
 * printing or preview. PaintWindRose, SaveWindRose and PrintWindRose each lay out a square for the
 * rose and, beside or below it, the legend from DrawWindScaleInfo and the info box from
 * DrawWindRoseInfo. Those helpers return a bool that says whether their text fit, and the layout
 * depends on it. Every drawing method reads the shared data field, so it must be set before any of
 * them runs, including the print handler that the print job calls later.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Security.Permissions;
using Drawing2D = System.Drawing.Drawing2D;

namespace ClassLibraryBase
{
    /// <summary>
    /// Makes the panel available in the designer toolbox; the chart is shown as a stretched
    /// background image, not through child controls.
    /// </summary>
    [ToolboxItem(true)]
    public class WindRoseControl : Panel
    {
        /// <summary>
        /// Chart data from the last GraphixWindRose call. Every drawing method reads colors,
        /// ratios, angles, texts and ShadowSize from it, so no drawing method may run before that
        /// call sets it.
        /// </summary>
        private WindVectorControl WindVectorSetData;

        /// <summary>
        /// Set once PrintWindRose has been attached to the print job's page event. Without it, each
        /// print or preview request would add the handler again and the page would be drawn once
        /// per attachment.
        /// </summary>
        private bool PrintJobControlEventSet;
        private PrintJobControl _PrintJobCtrl;
        /// <summary>
        /// Print job used by the Printer and PrintPreview targets; when it is null those targets do
        /// nothing.
        /// </summary>
        public PrintJobControl PrintJobCtrl
        {
            get
            {
                return _PrintJobCtrl;
            }
            set
            {
                _PrintJobCtrl = value;
            }
        }

        /// <summary>
        /// Starts with a white background and stretch layout so a rendered bitmap fills the panel
        /// even after the panel is resized.
        /// </summary>
        public WindRoseControl()
        {
            BackColor = System.Drawing.Color.White;
            BackgroundImageLayout = ImageLayout.Stretch;
        }
        /// <summary>
        /// 라인에 따른 그라데이션을 가진 Brush의 Rectangle를 그림
        /// </summary>
        private void GradientBrushRect(Graphics GraphicsWork, Rectangle RectWork, Drawing2D.LinearGradientMode GradientMode)
        {
            // A gradient end level of 255 is white, the same as the start color, so the rectangle
            // is filled plain white without building a gradient brush.
            if (WindVectorSetData.BackGroundGradient == 255)
            {
                GraphicsWork.FillRectangle(Brushes.White, RectWork);
                return;
            }
            // Otherwise the fill shades from white to the gray level BackGroundGradient along
            // GradientMode; ForwardDiagonal runs from the top-left to the bottom-right corner. The
            // brush is disposed right after the fill.
            using (Drawing2D.LinearGradientBrush Brush = new Drawing2D.LinearGradientBrush(RectWork, Color.White, Color.FromArgb(WindVectorSetData.BackGroundGradient, WindVectorSetData.BackGroundGradient, WindVectorSetData.BackGroundGradient), GradientMode))
            {
                GraphicsWork.FillRectangle(Brush, RectWork);
            }
        }
        /// <summary>
        /// GraphicsWork, Origin, Radius, CentralAngle, PieAngle, BrushShadow, BrushPie
        /// </summary>
        private void DrawPie(Graphics graphics, Point Origin, int Radius, float CentralAngle, float PieAngle, SolidBrush BrushShadow, SolidBrush BrushPie)
        {
            // A zero or negative radius draws nothing; this happens when a ratio maps at or inside
            // the chart's centre value, see DrawWindRose.
            if (Radius <= 0)
            {
                return;
            }

            Rectangle RectWork = new Rectangle();
            // The translucent shadow pie is drawn first, offset right and down by ShadowSize, so
            // the colored pie drawn after it covers all but the offset edge.
            RectWork.X = Origin.X - Radius + WindVectorSetData.ShadowSize;
            RectWork.Y = Origin.Y - Radius + WindVectorSetData.ShadowSize;
            RectWork.Width = Radius + Radius;
            RectWork.Height = Radius + Radius;
            // GDI+ angles run clockwise from the positive x axis. The start angle is moved back by
            // half the sweep so the wedge is centered on CentralAngle. Example: CentralAngle -90
            // (straight up) with PieAngle 22.5 gives start -101.25 and sweep 22.5.
            graphics.FillPie(BrushShadow, RectWork, CentralAngle - PieAngle / 2, PieAngle);

            // Same size, moved back so the visible pie is centered on Origin.
            RectWork.X = Origin.X - Radius;
            RectWork.Y = Origin.Y - Radius;
            graphics.FillPie(BrushPie, RectWork, CentralAngle - PieAngle / 2, PieAngle);
        }
        /// <summary>
        /// Wind rose에서 Sector에 해당하는 것을 그림
        /// </summary>
        private void DrawWindRose(Graphics GraphicsWork, Rectangle RectWork)
        {
            // Draws the rose inside RectWork. Radii are a linear map of ratio values: MinRatio
            // lands on the centre point and ScaleRatio on the outer circle of radius RectRadius,
            // with radius = (value - MinRatio) * RectRadius / (ScaleRatio - MinRatio).
            StringFormat Format = new StringFormat();

            Point Center = new Point();
            // The rose is centered in RectWork whatever its aspect ratio.
            Center.X = RectWork.X + RectWork.Width / 2;
            Center.Y = RectWork.Y + RectWork.Height / 2;

            //3. Wind rose를 그린다.
            //가장 작은 Sector에 대한 퍼센트
            double MinCalmRatio = WindVectorSetData.GetSumWindSpeedRatio(
                WindVectorConst.WindScaleRange.WindSpeed0);
            // MinRatio is the more negative of the negated calm total and the negated
            // CalmZoneRatio. The centre of the chart therefore stands for that value, and ratio 0
            // falls on a ring around it; that ring bounds the calm disc. Example: a calm total of
            // 3.2 and a CalmZoneRatio of 5 give MinRatio -5.
            double MinRatio = Math.Min(-MinCalmRatio, -WindVectorSetData.CalmZoneRatio);
            //Scale값을 결정 그림에 찍힐 녀석
            double ScaleRatio = 0;
            // The loop body is empty. It steps from 0 by DeltaRatioY to the first multiple that is
            // not below MaxWindSpeedRatio and stores that value in MaxRatioY. It ends only for a
            // positive DeltaRatioY. Example: step 5 and maximum 12.3 give 15.
            for (;
                ScaleRatio < WindVectorSetData.MaxWindSpeedRatio; ScaleRatio += WindVectorSetData.DeltaRatioY)
            {
            }
            WindVectorSetData.MaxRatioY = ScaleRatio;
            // The rim value is computed again, starting from GraphixMaxRatioY. If that value is
            // already at or above MaxWindSpeedRatio it is kept; otherwise it grows by DeltaRatioY
            // until it reaches it. ScaleRatio is the value drawn at the outer circle.
            ScaleRatio = WindVectorSetData.GraphixMaxRatioY;
            for (;
                 ScaleRatio < WindVectorSetData.MaxWindSpeedRatio; ScaleRatio += WindVectorSetData.DeltaRatioY)
            {
            }

            //그림이 그려질 최대 원도우 크기
            double RectRadius = Math.Min(RectWork.Width, RectWork.Height) / 2 * 0.85;

            // The rose radius is 85% of half the shorter side, leaving a margin for direction
            // labels. The halving is integer division done before scaling, so a 400-pixel side
            // gives 200 * 0.85 = 170. Shadows use gray at alpha 70 so they stay translucent over
            // whatever lies beneath.
            Color ShadowColor = Color.FromArgb(70, Color.Gray);
            // PenBlack draws the spokes, scale rings and tick arcs; its width and alignment are
            // set again before the ring drawing.
            using (Pen PenBlack = new Pen(Color.FromArgb(255, Color.DarkGray)))
            {
                using (SolidBrush ShadowBrush = new SolidBrush(ShadowColor))
                {
                    //조용한 녀석 (가운데 원)
                    GraphicsWork.FillEllipse(ShadowBrush, new Rectangle(
                        Center.X - (int)RectRadius + WindVectorSetData.ShadowSize,
                        Center.Y - (int)RectRadius + WindVectorSetData.ShadowSize,
                        (int)(RectRadius + RectRadius),
                        (int)(RectRadius + RectRadius)));
                    // A white disc over the offset shadow disc forms the chart face, so the
                    // gradient background shows only outside the rose.
                    GraphicsWork.FillEllipse(Brushes.White, new Rectangle(
                        Center.X - (int)RectRadius,
                        Center.Y - (int)RectRadius,
                        (int)(RectRadius + RectRadius),
                        (int)(RectRadius + RectRadius)));
                    //풍속별 Sector 그림
                    //제일 큰 것은 찍고 줄여서 찍음
                    for (int j = WindVectorConst.WindScaleRangeValues.Length - 1; j >= 0; j--)
                    {
                        // Ranges are taken from the last to the first. Each range drawn later is
                        // painted over the earlier ones in the same direction, so a shorter pie
                        // for a lower range stays visible in front of longer ones.
                        WindVectorConst.WindScaleRange WindRange = WindVectorConst.WindScaleRangeValues[j];
                        using (SolidBrush WindRangeBrush =
                            new SolidBrush(WindVectorSetData.GetWindSpeedColor(WindRange)))
                        {
                            // WindSpeed0 is the calm range. It draws no pies per direction; it
                            // draws a spoke for each direction, the central disc and the calm
                            // total.
                            if (WindRange == WindVectorConst.WindScaleRange.WindSpeed0)
                            {
                                //조용한 녀석
                                int RadiusZero = (int)((0 - MinRatio) * RectRadius / (ScaleRatio - MinRatio));
                                // RadiusZero is the radius of ratio 0 under the map above.
                                // Example: MinRatio -5, ScaleRatio 20 and RectRadius 170 give 5 *
                                // 170 / 25 = 34 pixels.
                                foreach (WindDirSector WindDirItem in WindVectorSetData.CentralWinDirValues)
                                {
                                    //중심각에 따른 방향
                                    double Angle = (WindVectorSetData[WindDirItem].WindDirDegree - 90) / 180 * Math.PI;
                                    // Subtracting 90 degrees before converting to radians makes 0
                                    // (north) point up, because screen y grows downward; 90 then
                                    // points right. Each spoke stops one pixel inside the rim so
                                    // it does not cross the outer circle's stroke.
                                    GraphicsWork.DrawLine(PenBlack, Center.X, Center.Y,
                                        (float)(Center.X + (RectRadius - 1) * Math.Cos(Angle)),
                                        (float)(Center.Y + (RectRadius - 1) * Math.Sin(Angle)));
                                }
                                // The calm disc is drawn after the spokes and covers their inner
                                // ends. The ranges run in reverse, so the disc is also drawn after
                                // every other range's pies and covers their centers.
                                DrawPie(GraphicsWork, Center, RadiusZero, 0, 360, ShadowBrush, WindRangeBrush);
                                Rectangle SumWindRatioZeroRect = new Rectangle();
                                SumWindRatioZeroRect.X = Center.X - RadiusZero;
                                SumWindRatioZeroRect.Y = Center.Y - RadiusZero;
                                SumWindRatioZeroRect.Width = RadiusZero + RadiusZero;
                                SumWindRatioZeroRect.Height = RadiusZero + RadiusZero;
                                Format.Alignment = StringAlignment.Center;
                                Format.LineAlignment = StringAlignment.Center;
                                // The calm total is written centered in the disc with two
                                // decimals; for example, 3.2 prints as 3.20%.
                                GraphicsWork.DrawString(
                                    (MinCalmRatio).ToString("F2") + "%", this.Font, Brushes.Black,
                                    SumWindRatioZeroRect, Format);
                                // The calm range has no sectors, so the loop moves on to the next
                                // range.
                                continue;
                            }

                            // Each remaining range draws one pie per direction. Its length comes
                            // from GetRatioForGraphix, while GetRatio only decides whether the pie
                            // is drawn at all.
                            foreach (WindDirSector WindDirItem in WindVectorSetData.CentralWinDirValues)
                            {
                                // Directions with no share in this range are skipped, so no pie of
                                // the calm radius is drawn for them.
                                if (WindVectorSetData.GetRatio(WindDirItem, WindRange) <= 0)
                                {
                                    continue;
                                }
                                //원도우 크기에 Wind rose 그림 수정
                                int RangeRadius = (int)(
                                    (WindVectorSetData.GetRatioForGraphix(WindDirItem, WindRange) - MinRatio) *
                                    RectRadius / (ScaleRatio - MinRatio));
                                //Pie의 회전각
                                float StartAngle = (float)WindVectorSetData[WindDirItem].WindDirDegree - 90;
                                // The pie is centered on the direction's angle, using the same
                                // minus-90 shift as the spokes, and spans PieAngle degrees.
                                // Example: a graphic ratio of 10, with MinRatio -5, ScaleRatio 20
                                // and RectRadius 170, gives a radius of 15 * 170 / 25 = 102.
                                DrawPie(GraphicsWork, Center,
                                    RangeRadius, StartAngle, WindVectorSetData.PieAngle, ShadowBrush, WindRangeBrush);
                            }
                        }
                    }
                }

                //Ratio Text
                Format.Alignment = StringAlignment.Far;
                // Far alignment right-aligns each scale label so it ends just left of the north
                // tick.
                Format.LineAlignment = StringAlignment.Center;

                Rectangle RatioTextRect = new Rectangle();
                // Ratio steps twice per pass. A full ring is drawn at the current value; Ratio
                // then advances one DeltaRatioY inside the body for the tick arcs and a label; the
                // loop header then advances it again. Example: step 5 and ScaleRatio 20 give rings
                // at 0 and 10 and labelled ticks at 5 and 15.
                for (double Ratio = 0; Ratio < ScaleRatio; Ratio += WindVectorSetData.DeltaRatioY)
                {
                    //원그림
                    int RangeRadius = (int)(RectRadius * (Ratio - MinRatio) / (ScaleRatio - MinRatio));
                    // Stops before drawing a ring larger than the rose face.
                    if (RangeRadius > RectRadius)
                    {
                        break;
                    }
                    RatioTextRect.X = Center.X - RangeRadius;
                    RatioTextRect.Y = Center.Y - RangeRadius;
                    RatioTextRect.Width = RangeRadius + RangeRadius;
                    RatioTextRect.Height = RangeRadius + RangeRadius;
                    PenBlack.Width = 1;
                    PenBlack.Alignment = Drawing2D.PenAlignment.Center; //작은 선
                    // The ring at ratio 0 coincides with the edge of the calm disc.
                    GraphicsWork.DrawEllipse(PenBlack, RatioTextRect);

                    Ratio += WindVectorSetData.DeltaRatioY;
                    // If the advanced value reaches the rim, no tick or label is drawn and the
                    // rings end.
                    if (Ratio >= ScaleRatio)
                    {
                        break;
                    }
                    //일정한 Ratio에 대한 반경을 구함
                    RangeRadius = (int)((Ratio - MinRatio) * RectRadius / (ScaleRatio - MinRatio));
                    if (RangeRadius > RectRadius)
                    {
                        break;
                    }
                    RatioTextRect.X = Center.X - RangeRadius;
                    RatioTextRect.Y = Center.Y - RangeRadius;
                    RatioTextRect.Width = RangeRadius + RangeRadius;
                    RatioTextRect.Height = RangeRadius + RangeRadius;
                    //3도에 해당하는 수치를 구함
                    double TextAngle = 3 * (5 - MinRatio) / (Ratio - MinRatio);
                    // TextAngle is a half-width in degrees. It is 3 degrees at ratio 5 and shrinks
                    // on larger rings, so the ticks keep a similar arc length. Example: MinRatio
                    // -5 and Ratio 15 give 3 * 10 / 20 = 1.5 degrees. Each tick starts at the
                    // spoke angle minus TextAngle and sweeps twice TextAngle, so it is centered on
                    // its spoke.
                    foreach (WindDirSector WindDirItem in WindVectorSetData.CentralWinDirValues)
                    {
                        //중심각에 따른 방향, 원과 Angle-3
                        GraphicsWork.DrawArc(PenBlack, RatioTextRect,
                            (float)(this.WindVectorSetData[WindDirItem].WindDirDegree - 90 - TextAngle),
                            (float)(TextAngle + TextAngle)); //우너을 약간 줄임
                    }

                    // The label uses the double's default ToString, so a step such as 2.5 prints
                    // as 2.5%.
                    string ScaleText = Ratio.ToString() + "%";
                    // The measured width is padded by 5% so the text is not clipped.
                    SizeF TextBox = GraphicsWork.MeasureString(ScaleText, Font, Int32.MaxValue, Format);
                    TextBox.Width = (float)(TextBox.Width * 1.05);
                    // The arc half-length, RangeRadius times TextAngle in radians, moves the label
                    // box left of the north tick; vertically the box is centered on the top of the
                    // ring.
                    RatioTextRect.X = (int)(Center.X - TextBox.Width - RangeRadius * TextAngle * Math.PI / 180);
                    RatioTextRect.Y = (int)(Center.Y - RangeRadius - TextBox.Height / 2);
                    RatioTextRect.Width = (int)TextBox.Width;
                    RatioTextRect.Height = (int)TextBox.Height;
                    GraphicsWork.DrawString(ScaleText, Font, Brushes.Black, RatioTextRect, Format);
                }

                //2. 지름길을 찍는다.
                PenBlack.Width = 2;
                PenBlack.Alignment = Drawing2D.PenAlignment.Center; //작은 선
                // WindSpeedRect first bounds the rim circle and is then reused as the label box
                // for every direction name.
                Rectangle WindSpeedRect = new Rectangle();
                WindSpeedRect.X = Center.X - (int)RectRadius;
                WindSpeedRect.Y = Center.Y - (int)RectRadius;
                WindSpeedRect.Width = (int)RectRadius + (int)RectRadius;
                WindSpeedRect.Height = (int)RectRadius + (int)RectRadius;
                GraphicsWork.DrawEllipse(Pens.Black, WindSpeedRect);
                // Intermediate direction names use a font 1.2 times the control's font; the four
                // cardinal names are drawn afterwards in a larger font.
                using (Font LabelFont = new Font(Font.Name, Font.Size * 1.2f))
                {
                    //Cross를 그림
                    foreach (WindDirSector WindDirItem in WindVectorSetData.CentralWinDirValues)
                    {
                        // N, E, S and W are skipped here and drawn by the loop over BigWind.
                        switch (WindDirItem)
                        {
                            case WindDirSector.N:
                            case WindDirSector.E:
                            case WindDirSector.S:
                            case WindDirSector.W:
                                continue;
                            default:
                                break;
                        }

                        Format.Alignment = StringAlignment.Center;
                        Format.LineAlignment = StringAlignment.Center;
                        // The label text is the enum member's name.
                        string WindDirString = WindDirItem.ToString();
                        SizeF TextBox = GraphicsWork.MeasureString(WindDirString, LabelFont, Int32.MaxValue, Format);
                        TextBox.Width = (float)(TextBox.Width * 1.05);
                        WindSpeedRect.Width = (int)TextBox.Width;
                        WindSpeedRect.Height = (int)TextBox.Height;
                        double Angle = (WindVectorSetData[WindDirItem].WindDirDegree - 90) / 180 * Math.PI;
                        //각 Angle에 대한 좌표
                        float TextBoxX = (float)(Center.X + RectRadius * Math.Cos(Angle));
                        // TextBoxX and TextBoxY mark where the direction's spoke meets the rim.
                        float TextBoxY = (float)(Center.Y + RectRadius * Math.Sin(Angle));
                        // The box is anchored on the outer side of that point so the text sits
                        // outside the circle. It goes upper right for NNE to ENE, lower right for
                        // ESE to SSE, lower left for SSW to WSW, and upper left for WNW to NNW.
                        switch (WindDirItem)
                        {
                            case WindDirSector.NNE:
                            case WindDirSector.NE:
                            case WindDirSector.ENE:
                                WindSpeedRect.X = (int)TextBoxX;
                                WindSpeedRect.Y = (int)(TextBoxY - TextBox.Height);
                                break;
                            case WindDirSector.ESE:
                            case WindDirSector.SE:
                            case WindDirSector.SSE:
                                WindSpeedRect.X = (int)TextBoxX;
                                WindSpeedRect.Y = (int)TextBoxY;
                                break;
                            case WindDirSector.SSW:
                            case WindDirSector.SW:
                            case WindDirSector.WSW:
                                WindSpeedRect.X = (int)(TextBoxX - TextBox.Width);
                                WindSpeedRect.Y = (int)TextBoxY;
                                break;
                            case WindDirSector.WNW:
                            case WindDirSector.NW:
                            case WindDirSector.NNW:
                                WindSpeedRect.X = (int)(TextBoxX - TextBox.Width);
                                WindSpeedRect.Y = (int)(TextBoxY - TextBox.Height);
                                break;
                        }
                        GraphicsWork.DrawString(WindDirString, LabelFont, Brushes.Black, WindSpeedRect, Format);
                    }
                }

                // The cardinal directions get their own pass with a font 1.5 times the control's
                // font.
                WindDirSector[] BigWind = {
                    WindDirSector.N,
                    WindDirSector.E,
                    WindDirSector.S,
                    WindDirSector.W,
                };
                using (Font LabelFont = new Font(Font.Name, Font.Size * 1.5f))
                {
                    //Cross를 그림
                    foreach (WindDirSector WindDirItem in BigWind)
                    {
                        Format.Alignment = StringAlignment.Center;
                        Format.LineAlignment = StringAlignment.Center;
                        string WindDirString = WindDirItem.ToString();
                        SizeF TextBox = GraphicsWork.MeasureString(WindDirString, LabelFont, Int32.MaxValue, Format);
                        TextBox.Width = (float)(TextBox.Width * 1.05);
                        WindSpeedRect.Width = (int)TextBox.Width;
                        WindSpeedRect.Height = (int)TextBox.Height;
                        double Angle = (WindVectorSetData[WindDirItem].WindDirDegree - 90) / 180 * Math.PI;
                        //각 Angle에 대한 좌표
                        float TextBoxX = (float)(Center.X + RectRadius * Math.Cos(Angle));
                        float TextBoxY = (float)(Center.Y + RectRadius * Math.Sin(Angle));
                        // Each cardinal label is centered on its axis: N sits above the rim point,
                        // S below it, E to its right and W to its left.
                        switch (WindDirItem)
                        {
                            case WindDirSector.N:
                                WindSpeedRect.X = (int)(TextBoxX - TextBox.Width / 2);
                                WindSpeedRect.Y = (int)(TextBoxY - TextBox.Height);
                                break;
                            case WindDirSector.E:
                                WindSpeedRect.X = (int)TextBoxX;
                                WindSpeedRect.Y = (int)(TextBoxY - TextBox.Height / 2);
                                break;
                            case WindDirSector.S:
                                WindSpeedRect.X = (int)(TextBoxX - TextBox.Width / 2);
                                WindSpeedRect.Y = (int)TextBoxY;
                                break;
                            case WindDirSector.W:
                                WindSpeedRect.X = (int)(TextBoxX - TextBox.Width);
                                WindSpeedRect.Y = (int)(TextBoxY - TextBox.Height / 2);
                                break;
                        }
                        GraphicsWork.DrawString(WindDirString, LabelFont, Brushes.Black, WindSpeedRect, Format);
                    }
                }
            }
        }
        /// <summary>
        /// 풍속에 대한 정보
        /// </summary>
        private bool DrawWindScaleInfo(Graphics GraphicsWork, Rectangle RectWork, Font FontWork, out SizeF SizeOfString)
        {
            //Wind rose를 그리는 그림의 테두리 경사도
            int BorderWidth = Math.Min(3, WindVectorSetData.ShadowSize);

            // Draws the speed-range legend, with one row per WindScaleRangeValues entry: a color
            // swatch, the range bound and the summed percentage. It returns false without drawing
            // if the box does not fit RectWork. On success the out size holds the legend box size,
            // not the measured text. The swatch shadow offset is ShadowSize capped at 3.
            StringFormat Format = new StringFormat();
            Format.Alignment = StringAlignment.Near;
            Format.LineAlignment = StringAlignment.Near;
            // The template is the widest possible row: a leading CtrlString.SPACE, the '>' bound
            // of the top range and ' 000.00%'. TextLen records the length of the bound part before
            // the space is added, and every row pads its bound column to that width.
            string WindRangeText = " >" + WindVectorSetData[WindDirSector.N].
                GetWindSpeedScale(WindVectorConst.WindScaleRange.WindSpeed4).ToString("F2");
            int TextLen = WindRangeText.Length;
            WindRangeText = CtrlString.SPACE + WindRangeText + " 000.00%"; //통과되는 Rect의 최대크기를 구하기 위해
            // Width is padded by 5% and height by 10%, and that padded height is the height of
            // every row.
            SizeOfString = GraphicsWork.MeasureString(WindRangeText, FontWork, Int32.MaxValue, Format);
            SizeOfString.Width = (float)(SizeOfString.Width * 1.05);
            SizeOfString.Height = (float)(SizeOfString.Height * 1.1); //height가 충분하지 않아
            // The swatch is three average character widths of the template wide. Example: a
            // 150-pixel template of 25 characters gives 6 * 3 = 18 pixels.
            int PaddingSize = (int)(SizeOfString.Width / WindRangeText.Length) * 3;
            Rectangle WindMapRect = new Rectangle();
            WindMapRect.Width = PaddingSize + (int)SizeOfString.Width;
            // The total height is one row per range.
            WindMapRect.Height = (int)(SizeOfString.Height * WindVectorConst.WindScaleRangeValues.Length);
            // If either dimension exceeds the area, nothing is drawn; the callers then let the
            // rose fill the whole area unless the info box was drawn.
            if (WindMapRect.Height > RectWork.Height || WindMapRect.Width > RectWork.Width)
            {
                //텍스트 그림질 공간이 충분하지 않음
                return false;
            }
            WindMapRect.X = RectWork.X;
            // The legend is left-aligned and vertically centered in RectWork.
            WindMapRect.Y = RectWork.Y + (RectWork.Height - WindMapRect.Height) / 2;
            // A light gray shadow offset by ShadowSize is drawn under the gradient box.
            GraphicsWork.FillRectangle(Brushes.LightGray,
                WindMapRect.X + WindVectorSetData.ShadowSize,
                WindMapRect.Y + WindVectorSetData.ShadowSize,
                WindMapRect.Width, WindMapRect.Height);
            GradientBrushRect(GraphicsWork, WindMapRect, Drawing2D.LinearGradientMode.ForwardDiagonal);
            // Rows are laid out from the bottom up. TextBoxTop starts at the bottom edge and moves
            // up one row per range, so the first range in the list is the lowest row.
            int TextBoxTop = WindMapRect.Y + WindMapRect.Height;
            foreach (WindVectorConst.WindScaleRange WindRange in WindVectorConst.WindScaleRangeValues)
            {
                Rectangle TextBoxRect = new Rectangle();
                TextBoxTop -= (int)SizeOfString.Height;
                using (SolidBrush TextRectBrush =
                    new SolidBrush(WindVectorSetData.GetWindSpeedColor(WindRange)))
                {
                    // A gray shadow offset by BorderWidth is drawn first, then the colored swatch
                    // over it at 70% of the row height.
                    TextBoxRect.X = WindMapRect.X + BorderWidth;
                    TextBoxRect.Y = TextBoxTop + BorderWidth;
                    TextBoxRect.Width = PaddingSize;
                    TextBoxRect.Height = (int)(SizeOfString.Height * 0.7);
                    GraphicsWork.FillRectangle(Brushes.Gray, TextBoxRect);
                    TextBoxRect.X = WindMapRect.X;
                    TextBoxRect.Y = TextBoxTop;
                    GraphicsWork.FillRectangle(TextRectBrush, TextBoxRect);
                }
                // The text cell spans from the swatch's right side to the legend's right edge.
                TextBoxRect.X = WindMapRect.X + PaddingSize;
                TextBoxRect.Width = WindMapRect.X + WindMapRect.Width - TextBoxRect.X;
                TextBoxRect.Height = (int)SizeOfString.Height;
                //범위에 따른 결과
                double WindRatioItem = 0;
                double WindValueScale = 0;
                string WindRangeString = string.Empty;
                // Each row shows its bound and its summed percentage, right-aligned by PadLeft.
                // WindSpeed0 shows '<=' its scale, WindSpeed1 to WindSpeed4 show their own scale,
                // and WindSpeed5 shows '>' the WindSpeed4 scale. Percentages have two decimals
                // padded to 8 characters, so 12.5 becomes '  12.50%'. Any other range draws an
                // empty string.
                switch (WindRange)
                {
                    case WindVectorConst.WindScaleRange.WindSpeed5:
                        WindRatioItem = WindVectorSetData.GetSumWindSpeedRatio(
                            WindVectorConst.WindScaleRange.WindSpeed5);
                        // Scale bounds are read from the N direction's entry, so the legend shows
                        // N's bounds for all directions.
                        WindValueScale = WindVectorSetData[WindDirSector.N].GetWindSpeedScale(
                            WindVectorConst.WindScaleRange.WindSpeed4);
                        WindRangeString = (">" + WindValueScale.ToString("F2")).PadLeft(TextLen) +
                            (WindRatioItem.ToString("F2") + "%").PadLeft(8);
                        break;
                    case WindVectorConst.WindScaleRange.WindSpeed1:
                    case WindVectorConst.WindScaleRange.WindSpeed2:
                    case WindVectorConst.WindScaleRange.WindSpeed3:
                    case WindVectorConst.WindScaleRange.WindSpeed4:
                        WindRatioItem = WindVectorSetData.GetSumWindSpeedRatio(WindRange);
                        WindValueScale = WindVectorSetData[WindDirSector.N].GetWindSpeedScale(WindRange);
                        WindRangeString = WindValueScale.ToString("F2").PadLeft(TextLen) +
                            (WindRatioItem.ToString("F2") + "%").PadLeft(8);
                        break;
                    case WindVectorConst.WindScaleRange.WindSpeed0:
                        WindRatioItem = WindVectorSetData.GetSumWindSpeedRatio(
                            WindVectorConst.WindScaleRange.WindSpeed0);
                        WindValueScale = WindVectorSetData[WindDirSector.N].GetWindSpeedScale(
                            WindVectorConst.WindScaleRange.WindSpeed0);
                        WindRangeString = ("<=" + WindValueScale.ToString("F2")).PadLeft(TextLen) +
                            (WindRatioItem.ToString("F2") + "%").PadLeft(8);
                        break;
                    default:
                        break;
                }
                GraphicsWork.DrawString(WindRangeString, FontWork, Brushes.Black, TextBoxRect, Format);
            }
            // The out size is overwritten with the size of the whole legend box, which the caller
            // receives.
            SizeOfString.Width = WindMapRect.Width;
            SizeOfString.Height = WindMapRect.Height;
            return true;
        }

        private bool DrawWindRoseInfo(Graphics GraphicsWork, Rectangle RectWork, Font FontWork, DockStyle Dock, out SizeF SizeOfString)
        {
            // Draws the WindRoseInfo text in a shadowed gradient box. The text must be strictly
            // smaller than RectWork in both dimensions, or nothing is drawn and false is returned.
            // RectWork is a struct copy, so changing it here leaves the caller's rectangle as it
            // was.
            StringFormat Format = new StringFormat();
            Format.Alignment = StringAlignment.Near;
            Format.LineAlignment = StringAlignment.Center;
            SizeOfString = GraphicsWork.MeasureString(WindVectorSetData.WindRoseInfo, FontWork, Int32.MaxValue, Format);
            SizeOfString.Width = (float)(SizeOfString.Width * 1.05);
            if (RectWork.Width <= (int)SizeOfString.Width || RectWork.Height <= (int)SizeOfString.Height)
            {
                return false;
            }

            //Right 상황에 대한 값
            if (Dock == DockStyle.Right)
            {
                // With DockStyle.Right the box is pushed to the right edge; any other style keeps
                // it at the left.
                RectWork.X += RectWork.Width - (int)SizeOfString.Width;
            }
            // The box is always centered vertically and sized to the padded text.
            RectWork.Y += (RectWork.Height - (int)SizeOfString.Height) / 2;
            RectWork.Width = (int)SizeOfString.Width;
            RectWork.Height = (int)SizeOfString.Height;
            GraphicsWork.FillRectangle(Brushes.LightGray, 
                RectWork.X + WindVectorSetData.ShadowSize, RectWork.Y + WindVectorSetData.ShadowSize, 
                RectWork.Width, RectWork.Height);
            GradientBrushRect(GraphicsWork, RectWork, Drawing2D.LinearGradientMode.ForwardDiagonal);
            GraphicsWork.DrawString(WindVectorSetData.WindRoseInfo, FontWork, Brushes.Black, RectWork, Format);
            return true;
        }

        private bool DrawWindRoseTitle(Graphics GraphicsWork, Rectangle RectWork, out SizeF SizeOfString)
        {
            // Draws WindRoseTitle centered at the top of RectWork in a fixed 16-point bold font,
            // and returns true only if it was drawn. The out size is the padded text size even
            // when false is returned. Errors are shown through AccessoryLibrary.ShowException and
            // the method then returns false.
            bool FoundHeight = false;
            Font LabelFont = new Font("Comic Sans MS", 16, FontStyle.Bold);
            StringFormat Format = new StringFormat();

            Format.Alignment = StringAlignment.Center;
            Format.LineAlignment = StringAlignment.Near;
            SizeOfString = GraphicsWork.MeasureString(WindVectorSetData.WindRoseTitle, LabelFont, Int32.MaxValue, Format);
            // Width and height are padded by 5% and rounded to whole units.
            SizeOfString.Width = (float)Math.Round(SizeOfString.Width * 1.05);
            SizeOfString.Height = (float)Math.Round(SizeOfString.Height * 1.05);
            // The target height is set to the text height before the fit test, so the test in
            // effect checks for a nonzero height and enough width.
            RectWork.Height = (int)SizeOfString.Height;

            try
            {
                if (SizeOfString.Height > 0 && RectWork.Width >= (int)SizeOfString.Width && RectWork.Height >= (int)SizeOfString.Height)
                {
                    GraphicsWork.DrawString(WindVectorSetData.WindRoseTitle, LabelFont, Brushes.Navy, RectWork, Format);
                    FoundHeight = true;
                }
            }
            catch (Exception Ex)
            {
                AccessoryLibrary.ShowException(Ex);
            }
            finally
            {
                // The font is created on each call and disposed here whether or not drawing
                // succeeded.
                LabelFont.Dispose();
            }
            return FoundHeight;
        }

        private bool DrawWindRoseFooting(Graphics GraphicsWork, Rectangle RectWork, out System.Drawing.SizeF SizeOfString)
        {
            // Draws WindRoseFooting left-aligned at the bottom of RectWork in a fixed font family
            // at the control's font size. It returns true only when the footer fits, and handles
            // padding, errors and the font the same way as the title.
            bool FoundHeight = false;
            Font LabelFont = new Font("Comic Sans MS", this.Font.Size);
            StringFormat Format = new StringFormat();

            Format.Alignment = StringAlignment.Near;
            Format.LineAlignment = StringAlignment.Center;
            SizeOfString = GraphicsWork.MeasureString(WindVectorSetData.WindRoseFooting, LabelFont, Int32.MaxValue, Format);
            SizeOfString.Width = (float)Math.Round(SizeOfString.Width * 1.05);
            SizeOfString.Height = (float)Math.Round(SizeOfString.Height * 1.05);
            try
            {
                if (SizeOfString.Height > 0 && RectWork.Width >= (int)SizeOfString.Width && RectWork.Height >= (int)SizeOfString.Height)
                {
                    // The box is bottom-aligned: it moves down to occupy the last text-height of
                    // RectWork.
                    RectWork.Y = RectWork.Y + RectWork.Height - (int)SizeOfString.Height;
                    RectWork.Height = (int)SizeOfString.Height;
                    GraphicsWork.DrawString(WindVectorSetData.WindRoseFooting, LabelFont, Brushes.Black, RectWork, Format);
                    FoundHeight = true;
                }
            }
            catch (Exception Ex)
            {
                AccessoryLibrary.ShowException(Ex);
            }
            finally
            {
                LabelFont.Dispose();
            }
            return FoundHeight;
        }

        private Bitmap SaveWindRose()
        {
            //1. Save 해야 할 Rectangle를 찾는다.
            int DrawRectHeight = this.ClientRectangle.Height;
            // Builds a standalone image for a file. A first pass draws the title and footer on a
            // throwaway client-sized bitmap only to learn their heights. The output is then as
            // tall as the client area plus those heights, so the rose area keeps the client size.
            // The returned bitmap belongs to the caller; null means drawing failed.
            bool RegionIsOK = false;
            //Out Image
            Bitmap OutResultImage =
                new Bitmap(this.ClientRectangle.Width, this.ClientRectangle.Height, PixelFormat.Format32bppArgb);
            Graphics OuterGraphics = Graphics.FromImage(OutResultImage);
            OuterGraphics.PageUnit = GraphicsUnit.Pixel;
            OuterGraphics.SmoothingMode = Drawing2D.SmoothingMode.AntiAlias;
            try
            {
                Rectangle OutDataRect = new Rectangle(0, 0, OutResultImage.Width, OutResultImage.Height);
                OuterGraphics.FillRectangle(Brushes.White, OutDataRect);
                SizeF TextBox = new SizeF(0, 0);
                if (DrawWindRoseTitle(OuterGraphics, OutDataRect, out TextBox))
                {
                    DrawRectHeight += (int)TextBox.Height;
                }
                // The scratch surface is cleared between the two measurements; its content is
                // discarded afterwards anyway.
                OuterGraphics.FillRectangle(Brushes.White, OutDataRect);
                if (DrawWindRoseFooting(OuterGraphics, OutDataRect, out TextBox))
                {
                    DrawRectHeight += (int)TextBox.Height;
                }
            }
            catch (Exception Ex)
            {
                AccessoryLibrary.ShowException(Ex);
            }
            finally
            {
                // Both scratch objects are freed here; only the measured heights are kept.
                OuterGraphics.Dispose();
                OutResultImage.Dispose();
            }

            // The final image has the client width and the height grown by the title and footer.
            Bitmap DrawImage = new Bitmap(
                this.ClientRectangle.Width, DrawRectHeight, PixelFormat.Format32bppArgb);
            Graphics GraphicsWork = Graphics.FromImage(DrawImage);
            GraphicsWork.PageUnit = GraphicsUnit.Pixel;
            GraphicsWork.SmoothingMode = Drawing2D.SmoothingMode.AntiAlias;
            //텍스트의 크기가 변경됨에 따라 정확도가 떨어질 수 있기 때문에 새로 그림
            Font LabelFont = null;

            try
            {
                Rectangle RectWork = new Rectangle(0, 0, DrawImage.Width, DrawImage.Height);
                SizeF TextBox = new SizeF(0, 0);
                GraphicsWork.FillRectangle(Brushes.White, RectWork);
                // A black border frames the saved image; the title and footer then shrink RectWork
                // from the top and the bottom.
                GraphicsWork.DrawRectangle(Pens.Black, RectWork);
                if (DrawWindRoseTitle(GraphicsWork, RectWork, out TextBox))
                {
                    RectWork.Y += (int)TextBox.Height;
                    RectWork.Height -= (int)TextBox.Height;
                }
                if (DrawWindRoseFooting(GraphicsWork, RectWork, out TextBox))
                {
                    RectWork.Height -= (int)TextBox.Height;
                }
                // EdgeSize is the side of the rose's square and PaddingSize is 1% of it; a 600 x
                // 400 area gives 400 and 4.
                int EdgeSize = Math.Min(RectWork.Width, RectWork.Height);
                int PaddingSize = (int)(EdgeSize * 0.01);
                LabelFont = new Font("Monotype.com", this.Font.Size);

                //Wind rose 그림의 테두리 그림
                bool MapDataSuccessFuncCall = false;
                bool WindRoseDataSuccFuncCall = false;
                // Landscape layout: the rose square sits at the left, and the strip to its right
                // is split in half, legend above and info box below. Example with 600 x 400: both
                // boxes get X 400, width 196 and height 200, and the info box starts at Y 200.
                if (RectWork.Width > RectWork.Height)
                {
                    //Wind rose 범례표시
                    Rectangle MapRect = new Rectangle();
                    MapRect.X = RectWork.X + EdgeSize;
                    MapRect.Y = RectWork.Y;
                    MapRect.Width = RectWork.Width - EdgeSize - PaddingSize;
                    MapRect.Height = EdgeSize / 2;
                    MapDataSuccessFuncCall = DrawWindScaleInfo(GraphicsWork, MapRect, LabelFont, out TextBox);
                    MapRect.Y = RectWork.Y + EdgeSize / 2;
                    WindRoseDataSuccFuncCall = DrawWindRoseInfo(GraphicsWork, MapRect, LabelFont, DockStyle.None, out TextBox);
                }
                else if (RectWork.Height > RectWork.Width)
                {
                    // Portrait layout: the rose takes the top square, and below it the legend uses
                    // the left half and the info box the right half, docked to its right edge. A
                    // square area matches neither branch, so no legend or info box is drawn.
                    Rectangle MapRect = new Rectangle();
                    MapRect.X = RectWork.X + PaddingSize;
                    MapRect.Y = RectWork.Y + EdgeSize;
                    MapRect.Width = EdgeSize / 2 - PaddingSize;
                    MapRect.Height = RectWork.Height - EdgeSize - PaddingSize;
                    MapDataSuccessFuncCall = DrawWindScaleInfo(GraphicsWork, MapRect, LabelFont, out TextBox);

                    MapRect.X = RectWork.X + EdgeSize / 2;
                    WindRoseDataSuccFuncCall = DrawWindRoseInfo(GraphicsWork, MapRect, LabelFont, DockStyle.Right, out TextBox);
                }

                // If either box was drawn, the rose is confined to the EdgeSize square; otherwise
                // it takes the whole remaining area and DrawWindRose centers it there.
                if (MapDataSuccessFuncCall || WindRoseDataSuccFuncCall)
                {
                    Rectangle MapRect = new Rectangle();
                    MapRect.X = RectWork.X;
                    MapRect.Y = RectWork.Y;
                    MapRect.Width = EdgeSize;
                    MapRect.Height = EdgeSize;
                    DrawWindRose(GraphicsWork, MapRect);
                }
                else
                {
                    Rectangle MapRect2 = new Rectangle();
                    MapRect2.X = RectWork.X;
                    MapRect2.Y = RectWork.Y;
                    MapRect2.Width = RectWork.Width;
                    MapRect2.Height = RectWork.Height;
                    DrawWindRose(GraphicsWork, MapRect2);
                }
                // This point is reached only when every drawing step finished without an
                // exception.
                RegionIsOK = true;
            }
            catch (Exception Ex)
            {
                AccessoryLibrary.ShowException(Ex);
            }
            finally
            {
                if (LabelFont != null)
                {
                    LabelFont.Dispose();
                }
                GraphicsWork.Dispose();
            }

            // On failure the partial image is freed and null is returned.
            if (!RegionIsOK)
            {
                DrawImage.Dispose();
                return null;
            }
            return DrawImage;
        }

        private Bitmap PaintWindRose()
        {
            // Renders the on-screen chart at client size, with the gradient background but no
            // title, footer or border; the layout of rose, legend and info box matches
            // SaveWindRose. The bitmap, graphics and font are allocated first; if any of these
            // throws, whatever was created is freed and null is returned.
            bool SuccessAllocate = false;
            Bitmap DrawImage = null;
            Graphics GraphicsWork = null;
            Font LabelFont = null;
            try
            {
                DrawImage = new Bitmap(
                    this.ClientRectangle.Width, this.ClientRectangle.Height, PixelFormat.Format32bppArgb);
                GraphicsWork = Graphics.FromImage(DrawImage);
                LabelFont = new Font("Monotype.com", this.Font.Size);
                SuccessAllocate = true;
            }
            catch
            {
                SuccessAllocate = false;
                if (LabelFont!=null)
                {
                    LabelFont.Dispose();
                }
                if (DrawImage != null)
                {
                    DrawImage.Dispose();
                }
                if (GraphicsWork != null)
                {
                    GraphicsWork.Dispose();
                }
            }

            if (!SuccessAllocate)
            {
                return null;
            }

            GraphicsWork.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            GraphicsWork.PageUnit = GraphicsUnit.Pixel;

            try
            {
                // The flag is reused to record whether the drawing phase succeeds.
                SuccessAllocate = false;
                Rectangle RectWork = new Rectangle(0, 0, DrawImage.Width, DrawImage.Height);
                SizeF TextBox = new SizeF(0, 0);
                //Rect에 LinearGradientBrush를 찍음
                GradientBrushRect(GraphicsWork, RectWork, Drawing2D.LinearGradientMode.ForwardDiagonal);
                // The whole image gets the gradient background before layout; EdgeSize and
                // PaddingSize follow the same rules as in SaveWindRose.
                int EdgeSize = Math.Min(RectWork.Width, RectWork.Height);
                int PaddingSize = (int)(EdgeSize * 0.01);

                //Wind rose 그림의 테두리 그림
                bool MapDataSuccessFuncCall = false;
                bool WindRoseDataSuccFuncCall = false;
                if (RectWork.Width > RectWork.Height)
                {
                    Rectangle MapRect = new Rectangle();
                    MapRect.X = RectWork.X + EdgeSize;
                    MapRect.Y = RectWork.Y;
                    MapRect.Width = RectWork.Width - EdgeSize - PaddingSize;
                    MapRect.Height = EdgeSize / 2;
                    MapDataSuccessFuncCall = DrawWindScaleInfo(GraphicsWork, MapRect, LabelFont, out TextBox);
                    MapRect.Y = RectWork.Y + EdgeSize / 2;
                    WindRoseDataSuccFuncCall = DrawWindRoseInfo(GraphicsWork, MapRect, LabelFont, DockStyle.None, out TextBox);
                }
                else if (RectWork.Height > RectWork.Width)
                {
                    Rectangle MapRect = new Rectangle();
                    MapRect.X = RectWork.X + PaddingSize;
                    MapRect.Y = RectWork.Y + EdgeSize;
                    MapRect.Width = EdgeSize / 2 - PaddingSize;
                    MapRect.Height = RectWork.Height - EdgeSize - PaddingSize;
                    MapDataSuccessFuncCall = DrawWindScaleInfo(GraphicsWork, MapRect, LabelFont, out TextBox);

                    MapRect.X = RectWork.X + EdgeSize / 2;
                    WindRoseDataSuccFuncCall = DrawWindRoseInfo(GraphicsWork, MapRect, LabelFont, DockStyle.Right, out TextBox);
                }

                if (MapDataSuccessFuncCall || WindRoseDataSuccFuncCall)
                {
                    Rectangle MapRect = new Rectangle();
                    MapRect.X = RectWork.X;
                    MapRect.Y = RectWork.Y;
                    MapRect.Width = EdgeSize;
                    MapRect.Height = EdgeSize;
                    DrawWindRose(GraphicsWork, MapRect);
                }
                else
                {
                    Rectangle MapRect = new Rectangle();
                    MapRect.X = RectWork.X;
                    MapRect.Y = RectWork.Y;
                    MapRect.Width = RectWork.Width;
                    MapRect.Height = RectWork.Height;
                    DrawWindRose(GraphicsWork, MapRect);
                }
                SuccessAllocate = true;
            }
            catch (Exception Ex)
            {
                AccessoryLibrary.ShowException(Ex);
            }
            finally
            {
                // Allocation succeeded to reach this block, so the font and graphics are always
                // disposed here.
                LabelFont.Dispose();
                GraphicsWork.Dispose();
            }

            // On error the bitmap is freed and null is returned; otherwise the caller owns the
            // returned bitmap.
            if (!SuccessAllocate)
            {
                DrawImage.Dispose();
                return null;
            }
            return DrawImage;
        }


        private void PrintWindRose(object sender, PrintPageEventArgs e)
        {
            // Print page handler attached to PrintJobCtrl. It draws the title, footer, rose,
            // legend and info box inside the page margins, using the same layout as SaveWindRose,
            // and always reports a single page.
            SizeF TextBox = new SizeF(0, 0);
            Font LabelFont = null;
            Graphics GraphicsWork = e.Graphics;
            // PageUnit Point with PageScale 72 / DpiX makes one drawing unit equal 1/DpiX inch,
            // one printer dot horizontally, so the shared drawing code's pixel sizes work at
            // device resolution. Example: at 600 dpi the scale is 0.12 points per unit.
            GraphicsWork.PageUnit = GraphicsUnit.Point;
            GraphicsWork.PageScale = 72 / GraphicsWork.DpiX;
            GraphicsWork.SmoothingMode = Drawing2D.SmoothingMode.AntiAlias;
            try
            {
                Rectangle RectWork = new Rectangle();
                // MarginBounds are in hundredths of an inch; multiplying by dpi / 100 converts
                // them to the units above. Example: a 1-inch margin of 100 at 600 dpi becomes 600.
                RectWork.X = (int)(e.MarginBounds.X * GraphicsWork.DpiX / 100);
                RectWork.Y = (int)(e.MarginBounds.Y * GraphicsWork.DpiY / 100);
                RectWork.Width = (int)(e.MarginBounds.Width * GraphicsWork.DpiX / 100);
                RectWork.Height = (int)(e.MarginBounds.Height * GraphicsWork.DpiY / 100);
                // The margin area is filled white and framed before the title and footer shrink
                // it.
                GraphicsWork.FillRectangle(Brushes.White, RectWork);
                GraphicsWork.DrawRectangle(Pens.Black, RectWork);
                if (DrawWindRoseTitle(GraphicsWork, RectWork, out TextBox))
                {
                    RectWork.Y += (int)TextBox.Height;
                    RectWork.Height -= (int)TextBox.Height;
                }
                if (DrawWindRoseFooting(GraphicsWork, RectWork, out TextBox))
                {
                    RectWork.Height -= (int)TextBox.Height;
                }
                int EdgeSize = Math.Min(RectWork.Width, RectWork.Height);
                int PaddingSize = (int)(EdgeSize * 0.01);
                // The legend font is created after the title and footer are drawn and is disposed
                // in finally.
                LabelFont = new Font("Monotype.com", this.Font.Size);

                //Wind rose 그림의 테두리 그림
                bool MapDataSuccessFuncCall = false;
                bool WindRoseDataSuccFuncCall = false;
                if (RectWork.Width > RectWork.Height)
                {
                    //Wind rose 범례표시
                    Rectangle MapRect = new Rectangle();
                    MapRect.X = RectWork.X + EdgeSize;
                    MapRect.Y = RectWork.Y;
                    MapRect.Width = RectWork.Width - EdgeSize - PaddingSize;
                    MapRect.Height = EdgeSize / 2;
                    MapDataSuccessFuncCall = DrawWindScaleInfo(GraphicsWork, MapRect, LabelFont, out TextBox);
                    MapRect.Y = RectWork.Y + EdgeSize / 2;
                    WindRoseDataSuccFuncCall = DrawWindRoseInfo(GraphicsWork, MapRect, LabelFont, DockStyle.None, out TextBox);
                }
                else if (RectWork.Height > RectWork.Width)
                {
                    Rectangle MapRect = new Rectangle();
                    MapRect.X = RectWork.X + PaddingSize;
                    MapRect.Y = RectWork.Y + EdgeSize;
                    MapRect.Width = EdgeSize / 2 - PaddingSize;
                    MapRect.Height = RectWork.Height - EdgeSize - PaddingSize;
                    MapDataSuccessFuncCall = DrawWindScaleInfo(GraphicsWork, MapRect, LabelFont, out TextBox);

                    MapRect.X = RectWork.X + EdgeSize / 2;
                    WindRoseDataSuccFuncCall = DrawWindRoseInfo(GraphicsWork, MapRect, LabelFont, DockStyle.Right, out TextBox);
                }

                if (MapDataSuccessFuncCall || WindRoseDataSuccFuncCall)
                {
                    Rectangle MapRect = new Rectangle();
                    MapRect.X = RectWork.X;
                    MapRect.Y = RectWork.Y;
                    MapRect.Width = EdgeSize;
                    MapRect.Height = EdgeSize;
                    DrawWindRose(GraphicsWork, MapRect);
                }
                else
                {
                    //정보가 없는 경우
                    Rectangle MapRect = new Rectangle();
                    MapRect.X = RectWork.X;
                    MapRect.Y = RectWork.Y;
                    MapRect.Width = RectWork.Width;
                    MapRect.Height = RectWork.Height;
                    DrawWindRose(GraphicsWork, MapRect);
                }
            }
            catch (Exception Ex)
            {
                AccessoryLibrary.ShowException(Ex);
            }
            finally
            {
                if (LabelFont != null)
                {
                    LabelFont.Dispose();
                }
            }
            // Single page: printing ends after this page.
            e.HasMorePages = false;
        }

        /// <summary>
        /// Callers that link to this method need unmanaged-code permission under code access
        /// security.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public void GraphixWindRose(WindVectorControl Data, GraphixTargetType Target)
        {
            // The data is stored first because every drawing method reads this field, including
            // the print handler that the print job calls later.
            WindVectorSetData = Data;

            switch (Target)
            {
                case GraphixTargetType.ThisControl:
                    // ThisControl: the rendered bitmap becomes the panel's stretched background
                    // image.
                    Bitmap OutImage = PaintWindRose();
                    if (OutImage != null)
                    {
                        try
                        {
                            BackgroundImageLayout = ImageLayout.Stretch;
                            // The background is set from a copy and the previous one is freed;
                            // the working bitmap is freed in the finally block.
                            Image OldImage = BackgroundImage;
                            BackgroundImage = new Bitmap(OutImage);
                            if (OldImage != null)
                            {
                                OldImage.Dispose();
                            }
                        }
                        finally
                        {
                            OutImage.Dispose();
                        }
                    }
                    break;
                // File: the image, including title and footer, is written to Data.FileName and
                // then disposed; if rendering failed, nothing is written.
                case GraphixTargetType.File:
                    Bitmap SaveImage = SaveWindRose();
                    if (SaveImage != null)
                    {
                        try
                        {
                            SaveImage.Save(Data.FileName);
                        }
                        finally
                        {
                            SaveImage.Dispose();
                        }
                    }
                    break;
                case GraphixTargetType.Printer:
                    // Printer and PrintPreview need a print job and do nothing without one. The
                    // handler is attached on first use; PrintReport or PreviewReport then starts
                    // the job, which calls PrintWindRose for the page.
                    if (PrintJobCtrl != null)
                    {
                        if (!PrintJobControlEventSet)
                        {
                            PrintJobCtrl.OnPrintPageEvent += PrintWindRose;
                            PrintJobControlEventSet = true;
                        }
                        PrintJobCtrl.PrintReport();
                    }
                    break;
                case GraphixTargetType.PrintPreview:
                    if (PrintJobCtrl != null)
                    {
                        if (!PrintJobControlEventSet)
                        {
                            PrintJobCtrl.OnPrintPageEvent += PrintWindRose;
                            PrintJobControlEventSet = true;
                        }
                        PrintJobCtrl.PreviewReport();
                    }
                    break;
                // Any other target returns without drawing.
                default:
                    return;
            }
        }
    }
}
