/*
 * Converts between a JSON array of rows, in which each row is an array of field values in column
 * order, and a list of records of type T. A template instance of T, made once in the constructor,
 * supplies the column count and the property lookup, and every new record is built around it.
 * UnPackData clears the list and refills it, and PackData serializes the list back. A Table<>
 * property is handled by calling its private UnPack or Pack through reflection, so both directions
 * recurse into nested tables.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using NorreRia.GIS;

namespace NorreRia.Transport
{
    /// <summary>
    /// Таблица записей: пакет - JSON-массив строк, строка - массив значений полей по индексу
    /// </summary>
    public class Table<T> where T : Record
    {
        /// <summary>
        /// Uses the same layout as DateEncoder.EncodeDate: UTC time with a literal Z.
        /// </summary>
        private const string DateFormat = "yyyy-MM-ddTHH:mm:ssZ";
        private readonly Record _columns;
        private readonly List<Record> _records = new List<Record>();

        public Table()
        {
            // The true argument allows a non-public parameterless constructor of T. This instance
            // is not added to the records and only describes the columns.
            _columns = (Record)Activator.CreateInstance(typeof(T), true);
        }

        public List<Record> Records
        {
            // Returns the live list rather than a copy, as GetRecordList does.
            get { return _records; }
        }

        public Record Columns
        {
            get { return _columns; }
        }

        public List<Record> GetRecordList()
        {
            return _records;
        }

        public Record AddRecord()
        {
            // T needs a constructor, public or not, that takes the template record. Every record
            // is built around this one shared template.
            var record = (Record)Activator.CreateInstance(typeof(T), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { _columns }, null);
            _records.Add(record);
            return record;
        }

        /// <summary>
        /// A shallow clone shares the record objects, so a change made through one table shows in
        /// the other. A deep clone copies values into new records through CopyValues.
        /// </summary>
        public Table<T> Clone(bool deep)
        {
            var table = new Table<T>();
            foreach (var record in _records)
            {
                if (deep)
                    table.AddRecord().CopyValues(record);
                else
                    table._records.Add(record);
            }
            return table;
        }

        public void UnPackData(string message, object format = null, object options = null)
        {
            // Existing records are dropped first, so a null or empty message leaves the table
            // empty rather than unchanged.
            _records.Clear();
            if (string.IsNullOrEmpty(message))
                return;
            using (var document = JsonDocument.Parse(message))
                UnPack(document.RootElement);
        }

        public string PackData()
        {
            return JsonSerializer.Serialize(Pack());
        }

        void UnPack(JsonElement rows)
        {
            // Extra values beyond count are skipped. With 3 columns, the row [a,b,c,d] drops d. A
            // short row leaves its remaining properties as the constructor set them.
            var count = _columns.ColumnsCount();
            foreach (var row in rows.EnumerateArray())
            {
                var record = AddRecord();
                ushort index = 0;
                foreach (var value in row.EnumerateArray())
                {
                    if (index >= count)
                        break;
                    // Matching is by position: the nth array element goes to the property that
                    // GetPropertyInfo returns for n.
                    var pi = record.GetPropertyInfo(index++);
                    record.SetValue(pi, ReadValue(value, pi.PropertyType));
                }
            }
        }

        List<object[]> Pack()
        {
            var count = _columns.ColumnsCount();
            var rows = new List<object[]>();
            foreach (var record in _records)
            {
                // Each row gets exactly count slots, in the same positional order that UnPack
                // reads.
                var row = new object[count];
                for (ushort i = 0; i < count; i++)
                    row[i] = WriteValue(record.GetValue(i));
                rows.Add(row);
            }
            return rows;
        }

        static object ReadValue(JsonElement value, Type type)
        {
            // A JSON null gives null whatever the property type is.
            if (value.ValueKind == JsonValueKind.Null)
                return null;
            // Nullable types are unwrapped, so an int? property is read like an int.
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type == typeof(string))
                return value.ValueKind == JsonValueKind.String ? value.GetString() : value.GetRawText();
            if (type == typeof(bool))
                return value.GetBoolean();
            // The text must match DateFormat exactly, or ParseExact throws FormatException. The
            // result has Kind Utc.
            if (type == typeof(DateTime))
                return DateTime.ParseExact(value.GetString(), DateFormat, CultureInfo.InvariantCulture,
                    DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
            if (type == typeof(GeoPoint))
                return ReadPoint(value);
            if (type == typeof(GeoPoint[]))
                return value.EnumerateArray().Select(ReadPoint).ToArray();
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Table<>))
            {
                var table = Activator.CreateInstance(type);
                // The nested table is filled straight from this element, without turning it back
                // into text.
                type.GetMethod("UnPack", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(table, new object[] { value });
                return table;
            }
            // Any other type is read as a decimal and then converted. For an int, a fraction
            // rounds to even, so 2.5 gives 2 and 3.5 gives 4. A JSON value that is not a number
            // throws.
            return Convert.ChangeType(value.GetDecimal(), type, CultureInfo.InvariantCulture);
        }

        static GeoPoint ReadPoint(JsonElement value)
        {
            return new GeoPoint(value[1].GetDouble(), value[0].GetDouble());
        }

        static object WriteValue(object value)
        {
            if (value is DateTime)
                return ((DateTime)value).ToUniversalTime().ToString(DateFormat, CultureInfo.InvariantCulture);
            if (value is GeoPoint)
                return WritePoint((GeoPoint)value);
            if (value is GeoPoint[])
                return ((GeoPoint[])value).Select(WritePoint).ToArray();
            if (value != null && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(Table<>))
                return value.GetType().GetMethod("Pack", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(value, null);
            // Numbers, strings, booleans and null pass through unchanged for JsonSerializer to
            // write.
            return value;
        }

        static double[] WritePoint(GeoPoint point)
        {
            return new double[] { point.Latitude, point.Longitude };
        }
    }
}
