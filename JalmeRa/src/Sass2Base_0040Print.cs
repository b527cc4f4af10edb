/*
 * Reads one binary event file and turns it into a print buffer holding an event summary report, a
 * datalog report, or both, depending on the base class's print flags. Both entry points run their
 * base method first and then BuildPrintBuffer, which reads one event record and then datalog
 * records until the reader yields null. ProcessDataBuffer then formats everything through the base
 * buffer helpers. The event, the datalog list and the column widths are instance state shared
 * between these two methods. The column widths worked out during the summary pass are reused to
 * lay out the datalog columns.
 */
namespace JalmeRa
{
    using ClassLibraryBase;
    using JalmeRa.Properties;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;

    public class Sass2Base_0040Print : Sass2Base_0030BinToGrid
    {
				/// <summary>
				/// Column widths in characters. ProcessDataBuffer resets all three before every
				/// report, so these initial values never reach the output and widths from an
				/// earlier file do not carry over.
				/// </summary>
				private int FilterLabelLength = 10;
				private int FilterNameLength = 8;
				private int FlowLabelLength = 8;
				/// <summary>
				/// Holds the event only while a buffer is being built; the finally block in
				/// BuildPrintBuffer sets it back to null.
				/// </summary>
				private Sass2Base_0000DataStructure.EventType tEvent;
				/// <summary>
				/// Datalog rows with a valid timestamp, kept in file order; the list is emptied
				/// once the buffer is built.
				/// </summary>
				private List<Sass2Base_0000DataStructure.DatalogType> DatalogList;

        /// <summary>
        /// The order matters: WritePrintBuffer writes whatever BuildPrintBuffer has just added.
        /// Because BuildPrintBuffer catches its own exceptions, the write still runs after a read
        /// error, using whatever was buffered before the failure.
        /// </summary>
        public override void EvtToTxt(string FileNameEVT, string FileNameTXT)
        {
            base.EvtToTxt(FileNameEVT, FileNameTXT);
            this.BuildPrintBuffer(FileNameEVT);
            base.WritePrintBuffer(FileNameTXT);
        }

				/// <summary>
				/// The node's FullPath is used as the path of the event file to read.
				/// </summary>
				public override void BeginPageEvent(FileNodeControl NodeCtrl)
        {
            base.BeginPageEvent(NodeCtrl);
            this.BuildPrintBuffer(NodeCtrl.FullPath);
        }

        /// <summary>
        /// Any exception is shown to the user and not rethrown, so callers always continue after
        /// this returns. The reader is closed, and the event and list are cleared, on every path.
        /// </summary>
        private void BuildPrintBuffer(string FileNameEVT)
        {
            BinaryReader reader = null;
            try
            {
                reader = new BinaryReader(new FileStream(FileNameEVT, FileMode.Open, FileAccess.Read));
                // The event header is read first with no byte swapping. If it returns null, no
                // datalog records are read and nothing is added to the buffer.
                this.tEvent = Sass2Base_0000DataStructure.EventType.Read(reader, DataSwapType.NoSwap, base.UnitModel);
                if (this.tEvent != null)
                {
                    // A fresh list is created for every file. It exists even when datalog printing
                    // is off, so ProcessDataBuffer can always read its Count.
                    this.DatalogList = new List<Sass2Base_0000DataStructure.DatalogType>();
                    if (base.ExecPrintDatalog)
                    {
                        // Records are read one after another until Read returns null. Rows whose
                        // time fails ValidDateTime are dropped, but reading carries on past them.
                        Sass2Base_0000DataStructure.DatalogType item = Sass2Base_0000DataStructure.DatalogType.Read(reader, DataSwapType.NoSwap, base.UnitModel);
                        while (item != null)
                        {
                            if (UtilityFunc.ValidDateTime(item.Time))
                            {
                                this.DatalogList.Add(item);
                            }
                            item = Sass2Base_0000DataStructure.DatalogType.Read(reader, DataSwapType.NoSwap, base.UnitModel);
                        }
                    }
                    // Only reached with a non-null tEvent and a non-null DatalogList, which
                    // ProcessDataBuffer relies on without checking.
                    this.ProcessDataBuffer();
                }
            }
            catch (Exception exception)
            {
                AccessoryLibrary.ShowException(exception);
            }
            finally
            {
                // The null check covers an exception thrown before the list was created, for
                // example when the file cannot be opened.
                if (this.DatalogList != null)
                {
                    this.DatalogList.Clear();
                }
                this.tEvent = null;
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
            }
        }

