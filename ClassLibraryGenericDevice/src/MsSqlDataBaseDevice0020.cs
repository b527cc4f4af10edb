/*
 * A database device that supplies the MS SQL pieces its base needs. CreateDefaultThreadControl
 * creates the system data set, the station data set and an MsSqlDataBaseThread0020, each only
 * while it is still null, then hands on to the base. The station data set is tied to StationCode
 * and rebuilt by CreateStationDataSet, and the server, account and folder settings come from
 * SqlUtility, AccessoryLibrary and DirectoryFunc.
 */
using ClassLibraryBase;
using ClassLibraryGenericDataBase;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ClassLibraryGenericDevice
{
    public class MsSqlDataBaseDevice0020 : DataBaseDevice0010
    {
        //
        // constructors
        //
        public MsSqlDataBaseDevice0020()
        {
            InitializeComponent();
        }

        public MsSqlDataBaseDevice0020(IContainer container)
        {
            // Adding this component to the container before initialization lets the container
            // dispose it together with the container's other components.
            container.Add(this);
            InitializeComponent();
        }

        //
        // methods
        //
        protected override void CreateDefaultThreadControl()
        {
            if (SystemDataSet == null)
            {
                // The system data set uses the fixed name "System" both for the database name
                // lookup and for the data folder.
                SystemDataSet = new MsSqlSystemDataSet0020(SqlUtility.SqlServerInstance, AccessoryLibrary.GetDataBaseName("System"), DirectoryFunc.GetProjectDataFolder("System", true), SqlUtility.SqlAccount, SqlUtility.SqlPassword);
            }
            if (StationDataSet == null)
            {
                CreateStationDataSet();
            }
            if (ThreadCtrl == null)
            {
                ThreadCtrl = new MsSqlDataBaseThread0020(this);
            }
            base.CreateDefaultThreadControl();
        }

        protected override void CreateStationDataSet()
        {
            // Any previous station data set is disposed before it is replaced, so the old one is
            // released before its replacement is built.
            if (StationDataSet != null && StationDataSet is IDisposable)
            {
                (StationDataSet as IDisposable).Dispose();
            }
            StationDataSet = null;

            // With an empty or null StationCode, the station data set stays null.
            if (string.IsNullOrEmpty(StationCode) == false)
            {
                StationDataSet = new MsSqlStationDataSet0020(base.StationCode, SqlUtility.SqlServerInstance, AccessoryLibrary.GetDataBaseName(StationCode), DirectoryFunc.GetProjectDataFolder(base.StationCode, true), SqlUtility.SqlAccount, SqlUtility.SqlPassword);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on explicit disposal, before the base class
            // disposes.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private IContainer components;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
