/*
 * Checks, without a server, the positional format that Table and Record read and write. Each row
 * is a JSON array whose items fill properties by Field index, and nested arrays become points,
 * point arrays or sub-tables. Packing and then unpacking gives the same text. Also covers null and
 * empty bodies, query parameter encoding and the date formats.
 */
using System;
using System.Linq;
using NorreRia.GIS;
using NorreRia.Transport;
using Rennobex.Core.BusinessLayer.Models;
using Xunit;
using Record = NorreRia.Transport.Record;

namespace Rennobex.Tests
{
    public class TransportTests
    {
        /// <summary>
        /// Test-only record whose five fields cover a nullable int, a decimal, a point, an array of
        /// points and a nested table.
        /// </summary>
        public class ModelPlace : Record
        {
            public ModelPlace() : base(typeof(ModelPlace)) { }
            public ModelPlace(Record columns) : base(typeof(ModelPlace), columns) { }

            [Field(0)] public int? Floor { get; set; }
            [Field(1)] public decimal Price { get; set; }
            [Field(2)] public GeoPoint Point { get; set; }
            [Field(3)] public GeoPoint[] Border { get; set; }
            [Field(4)] public Table<ModelSpecialityId> Specialities { get; set; }
        }

        [Fact]
        public void UnPackDataReadsEachValueKindByFieldIndex()
        {
            var table = new Table<ModelSchedule>();
            // One row of fourteen items: the asserts below take Cost from item 2, ScheduleId from
            // item 6 and StateName from item 11. The last item, [[4],[9]], is a nested table of
            // one-item rows.
            table.UnPackData("[[\"2026-12-10T08:30:00Z\",\"2026-12-10T09:00:00Z\",1500.5,3,0,0,77,0,0,1,\"new\",\"New\",0,[[4],[9]]]]");

            var schedule = (ModelSchedule)table.Records.Single();
            Assert.Equal(new DateTime(2026, 12, 10, 8, 30, 0, DateTimeKind.Utc), schedule.BeginTime.ToUniversalTime());
            Assert.Equal(1500.5f, schedule.Cost);
            Assert.Equal(77L, schedule.ScheduleId);
            Assert.Equal("New", schedule.StateName);
            Assert.Equal(new[] { 4, 9 }, schedule.Specialities.Records.Cast<ModelSpecialityId>().Select(s => s.SpecialityId));

            var places = new Table<ModelPlace>();
            // In the first row, a null Floor stays null, [55.75,37.61] is read as latitude then
            // longitude, and [] gives an empty sub-table. The second row shows null accepted for
            // the point, border and table fields.
            places.UnPackData("[[null,12.34,[55.75,37.61],[[1,2],[3,4]],[]],[2,0,null,null,null]]");
            var place = (ModelPlace)places.Records[0];
            Assert.Null(place.Floor);
            Assert.Equal(12.34m, place.Price);
            Assert.Equal(55.75f, place.Point.Latitude);
            Assert.Equal(37.61f, place.Point.Longitude);
            Assert.Equal(3f, place.Border[1].Latitude);
            Assert.Empty(place.Specialities.Records);
            Assert.Equal(2, ((ModelPlace)places.Records[1]).Floor);
        }

        [Fact]
        public void PackedTableUnpacksToTheSameValues()
        {
            var places = new Table<ModelPlace>();
            places.UnPackData("[[5,1.5,[10,20],[[1,2]],[[3]]]]");
            var again = new Table<ModelPlace>();
            again.UnPackData(places.PackData());
            // Compares packed text rather than objects, so any value lost or reformatted in a
            // round trip shows up as a difference.
            Assert.Equal(places.PackData(), again.PackData());
        }

        [Fact]
        public void ErrorAndEmptyBodies()
        {
            var error = new Table<ModelMessageExceptionObj>();
            error.UnPackData("[[\"Wrong password\",\"AuthException\",null,null]]");
            Assert.Equal("Wrong password", ((ModelMessageExceptionObj)error.Records[0]).Message);

            var empty = new Table<ModelMessageExceptionObj>();
            // Both a null body and an empty body leave the table without records.
            empty.UnPackData(null);
            Assert.Empty(empty.Records);
            empty.UnPackData("");
            Assert.Empty(empty.GetRecordList());
        }

        [Fact]
        public void ParametersAreJoinedAndPercentEncoded()
        {
            var parameters = new Parameters();
            parameters.Add("Body", "a&b=c д");
            parameters.Add("Rate", 4.5f);
            parameters.Add("Name", null);
            // Values are percent-encoded as UTF-8 with %20 for spaces, the float is written with a
            // dot, and null becomes an empty value.
            Assert.Equal("Body=a%26b%3Dc%20%D0%B4&Rate=4.5&Name=", parameters.GetParameters());
        }

        [Fact]
        public void DateEncoderForms()
        {
            var date = new DateTime(2026, 3, 7, 14, 5, 0);
            Assert.Equal("2026-03-07", DateEncoder.EncodeTimeStamp(date, DateEncoder.Filling.dash));
            Assert.Equal("2026/03/07 14:05", DateEncoder.EncodeTimeStamp(date, DateEncoder.Filling.WithSlashes));
            Assert.Equal("07.03.2026", DateEncoder.EncodeTimeStamp(date, DateEncoder.Filling.DayFirst));
            Assert.Equal("2026-03-07 14:05:00", DateEncoder.EncodeTimeStamp(date));
            Assert.Equal("2026-03-07T14:05:00Z", DateEncoder.EncodeDate(DateTime.SpecifyKind(date, DateTimeKind.Utc)));
            Assert.Equal("09:00", DateEncoder.EncodeTime(9));
        }
    }
}
