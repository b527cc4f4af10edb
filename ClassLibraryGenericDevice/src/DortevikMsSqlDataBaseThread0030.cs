/*
 * Thread controller that the Dortevik device installs; both overrides hand each job straight to
 * MsSqlDataBaseThread0020, so behaviour matches the base.
 */
namespace ClassLibraryGenericDevice
{
    public class DortevikMsSqlDataBaseThread0030 : MsSqlDataBaseThread0020
    {
        public DortevikMsSqlDataBaseThread0030(object ParentCtrl) : base(ParentCtrl)
        { }

        protected override bool Parsing(DataBaseThreadJobControl JobCtrl)
        {
            return base.Parsing(JobCtrl);
        }

        protected override bool ExecAverage(DataBaseThreadJobControl JobCtrl)
        {
            return base.ExecAverage(JobCtrl);
        }
    }
}
