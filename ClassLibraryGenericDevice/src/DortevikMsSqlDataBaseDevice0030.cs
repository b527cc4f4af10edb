/*
 * Prepares the database objects a device panel needs before its worker starts.
 * CreateDefaultThreadControl builds the system data set once and fetches this station's record
 * through it. It then builds the station data set from that record and installs a
 * DortevikMsSqlDataBaseThread0030 before calling the base. CreateStationDataSet depends on
 * SystemDataSet already existing, since the station lookup goes through it. The fetched record is
 * exposed read-only as StationCtrl.
 */
namespace ClassLibraryGenericDevice
{
    using System;
    using System.ComponentModel;
    using ClassLibraryGenericDataBase;
    using ClassLibraryBase;

    public class DortevikMsSqlDataBaseDevice0030 : MsSqlDataBaseDevice0020
    {
        #region ========== User Interface Construction

        private System.ComponentModel.IContainer components;

        public DortevikMsSqlDataBaseDevice0030()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The component joins the given container before building its own components; a null
        /// container throws here.
        /// </summary>
        public DortevikMsSqlDataBaseDevice0030(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion ///////////////////////// User Interface Construction


        #region ========== Thread Control

        protected override void CreateDefaultThreadControl()
        {
            // The system data set is built only once; later calls skip straight to the station and
            // thread steps.
            if(SystemDataSet == null)
            {
                try
                {    
                    SystemDataSet = new DortevikMsSqlSystemDataSet0030(
                    SqlUtility.SqlServerInstance,
                    AccessoryLibrary.GetDataBaseName("System"),
                    DirectoryFunc.GetProjectDataFolder("System",
                    true), 
                    SqlUtility.SqlAccount,
                    SqlUtility.SqlPassword);

                    // A PopStation job returns the station record in DataTag; any other type there
                    // leaves _StationCtrl null.
                    DataBaseThreadJobControl PopCtrl =
                    new DataBaseThreadJobControl(DataBaseThreadJobType.PopStation);

                    PopCtrl.StationCode = StationCode;
                    SystemDataSet.PopDataTable(PopCtrl);
 
                    _StationCtrl = PopCtrl.DataTag as StationRecordControl;
                }
                catch(Exception eX)
                {
                    AccessoryLibrary.ShowException(eX);
                    // Any failure returns early, so this call creates neither the station data set
                    // nor the thread controller, and StationCtrl reads null.
                    Release_Object();
                    _StationCtrl = null;
                    return;
                }
            }
            
            if (StationDataSet == null)
            { CreateStationDataSet(); }
            
            // Assigned before the base call, so the base already sees a non-null ThreadCtrl.
            if (ThreadCtrl == null)
            { ThreadCtrl = new DortevikMsSqlDataBaseThread0030(this); }
            
            //Executed as last part
            base.CreateDefaultThreadControl();
        }
        #endregion ///////////////////////// Thread Control


        #region ========== Properties

        private StationRecordControl _StationCtrl = null;

        protected StationRecordControl StationCtrl { get { return _StationCtrl; } }

        #endregion ///////////////////////// Properties


        #region ========== Data Set Creation

        protected override void CreateStationDataSet()
        {
            // The old station set is disposed and dropped first; an empty StationCode then leaves
            // StationDataSet null and _StationCtrl unchanged.
            if(StationDataSet != null && StationDataSet is IDisposable)
            { (StationDataSet as IDisposable).Dispose(); }
            StationDataSet = null;

            if(!string.IsNullOrEmpty(StationCode))
            {
                DataBaseThreadJobControl PopCtrl =
                new DataBaseThreadJobControl(DataBaseThreadJobType.PopStation);

                PopCtrl.StationCode = StationCode;
                SystemDataSet.PopDataTable(PopCtrl);

                _StationCtrl = PopCtrl.DataTag as StationRecordControl;

                // Only an existing station with a logger type gets a set; a record with NewStation
                // true or LoggerType NONE leaves StationDataSet null.
                if(StationCtrl != null && !StationCtrl.NewStation &&
                StationCtrl.LoggerType != LoggerModelType.NONE)
                {
                    StationDataSet = new DortevikMsSqlStationDataSet0030(StationCode,
                    StationCtrl.LoggerType, 
                    SqlUtility.SqlServerInstance,
                    AccessoryLibrary.GetDataBaseName(StationCode),
                    DirectoryFunc.GetProjectDataFolder(
                    StationCode, true),
                    SqlUtility.SqlAccount,
                    SqlUtility.SqlPassword); 
                }
            }
        }

        #endregion ///////////////////////// Data Set Creation


        #region ========== Dispose

        /// <summary>
        /// The components container is disposed only on an explicit dispose, then the base runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion ///////////////////////// Dispose
    }
}
