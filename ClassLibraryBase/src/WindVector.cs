using System;
using System.Linq;

namespace ClassLibraryBase
{
    /// <summary>
    /// Definition of wind speed ranges
    /// </summary>
    public class WindVectorConst
    {
        /// <summary>
        /// The range of the wind speed
        /// </summary>
        public enum WindScaleRange : int
        {
            /// <summary>
            /// Each member's value is its index into every per-class array (colors, bounds, counts,
            /// ratios), so values must stay 0 to 5 with no gaps.
            /// </summary>
            WindSpeed0 = 0,
            WindSpeed1 = 1,
            WindSpeed2 = 2,
            WindSpeed3 = 3,
            WindSpeed4 = 4,
            WindSpeed5 = 5
        }

        /// <summary>
        /// Members in index order. Its length sizes every per-class array, and loops over it visit
        /// classes from the lowest bound to the highest.
        /// </summary>
        public static WindScaleRange[] WindScaleRangeValues
        {
            get
            {
                if (_WindScaleRangeValues == null)
                {
                    _WindScaleRangeValues = new WindScaleRange[]
                    {
                        WindScaleRange.WindSpeed0,
                        WindScaleRange.WindSpeed1,
                        WindScaleRange.WindSpeed2,
                        WindScaleRange.WindSpeed3,
                        WindScaleRange.WindSpeed4,
                        WindScaleRange.WindSpeed5
                    };
                }
                return _WindScaleRangeValues;
            }
        }

        static private WindScaleRange[] _WindScaleRangeValues;
    }

    public class WindVectorControl
    {
        /// <summary>
        /// The number of the divided sector for wind rose.
        /// </summary>
        private WindDirSectorOption _WindSectorOption;
        /// <summary>
        /// The number of the divided sector for wind rose.
        /// </summary>
        public WindDirSectorOption WindSectorOption
        {
            get { return _WindSectorOption; }
        }
        /// <summary>
        /// The definition of wind directions
        /// </summary>
        private WindDirSector[] _CentralWinDirValues;
        /// <summary>
        /// The definition of wind directions
        /// </summary>
        public WindDirSector[] CentralWinDirValues
        {
            get { return _CentralWinDirValues; }
        }

        public float DefaultPieAngle
        {
            get { return _DefaultPieAngle; }
        }

        private float _DefaultPieAngle = 45f;
        public float PieAngle = 45f;

        /// <summary>
        /// The generatedwind vectors
        /// </summary>
        private WindVector[] WindVectors;
        /// <summary>
        /// Wind scale colors.
        /// </summary>
        private System.Drawing.Color[] WindScaleColors = new System.Drawing.Color[WindVectorConst.WindScaleRangeValues.Length];
        /// <summary>
        /// Summary of the wind ratio from the wind vectors.
        /// </summary>
        private double[] SumWindRatios = new double[WindVectorConst.WindScaleRangeValues.Length];
        /// <summary>
        /// The maximum ratio among the vector.  This value will be used to set 
        /// the graph scale.
        /// </summary>
        private double MaxWindRatio;
        /// <summary>
        /// Once this set to false, the summary ratio should recalculate.
        /// </summary>
        private bool Calculated;

        /// <summary>
        /// The shaow size
        /// </summary>
        private int _ShadowSize;
        /// <summary>
        /// The shaow size
        /// </summary>
        public int ShadowSize
        {
            get { return _ShadowSize; }
            set { _ShadowSize = value; }
        }
        /// <summary>
        /// Background gradient
        /// </summary>
        private int _BackGroundGradient = 255;
        /// <summary>
        /// Background gradient
        /// </summary>
        public int BackGroundGradient
        {
            get { return _BackGroundGradient; }
            set { _BackGroundGradient = value; }
        }
        /// <summary>
        /// Maximum ratio ot Y-Axis (Graph overwrite)
        /// </summary>
        private double _MaxRatioY;
        /// <summary>
        /// Maximum ratio ot Y-Axis (Graph overwrite)
        /// </summary>
        public double MaxRatioY
        {
            get { return _MaxRatioY; }
            set { _MaxRatioY = value; }
        }
        /// <summary>
        /// Maximum ratio ot Y-Axis (Graph actual)
        /// </summary>
        private double _GraphixMaxRatioY;
        /// <summary>
        /// Maximum ratio ot Y-Axis
        /// </summary>
        public double GraphixMaxRatioY
        {
            get { return _GraphixMaxRatioY; }
            set { _GraphixMaxRatioY = value; }
        }
        /// <summary>
        /// Ratio Y delta
        /// </summary>
        private double _DeltaRatioY = 5.0;
        /// <summary>
        /// Ratio Y delta
        /// </summary>
        public double DeltaRatioY
        {
            get { return _DeltaRatioY; }
            set { _DeltaRatioY = value; }
        }

