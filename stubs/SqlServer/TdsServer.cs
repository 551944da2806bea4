// Stand-in for Microsoft SQL Server: a small working replacement that speaks TDS 7.4 on 127.0.0.1
// to System.Data.SqlClient and hands the SQL on to SQLite (Mono.Data.Sqlite), one database file
// per database name (<name>.db) in its data folder. It answers PRELOGIN without encryption,
// checks LOGIN7 against its one user and password, runs SQL batches and sp_executesql calls with
// their typed parameters, sends result sets (int, tinyint, smallint, bigint, bit, datetime,
// decimal, float, nvarchar, varbinary after the columns' declared types) with row counts, accepts
// SET statements, turns SELECT TOP n into LIMIT n, and sends SQLite's errors as ERROR tokens.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;

namespace SqlServer
{
    public class TdsServer : IDisposable
    {
        private readonly TcpListener _listener;
        private readonly string _folder;
        private readonly string _user;
        private readonly string _password;

        public TdsServer(string dataFolder, string user, string password, int port)
        {
            _folder = dataFolder;
            _user = user;
            _password = password;
            Directory.CreateDirectory(dataFolder);
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public int Port { get; }

        private void Accept()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = _listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                new Thread(() => new Session(this, client).Serve()) { IsBackground = true }.Start();
            }
        }

        public void Dispose() => _listener.Stop();

        private class Session
        {
            private const byte SqlBatch = 0x01, Rpc = 0x03, Reply = 0x04, Attention = 0x06, Login7 = 0x10, PreLogin = 0x12;
            private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // Latin1_General_CI_AS, code page 1252
            private static readonly Encoding Ansi = Encoding.GetEncoding(1252);
            private readonly TdsServer _server;
            private readonly TcpClient _client;
            private readonly NetworkStream _stream;
            private SqliteConnection _database;
            private int _packetSize = 4096;

            public Session(TdsServer server, TcpClient client)
            {
                _server = server;
                _client = client;
                _stream = client.GetStream();
            }

            public void Serve()
            {
                using (_client)
                {
                    try
                    {
                        byte type;
                        byte[] message;
                        while ((message = Read(out type)) != null)
                        {
                            switch (type)
                            {
                                case PreLogin: Send(PreLoginReply()); break;
                                case Login7: if (!Login(message)) return; break;
                                case SqlBatch: Batch(message); break;
                                case Rpc: Call(message); break;
                                // Attention only gets its acknowledgment here. Messages are
                                // handled one at a time, so no batch is still running for it to
                                // cancel, as SQL Server would.
                                case Attention: var attention = new Tokens(); attention.Done(0xFD, 0x20, 0); Send(attention.ToArray()); break;
                            }
                        }
                    }
                    catch (IOException)
                    {
                    }
                    finally
                    {
                        _database?.Dispose();
                    }
                }
            }

            /// <summary>One message, put together from its packets; null when the client has gone.</summary>
            private byte[] Read(out byte type)
            {
                var message = new MemoryStream();
                type = 0;
                byte status;
                do
                {
                    byte[] header = ReadExactly(8);
                    if (header == null)
                        return null;
                    type = header[0];
                    status = header[1];
                    byte[] body = ReadExactly(((header[2] << 8) | header[3]) - 8);
                    message.Write(body, 0, body.Length);
                }
                while ((status & 0x01) == 0);
                return message.ToArray();
            }

            private byte[] ReadExactly(int count)
            {
                var buffer = new byte[count];
                for (int read = 0; read < count;)
                {
                    int got = _stream.Read(buffer, read, count - read);
                    if (got == 0)
                        return null;
                    read += got;
                }
                return buffer;
            }

            private void Send(byte[] data)
            {
                int chunk = _packetSize - 8;
                byte packetId = 1;
                for (int offset = 0; offset == 0 || offset < data.Length; offset += chunk)
                {
                    int length = Math.Min(chunk, data.Length - offset);
                    bool last = offset + length >= data.Length;
                    var packet = new byte[length + 8];
                    packet[0] = Reply;
                    packet[1] = (byte)(last ? 0x01 : 0x00);
                    packet[2] = (byte)((length + 8) >> 8);
                    packet[3] = (byte)(length + 8);
                    packet[6] = packetId++;
                    Buffer.BlockCopy(data, offset, packet, 8, length);
                    _stream.Write(packet, 0, packet.Length);
                }
            }

