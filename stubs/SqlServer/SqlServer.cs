// STAND-IN for Microsoft SQL Server, which is not on these machines. A small TDS 7.4 server that
// System.Data.SqlClient connects to unchanged: PRELOGIN (no encryption, no MARS), LOGIN7 with
// SQL Server authentication, SQL batches and RPC sp_executesql. Each database is a SQLite file
// <data folder>/<name>.db; master is always there and CREATE DATABASE makes a new one. Only the
// dialect the project's SQL needs is rewritten (SELECT TOP n, INFORMATION_SCHEMA.TABLES).
// It listens on 127.0.0.1 only.
// Usage: mono SqlServer.exe <port> <data folder> <login> <password>
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    internal class SqlServerException : Exception
    {
        public readonly int Number;
        public readonly byte Class;

        public SqlServerException(int number, byte severity, string message) : base(message)
        {
            Number = number;
            Class = severity;
        }
    }

    internal static class Program
    {
        internal static string DataFolder;
        internal static string Login;
        internal static string Password;

        private static void Main(string[] args)
        {
            if (args.Length != 4)
            {
                Console.Error.WriteLine("Usage: mono SqlServer.exe <port> <data folder> <login> <password>");
                Environment.Exit(1);
            }
            DataFolder = Path.GetFullPath(args[1]);
            Login = args[2];
            Password = args[3];
            Directory.CreateDirectory(DataFolder);
            // Opening the connection creates master's file when it is missing. Here master is an
            // empty SQLite file, without the system tables SQL Server's master holds.
            new SqliteConnection("Data Source=" + DatabaseFile("master")).Open();

            var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + args[0]);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => new Session(client).Run()) { IsBackground = true }.Start();
            }
        }

        internal static string DatabaseFile(string name)
        {
            return Path.Combine(DataFolder, name.Trim('[', ']').ToLowerInvariant() + ".db");
        }
    }

    internal class Session
    {
        private const byte PRELOGIN = 0x12, LOGIN7 = 0x10, SQLBATCH = 0x01, RPC = 0x03, ATTENTION = 0x06, REPLY = 0x04;
        private readonly TcpClient _client;
        private readonly NetworkStream _stream;
        private SqliteConnection _db;
        private string _database;
        private int _packetSize = 4096;

        public Session(TcpClient client)
        {
            _client = client;
            _stream = client.GetStream();
        }

        public void Run()
        {
            try
            {
                byte type;
                byte[] message;
                while (ReadMessage(out type, out message))
                {
                    switch (type)
                    {
                        case PRELOGIN: Send(PreLoginReply()); break;
                        case LOGIN7: Send(LoginReply(message)); break;
                        case SQLBATCH: Send(Execute(Encoding.Unicode.GetString(message, HeadersLength(message), message.Length - HeadersLength(message)), null)); break;
                        case RPC: Send(Rpc(message)); break;
                        // This only acknowledges the attention with a DONE that has the attention
                        // flag set. Each batch has already finished before the next message is
                        // read, so nothing is cancelled, whereas SQL Server stops the running
                        // request.
                        case ATTENTION: Send(Done(0x0020, 0)); break;
                    }
                }
            }
            catch (IOException)
            {
            }
            finally
            {
                if (_db != null)
                    _db.Dispose();
                _client.Close();
            }
        }

        #region Packets
        private bool ReadMessage(out byte type, out byte[] message)
        {
            var body = new MemoryStream();
            type = 0;
            message = null;
            var header = new byte[8];
            while (true)
            {
                if (!ReadAll(header, 8))
                    return false;
                type = header[0];
                int length = (header[2] << 8) | header[3];
                var data = new byte[length - 8];
                if (!ReadAll(data, data.Length))
                    return false;
                body.Write(data, 0, data.Length);
                if ((header[1] & 0x01) != 0)
                    break;
            }
            message = body.ToArray();
            return true;
        }

        private bool ReadAll(byte[] buffer, int count)
        {
            int read = 0;
            while (read < count)
            {
                int n = _stream.Read(buffer, read, count - read);
                if (n <= 0)
                    return false;
                read += n;
            }
            return true;
        }

        private void Send(byte[] payload)
        {
            int max = _packetSize - 8;
            byte packetId = 1;
            for (int offset = 0; offset < payload.Length || offset == 0; offset += max)
            {
                int n = Math.Min(max, payload.Length - offset);
                bool last = offset + n >= payload.Length;
                var packet = new byte[n + 8];
                packet[0] = REPLY;
                packet[1] = (byte)(last ? 0x01 : 0x00);
                packet[2] = (byte)((n + 8) >> 8);
                packet[3] = (byte)(n + 8);
                packet[6] = packetId++;
                Buffer.BlockCopy(payload, offset, packet, 8, n);
                _stream.Write(packet, 0, packet.Length);
                if (last)
                    break;
            }
        }

        // SQL batches and RPC requests begin with ALL_HEADERS, whose first 4 bytes give its length.
        private static int HeadersLength(byte[] message)
        {
            return message.Length >= 4 ? BitConverter.ToInt32(message, 0) : 0;
        }
        #endregion Packets

        #region Login
        private static byte[] PreLoginReply()
        {
            // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS (off)
            var options = new[] { new byte[] { 16, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
            var w = new MemoryStream();
            int offset = options.Length * 5 + 1;
            for (int i = 0; i < options.Length; i++)
            {
                w.WriteByte((byte)i);
                w.WriteByte((byte)(offset >> 8));
                w.WriteByte((byte)offset);
                w.WriteByte(0);
                w.WriteByte((byte)options[i].Length);
                offset += options[i].Length;
            }
            w.WriteByte(0xFF);
            foreach (byte[] option in options)
                w.Write(option, 0, option.Length);
            return w.ToArray();
        }

        private static string LoginString(byte[] m, int at, bool password = false)
        {
            int offset = BitConverter.ToUInt16(m, at), length = BitConverter.ToUInt16(m, at + 2) * 2;
            var bytes = new byte[length];
            Buffer.BlockCopy(m, offset, bytes, 0, length);
            if (password)
            {
                // LOGIN7 scrambles the password: each byte has its nibbles swapped and is XORed with 0xA5.
                for (int i = 0; i < length; i++)
                {
                    int b = bytes[i] ^ 0xA5;
                    bytes[i] = (byte)(((b & 0x0F) << 4) | (b >> 4));
                }
            }
            return Encoding.Unicode.GetString(bytes);
        }

        private byte[] LoginReply(byte[] m)
        {
            int packetSize = BitConverter.ToInt32(m, 8);
            string user = LoginString(m, 40), password = LoginString(m, 44, true), database = LoginString(m, 68);
            var w = new TokenWriter();
            // Only the single login and password from the command line are accepted, unlike SQL
            // Server, which checks its own list of logins.
            if (user != Program.Login || password != Program.Password)
                return Error(w, new SqlServerException(18456, 14, "Login failed for user '" + user + "'."));
            if (database.Length == 0)
                database = "master";
            try
            {
                Use(database);
            }
            catch (SqlServerException ex)
            {
                return Error(w, ex);
            }
            w.EnvChange(1, _database, "master");
            w.Byte(0xE3);
            w.UShort(8);
            w.Byte(7);
            w.Byte(5);
            w.Bytes(new byte[] { 0x09, 0x04, 0xD0, 0x00, 0x34 });
            w.Byte(0);
            if (packetSize >= 512 && packetSize <= 32767)
                _packetSize = packetSize;
            w.EnvChange(4, _packetSize.ToString(CultureInfo.InvariantCulture), "4096");
            w.Byte(0xAD);
            string program = "Microsoft SQL Server";
            w.UShort(1 + 4 + 1 + program.Length * 2 + 4);
            w.Byte(1);
            w.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            w.BVarChar(program);
            w.Bytes(new byte[] { 16, 0, 0x07, 0xD0 });
            w.Bytes(Done(0, 0));
            return w.ToArray();
        }

        private void Use(string database)
        {
            string file = Program.DatabaseFile(database);
            if (!File.Exists(file))
                throw new SqlServerException(4060, 11, "Cannot open database \"" + database + "\" requested by the login. The login failed.");
            if (_db != null)
                _db.Dispose();
            _db = new SqliteConnection("Data Source=" + file);
            _db.Open();
            using (var busy = new SqliteCommand("PRAGMA busy_timeout = 10000", _db))
                busy.ExecuteNonQuery();
            _database = database;
        }
        #endregion Login

        #region Requests
        private byte[] Rpc(byte[] m)
        {
            var r = new TokenReader(m, HeadersLength(m));
            ushort nameLength = r.UShort();
            // Only sp_executesql is run, whether named or given as procedure id 10. Any other
            // stored procedure gets error 2812 here, where SQL Server would execute it.
            if (nameLength == 0xFFFF)
            {
                if (r.UShort() != 10)
                    return Error(new TokenWriter(), new SqlServerException(2812, 16, "Could not find stored procedure."));
            }
            else if (!r.Chars(nameLength).Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                return Error(new TokenWriter(), new SqlServerException(2812, 16, "Could not find stored procedure."));
            r.UShort();
            string sql = null;
            var parameters = new Dictionary<string, object>();
            for (int i = 0; !r.End; i++)
            {
                string name = r.Chars(r.Byte());
                r.Byte();
                object value = r.Value();
                // The second parameter, the declaration list, is skipped. Parameters therefore
                // take SQLite's own typing rather than the SQL Server types they were declared
                // with.
                if (i == 0)
                    sql = (string)value;
                else if (i > 1)
                    parameters[name] = value;
            }
            return Execute(sql, parameters);
        }

        private byte[] Execute(string sql, Dictionary<string, object> parameters)
        {
            var w = new TokenWriter();
            try
            {
                // CREATE DATABASE and USE are recognized only when they make up the whole batch.
                // SQL Server also accepts them among other statements; here such batches go to
                // SQLite unchanged.
                Match create = Regex.Match(sql, @"^\s*CREATE\s+DATABASE\s+(\[[^\]]+\]|\w+)\s*;?\s*$", RegexOptions.IgnoreCase);
                Match use = Regex.Match(sql, @"^\s*USE\s+(\[[^\]]+\]|\w+)\s*;?\s*$", RegexOptions.IgnoreCase);
                if (create.Success)
                {
                    string file = Program.DatabaseFile(create.Groups[1].Value);
                    if (File.Exists(file))
                        throw new SqlServerException(1801, 16, "Database '" + create.Groups[1].Value.Trim('[', ']') + "' already exists. Choose a different database name.");
                    using (var db = new SqliteConnection("Data Source=" + file))
                        db.Open();
                    w.Bytes(Done(0, 0));
                    return w.ToArray();
                }
                if (use.Success)
                {
                    string old = _database;
                    Use(use.Groups[1].Value.Trim('[', ']'));
                    w.EnvChange(1, _database, old);
                    w.Bytes(Done(0, 0));
                    return w.ToArray();
                }
                using (var command = new SqliteCommand(Dialect(sql), _db))
                {
                    if (parameters != null)
                        foreach (KeyValuePair<string, object> p in parameters)
                            command.Parameters.AddWithValue(p.Key, p.Value ?? DBNull.Value);
                    using (SqliteDataReader reader = command.ExecuteReader())
                    {
                        if (reader.FieldCount == 0)
                        {
                            w.Bytes(Done(0x0010, reader.RecordsAffected < 0 ? 0 : reader.RecordsAffected, 0));
                            return w.ToArray();
                        }
                        // Only the reader's first result set is encoded, whereas SQL Server sends
                        // one for each statement that returns rows.
                        ResultSet(w, reader);
                    }
                }
                return w.ToArray();
            }
            catch (SqlServerException ex)
            {
                return Error(new TokenWriter(), ex);
            }
            catch (SqliteException ex)
            {
                return Error(new TokenWriter(), Translate(ex));
            }
        }

        // The little of SQL Server's dialect that SQLite does not take.
        private static string Dialect(string sql)
        {
            // The rewritten view has only TABLE_NAME and TABLE_TYPE and never lists views. SQL
            // Server's view also has TABLE_CATALOG and TABLE_SCHEMA.
            sql = Regex.Replace(sql, @"\bINFORMATION_SCHEMA\.TABLES\b",
                "(SELECT name AS TABLE_NAME, 'BASE TABLE' AS TABLE_TYPE FROM sqlite_master WHERE type = 'table')", RegexOptions.IgnoreCase);
            Match top = Regex.Match(sql, @"^(\s*SELECT\s+)TOP\s*\(?\s*(\d+)\s*\)?\s+", RegexOptions.IgnoreCase);
            if (top.Success)
                sql = top.Groups[1].Value + sql.Substring(top.Length).TrimEnd().TrimEnd(';') + " LIMIT " + top.Groups[2].Value;
            return sql;
        }

        private static SqlServerException Translate(SqliteException ex)
        {
            Match m = Regex.Match(ex.Message, @"no such table: (?:\w+\.)?(\S+)");
            if (m.Success)
                return new SqlServerException(208, 16, "Invalid object name '" + m.Groups[1].Value + "'.");
            m = Regex.Match(ex.Message, @"no such column: (?:\w+\.)?(\S+)");
            if (m.Success)
                return new SqlServerException(207, 16, "Invalid column name '" + m.Groups[1].Value + "'.");
            m = Regex.Match(ex.Message, @"near ""([^""]*)"": syntax error");
            if (m.Success)
                return new SqlServerException(102, 15, "Incorrect syntax near '" + m.Groups[1].Value + "'.");
            m = Regex.Match(ex.Message, @"table (\S+) already exists");
            if (m.Success)
                return new SqlServerException(2714, 16, "There is already an object named '" + m.Groups[1].Value + "' in the database.");
            // Any SQLite message not matched above becomes error 50000, where SQL Server would
            // report its own specific error number.
            return new SqlServerException(50000, 16, ex.Message.Replace("\r", " ").Replace("\n", " ").Trim());
        }
        #endregion Requests

        #region Results
        private enum ColumnType { TinyInt, SmallInt, Int, BigInt, Bit, Float, Decimal, NVarChar }

        private static ColumnType TypeOf(string declared, List<object[]> rows, int column, out byte scale)
        {
            scale = 0;
            string d = (declared ?? string.Empty).ToUpperInvariant();
            if (d.Contains("TINYINT")) return ColumnType.TinyInt;
            if (d.Contains("SMALLINT")) return ColumnType.SmallInt;
            if (d.Contains("BIGINT")) return ColumnType.BigInt;
            if (d.Contains("INT")) return ColumnType.Int;
            if (d.Contains("BIT")) return ColumnType.Bit;
            if (d.Contains("REAL") || d.Contains("FLOA") || d.Contains("DOUB")) return ColumnType.Float;
            if (d.Contains("DEC") || d.Contains("NUMERIC") || d.Contains("MONEY"))
            {
                Match m = Regex.Match(d, @",\s*(\d+)\s*\)");
                scale = (byte)(m.Success ? int.Parse(m.Groups[1].Value) : (d.Contains("MONEY") ? 4 : 0));
                return ColumnType.Decimal;
            }
            // Every other declared type, dates and blobs included, is sent as nvarchar. Blobs go
            // as Base64 text, so a client gets strings where SQL Server would return datetime or
            // varbinary values.
            if (d.Length > 0)
                return ColumnType.NVarChar;
            // An expression has no declared type: its values decide, as COUNT(*) gives int.
            bool integer = false, real = false, text = false, big = false;
            foreach (object[] row in rows)
            {
                object v = row[column];
                if (v is long || v is int || v is short) { integer = true; big |= Convert.ToInt64(v) > int.MaxValue || Convert.ToInt64(v) < int.MinValue; }
                else if (v is double || v is float || v is decimal) real = true;
                else if (v != null && !(v is DBNull)) text = true;
            }
            return text ? ColumnType.NVarChar : real ? ColumnType.Float : integer ? (big ? ColumnType.BigInt : ColumnType.Int) : ColumnType.NVarChar;
        }

        private static void ResultSet(TokenWriter w, SqliteDataReader reader)
        {
            var rows = new List<object[]>();
            while (reader.Read())
            {
                var row = new object[reader.FieldCount];
                for (int i = 0; i < row.Length; i++)
                {
                    try
                    {
                        row[i] = reader.GetValue(i);
                    }
                    catch (Exception)
                    {
                        row[i] = reader.GetString(i);
                    }
                }
                rows.Add(row);
            }
            var types = new ColumnType[reader.FieldCount];
            var scales = new byte[reader.FieldCount];
            w.Byte(0x81);
            w.UShort(reader.FieldCount);
            for (int i = 0; i < types.Length; i++)
            {
                types[i] = TypeOf(reader.GetDataTypeName(i), rows, i, out scales[i]);
                w.UInt(0);
                w.UShort(0x0001 | 0x0008);
                switch (types[i])
                {
                    case ColumnType.TinyInt: w.Byte(0x26); w.Byte(1); break;
                    case ColumnType.SmallInt: w.Byte(0x26); w.Byte(2); break;
                    case ColumnType.Int: w.Byte(0x26); w.Byte(4); break;
                    case ColumnType.BigInt: w.Byte(0x26); w.Byte(8); break;
                    case ColumnType.Bit: w.Byte(0x68); w.Byte(1); break;
                    case ColumnType.Float: w.Byte(0x6D); w.Byte(8); break;
                    // Precision is always reported as 38, where SQL Server reports the column's
                    // declared precision.
                    case ColumnType.Decimal: w.Byte(0x6A); w.Byte(17); w.Byte(38); w.Byte(scales[i]); break;
                    default: w.Byte(0xE7); w.UShort(8000); w.Bytes(new byte[] { 0x09, 0x04, 0xD0, 0x00, 0x34 }); break;
                }
                w.BVarChar(reader.GetName(i));
            }
            foreach (object[] row in rows)
            {
                w.Byte(0xD1);
                for (int i = 0; i < row.Length; i++)
                    Value(w, types[i], scales[i], row[i]);
            }
            w.Bytes(Done(0x0010, rows.Count));
        }

        private static void Value(TokenWriter w, ColumnType type, byte scale, object v)
        {
            bool isNull = v == null || v is DBNull;
            if (type == ColumnType.NVarChar)
            {
                if (isNull) { w.UShort(0xFFFF); return; }
                string s = v is byte[] ? Convert.ToBase64String((byte[])v) : Convert.ToString(v, CultureInfo.InvariantCulture);
                w.UShort(s.Length * 2);
                w.Bytes(Encoding.Unicode.GetBytes(s));
                return;
            }
            if (isNull) { w.Byte(0); return; }
            switch (type)
            {
                case ColumnType.TinyInt: w.Byte(1); w.Byte(Convert.ToByte(v)); break;
                case ColumnType.SmallInt: w.Byte(2); w.Bytes(BitConverter.GetBytes(Convert.ToInt16(v))); break;
                case ColumnType.Int: w.Byte(4); w.Bytes(BitConverter.GetBytes(Convert.ToInt32(v))); break;
                case ColumnType.BigInt: w.Byte(8); w.Bytes(BitConverter.GetBytes(Convert.ToInt64(v))); break;
                case ColumnType.Bit: w.Byte(1); w.Byte((byte)(Convert.ToBoolean(v) ? 1 : 0)); break;
                case ColumnType.Float: w.Byte(8); w.Bytes(BitConverter.GetBytes(Convert.ToDouble(v, CultureInfo.InvariantCulture))); break;
                case ColumnType.Decimal:
                    decimal d = Math.Round(Convert.ToDecimal(v, CultureInfo.InvariantCulture), scale);
                    decimal scaled = Math.Abs(d) * (decimal)Math.Pow(10, scale);
                    int[] bits = decimal.GetBits(decimal.Truncate(scaled));
                    w.Byte(17);
                    w.Byte((byte)(d < 0 ? 0 : 1));
                    for (int i = 0; i < 3; i++) w.Bytes(BitConverter.GetBytes(bits[i]));
                    w.UInt(0);
                    break;
            }
        }

        private static byte[] Done(int status, int rows, int command = 0xC1)
        {
            var w = new TokenWriter();
            w.Byte(0xFD);
            w.UShort(status);
            w.UShort(command);
            w.Bytes(BitConverter.GetBytes((long)rows));
            return w.ToArray();
        }

        private static byte[] Error(TokenWriter w, SqlServerException ex)
        {
            var body = new TokenWriter();
            body.UInt((uint)ex.Number);
            body.Byte(1);
            body.Byte(ex.Class);
            body.UShort(ex.Message.Length);
            body.Bytes(Encoding.Unicode.GetBytes(ex.Message));
            // The server name is always localhost, the procedure name empty and the line number 1.
            // SQL Server reports the real server, procedure and line.
            body.BVarChar("localhost");
            body.BVarChar(string.Empty);
            body.UInt(1);
            byte[] b = body.ToArray();
            w.Byte(0xAA);
            w.UShort(b.Length);
            w.Bytes(b);
            w.Bytes(Done(0x0002, 0));
            return w.ToArray();
        }
        #endregion Results
    }

    internal class TokenWriter
    {
        private readonly MemoryStream _w = new MemoryStream();

        public void Byte(int b) { _w.WriteByte((byte)b); }
        public void Bytes(byte[] b) { _w.Write(b, 0, b.Length); }
        public void UShort(int v) { Bytes(BitConverter.GetBytes((ushort)v)); }
        public void UInt(uint v) { Bytes(BitConverter.GetBytes(v)); }
        public void BVarChar(string s) { Byte(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        public byte[] ToArray() { return _w.ToArray(); }

        public void EnvChange(int type, string newValue, string oldValue)
        {
            Byte(0xE3);
            UShort(1 + 1 + newValue.Length * 2 + 1 + oldValue.Length * 2);
            Byte(type);
            BVarChar(newValue);
            BVarChar(oldValue);
        }
    }

    internal class TokenReader
    {
        private readonly byte[] _m;
        private int _at;

        public TokenReader(byte[] m, int at) { _m = m; _at = at; }
        public bool End { get { return _at >= _m.Length; } }
        public byte Byte() { return _m[_at++]; }
        public ushort UShort() { _at += 2; return BitConverter.ToUInt16(_m, _at - 2); }
        public byte[] Bytes(int n) { var b = new byte[n]; Buffer.BlockCopy(_m, _at, b, 0, n); _at += n; return b; }
        public string Chars(int n) { return Encoding.Unicode.GetString(Bytes(n * 2)); }

        // One RPC parameter value: TYPE_INFO then the value, for the types SqlClient sends.
        public object Value()
        {
            byte type = Byte();
            switch (type)
            {
                case 0x26: // INTN
                {
                    Byte();
                    int n = Byte();
                    return n == 0 ? null : n == 1 ? Bytes(1)[0] : n == 2 ? BitConverter.ToInt16(Bytes(2), 0) :
                        n == 4 ? BitConverter.ToInt32(Bytes(4), 0) : (object)BitConverter.ToInt64(Bytes(8), 0);
                }
                case 0x68: // BITN
                {
                    Byte();
                    return Byte() == 0 ? null : (object)(Byte() != 0);
                }
                case 0x6D: // FLTN
                {
                    Byte();
                    int n = Byte();
                    return n == 0 ? null : n == 4 ? BitConverter.ToSingle(Bytes(4), 0) : (object)BitConverter.ToDouble(Bytes(8), 0);
                }
                case 0xE7: // NVARCHAR
                case 0xA7: // VARCHAR
                {
                    ushort max = UShort();
                    Bytes(5);
                    Encoding encoding = type == 0xE7 ? Encoding.Unicode : Encoding.GetEncoding(1252);
                    if (max == 0xFFFF)
                    {
                        ulong total = BitConverter.ToUInt64(Bytes(8), 0);
                        if (total == ulong.MaxValue)
                            return null;
                        var data = new MemoryStream();
                        for (int n = BitConverter.ToInt32(Bytes(4), 0); n > 0; n = BitConverter.ToInt32(Bytes(4), 0))
                            data.Write(Bytes(n), 0, n);
                        return encoding.GetString(data.ToArray());
                    }
                    ushort length = UShort();
                    return length == 0xFFFF ? null : encoding.GetString(Bytes(length));
                }
                // SqlClient sends DateTime, decimal, binary and other parameters as other TDS
                // types. They all end here with error 8016, though SQL Server accepts them.
                default:
                    throw new SqlServerException(8016, 16, "The parameter type 0x" + type.ToString("X2") + " is not supported by this stand-in.");
            }
        }
    }
}