        /// <summary>
        /// Zone ratio rate of the calm
        /// </summary>
        private double _CalmZoneRatio = 15.0;
        /// <summary>
        /// Zone ratio rate of the calm
        /// </summary>
        public double CalmZoneRatio
        {
            get { return _CalmZoneRatio; }
            set { _CalmZoneRatio = value; }
        }
        /// <summary>
        /// File Name
        /// </summary>
        private string _FileName = string.Empty;
        /// <summary>
        /// File Name
        /// </summary>
        public string FileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }
        /// <summary>
        /// Description for the set
        /// </summary>
        private string _WindRoseInfo = string.Empty;
        /// <summary>
        /// Description for the set
        /// </summary>
        public string WindRoseInfo
        {
            get { return _WindRoseInfo; }
            set { _WindRoseInfo = value; }
        }
        /// <summary>
        /// Graph Title
        /// </summary>
        private string _WindRoseTitle = "Wind Rose";
        /// <summary>
        /// Graph Title
        /// </summary>
        public string WindRoseTitle
        {
            get { return _WindRoseTitle; }
            set { _WindRoseTitle = value; }
        }
        /// <summary>
        /// Graph footing
        /// </summary>
        private string _WindRoseFooting = string.Empty;
        /// <summary>
        /// Graph footing
        /// </summary>
        public string WindRoseFooting
        {
            get { return _WindRoseFooting; }
            set { _WindRoseFooting = value; }
        }

        /// <summary>
        /// Ws0 to Ws4 are the inclusive upper bounds of speed classes 0 to 4, and class 5 takes
        /// everything above Ws4. The bounds must ascend, or a speed can land in more than one table
        /// class.
        /// </summary>
        public WindVectorControl(
            WindDirSectorOption WindSecOption,
            double Ws0, double Ws1, double Ws2, double Ws3, double Ws4)
        {
            _WindSectorOption = WindSecOption;

            // Only these two options fill the direction list, and the pie-angle step below reads
            // its length.
            switch (_WindSectorOption)
            {
                case WindDirSectorOption.OctSectors:
                    // Position i gets center i × 45°, so the order must run clockwise from north.
                    _CentralWinDirValues = new WindDirSector[]
                    {
                    WindDirSector.N,
                    WindDirSector.NE,
                    WindDirSector.E,
                    WindDirSector.SE,
                    WindDirSector.S,
                    WindDirSector.SW,
                    WindDirSector.W,
                    WindDirSector.NW
                    };
                    break;
                case WindDirSectorOption.HexSectors:
                    // Position i gets center i × 22.5°, so the order must run clockwise from
                    // north.
                    _CentralWinDirValues = new WindDirSector[]
                    {
                    WindDirSector.N,
                    WindDirSector.NNE,
                    WindDirSector.NE,
                    WindDirSector.ENE,
                    WindDirSector.E,
                    WindDirSector.ESE,
                    WindDirSector.SE,
                    WindDirSector.SSE,
                    WindDirSector.S,
                    WindDirSector.SSW,
                    WindDirSector.SW,
                    WindDirSector.WSW,
                    WindDirSector.W,
                    WindDirSector.WNW,
                    WindDirSector.NW,
                    WindDirSector.NNW
                    };
                    break;
            }

            // Sector width: 8 sectors give 45° and 16 give 22.5°. Each vector captures half of
            // that on either side of its center.
            _DefaultPieAngle = 360.0f/CentralWinDirValues.Length;
            PieAngle = _DefaultPieAngle;

            float DeltaDegree = 0;
            //  Windvector are named by its central wind direction and include
            // angle for both-side of it.
            // Create instance of the wind vector
            WindVectors = new WindVector[CentralWinDirValues.Length];
            for(int i = 0; i < WindVectors.Length; i++)
            {
                // With eight sectors the centers are 0, 45, 90 and so on, with half-width 22.5. NE
                // covers (22.5, 67.5], and N covers (-22.5, 22.5] plus (337.5, 360].
                WindVectors[i] = new WindVector(
                    CentralWinDirValues[i], DeltaDegree, _DefaultPieAngle/2.0f,
                    Ws0, Ws1, Ws2, Ws3, Ws4);
                DeltaDegree += _DefaultPieAngle;
            }

            // Set Wind scale colors
            WindScaleColors[0] = System.Drawing.Color.FromArgb(224, 224, 224);
            WindScaleColors[1] = System.Drawing.Color.Blue;
            WindScaleColors[2] = System.Drawing.Color.DarkGreen;
            WindScaleColors[3] = System.Drawing.Color.DarkOrange;
            WindScaleColors[4] = System.Drawing.Color.Yellow;
            WindScaleColors[5] = System.Drawing.Color.Red;

            // Initialize all things
            Init();
        }

