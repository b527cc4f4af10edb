/*
 * Checks rules of the SQL Server table and template classes that can be tested with no database:
 * quoting of SQL string literals, the FTP password in template JSON, the text of a channel's value
 * query, channel message rules saved to and read back from an INI control, distinct contact IDs,
 * and the status of a failed channel push. The two tests that open a connection set the static
 * exception display type to None for their run, and a finally block restores the saved value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using ClassLibraryBase;
using ClassLibraryGenericDataBase;
using Xunit;

namespace FSBraroNex.Tests
{
    /// <summary>
    /// The rules under the SQL Server jobs that hold without a server.
    /// </summary>
    public class GenericDataBaseTests
    {
        [Fact]
        public void SqlStringIsQuotedWithInnerQuotesDoubled()
        {
            // Each inner apostrophe is doubled and the whole value is wrapped in single quotes, so
            // 13 characters with 2 apostrophes come back as 17 characters.
            Assert.Equal("'O''Hara''s data'", SqlUtility.GetSqlString("O'Hara's data"));
        }

        [Fact]
        public void ExportTemplateJsonHidesTheFtpPasswordAndGivesItBack()
        {
            ExportTemplateDataControl Template = new ExportTemplateDataControl();
            Template.TemplateName = "Hourly";
            Template.FtpPassword = "s3cret Pass";

            // The check is only that the plain password text is absent from the JSON, not how it
            // is hidden.
            string Json = ExportTemplateTableControl.Serialize(Template);
            Assert.DoesNotContain("s3cret Pass", Json);

            // Deserialize has to undo whatever Serialize did to the password, so the round trip
            // gives back the original value next to the unchanged template name.
            ExportTemplateDataControl Back = ExportTemplateTableControl.Deserialize(Json);
            Assert.Equal("Hourly", Back.TemplateName);
            Assert.Equal("s3cret Pass", Back.FtpPassword);
        }

        [Fact]
        public void ChannelValueTableSelectsTheChannelByItsQuotedName()
        {
            ProgramStart.Ensure();
            // The setting is static and shared by every test, so its current value is kept for the
            // finally block.
            AccessoryLibrary.ShowExceptionType ShowType = AccessoryLibrary.DefaultExceptionShowType;
            // No server listens on port 1: the fill fails and is only logged, the query text stays.
            AccessoryLibrary.DefaultExceptionShowType = AccessoryLibrary.ShowExceptionType.None;
            try
            {
                // Connect Timeout is in seconds, so the failed attempt ends after about one
                // second.
                using (SqlConnection Connection = new SqlConnection("Data Source=127.0.0.1,1;Connect Timeout=1"))
                {
                    ValueTableControl0512 ValueTable = new ValueTableControl0512(Connection, new DataSet(), DataTableType.HourlyAvg);
                    // The channel name holds an apostrophe, so the WHERE line below shows whether
                    // it was quoted with the same doubling as GetSqlString.
                    ValueTable.LoadTable(new ChannelProcessor("O'Brien"));

                    // DataAdapter is a non-public instance field declared on the DataTableControl
                    // base, so reflection reads it through that type.
                    SqlDataAdapter Adapter = (SqlDataAdapter)typeof(DataTableControl)
                        .GetField("DataAdapter", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ValueTable);
                    // Splitting on CR and LF with empty entries removed gives one element per
                    // non-blank line; Lines[0], the SELECT line, is not compared.
                    string[] Lines = Adapter.SelectCommand.CommandText.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                    // The spacing after FROM, WHERE and ORDER BY is part of the exact comparison.
                    Assert.Equal("FROM       HourlyAvg", Lines[1]);
                    Assert.Equal("WHERE    (ChannelName = 'O''Brien')", Lines[2]);
                    Assert.Equal("ORDER BY DateTime", Lines[3]);
                }
            }
            finally
            {
                AccessoryLibrary.DefaultExceptionShowType = ShowType;
            }
        }

        [Fact]
        public void ChannelRulesSavedToIniLoadBackInFull()
        {
            ChnlMsgRuleDataList Rules = new ChnlMsgRuleDataList();
            // Two rules for the same channel, with IDs 1 and 2; the 20.5 threshold shows whether a
            // fractional value survives the INI round trip.
            Rules.Add(new ChnlMsgRuleDataControl("CH1", 1, Threshold: 10));
            Rules.Add(new ChnlMsgRuleDataControl("CH1", 2, Threshold: 20.5));
            AsciiIniControl Ini = new AsciiIniControl();
            // SaveToINI returns the count of rules written, two here.
            Assert.Equal(2, Rules.SaveToINI(Ini, "Rules"));

            // This constructor reads the rules back from the same INI control and section.
            ChnlMsgRuleDataList Back = new ChnlMsgRuleDataList(Ini, "Rules");
            // IDs must come back in the order they were saved.
            Assert.Equal(new long[] { 1, 2 }, Back.ConvertAll(Rule => Rule.ID).ToArray());
            Assert.Equal(20.5, Back[1].Threshold);
        }

        [Fact]
        public void ContactsMadeOneAfterAnotherGetDistinctIds()
        {
            HashSet<long> Ids = new HashSet<long>();
            for (int i = 0; i < 20; i++)
            {
                // HashSet.Add returns false on a duplicate, so twenty constructions in a row must
                // give twenty different IDs.
                Assert.True(Ids.Add(new UserInfoDataControl().ID));
            }
        }

        [Fact]
        public void ChannelPushWhoseCommitFailsIsReportedAsError()
        {
            ProgramStart.Ensure();
            AccessoryLibrary.ShowExceptionType ShowType = AccessoryLibrary.DefaultExceptionShowType;
            // No server listens on port 1, so the commit of the pushed row fails; an empty
            // ChnlDef table stands in for the loaded one.
            AccessoryLibrary.DefaultExceptionShowType = AccessoryLibrary.ShowExceptionType.None;
            try
            {
                using (SqlConnection Connection = new SqlConnection("Data Source=127.0.0.1,1;Connect Timeout=1"))
                {
                    ChannelTableControl ChannelTable = new ChannelTableControl(Connection, new DataSet());
                    DataTable Table = new DataTable(ChannelTableControl.GetTableName());
                    // Each FieldName value becomes one text column, so the table has every column
                    // the enum names; it holds no rows.
                    foreach (ChannelTableControl.FieldName Name in Enum.GetValues(typeof(ChannelTableControl.FieldName)))
                    {
                        Table.Columns.Add(Name.ToString());
                    }
                    // Table is a public property of the DataTableControl base and is assigned
                    // through reflection on that type.
                    typeof(DataTableControl).GetProperty("Table").SetValue(ChannelTable, Table);

                    ChannelProcessorSet ChannelSet = new ChannelProcessorSet();
                    // AddChannel returns the processor it added, so the channel is named in the
                    // same statement.
                    ChannelSet.AddChannel(new ChannelProcessor(1)).ChannelName = "PM10";

                    // A failed commit must come back as Error, not as a success status.
                    Assert.Equal(ChannelProcessor.UpdateStatus.Error, ChannelTable.UpdateTable(ChannelSet));
                }
            }
            finally
            {
                AccessoryLibrary.DefaultExceptionShowType = ShowType;
            }
        }
    }
}