            private static byte[] PreLoginReply()
            {
                // Options (token, offset, length) then their data: version, encryption not
                // supported, no instance, no MARS.
                byte[][] options = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0x00 }, new byte[] { 0x00 } };
                var reply = new MemoryStream();
                int offset = options.Length * 5 + 1;
                for (int i = 0; i < options.Length; i++)
                {
                    reply.Write(new[] { (byte)(i == 3 ? 4 : i), (byte)(offset >> 8), (byte)offset, (byte)0, (byte)options[i].Length }, 0, 5);
                    offset += options[i].Length;
                }
                reply.WriteByte(0xFF);
                foreach (byte[] option in options)
                    reply.Write(option, 0, option.Length);
                return reply.ToArray();
            }

            private bool Login(byte[] login)
            {
                Func<int, string> text = at => Encoding.Unicode.GetString(login, BitConverter.ToUInt16(login, at), BitConverter.ToUInt16(login, at + 2) * 2);
                string user = text(40);
                byte[] scrambled = new byte[BitConverter.ToUInt16(login, 46) * 2];
                Buffer.BlockCopy(login, BitConverter.ToUInt16(login, 44), scrambled, 0, scrambled.Length);
                for (int i = 0; i < scrambled.Length; i++)
                {
                    byte b = (byte)(scrambled[i] ^ 0xA5);
                    scrambled[i] = (byte)((b << 4) | (b >> 4));
                }
                string database = text(68);
                var tokens = new Tokens();
                // Only one user and password are accepted, and the password is compared as text
                // once LOGIN7's byte scrambling is undone. SQL Server checks against its own set
                // of logins.
                if (user != _server._user || Encoding.Unicode.GetString(scrambled) != _server._password)
                {
                    tokens.Error(18456, 14, "Login failed for user '" + user + "'.");
                    tokens.Done(0xFD, 0x02, 0);
                    Send(tokens.ToArray());
                    return false;
                }
                // An empty database name opens master.db here, where SQL Server would use the
                // login's default database.
                if (database == "")
                    database = "master";
                // SQLite creates a database file that does not exist, so the login still succeeds.
                // SQL Server refuses a login to a missing database with error 4060.
                _database = new SqliteConnection("Data Source=" + Path.Combine(_server._folder, database + ".db") + ";Version=3");
                _database.Open();
                _packetSize = Math.Max(512, Math.Min(32767, BitConverter.ToInt32(login, 8)));
                tokens.EnvChange(1, database, "master");
                tokens.EnvChange(7, Collation, new byte[0]);
                tokens.EnvChange(4, _packetSize.ToString(), _packetSize.ToString());
                tokens.LoginAck();
                tokens.Done(0xFD, 0, 0);
                Send(tokens.ToArray());
                return true;
            }

            private void Batch(byte[] message)
            {
                int headers = BitConverter.ToInt32(message, 0);
                Execute(Encoding.Unicode.GetString(message, headers, message.Length - headers), new List<SqliteParameter>(), false);
            }

            /// <summary>An RPC: sp_executesql with its statement, its declarations and its parameters.</summary>
            private void Call(byte[] message)
            {
                var reader = new BinaryReader(new MemoryStream(message));
                reader.ReadBytes(BitConverter.ToInt32(message, 0));
                // The procedure name or ID is read and ignored, so every RPC runs as
                // sp_executesql. Its first parameter is the statement and its second, the
                // declarations, is skipped, whereas SQL Server runs the procedure that was asked
                // for.
                ushort nameLength = reader.ReadUInt16();
                if (nameLength == 0xFFFF)
                    reader.ReadUInt16();
                else
                    reader.ReadBytes(nameLength * 2);
                reader.ReadUInt16();
                var values = new List<KeyValuePair<string, object>>();
                while (reader.BaseStream.Position < reader.BaseStream.Length)
                {
                    string name = Encoding.Unicode.GetString(reader.ReadBytes(reader.ReadByte() * 2));
                    // The status byte that marks output parameters is skipped, and no RETURNVALUE
                    // tokens are ever sent. Unlike with SQL Server, an output parameter gets no
                    // value back.
                    reader.ReadByte();
                    values.Add(new KeyValuePair<string, object>(name, ReadValue(reader)));
                }
                var parameters = values.Skip(2).Select(value => new SqliteParameter(value.Key, value.Value ?? DBNull.Value)).ToList();
                Execute((string)values[0].Value, parameters, true);
            }

            private void Execute(string sql, List<SqliteParameter> parameters, bool inProcedure)
            {
                byte done = (byte)(inProcedure ? 0xFF : 0xFD);
                var tokens = new Tokens();
                // SET statements are removed rather than run. An option such as SET NOCOUNT ON has
                // no effect, and row counts are still sent, unlike with SQL Server.
                sql = Regex.Replace(sql, @"\bSET\s+\w+(\s*,\s*\w+)*\s+\w+\s*(;|$)", "", RegexOptions.IgnoreCase | RegexOptions.Multiline);
                // Only a statement that as a whole begins with SELECT TOP n is rewritten. All
                // other T-SQL reaches SQLite unchanged, so only what SQLite's own dialect accepts
                // will run.
                sql = Regex.Replace(sql, @"^\s*SELECT\s+TOP\s+\(?(\d+)\)?\s+(.*?)\s*;?\s*$", "SELECT $2 LIMIT $1", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                try
                {
                    if (sql.Trim() != "")
                    {
                        using (var command = new SqliteCommand(sql, _database))
                        {
                            command.Parameters.AddRange(parameters.ToArray());
                            using (SqliteDataReader reader = command.ExecuteReader())
                            {
                                do
                                {
                                    if (reader.FieldCount > 0)
                                        tokens.Results(reader, done);
                                }
                                while (reader.NextResult());
                                if (reader.RecordsAffected >= 0)
                                    tokens.Done(done, 0x11, reader.RecordsAffected);
                            }
                        }
                    }
                    if (inProcedure)
                        tokens.ReturnStatus(0);
                    tokens.Done((byte)(inProcedure ? 0xFE : 0xFD), 0, 0);
                }
                catch (SqliteException e)
                {
                    // Every SQLite error goes out as error 50000 at severity 16 with SQLite's
                    // message, where SQL Server sends its own error numbers and messages.
                    tokens.Error(50000, 16, e.Message);
                    tokens.Done((byte)(inProcedure ? 0xFE : 0xFD), 0x02, 0);
                }
                Send(tokens.ToArray());
            }

            private static object ReadValue(BinaryReader reader)
            {
                byte type = reader.ReadByte();
                switch (type)
                {
                    case 0x26: // INTN
                    case 0x68: // BITN
                    case 0x6D: // FLTN
                    case 0x6E: // MONEYN
                    case 0x6F: // DATETIMN
                    case 0x24: // GUIDN
                        reader.ReadByte();
                        byte[] bytes = reader.ReadBytes(reader.ReadByte());
                        if (bytes.Length == 0)
                            return null;
                        switch (type)
                        {
                            case 0x26: return bytes.Length == 1 ? bytes[0] : bytes.Length == 2 ? BitConverter.ToInt16(bytes, 0) : bytes.Length == 4 ? BitConverter.ToInt32(bytes, 0) : BitConverter.ToInt64(bytes, 0);
                            case 0x68: return bytes[0] != 0;
                            case 0x6D: return bytes.Length == 4 ? BitConverter.ToSingle(bytes, 0) : BitConverter.ToDouble(bytes, 0);
                            case 0x6E: return (bytes.Length == 4 ? BitConverter.ToInt32(bytes, 0) : ((long)BitConverter.ToInt32(bytes, 0) << 32) | BitConverter.ToUInt32(bytes, 4)) / 10000m;
                            case 0x6F:
                                return bytes.Length == 4
                                    ? new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(bytes, 0)).AddMinutes(BitConverter.ToUInt16(bytes, 2))
                                    : new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(bytes, 0)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(bytes, 4) * 10 / 3.0));
                            default: return new Guid(bytes);
                        }
                    case 0x6A: // DECIMALN
                    case 0x6C: // NUMERICN
                        reader.ReadByte();
                        reader.ReadByte();
                        byte scale = reader.ReadByte();
                        byte[] number = reader.ReadBytes(reader.ReadByte());
                        if (number.Length == 0)
                            return null;
                        byte[] digits = new byte[16];
                        Buffer.BlockCopy(number, 1, digits, 0, Math.Min(12, number.Length - 1));
                        return new decimal(BitConverter.ToInt32(digits, 0), BitConverter.ToInt32(digits, 4), BitConverter.ToInt32(digits, 8), number[0] == 0, scale);
                    case 0xA7: // BIGVARCHAR
                    case 0xAF: // BIGCHAR
                    case 0xE7: // NVARCHAR
                    case 0xEF: // NCHAR
                    case 0xA5: // BIGVARBINARY
                    case 0xAD: // BIGBINARY
                        ushort maxLength = reader.ReadUInt16();
                        if (type != 0xA5 && type != 0xAD)
                            reader.ReadBytes(5);
                        byte[] data;
                        if (maxLength == 0xFFFF)
                            data = ReadPartlyLengthPrefixed(reader);
                        else
                        {
                            ushort length = reader.ReadUInt16();
                            data = length == 0xFFFF ? null : reader.ReadBytes(length);
                        }
                        if (data == null || type == 0xA5 || type == 0xAD)
                            return data;
                        return type == 0xE7 || type == 0xEF ? Encoding.Unicode.GetString(data) : Ansi.GetString(data);
                    default:
                        // Parameters of TDS types not listed here, such as datetime2, date or
                        // time, are refused with NotSupportedException, whereas SQL Server accepts
                        // them.
                        throw new NotSupportedException("TDS type 0x" + type.ToString("X2"));
                }
            }

            private static byte[] ReadPartlyLengthPrefixed(BinaryReader reader)
            {
                if (reader.ReadUInt64() == ulong.MaxValue)
                    return null;
                var data = new MemoryStream();
                for (uint chunk = reader.ReadUInt32(); chunk > 0; chunk = reader.ReadUInt32())
                    data.Write(reader.ReadBytes((int)chunk), 0, (int)chunk);
                return data.ToArray();
            }
        }

        /// <summary>The tokens of one reply.</summary>
        private class Tokens
        {
            private readonly MemoryStream _data = new MemoryStream();
            private readonly BinaryWriter _writer;

            public Tokens() { _writer = new BinaryWriter(_data, Encoding.Unicode); }

            public byte[] ToArray() => _data.ToArray();

            private void BVarChar(string text)
            {
                _writer.Write((byte)text.Length);
                _writer.Write(Encoding.Unicode.GetBytes(text));
            }

            private void UsVarChar(string text)
            {
                _writer.Write((ushort)text.Length);
                _writer.Write(Encoding.Unicode.GetBytes(text));
            }

            /// <summary>A DONE, DONEPROC or DONEINPROC token; a count after a SELECT is not one of rows affected.</summary>
            public void Done(byte token, ushort status, long count, ushort command = 0)
            {
                _writer.Write(token);
                _writer.Write(status);
                _writer.Write(command);
                _writer.Write(count);
            }

            public void ReturnStatus(int status)
            {
                _writer.Write((byte)0x79);
                _writer.Write(status);
            }

            public void Error(int number, byte severity, string message)
            {
                const string server = "SqlServer stand-in";
                _writer.Write((byte)0xAA);
                _writer.Write((ushort)(4 + 1 + 1 + 2 + message.Length * 2 + 1 + server.Length * 2 + 1 + 4));
                _writer.Write(number);
                _writer.Write((byte)1);
                _writer.Write(severity);
                UsVarChar(message);
                BVarChar(server);
                BVarChar("");
                _writer.Write(1);
            }

            public void EnvChange(byte type, string newValue, string oldValue)
            {
                _writer.Write((byte)0xE3);
                _writer.Write((ushort)(1 + 1 + newValue.Length * 2 + 1 + oldValue.Length * 2));
                _writer.Write(type);
                BVarChar(newValue);
                BVarChar(oldValue);
            }

            public void EnvChange(byte type, byte[] newValue, byte[] oldValue)
            {
                _writer.Write((byte)0xE3);
                _writer.Write((ushort)(1 + 1 + newValue.Length + 1 + oldValue.Length));
                _writer.Write(type);
                _writer.Write((byte)newValue.Length);
                _writer.Write(newValue);
                _writer.Write((byte)oldValue.Length);
                _writer.Write(oldValue);
            }

            public void LoginAck()
            {
                const string program = "SqlServer stand-in";
                _writer.Write((byte)0xAD);
                _writer.Write((ushort)(1 + 4 + 1 + program.Length * 2 + 4));
                _writer.Write((byte)1);
                _writer.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
                BVarChar(program);
                _writer.Write(new byte[] { 15, 0, 0x07, 0xD0 });
            }

            private enum Kind { TinyInt, SmallInt, Int, BigInt, Bit, DateTime, Decimal, Float, NVarChar, VarBinary }

            /// <summary>A result set: its columns after their declared types (or the first value's), its rows and a DONE with their count.</summary>
            public void Results(SqliteDataReader reader, byte done)
            {
                var rows = new List<object[]>();
                while (reader.Read())
                {
                    var row = new object[reader.FieldCount];
                    for (int i = 0; i < row.Length; i++)
                        row[i] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                    rows.Add(row);
                }
                var kinds = new Kind[reader.FieldCount];
                var scales = new byte[reader.FieldCount];
                _writer.Write((byte)0x81);
                _writer.Write((ushort)kinds.Length);
                for (int i = 0; i < kinds.Length; i++)
                {
                    string declared = reader.GetDataTypeName(i)?.ToUpperInvariant() ?? "";
                    object first = rows.Select(row => row[i]).FirstOrDefault(value => value != null);
                    kinds[i] = KindOf(declared, first);
                    Match decimalType = Regex.Match(declared, @"\(\s*\d+\s*,\s*(\d+)\s*\)");
                    scales[i] = (byte)(decimalType.Success ? int.Parse(decimalType.Groups[1].Value) : first is decimal d ? (decimal.GetBits(d)[3] >> 16) & 0xFF : 0);
                    _writer.Write(0);
                    _writer.Write((ushort)0x0001);
                    switch (kinds[i])
                    {
                        case Kind.TinyInt: _writer.Write(new byte[] { 0x26, 1 }); break;
                        case Kind.SmallInt: _writer.Write(new byte[] { 0x26, 2 }); break;
                        case Kind.Int: _writer.Write(new byte[] { 0x26, 4 }); break;
                        case Kind.BigInt: _writer.Write(new byte[] { 0x26, 8 }); break;
                        case Kind.Bit: _writer.Write(new byte[] { 0x68, 1 }); break;
                        case Kind.DateTime: _writer.Write(new byte[] { 0x6F, 8 }); break;
                        case Kind.Decimal: _writer.Write(new byte[] { 0x6A, 17, 38, scales[i] }); break;
                        case Kind.Float: _writer.Write(new byte[] { 0x6D, 8 }); break;
                        case Kind.NVarChar: _writer.Write(new byte[] { 0xE7, 0xFF, 0xFF, 0x09, 0x04, 0xD0, 0x00, 0x34 }); break;
                        case Kind.VarBinary: _writer.Write(new byte[] { 0xA5, 0xFF, 0xFF }); break;
                    }
                    BVarChar(reader.GetName(i));
                }
                foreach (object[] row in rows)
                {
                    _writer.Write((byte)0xD1);
                    for (int i = 0; i < row.Length; i++)
                        Value(kinds[i], scales[i], row[i]);
                }
                Done(done, 0x11, rows.Count, 0xC1);
            }

            /// <summary>
            /// Column types come from substrings of SQLite's declared type names, or from the first
            /// non-null value when none is declared, rather than from real SQL Server column types.
            /// Text goes out as nvarchar(max), binary as varbinary(max) and every decimal with
            /// precision 38.
            /// </summary>
            private static Kind KindOf(string declared, object first)
            {
                if (declared.Contains("TINYINT")) return Kind.TinyInt;
                if (declared.Contains("SMALLINT")) return Kind.SmallInt;
                if (declared.Contains("BIGINT")) return Kind.BigInt;
                if (declared.Contains("INT")) return Kind.Int;
                if (declared.Contains("BIT") || declared.Contains("BOOL")) return Kind.Bit;
                if (declared.Contains("DATE") || declared.Contains("TIME")) return Kind.DateTime;
                if (declared.Contains("DEC") || declared.Contains("NUMERIC")) return Kind.Decimal;
                if (declared.Contains("FLOAT") || declared.Contains("REAL") || declared.Contains("DOUB") || declared.Contains("MONEY")) return Kind.Float;
                if (declared.Contains("BLOB") || declared.Contains("BINARY") || declared.Contains("IMAGE")) return Kind.VarBinary;
                if (declared != "") return Kind.NVarChar;
                if (first is long || first is int) return Kind.BigInt;
                if (first is double) return Kind.Float;
                if (first is byte[]) return Kind.VarBinary;
                return Kind.NVarChar;
            }

            private void Value(Kind kind, byte scale, object value)
            {
                if (kind == Kind.NVarChar || kind == Kind.VarBinary)
                {
                    if (value == null)
                    {
                        _writer.Write(ulong.MaxValue);
                        return;
                    }
                    byte[] data = kind == Kind.VarBinary ? (value as byte[] ?? Encoding.UTF8.GetBytes(Convert.ToString(value, CultureInfo.InvariantCulture)))
                        : Encoding.Unicode.GetBytes(value is DateTime time ? time.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) : Convert.ToString(value, CultureInfo.InvariantCulture));
                    _writer.Write((ulong)data.Length);
                    if (data.Length > 0)
                    {
                        _writer.Write(data.Length);
                        _writer.Write(data);
                    }
                    _writer.Write(0);
                    return;
                }
                if (value == null)
                {
                    _writer.Write((byte)0);
                    return;
                }
                switch (kind)
                {
                    case Kind.TinyInt: _writer.Write((byte)1); _writer.Write(Convert.ToByte(value)); break;
                    case Kind.SmallInt: _writer.Write((byte)2); _writer.Write(Convert.ToInt16(value)); break;
                    case Kind.Int: _writer.Write((byte)4); _writer.Write(Convert.ToInt32(value)); break;
                    case Kind.BigInt: _writer.Write((byte)8); _writer.Write(Convert.ToInt64(value)); break;
                    case Kind.Bit: _writer.Write((byte)1); _writer.Write((byte)(Convert.ToBoolean(value) ? 1 : 0)); break;
                    case Kind.Float: _writer.Write((byte)8); _writer.Write(Convert.ToDouble(value, CultureInfo.InvariantCulture)); break;
                    case Kind.DateTime:
                        DateTime date = value is DateTime given ? given : DateTime.Parse(Convert.ToString(value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                        TimeSpan since = date - new DateTime(1900, 1, 1);
                        _writer.Write((byte)8);
                        _writer.Write((int)Math.Floor(since.TotalDays));
                        _writer.Write((uint)Math.Round((since - TimeSpan.FromDays(Math.Floor(since.TotalDays))).TotalMilliseconds * 0.3));
                        break;
                    case Kind.Decimal:
                        decimal number = Math.Round(Convert.ToDecimal(value, CultureInfo.InvariantCulture), scale);
                        decimal whole = Math.Abs(number) * (decimal)Math.Pow(10, scale);
                        int[] bits = decimal.GetBits(decimal.Truncate(whole));
                        _writer.Write((byte)17);
                        _writer.Write((byte)(number < 0 ? 0 : 1));
                        _writer.Write(bits[0]);
                        _writer.Write(bits[1]);
                        _writer.Write(bits[2]);
                        _writer.Write(0);
                        break;
                }
            }
        }
    }
}