        /// <summary>
        /// Clear all counts for samples. 
        /// </summary>
        /// <remarks>
        /// This can be used to Cear all values.
        /// </remarks>
        public void Init()
        {
            // Marks the ratios stale. The sums and the maximum are rebuilt by the next read rather
            // than cleared here.
            Calculated = false;
            _ValidSampleCount = 0;
            _InvalidSampleCount = 0;
            for(int i = 0; i < WindVectors.Length; i++)
            {
                WindVectors[i].Init();
            }
        }

        /// <summary>
        /// Get wind vector with direction definition.
        /// </summary>
        /// <param name="DirIndex"></param>
        /// <returns></returns>
        public WindVector this[WindDirSector DirIndex]
        {
            get
            {
                // Returns null for a direction outside the current set, such as NNE with eight
                // sectors.
                for(int i = 0; i < WindVectors.Length; i++)
                {
                    if (WindVectors[i].WindDirDef == DirIndex)
                        return WindVectors[i];
                }
                return null;
            }
        }
        /// <summary>
        /// A count of the valid sample
        /// </summary>
        private int _ValidSampleCount = 0;
        /// <summary>
        /// A count of the valid sample
        /// </summary>
        public int ValidSampleCount
        {
            get { return _ValidSampleCount; }
        }
        /// <summary>
        /// A count of the invalid sample
        /// </summary>
        private int _InvalidSampleCount = 0;
        /// <summary>
        /// A count of the invalid sample
        /// </summary>
        public int InvalidSampleCount
        {
            get { return _InvalidSampleCount; }
        }

        /// <summary>
        /// Get the wind direction ratio
        /// </summary>
        /// <param name="DirIndex">Wind direction</param>
        /// <param name="SpdIndex">Wind speed</param>
        /// <returns>In 0 to 100</returns>
        public double GetRatioForGraphix(WindDirSector DirIndex, WindVectorConst.WindScaleRange SpdIndex)
        {
            // Ratios are rebuilt lazily after any push or reset.
            if (!Calculated)
                Calc();

            for(int i = 0; i < WindVectors.Length; i++)
            {
                if (WindVectors[i].WindDirDef == DirIndex)
                    return WindVectors[i].GetRatioForGraphix(SpdIndex);
            }
            // A direction outside the current set reads as 0 rather than failing.
            return 0;
        }

        /// <summary>
        /// Get the wind direction ratio
        /// </summary>
        /// <param name="DirIndex">Wind direction</param>
        /// <param name="SpdIndex">Wind speed</param>
        /// <returns>In 0 to 100</returns>
        public double GetRatio(WindDirSector DirIndex, WindVectorConst.WindScaleRange SpdIndex)
        {
            if (!Calculated)
                Calc();

            for (int i = 0; i < WindVectors.Length; i++)
            {
                if (WindVectors[i].WindDirDef == DirIndex)
                    return WindVectors[i].GetRatio(SpdIndex);
            }
            return 0;
        }

