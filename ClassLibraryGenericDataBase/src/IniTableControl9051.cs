/*
 * Stores settings as section, item and value rows in the IniRec table, keyed by section plus item.
 * GetIniData reloads the whole table and copies each row into an IniDataPair. SetIniData reloads
 * it too, merges a list of pairs into the in-memory rows and writes the changes back with
 * UpdateTable. Both methods work on the base class's Table after their reload.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using ClassLibraryBase;
using System.Text;

namespace ClassLibraryGenericDataBase
{
    public class IniTableControl9051 : DataTableControl
    {
        private enum FieldName
        {
            SectionID,
            ItemName,
            ItemValue,
        }

        public static string GetTableName()
        {
            return DataTableType.IniRec.ToString();
        }

        public enum IniOption
        {
            Color,
            ForeColor,
            BackColor,
            Text,
            Value,
            Checked,
        }

        string IniWindowID = string.Empty;

        public IniTableControl9051(SqlConnection DataBaseConnection, DataSet ThisDataSet)
            : base(DataBaseConnection, ThisDataSet, DataTableType.IniRec)
        {
            ClearFieldDefinition();

            // All three columns are NVarChar(256). SectionID and ItemName form the primary key, so
            // each item name can appear only once per section.
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.SectionID.ToString(), SqlDbType.NVarChar, 256, false));
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.ItemName.ToString(), SqlDbType.NVarChar, 256, false));
            AddFieldDefinition(new SqlFieldDefinitonString(FieldName.ItemValue.ToString(), SqlDbType.NVarChar, 256, true));

            AddPrimaryKey(FieldName.SectionID.ToString());
            AddPrimaryKey(FieldName.ItemName.ToString());
        }

        public bool PrepareTable()
        {
            bool status;

            status = PrepareTable(GetTableName());
            return status;
        }

        /// <summary>
        /// The local Table holds what the base LoadTable returns and is what this method gives
        /// back, but the callers in this class read the inherited Table instead. On failure the
        /// exception is shown and null is returned.
        /// </summary>
        protected DataTable LoadTable()
        {
            DataTable Table = null;
            try
            {
                System.Text.StringBuilder strbProcedure = new System.Text.StringBuilder();
                strbProcedure.AppendLine("SELECT *");
                strbProcedure.AppendLine("FROM " + GetTableName());
                Table = LoadTable(GetTableName(), strbProcedure.ToString(), new string[] { FieldName.SectionID.ToString(), FieldName.ItemName.ToString() }, null);
            }
            catch (Exception exp)
            {
                AccessoryLibrary.ShowException(exp);
            }
            return Table;
        }

        public int ClearTable()
        {
            int status;

            status = ClearTable(GetTableName());
            return status;
        }

        public List<IniDataPair> GetIniData()
        {
            List<IniDataPair> IniData = new List<IniDataPair>();
            LoadTable();
            // If Table is null an empty list comes back. A NULL ItemValue becomes an empty string
            // through ToString.
            if (Table != null)
            {
                foreach (DataRow row in Table.Rows)
                {
                    IniDataPair ThisPair = new IniDataPair();
                    ThisPair.SectionID = row[FieldName.SectionID.ToString()].ToString();
                    ThisPair.ItemName = row[FieldName.ItemName.ToString()].ToString();
                    ThisPair.ItemValue = row[FieldName.ItemValue.ToString()].ToString();
                    IniData.Add(ThisPair);
                }
            }
            return IniData;
        }

        public int SetIniData(List<IniDataPair> IniData)
        {
            LoadTable();
            foreach (IniDataPair pair in IniData)
            {
                // Rows are found by the two-column key. A missing pair is added as a new row, and
                // an existing row only has its value replaced. Rows not named in IniData are kept.
                // When the list repeats a key the later pair wins, because the earlier one is
                // already in Table and is found.
                DataRow row = Table.Rows.Find(new object[] { pair.SectionID, pair.ItemName });
                if (row == null)
                {
                    DataRow RecordRow = Table.NewRow();
                    RecordRow[FieldName.ItemName.ToString()] = pair.ItemName;
                    RecordRow[FieldName.SectionID.ToString()] = pair.SectionID;
                    RecordRow[FieldName.ItemValue.ToString()] = pair.ItemValue;
                    Table.Rows.Add(RecordRow);
                }
                else
                {
                    row[FieldName.ItemValue.ToString()] = pair.ItemValue;
                }
            }
            // The return value is UpdateTable's result, produced once after every pair has been
            // merged.
            return UpdateTable();
        }
    }
}
