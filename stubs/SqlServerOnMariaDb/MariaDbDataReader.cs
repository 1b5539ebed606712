// Stands in for System.Data.SqlClient.SqlDataReader: a MariaDB data reader that gives computed
// integer columns the type T-SQL gives them. MariaDB types COUNT(*) and CAST(... AS SIGNED) as
// BIGINT where T-SQL's COUNT(*) and CONVERT(Int, ...) are int, and LINQ to SQL reads them as int,
// also from the copy it buffers in a DataTable when a second query needs the connection. Values
// of BIGINT columns, and of expressions on them, are 20 characters wide; those stay long.
namespace SqlServerOnMariaDb
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Data.Common;
    using System.Linq;
    using MySqlConnector;

    public sealed class MariaDbDataReader : DbDataReader
    {
        private readonly MySqlDataReader _inner;
        private bool[] _computedInt;

        internal MariaDbDataReader(MySqlDataReader inner)
        {
            _inner = inner;
        }

        /// <summary>
        /// Per column of the current result: a BIGINT that is not 20 characters wide.
        /// </summary>
        private bool[] ComputedInt
        {
            get
            {
                if (_computedInt == null)
                {
                    DataTable schema = _inner.FieldCount > 0 ? _inner.GetSchemaTable() : null;
                    _computedInt = schema == null ? new bool[0] : schema.Rows.Cast<DataRow>()
                        .Select(row => (Type)row["DataType"] == typeof(long) && (int)row["ColumnSize"] != 20).ToArray();
                }
                return _computedInt;
            }
        }

        private bool Narrowed(int ordinal) => ordinal < ComputedInt.Length && ComputedInt[ordinal];

        public override Type GetFieldType(int ordinal) => Narrowed(ordinal) ? typeof(int) : _inner.GetFieldType(ordinal);

        public override DataTable GetSchemaTable()
        {
            DataTable schema = _inner.GetSchemaTable();
            if (schema != null)
            {
                for (int i = 0; i < schema.Rows.Count; i++)
                {
                    if (Narrowed(i))
                    {
                        schema.Rows[i]["DataType"] = typeof(int);
                    }
                }
            }
            return schema;
        }

        public override object GetValue(int ordinal)
        {
            object value = _inner.GetValue(ordinal);
            return Narrowed(ordinal) && !(value is DBNull) ? Convert.ToInt32(value) : value;
        }

        public override int GetValues(object[] values)
        {
            int count = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < count; i++)
            {
                values[i] = GetValue(i);
            }
            return count;
        }

        public override bool NextResult()
        {
            _computedInt = null;
            return _inner.NextResult();
        }

        public override object this[int ordinal] => GetValue(ordinal);

        public override object this[string name] => GetValue(GetOrdinal(name));

        public override int Depth => _inner.Depth;

        public override int FieldCount => _inner.FieldCount;

        public override bool HasRows => _inner.HasRows;

        public override bool IsClosed => _inner.IsClosed;

        public override int RecordsAffected => _inner.RecordsAffected;

        public override bool Read() => _inner.Read();

        public override void Close() => _inner.Close();

        public override bool GetBoolean(int ordinal) => _inner.GetBoolean(ordinal);

        public override byte GetByte(int ordinal) => _inner.GetByte(ordinal);

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) => _inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);

        public override char GetChar(int ordinal) => _inner.GetChar(ordinal);

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) => _inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);

        /// <summary>
        /// A narrowed column still gets the type name MySqlDataReader gives its BIGINT here, while
        /// GetFieldType says int; SqlDataReader would name an int column int.
        /// </summary>
        public override string GetDataTypeName(int ordinal) => _inner.GetDataTypeName(ordinal);

        public override DateTime GetDateTime(int ordinal) => _inner.GetDateTime(ordinal);

        public override decimal GetDecimal(int ordinal) => _inner.GetDecimal(ordinal);

        public override double GetDouble(int ordinal) => _inner.GetDouble(ordinal);

        public override float GetFloat(int ordinal) => _inner.GetFloat(ordinal);

        public override Guid GetGuid(int ordinal) => _inner.GetGuid(ordinal);

        public override short GetInt16(int ordinal) => _inner.GetInt16(ordinal);

        public override int GetInt32(int ordinal) => _inner.GetInt32(ordinal);

        /// <summary>
        /// A narrowed column still reads as a long here, whereas SqlDataReader throws
        /// InvalidCastException for GetInt64 on an int column.
        /// </summary>
        public override long GetInt64(int ordinal) => _inner.GetInt64(ordinal);

        public override string GetName(int ordinal) => _inner.GetName(ordinal);

        public override int GetOrdinal(string name) => _inner.GetOrdinal(name);

        public override string GetString(int ordinal) => _inner.GetString(ordinal);

        public override bool IsDBNull(int ordinal) => _inner.IsDBNull(ordinal);

        public override IEnumerator GetEnumerator() => new DbEnumerator(this);

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _inner.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
