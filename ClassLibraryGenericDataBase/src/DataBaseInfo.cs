/*
 * Plain holder for a database's name, folder, file names and detached flag.
 */
namespace ClassLibraryGenericDataBase
{
   public   class DataBaseInfo
   {
        public string DataBaseName;
        public string FolderName;
        public string SqlFileName;

        public string LogFileName;

        public bool Detached;  //數據庫是否被Detach
   }
}