        private void ProcessDataBuffer()
        {
            // These are the minimum widths: 10 for filter names and 8 each for filter and flow
            // labels. The loops below only ever widen them to fit the longest text.
            this.FilterNameLength = 10;
            this.FilterLabelLength = 8;
            this.FlowLabelLength = 8;
            // The widths are only widened inside this branch. If the summary is turned off, the
            // datalog page lays out its columns with the minimum widths alone.
            if (base.ExecPrintEventSummary)
            {
                foreach (Sass2Base_0000DataStructure.DataLog_FilterStatistic statistic in this.tEvent.FilterTempStats)
                {
                    // Example: a filter label of 12 characters raises FilterLabelLength from 8 to
                    // 12, so every temperature line below pads its label to 12.
                    this.FilterNameLength = Math.Max(this.FilterNameLength, statistic.Name.Length);
                    this.FilterLabelLength = Math.Max(this.FilterLabelLength, statistic.Label.Length);
                }
                foreach (Sass2Base_0000DataStructure.DataLog_FlowStatistic flowStat in this.tEvent.FilterFlowStats)
                {
                    this.FlowLabelLength = Math.Max(this.FlowLabelLength, flowStat.Label.Length);
                }
                // Standard-flow labels count toward the flow width only for ToxicSampler units,
                // which are also the only units that print the standard-flow table.
                if (base.UnitModel == UnitModelType.ToxicSampler)
                {
                    foreach (Sass2Base_0000DataStructure.DataLog_FlowStatistic flowStdStat in this.tEvent.FilterFlowStdStats)
                    {
                        this.FlowLabelLength = Math.Max(this.FlowLabelLength, flowStdStat.Label.Length);
                    }
                }
                // The event page is selected before any header lines are added, so those headers
                // belong to the summary report.
                base.SetEventPage();
                base.AddToHeader("Event Summary Report", StringAlignment.Center, SassUnit0010Print.PrintFontType.MainTitle);
                base.AddToHeader("Unit:" + this.tEvent.tModel.usUnitID.ToString(), StringAlignment.Center, SassUnit0010Print.PrintFontType.SubTitle);
                base.AddToPrintBuffer("Event", StringAlignment.Near, SassUnit0010Print.PrintFontType.SubTitle);
                base.AddNewLine();
                base.AddToPrintBufferLine(" Status:      " + this.tEvent.StatusString);
                base.AddToPrintBufferLine(" Start:       " + this.tEvent.StartTime.ToString(UtilityFunc.ISO_DateTimeFormat));
                base.AddToPrintBufferLine(" Stop:        " + this.tEvent.EndTime.ToString(UtilityFunc.ISO_DateTimeFormat));
                base.AddToPrintBufferLine(" Elapse:      " + this.tEvent.ElapsedTime.ToTimeSpanString());
                base.AddToPrintBufferLine(" Unit ID:     " + this.tEvent.tModel.usUnitID.ToString());
                base.AddToPrintBufferLine(" POC:         " + this.tEvent.tModel.POC);
                base.AddToPrintBufferLine(" Serial No.   " + this.tEvent.tModel.SerialNum);
                base.AddNewLine();
                base.AddToPrintBuffer("Parameters Average", StringAlignment.Near, SassUnit0010Print.PrintFontType.SubTitle);
                base.AddNewLine();
                base.AddToPrintBufferLine(" Barometric Pressure(mmHg) : " + this.tEvent.BP.Mean.ToString(UtilityFunc.OneDecimalFormat));
                base.AddToPrintBufferLine(" Ambient Temperature(C)    : " + this.tEvent.AT.Mean.ToString(UtilityFunc.OneDecimalFormat));
                base.AddToPrintBufferLine(" Pump Box Temperature(C)   : " + this.tEvent.BoardTemp.Mean.ToString(UtilityFunc.OneDecimalFormat));
                foreach (Sass2Base_0000DataStructure.DataLog_FilterStatistic tempStat in this.tEvent.FilterTempStats)
                {
                    // Each label is padded to the longest filter label so the "Temperature(C):"
                    // text lines up down the list.
                    base.AddToPrintBufferLine(" " + tempStat.Label.PadRight(this.FilterLabelLength) + " Temperature(C): " + tempStat.Mean.ToString(UtilityFunc.OneDecimalFormat));
                }
                base.AddNewLine();
                base.AddToPrintBuffer("Event Act.Flow Statistics", StringAlignment.Near, SassUnit0010Print.PrintFontType.SubTitle);
                base.AddNewLine();
                // The header and the dash row are padded to the same FlowLabelLength as the data
                // labels. The values are then right-aligned in fixed widths of 12, 8, 12 and 15
                // characters.
                base.AddToPrintBufferLine(" " + "Flow".PadRight(this.FlowLabelLength, ' ') + " Vol(m3)      CV(%)  Flow(L/min) Std Dev(L/min)");
                base.AddToPrintBufferLine(" " + "----".PadRight(this.FlowLabelLength, '-') + " ----------- ------- ----------- --------------");
                foreach (Sass2Base_0000DataStructure.DataLog_FlowStatistic flowStat in this.tEvent.FilterFlowStats)
                {
                    // PadLeft adds spaces but never cuts text, so a value longer than its width
                    // pushes the later columns to the right.
                    base.AddToPrintBufferLine(" " + flowStat.Label.ToString().PadRight(this.FlowLabelLength) + flowStat.IEngValue.ToString(UtilityFunc.ThreeDecimalFormat).PadLeft(12) + flowStat.CV.ToString(UtilityFunc.OneDecimalFormat).PadLeft(8) + flowStat.Mean.ToString(UtilityFunc.TwoDecimalFormat).PadLeft(12) + flowStat.StDev.ToString(UtilityFunc.TwoDecimalFormat).PadLeft(15));
                }
                base.AddNewLine();
                if (base.UnitModel == UnitModelType.ToxicSampler)
                {
                    base.AddToPrintBuffer("Event Std.Flow Statistics", StringAlignment.Near, SassUnit0010Print.PrintFontType.SubTitle);
                    base.AddNewLine();
                    base.AddToPrintBufferLine(" " + "Flow".PadRight(this.FlowLabelLength, ' ') + " Vol(m3)      CV(%)  Flow(L/min) Std Dev(L/min)");
                    base.AddToPrintBufferLine(" " + "----".PadRight(this.FlowLabelLength, '-') + " ----------- ------- ----------- --------------");
                    foreach (Sass2Base_0000DataStructure.DataLog_FlowStatistic flowStdStat in this.tEvent.FilterFlowStdStats)
                    {
                        base.AddToPrintBufferLine(" " + flowStdStat.Label.ToString().PadRight(this.FlowLabelLength) + flowStdStat.IEngValue.ToString(UtilityFunc.ThreeDecimalFormat).PadLeft(12) + flowStdStat.CV.ToString(UtilityFunc.OneDecimalFormat).PadLeft(8) + flowStdStat.Mean.ToString(UtilityFunc.TwoDecimalFormat).PadLeft(12) + flowStdStat.StDev.ToString(UtilityFunc.TwoDecimalFormat).PadLeft(15));
                    }
                    base.AddNewLine();
                }
                base.AddToPrintBuffer("Event Maximum/Minimum Statistics", StringAlignment.Near, SassUnit0010Print.PrintFontType.SubTitle);
                base.AddNewLine();
                base.AddToPrintBufferLine(" Barometric Pressure(mmHg):");
                base.AddToPrintBufferLine("  Average: " + this.tEvent.BP.Mean.ToString(UtilityFunc.OneDecimalFormat).PadLeft(6));
                // The timestamp is padded to the length of the format pattern plus 2, which places
                // a gap after the value. Longer text is not truncated.
                base.AddToPrintBufferLine("  Maximum: " + this.tEvent.BP.MaxValue.ToString(UtilityFunc.OneDecimalFormat).PadLeft(6) + this.tEvent.BP.MaxTime.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(UtilityFunc.ISO_DateTimeFormat.Length + 2));
                base.AddToPrintBufferLine("  Minimum: " + this.tEvent.BP.MinValue.ToString(UtilityFunc.OneDecimalFormat).PadLeft(6) + this.tEvent.BP.MinTime.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(UtilityFunc.ISO_DateTimeFormat.Length + 2));
                base.AddToPrintBufferLine(" Ambient Temperature(C):");
                base.AddToPrintBufferLine("  Average: " + this.tEvent.AT.Mean.ToString(UtilityFunc.OneDecimalFormat).PadLeft(6));
                base.AddToPrintBufferLine("  Maximum: " + this.tEvent.AT.MaxValue.ToString(UtilityFunc.OneDecimalFormat).PadLeft(6) + this.tEvent.AT.MaxTime.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(UtilityFunc.ISO_DateTimeFormat.Length + 2));
                base.AddToPrintBufferLine("  Minimum: " + this.tEvent.AT.MinValue.ToString(UtilityFunc.OneDecimalFormat).PadLeft(6) + this.tEvent.AT.MinTime.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(UtilityFunc.ISO_DateTimeFormat.Length + 2));
                base.AddToPrintBufferLine(" Pump Box Temperature(C):");
                base.AddToPrintBufferLine("  Average: " + this.tEvent.BoardTemp.Mean.ToString(UtilityFunc.OneDecimalFormat).PadLeft(6));
                base.AddToPrintBufferLine("  Maximum: " + this.tEvent.BoardTemp.MaxValue.ToString(UtilityFunc.OneDecimalFormat).PadLeft(6) + this.tEvent.BoardTemp.MaxTime.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(UtilityFunc.ISO_DateTimeFormat.Length + 2));
                base.AddToPrintBufferLine("  Minimum: " + this.tEvent.BoardTemp.MinValue.ToString(UtilityFunc.OneDecimalFormat).PadLeft(6) + this.tEvent.BoardTemp.MinTime.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(UtilityFunc.ISO_DateTimeFormat.Length + 2));
                foreach (Sass2Base_0000DataStructure.DataLog_FilterStatistic tempStat in this.tEvent.FilterTempStats)
                {
                    base.AddToPrintBufferLine(" " + tempStat.Label + " Temperature(C):");
                    base.AddToPrintBufferLine("  Maximum: " + tempStat.MaxValue.ToString(UtilityFunc.OneDecimalFormat).PadLeft(6) + tempStat.MaxTime.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(UtilityFunc.ISO_DateTimeFormat.Length + 2));
                    base.AddToPrintBufferLine("  Minimum: " + tempStat.MinValue.ToString(UtilityFunc.OneDecimalFormat).PadLeft(6) + tempStat.MinTime.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(UtilityFunc.ISO_DateTimeFormat.Length + 2));
                }
                base.AddNewLine();
                base.AddToPrintBuffer("Warnings", StringAlignment.Near, SassUnit0010Print.PrintFontType.SubTitle);
                base.AddNewLine();
                foreach (Sass2Base_0000DataStructure.DataLog_FilterWarning warning in this.tEvent.Warnings.FilterWarnings)
                {
                    // A valid WarningTime is treated as "a warning happened". An invalid time
                    // prints "No".
                    if (UtilityFunc.ValidDateTime(warning.WarningTime))
                    {
                        base.AddToPrintBufferLine(" " + warning.Label.PadRight(this.FlowLabelLength) + " Warning: Yes, Time:" + warning.WarningTime.ToString(UtilityFunc.ISO_DateTimeFormat));
                    }
                    else
                    {
                        base.AddToPrintBufferLine(" " + warning.Label.PadRight(this.FlowLabelLength) + " Warning: No");
                    }
                    // The maximum-difference line is printed only when its time is valid, so a
                    // filter can have one or two lines here.
                    if (UtilityFunc.ValidDateTime(warning.MaxTime))
                    {
                        base.AddToPrintBufferLine(" " + warning.Label.PadRight(this.FlowLabelLength) + " Max dT: " + warning.MaxDiff.ToString(UtilityFunc.OneDecimalFormat).PadLeft(6) + "(C)  " + warning.MaxTime.ToString(UtilityFunc.ISO_DateTimeFormat));
                    }
                }
                base.AddNewLine();
                // An ElapseWarning of zero means no threshold is set, which prints N/A. Otherwise
                // only an exact match with the elapsed seconds prints "No".
                if (this.tEvent.Warnings.ElapseWarning != 0)
                {
                    if (this.tEvent.ElapsedTime.TotalSeconds == this.tEvent.Warnings.ElapseWarning)
                    {
                        base.AddToPrintBufferLine("Elapse Warning: No");
                    }
                    else if (this.tEvent.ElapsedTime.TotalSeconds > this.tEvent.Warnings.ElapseWarning)
                    {
                        base.AddToPrintBufferLine("Elapse Warning: Yes, Elapsed: " + this.tEvent.ElapsedTime.ToTimeSpanString() + " > Warning: " + TimeSpan.FromSeconds(this.tEvent.Warnings.ElapseWarning).ToTimeSpanString());
                    }
                    else if (this.tEvent.ElapsedTime.TotalSeconds < this.tEvent.Warnings.ElapseWarning)
                    {
                        base.AddToPrintBufferLine("Elapse Warning: Yes, Elapsed: " + this.tEvent.ElapsedTime.ToTimeSpanString() + " < Warning: " + TimeSpan.FromSeconds(this.tEvent.Warnings.ElapseWarning).ToTimeSpanString());
                    }
                }
                else
                {
                    base.AddToPrintBufferLine(" Elapse Warning: N/A");
                }
                base.AddNewLine();
                base.AddToPrintBuffer("Flow Warnings", StringAlignment.Near, SassUnit0010Print.PrintFontType.SubTitle);
                base.AddNewLine();
                base.AddToPrintBufferLine(" " + "Flow".PadRight(this.FlowLabelLength, ' ') + " Warning Flow(L/min) Date/Time");
                base.AddToPrintBufferLine(" " + "----".PadRight(this.FlowLabelLength, '-') + " ------- ----------- -------------------");
                foreach (Sass2Base_0000DataStructure.DataLog_FlowWarning flowWarning in this.tEvent.Warnings.FlowWarnings)
                {
                    // A non-zero flow value marks a warning. A value of exactly 0.0 prints "No"
                    // with no time.
                    if (flowWarning.Value != 0.0)
                    {
                        base.AddToPrintBufferLine(" " + flowWarning.Label.PadRight(this.FlowLabelLength) + "   Yes  " + flowWarning.Value.ToString(UtilityFunc.TwoDecimalFormat).PadLeft(12) + flowWarning.WarningTime.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(UtilityFunc.ISO_DateTimeFormat.Length + 1));
                    }
                    else
                    {
                        base.AddToPrintBufferLine(" " + flowWarning.Label.PadRight(this.FlowLabelLength) + "   No   ");
                    }
                }
                base.AddNewLine();
                // The cut-off line needs all three conditions: the setting is on, a filter number
                // greater than 0, and a valid cut-off time.
                if (base.ShowFlowCutOffWarning && ((this.tEvent.Warnings.FlowCutCan > 0) && UtilityFunc.ValidDateTime(this.tEvent.Warnings.FlowCutTime)))
                {
                    base.AddToPrintBufferLine(" " + ("Filter [" + this.tEvent.Warnings.FlowCutCan.ToString() + "]").PadRight(this.FlowLabelLength) + " CutOff " + this.tEvent.Warnings.FlowCutValue.ToString(UtilityFunc.TwoDecimalFormat).PadLeft(12) + this.tEvent.Warnings.FlowCutTime.ToString(UtilityFunc.ISO_DateTimeFormat).PadLeft(UtilityFunc.ISO_DateTimeFormat.Length + 1));
                }
                base.AddToPrintBuffer("Power Failure", StringAlignment.Near, SassUnit0010Print.PrintFontType.SubTitle);
                base.AddNewLine();
                // Counts power failures to number them from 1. It also detects an empty list,
                // which prints "--- None ---".
                int failureCount = 0;
                foreach (DateTime time in this.tEvent.Warnings.PowerFailures)
                {
                    failureCount++;
                    // Example: the third failure produces "Event 3: " padded to 12 characters,
                    // followed by its timestamp.
                    base.AddToPrintBufferLine(" " + ("Event " + failureCount.ToString() + ": ").PadRight(12) + time.ToString(UtilityFunc.ISO_DateTimeFormat));
                }
                if (failureCount == 0)
                {
                    base.AddToPrintBufferLine(" --- None ---");
                }
            }
            // DatalogList is never null here because BuildPrintBuffer creates it before calling
            // this method. The datalog report is skipped when no rows passed the timestamp check.
            if (base.ExecPrintDatalog && (this.DatalogList.Count > 0))
            {
                // The form feed separates the two reports. It is emitted only when a summary was
                // printed before the datalog.
                if (base.ExecPrintEventSummary)
                {
                    base.AddFormFeed();
                }
                base.SetDatalogPage();
                // The three header rows are built in parallel: every column appends to all three,
                // so the labels, units and dashes line up. The date column is as wide as the date
                // format pattern.
                string headerLabels = "".PadRight(UtilityFunc.ISO_DateTimeFormat.Length, ' ') + "      AT      BP";
                string headerUnits = "Date/Time".PadRight(UtilityFunc.ISO_DateTimeFormat.Length) + "     (C)  (mmHg)";
                string headerRule = "".PadRight(UtilityFunc.ISO_DateTimeFormat.Length, '-') + " ------- -------";
                // FilterNameLength starts at 10 and only grows, so this always comes out as
                // FilterNameLength + 4, for example 14. The extra 4 fits the " (C)" suffix after
                // the longest name.
                int length = Math.Max(this.FilterNameLength + 4, 10);
                foreach (Sass2Base_0000DataStructure.DataLog_FilterStatistic tempStat in this.tEvent.FilterTempStats)
                {
                    // Filter numbers are 1-based and index TemperatureAvailable at ItemNum - 1.
                    // Filters without temperature get no column.
                    if (base.TemperatureAvailable[tempStat.ItemNum - 1])
                    {
                        // Each column is preceded by one space, which is why the matching data
                        // cells are padded to length + 1.
                        headerLabels = headerLabels + " " + ("Filter [" + tempStat.ItemNum.ToString() + "]").PadLeft(length);
                        headerUnits = headerUnits + " " + (tempStat.Name + " (C)").PadLeft(length);
                        headerRule = headerRule + " " + string.Empty.PadRight(length, '-');
                    }
                }
                foreach (Sass2Base_0000DataStructure.DataLog_FlowStatistic flowStat in this.tEvent.FilterFlowStats)
                {
                    // One flow column is added per flow statistic, each FlowLabelLength wide. The
                    // label is right-aligned to match the values below it.
                    headerLabels = headerLabels + " " + flowStat.Label.PadLeft(this.FlowLabelLength);
                    headerUnits = headerUnits + " " + "(L/min)".PadLeft(this.FlowLabelLength);
                    headerRule = headerRule + " " + string.Empty.PadRight(this.FlowLabelLength, '-');
                }
                // " PumpBox", "     (C)" and " -------" are each 8 characters, matching the
                // PadLeft(8) applied to the board temperature in every row.
                headerLabels = headerLabels + " PumpBox";
                headerUnits = headerUnits + "     (C)";
                headerRule = headerRule + " -------";
                base.AddToHeader("Datalog Report", StringAlignment.Center, SassUnit0010Print.PrintFontType.MainTitle);
                base.AddToHeader("Unit ID : " + this.tEvent.tModel.usUnitID.ToString(), StringAlignment.Center, SassUnit0010Print.PrintFontType.SubTitle);
                base.AddToHeader("Serial #: " + this.tEvent.tModel.SerialNum, StringAlignment.Center, SassUnit0010Print.PrintFontType.SubTitle);
                base.AddToHeader(headerLabels, StringAlignment.Center, SassUnit0010Print.PrintFontType.Context);
                base.AddToHeader(headerUnits, StringAlignment.Center, SassUnit0010Print.PrintFontType.Context);
                base.AddToHeader(headerRule, StringAlignment.Center, SassUnit0010Print.PrintFontType.Context);
                // One builder is reused for every row and cleared at the start of each pass.
                StringBuilder builder = new StringBuilder();
                foreach (Sass2Base_0000DataStructure.DatalogType datalog in this.DatalogList)
                {
                    builder.Clear();
                    builder.Append(datalog.Time.ToString(UtilityFunc.ISO_DateTimeFormat));
                    // AT and BP are each right-aligned in 8 characters, matching the two
                    // 8-character header cells "      AT" and "      BP".
                    builder.Append(datalog.AT.ToString(UtilityFunc.OneDecimalFormat).PadLeft(8));
                    builder.Append(datalog.BP.ToString(UtilityFunc.OneDecimalFormat).PadLeft(8));
                    foreach (Sass2Base_0000DataStructure.DataLog_FilterData data in datalog.Filters)
                    {
                        // Applies the same availability test as the header, so the temperature
                        // cells fall under the filter columns the header kept.
                        if (base.TemperatureAvailable[data.FilterNum - 1])
                        {
                            // The width is length + 1: one separator space plus the column width
                            // used in the header.
                            builder.Append(data.FilterTemp.ToString(UtilityFunc.OneDecimalFormat).PadLeft(length + 1));
                        }
                    }
                    // A flow value is written for every filter in the row, whether or not it has
                    // temperature. The flow columns line up only when the row's filter count
                    // matches the number of flow statistics in the header.
                    foreach (Sass2Base_0000DataStructure.DataLog_FilterData flowData in datalog.Filters)
                    {
                        builder.Append(flowData.FlowValue.ToString(UtilityFunc.TwoDecimalFormat).PadLeft(this.FlowLabelLength + 1));
                    }
                    builder.Append(datalog.BoardTemp.ToString(UtilityFunc.OneDecimalFormat).PadLeft(8));
                    // Rows are centred, the same as the header lines, so both share the same
                    // horizontal placement when their widths match.
                    base.AddToPrintBufferLine(builder.ToString(), StringAlignment.Center);
                }
            }
        }
    }
}