        /// <summary>
        /// Get the wind speed if scale color
        /// </summary>
        /// <param name="SpdIndex">Wind speed index</param>
        /// <returns>Color of the wind scale</returns>
        public System.Drawing.Color GetWindSpeedColor(WindVectorConst.WindScaleRange SpdIndex)
        {
            return WindScaleColors[(int)SpdIndex];
        }

        /// <summary>
        /// Set the wind speed if scale color
        /// </summary>
        /// <param name="SpdIndex">Wind speed index</param>
        /// <param name="value">Color of the wind scale</param>
        public void SetWindSpeedColor(WindVectorConst.WindScaleRange SpdIndex, System.Drawing.Color value)
        {
            WindScaleColors[(int)SpdIndex] = value;
        }

        /// <summary>
        /// Get the summed wind rose ratio of a wind speed over all directions
        /// </summary>
        /// <returns></returns>
        public double GetSumWindSpeedRatio(WindVectorConst.WindScaleRange SpdIndex)
        {
            if (!Calculated)
                Calc();
            // Table ratios of one class summed across all directions. With ascending bounds and at
            // least one valid sample, the sums over all classes total 100.
            return SumWindRatios[(int)SpdIndex];
        }

        /// <summary>
        /// Get maximum wind rose ratio of full speed
        /// </summary>
        /// <returns></returns>
        public double MaxWindSpeedRatio
        {
            get
            {
                if (!Calculated)
                    Calc();
                return MaxWindRatio;
            }
        }

        /// <summary>
        /// Divides by valid samples only, so rejected pairs do not dilute the percentages. Each
        /// vector returns its largest cumulative ratio, which with ascending bounds is its class 5
        /// value, the direction's share of all valid samples. For example, 200 valid samples with
        /// 50 from N make MaxWindRatio at least 25.
        /// </summary>
        private void Calc()
        {
            MaxWindRatio = 0;
            // Max value for the entire windrose
            for(int i = 0; i < WindVectors.Length; i++)
            {
                MaxWindRatio = Math.Max(
                    MaxWindRatio,
                    WindVectors[i].Calc(_ValidSampleCount));
            }
            // Summ up value for each wind wpeed
            foreach(WindVectorConst.WindScaleRange SpdIdx in WindVectorConst.WindScaleRangeValues)
            {
                int i = (int)SpdIdx;
                // Reset before summing, because the array is kept between runs.
                SumWindRatios[i] = 0;
                for(int j = 0; j < WindVectors.Length; j++)
                {
                    SumWindRatios[i] += WindVectors[j].GetRatio(SpdIdx);
                }
            }
            Calculated = true;
        }

        /// <summary>
        /// This set up only invalid sample count.
        /// </summary>
        public RequestedJobResult IncreaseInvalidSampleCount()
        {
            // Leaves the stale flag alone, since no ratio depends on the invalid count.
            _InvalidSampleCount++;
            return RequestedJobResult.Rejected;
        }

