/*
 * A list of contacts that can be filled from a UserInfo DataTable, keeping only rows whose ID was
 * read as zero or more.
 */
using System.Collections.Generic;
using System.Data;

namespace ClassLibraryGenericDataBase
{
    public class UserInfoDataList : List<UserInfoDataControl>
    {
        public UserInfoDataList()
        {
        }

        // static loading, need to refresh manually
        // ID = -1 is not used/reserved
        public UserInfoDataList(DataTable Table)
        {
            // An exception stops loading but keeps the contacts added before it.
            try
            {
                foreach (DataRow Row in Table.Rows)
                {
                    UserInfoDataControl UserInfo = new UserInfoDataControl(Row);
                    if (UserInfo.ID >= 0)
                    {
                        this.Add(UserInfo);
                    }
                }
            }
            catch
            {
                // end of process
            }
        }

        /// <summary>
        /// Empties every contact's ActionList without removing any contacts.
        /// </summary>
        public void ClearActionList()
        {
            foreach (UserInfoDataControl UserInfo in this)
            {
                UserInfo.ActionList.Clear();
            }
        }
    }
}
