/*
 * Declares what a unit handler offers. It converts raw file sets to EVT files, and EVT files to
 * grid data, CSV, aggregate CSV or text. It holds the data grids and charts it fills, and supports
 * printing.
 */
using ClassLibraryBase;
using System;
using System.Collections.Generic;
using System.Drawing.Printing;

namespace JalmeRa
{
    public interface ISassUnit
    {
        /// <summary>
        /// Dispose is declared on the interface directly rather than through IDisposable, so a
        /// using statement cannot take an ISassUnit.
        /// </summary>
        void Dispose();
        String FolderEVT { get; set; }
        String FolderCSV { get; set; }
        UnitModelType UnitModel { get; }
        List<String> NewFileList { get; }
        List<String> UpdatedFileList { get; }
        String LastUnitName { get; set; }
        DateTime LastEventStartTime { get; set; }
        DateTime LastEventStopTime { get; set; }
        /// <summary>
        /// The DataSwapType argument lets the caller pick NoSwap or DoSwap for each raw file set.
        /// </summary>
        void RawToEvt(RawFileSetType RawFileSet, DataSwapType RawDataSwap);
        ParserResult EvtToGrid(String FileNameEVT);
        void EvtToAggregateCsv(List<FileNodeControl> FileNodeCtrlList, String FileNameCSV);
        void EvtToCsv(String FileNameEVT, String FileNameCSV);
        void EvtToTxt(String FileNameEVT, String FileNameTXT);
        event EventHandler<GenericEventArgs<String>> OnMessage;
        DataGridEvent DataGridEvent { get; set; }
        DataGridFlow DataGridFlow { get; set; }
        DataGridFilter DataGridFilter { get; set; }
        DataGridAmbient DataGridAmbient { get; set; }
        DataGridFlowWarning DataGridFlowWarning { get; set; }
        DataGridWarning DataGridWarning { get; set; }
        DataGridPowerFailure DataGridPowerFailure { get; set; }
        DataGridDataLog DataGridDataLog { get; set; }
        ChartControl ChartFlow { get; set; }
        ChartControl ChartTemperature { get; set; }
        ChartControl ChartPressure { get; set; }
        void SetFont(String FontName, float FontSize);
        void BeginPageEvent(FileNodeControl NodeCtrl);
        /// <summary>
        /// Takes the per-page PrintPageEventArgs of System.Drawing.Printing, where setting
        /// e.HasMorePages asks for another page.
        /// </summary>
        void PrintPageEvent(PrintPageEventArgs e);
    }
}