        public RequestedJobResult PushWindPair(double WindSpeed, double WindDir)
        {
            // Cleared even when the pair is rejected. Ratios only change on the next Calc.
            Calculated = false;
            // Find respective vector
            if ((WindSpeed == double.MinValue) ||
                (WindDir == double.MinValue))
            {
                // A speed or direction equal to double.MinValue marks the pair as missing, and it
                // reaches no vector.
                _InvalidSampleCount++;
                return RequestedJobResult.Rejected;
            }
            // The first vector whose window matches takes the sample. The windows do not overlap,
            // so each accepted direction is counted once.
            for(int i = 0; i < WindVectors.Length; i++)
            {
                // A match is recognized by comparing with zero, so Accepted must remain the zero
                // member of RequestedJobResult.
                if (WindVectors[i].PushWindPair(WindSpeed, WindDir) == 0)
                {
                    _ValidSampleCount++;
                    return RequestedJobResult.Accepted;
                }
            }
            // No window matched, for example a direction at or below minus half a sector width.
            _InvalidSampleCount++;
            return RequestedJobResult.Rejected;
        }
    }

    public class WindVector
    {
        private WindDirSector _WindDirDef;
        /// <summary>
        /// Center of the capture window in degrees, clockwise from north at 0.
        /// </summary>
        private float _WindDirDegree;

        public WindDirSector WindDirDef
        {
            get { return _WindDirDef; }
        }
        public float WindDirDegree
        {
            get { return _WindDirDegree; }
        }

        /// <summary>
        /// Capture window of the wind vector
        /// </summary>
        /// <remarks>
        /// A direction belongs to this vector when its deviation from the
        /// center is above -DeltaDegree and not above +DeltaDegree.
        /// </remarks>
        private double DeltaDegree = 22.5;

        /// <summary>
        /// These are the values of the bordering wind speed.  (Except the last index)
        /// For the last index, it should use maximum value of the double.
        /// </summary>
        private double[] WindSpeedScales = new double[WindVectorConst.WindScaleRangeValues.Length];
        /// <summary>
        /// A cumulative count of the wind pairs within a single wind vector up to each speed range.
        /// It will be used for Graphix genertaion.
        /// </summary>
        private int[] WindSpeedCountForGraphix = new int[WindVectorConst.WindScaleRangeValues.Length];
        /// <summary>
        /// A ratio of the wind within a single wind vector for each speed range.
        /// They must be calculated by following sequences.
        /// 1) Calculate counts for each wind range (executed by PushWindspeed())
        /// 2) Calculate the ratio of each count against the total valid samples within range of 0 - 100.
        /// 3) Find the maximum, that it called MaxRatio
        /// This value will be used for graph plot.
        /// It could be confusing with values, do not change by mistake.
        /// </summary>
        private double[] WindRoseRatioForGraphix = new double[WindVectorConst.WindScaleRangeValues.Length];
        /// <summary>
        /// A count of the wind pairs within a single wind vector for each speed range.
        /// It will be used for the table.
        /// </summary>
        private int[] WindSpeedCounts = new int[WindVectorConst.WindScaleRangeValues.Length];
        /// <summary>
        /// A ratio of the wind within a single wind vector for each speed range.
        /// This value will be used for text file or anyother where not graphics is concerned.
        /// </summary>
        private double[] WindRoseRatios = new double[WindVectorConst.WindScaleRangeValues.Length];

        /// <summary>
        /// DeltaDegree is half the sector width and replaces the 22.5 default.
        /// </summary>
        public WindVector(WindDirSector WinDirDef, float WindDirDegree,
            float DeltaDegree,
            double Ws0, double Ws1, double Ws2, double Ws3, double Ws4)
        {
            _WindDirDef = WinDirDef;
            _WindDirDegree = WindDirDegree;
            this.DeltaDegree = DeltaDegree;
            WindSpeedScales[0] = Ws0;
            WindSpeedScales[1] = Ws1;
            WindSpeedScales[2] = Ws2;
            WindSpeedScales[3] = Ws3;
            WindSpeedScales[4] = Ws4;
            // Class 5 has no real upper bound, so every finite speed reaches at least this class.
            WindSpeedScales[5] = double.MaxValue;
            Init();
        }

        /// <summary>
        /// Initialize
        /// </summary>
        /// <remarks>
        /// This one is to clear all values.
        /// </remarks>
        public void Init()
        {
            // Counts and ratios are cleared together, so no stale ratio survives a reset before
            // the next Calc.
            foreach (WindVectorConst.WindScaleRange I in WindVectorConst.WindScaleRangeValues)
            {
                int i = (int)I;
                WindSpeedCountForGraphix[i] = 0;
                WindRoseRatioForGraphix[i] = 0;
                WindSpeedCounts[i] = 0;
                WindRoseRatios[i] = 0;
            }
        }

        /// <summary>
        /// Get wind estimated wind scale
        /// </summary>
        /// <param name="Index"></param>
        /// <returns></returns>
        public double GetWindSpeedScale(WindVectorConst.WindScaleRange Index)
        {
            return WindSpeedScales[(int)Index];
        }


        /// <summary>
        /// Get wind rose ratio for Graphix
        /// </summary>
        /// <param name="Index"></param>
        /// <returns></returns>
        public double GetRatioForGraphix(WindVectorConst.WindScaleRange Index)
        {
            return (double)WindRoseRatioForGraphix[(int)Index];
        }

        /// <summary>
        /// Get wind rose ratio for textlog
        /// </summary>
        /// <param name="Index"></param>
        /// <returns></returns>
        public double GetRatio(WindVectorConst.WindScaleRange Index)
        {
            return (double)WindRoseRatios[(int)Index];
        }

        /// <summary>
        /// Calculate the ratio
        /// </summary>
        public double Calc(int SampleCount)
        {
            double MaxRatio = 0;
            // With zero samples the division is skipped. Ratios read 0, but the counts are kept.
            if(SampleCount > 0)
            {
                // Caicurate ratio if total valid samples are above 0
                foreach (WindVectorConst.WindScaleRange I in WindVectorConst.WindScaleRangeValues)
                {
                    int i = (int)I;
                    // Example: 30 cumulative and 12 table counts out of 200 samples give 15 and 6.
                    WindRoseRatioForGraphix[i] = ((double)WindSpeedCountForGraphix[i]) * 100.0 / SampleCount;
                    WindRoseRatios[i] = ((double)WindSpeedCounts[i]) * 100.0 / SampleCount;
                    MaxRatio = Math.Max(MaxRatio, WindRoseRatioForGraphix[i]);
                }
            }
            else
            {
                // Clear by the number of the all
                foreach (WindVectorConst.WindScaleRange I in WindVectorConst.WindScaleRangeValues)
                {
                    int i = (int)I;
                    WindRoseRatioForGraphix[i] = 0;
                    WindRoseRatios[i] = 0;
                }
                MaxRatio = 0;
            }
            return MaxRatio;
        }

        /// <summary>
        /// Plug into the wind speed counter
        /// </summary>
        /// <param name="WindSpeed">Wind speed samples</param>
        private void PushWindSpeed(double WindSpeed)
        {
            // With bounds 0.5, 2, 4, 6, 8, a speed of 3 raises the graphics counts of classes 2 to
            // 5 and the table count of class 2 only.
            WindVectorConst.WindScaleRange PrevIndex = WindVectorConst.WindScaleRange.WindSpeed0;
            foreach(WindVectorConst.WindScaleRange Index in WindVectorConst.WindScaleRangeValues)
            {
                int i = (int)Index;
                int j = (int)PrevIndex;
                // Graphics counts are cumulative: a sample lands in its own class and in every
                // faster one, so stacked plots need no summing.
                if(WindSpeed <= WindSpeedScales[i])
                {
                    // Plug for Graphix
                    WindSpeedCountForGraphix[i]++;
                    // Plug for Table
                    if (Index == WindVectorConst.WindScaleRange.WindSpeed0)
                        WindSpeedCounts[i]++;
                    else if (WindSpeed > WindSpeedScales[j])
                        WindSpeedCounts[i]++;
                }
                PrevIndex = Index;
            }
        }

        /// <summary>
        /// Plot the samples if the direction is fit to the prior set vector definition.
        /// </summary>
        /// <param name="WindSpeed"></param>
        /// <param name="WindDir"></param>
        /// <returns>Accepted if the direction fits, otherwise Rejected</returns>
        public RequestedJobResult PushWindPair(double WindSpeed, double WindDir)
        {
            // Folds only values above 360. 360 itself stays and matches north through the branch
            // below, and negative values are not raised.
            while (WindDir > 360)
                WindDir -= 360;
            
            double DegreeDeviationFromCenter = WindDir - _WindDirDegree;
            // The window is (center - DeltaDegree, center + DeltaDegree], so a shared edge belongs
            // to the counterclockwise sector: 22.5 goes to N, not NE.
            if ((DegreeDeviationFromCenter <= DeltaDegree) && (DegreeDeviationFromCenter > -DeltaDegree))
            {
                PushWindSpeed(WindSpeed);
                return RequestedJobResult.Accepted;
            }
            // North's window straddles 0, and this second test takes directions just below 360.
            // With eight sectors, 350 gives -10 and counts as N, while 337.5 gives -22.5 and goes
            // to NW.
            if (_WindDirDegree == 0)
            {   // Special process for north
                DegreeDeviationFromCenter = WindDir - 360.0;
                if ((DegreeDeviationFromCenter <= DeltaDegree) && (DegreeDeviationFromCenter > -DeltaDegree))
                {
                    PushWindSpeed(WindSpeed);
                    return RequestedJobResult.Accepted;
                }
            }
            return RequestedJobResult.Rejected;
        }
    }
}
