using System;
using ClassLibraryCloudProcessors;
using Xunit;

namespace FSBraroNex.Tests
{
    public class CloudProcessorTests
    {
        private static string Local(long ms)
        {
            return DateTimeOffset.FromUnixTimeMilliseconds(ms).LocalDateTime.ToString("yyyy-MM-dd HH:mm:ss");
        }

        // AerCloud: the data model's typed parameters become the CSV columns, and each record page
        // becomes rows "local time,value,..." for records that carry every column.
        [Fact]
        public void AerDataModelAndRecordPageMakeCsvRows()
        {
            string model = "{\"id\":\"m1\",\"sclDataSchema\":{\"encoding\":\"JSON\",\"parameters\":["
                + "{\"name\":\"temp\",\"type\":\"FLOAT\",\"metainfo\":{\"uom\":\"C\"}},"
                + "{\"name\":\"note\",\"type\":\"float\",\"metainfo\":{}},"
                + "{\"name\":\"hum\",\"type\":\"INT\",\"metainfo\":{}}]}}";
            var fields = AerCloudProcessor.JsonDataModel.ParseToFieldList(model);
            Assert.Equal(new[] { "temp", "hum" }, fields.ConvertAll(f => f.FieldName));
            Assert.Equal("C", fields[0].FieldUnit);

            string page = "{\"contentInstances\":["
                + "{\"creationTime\":1500000060000,\"content\":{\"contentTypeBinary\":\"{\\\"temp\\\":21.5,\\\"hum\\\":40}\"}},"
                + "{\"creationTime\":1500000000000,\"content\":{\"contentTypeBinary\":\"{\\\"temp\\\":20.0}\"}},"
                + "{\"creationTime\":1499999940000,\"content\":{\"contentTypeBinary\":\"{\\\"hum\\\":39,\\\"temp\\\":19.5}\"}}],"
                + "\"nextToken\":\"p2\"}";
            DateTime first = DateTime.MinValue, last = DateTime.MinValue;
            string next = null;
            var rows = AerCloudProcessor.JsonDataRecord.ParseToCsvStringList(fields, page, ref first, ref last, ref next);

            Assert.Equal(new[] { Local(1500000060000) + ",21.5,40", Local(1499999940000) + ",19.5,39" }, rows);
            Assert.Equal("p2", next);
            Assert.Equal(Local(1500000060000), last.ToString("yyyy-MM-dd HH:mm:ss"));
            Assert.Equal(Local(1499999940000), first.ToString("yyyy-MM-dd HH:mm:ss"));
        }

        // The service cannot be reached: SendTweet reports false and keeps the reason.
        [Fact]
        public void SendTweetFailureSetsErrMessage()
        {
            Assert.False(ClassLibraryTwitter.TwitterProcessor.SendTweet("ck", "cs", "t", "ts", "hello"));
            Assert.False(string.IsNullOrEmpty(ClassLibraryTwitter.TwitterProcessor.ErrMessage));
        }

        // A model whose first field is the time tag: the record's own JSON string time is read,
        // and the row starts with an empty column, as the header does.
        [Fact]
        public void AerTimeTagFieldGivesTheRecordTime()
        {
            string model = "{\"id\":\"m2\",\"sclDataSchema\":{\"encoding\":\"JSON\",\"parameters\":["
                + "{\"name\":\"DateTime\",\"type\":\"STRING\",\"metainfo\":{}},"
                + "{\"name\":\"temp\",\"type\":\"FLOAT\",\"metainfo\":{}}]}}";
            var fields = AerCloudProcessor.JsonDataModel.ParseToFieldList(model);
            string page = "{\"contentInstances\":["
                + "{\"creationTime\":1500000000000,\"content\":{\"contentTypeBinary\":\"{\\\"DateTime\\\":\\\"2017-07-14 10:40:00\\\",\\\"temp\\\":21.5}\"}}]}";
            DateTime first = DateTime.MinValue, last = DateTime.MinValue;
            string next = null;
            var rows = AerCloudProcessor.JsonDataRecord.ParseToCsvStringList(fields, page, ref first, ref last, ref next);

            Assert.Equal(new[] { ",\"2017-07-14 10:40:00\",21.5" }, rows);
            Assert.Equal(new DateTime(2017, 7, 14, 10, 40, 0), first);
            Assert.Equal(first, last);
        }

        // TweetSharp answers a refused tweet with no status: SendTweet reports false and says why.
        [Fact]
        public void SendTweetWithoutStatusReportsFalse()
        {
            Assert.False(ClassLibraryCloudProcessors.TwitterProcessor.SendTweet("ck", "cs", "t", "ts", "hello"));
            Assert.False(string.IsNullOrEmpty(ClassLibraryCloudProcessors.TwitterProcessor.ErrMessage));
        }
    }
}
