// One client connection of the SQL Server stand-in (see Program.cs): reads TDS messages,
// answers PRELOGIN and LOGIN7, runs SQL batches and sp_executesql RPCs on MariaDB and
// writes the results back as TDS tokens. Protocol details follow the MS-TDS documents.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using MySql.Data.MySqlClient;

namespace SqlServerStandIn
{
    sealed class TdsSession
    {
        const uint Tds72 = 0x72090002, Tds74 = 0x74000004;
        // SQL_Latin1_General_CP1_CI_AS: LCID 0x0409, flags 0xD0 (case/accent/kana/width), sort id 52.
        static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        static readonly byte[] ServerVersion = { 14, 0, 0x03, 0xE8 }; // 14.0.1000
        static readonly Encoding Ucs2 = Encoding.Unicode;
        static readonly Encoding Ansi = GetAnsi();

        readonly TcpClient client;
        readonly NetworkStream stream;
        readonly string dbHost;
        readonly uint dbPort;
        readonly int spid;
        readonly MemoryStream outBuf = new MemoryStream();
        readonly BinaryWriter w;
        int packetSize = 4096;
        uint tdsVersion = Tds74;
        byte packetId;
        MySqlConnection db;

        public TdsSession(TcpClient client, string dbHost, uint dbPort, int spid)
        {
            this.client = client;
            stream = client.GetStream();
            this.dbHost = dbHost;
            this.dbPort = dbPort;
            this.spid = spid;
            w = new BinaryWriter(outBuf);
        }

        bool Is72 => tdsVersion >= Tds72;

        void Log(string text)
        {
            try { Console.WriteLine($"[{spid}] {text}"); }
            catch (IOException) { } // a closed console must not end the session
        }

        public void Run()
        {
            try
            {
                while (true)
                {
                    byte[] msg = ReadMessage(out byte type);
                    if (msg == null) break;
                    if (type == 0x12) SendPreloginResponse();
                    else if (type == 0x10) { if (!Login(msg)) break; }
                    else if (type == 0x06) { Done(0xFD, 0x20, 0, 0); Flush(true); } // attention after the reply: acknowledge
                    else if (db != null && type == 0x01) Batch(msg);
                    else if (db != null && type == 0x03) Rpc(msg);
                    else Fail(0xFD, 50000, 16, $"TDS message type {type} is not supported by the SQL Server stand-in.");
                }
            }
            catch (IOException) { }
            catch (SocketException) { }
            catch (Exception e) { Log("connection failed: " + e); }
            finally { db?.Dispose(); client.Close(); }
        }

        // ---- packets ----

        // Reads one message (one or more packets up to the one with the EOM status bit); null at end of stream.
        byte[] ReadMessage(out byte type)
        {
            var body = new MemoryStream();
            var head = new byte[8];
            type = 0;
            while (true)
            {
                if (!ReadExact(head, 8)) return null;
                type = head[0];
                int len = (head[2] << 8) | head[3];
                if (len < 8) throw new IOException("bad TDS packet length");
                var part = new byte[len - 8];
                if (!ReadExact(part, part.Length)) return null;
                body.Write(part, 0, part.Length);
                if ((head[1] & 0x01) != 0) return body.ToArray();
            }
        }

        bool ReadExact(byte[] b, int n)
        {
            for (int o = 0; o < n;)
            {
                int r = stream.Read(b, o, n - o);
                if (r <= 0) return false;
                o += r;
            }
            return true;
        }

        // Sends the buffered tokens as packets of the negotiated size; end = last packet of the message (EOM).
        void Flush(bool end)
        {
            byte[] d = outBuf.ToArray();
            int max = packetSize - 8, off = 0;
            while (d.Length - off > max) { SendPacket(d, off, max, false); off += max; }
            if (end) { SendPacket(d, off, d.Length - off, true); off = d.Length; }
            outBuf.SetLength(0);
            outBuf.Write(d, off, d.Length - off);
            if (end) packetId = 0;
        }

        void SendPacket(byte[] d, int off, int n, bool last)
        {
            var p = new byte[n + 8];
            p[0] = 0x04; // tabular result
            p[1] = (byte)(last ? 0x01 : 0x00);
            p[2] = (byte)((n + 8) >> 8); p[3] = (byte)(n + 8);
            p[4] = (byte)(spid >> 8); p[5] = (byte)spid;
            p[6] = ++packetId;
            Buffer.BlockCopy(d, off, p, 8, n);
            stream.Write(p, 0, p.Length);
        }

        // True when the client has sent an ATTENTION packet (cancel) while we are sending results.
        bool AttentionPending()
        {
            Socket s = client.Client;
            if (s.Available < 8) return false;
            var b = new byte[1];
            return s.Receive(b, 1, SocketFlags.Peek) == 1 && b[0] == 0x06;
        }

        // ---- tokens ----

        static void BVarChar(BinaryWriter b, string s)
        {
            if (s.Length > 255) s = s.Substring(0, 255);
            b.Write((byte)s.Length);
            b.Write(Ucs2.GetBytes(s));
        }

        void Token(byte type, Action<BinaryWriter> body)
        {
            var ms = new MemoryStream();
            body(new BinaryWriter(ms));
            w.Write(type);
            w.Write((ushort)ms.Length);
            w.Write(ms.ToArray());
        }

        void EnvChange(byte type, string newValue, string oldValue) =>
            Token(0xE3, b => { b.Write(type); BVarChar(b, newValue); BVarChar(b, oldValue); });

        void Error(int number, byte severity, string message) => Token(0xAA, b =>
        {
            b.Write(number);
            b.Write((byte)1); // state
            b.Write(severity);
            if (message.Length > 4000) message = message.Substring(0, 4000);
            b.Write((ushort)message.Length);
            b.Write(Ucs2.GetBytes(message));
            BVarChar(b, "SqlServerStandIn");
            BVarChar(b, "");
            // SQL Server fills the state and line number from the failing statement and names the
            // real server. Here the state and line number are always 1, the server name is fixed
            // and the procedure name is empty.
            if (Is72) b.Write(1); else b.Write((ushort)1); // line number
        });

        // DONE (0xFD), DONEPROC (0xFE) or DONEINPROC (0xFF). Status: 0x02 error, 0x10 count valid, 0x20 attention ack.
        void Done(byte token, ushort status, ushort curCmd, long rows)
        {
            w.Write(token);
            w.Write(status);
            w.Write(curCmd);
            if (Is72) w.Write((ulong)rows); else w.Write((uint)rows);
        }

        // An ERROR token, then DONE (or DONEPROC) with the error bit, as the whole reply.
        void Fail(byte doneToken, int number, byte severity, string message)
        {
            Error(number, severity, message);
            Done(doneToken, 0x02, 0, 0);
            Flush(true);
        }

        // ---- PRELOGIN and LOGIN7 ----

        void SendPreloginResponse()
        {
            var options = new (byte token, byte[] data)[]
            {
                (0x00, ServerVersion.Concat(new byte[] { 0, 0 }).ToArray()), // VERSION + sub-build
                (0x01, new byte[] { 0x02 }),                                // ENCRYPTION = ENCRYPT_NOT_SUP
                (0x02, new byte[] { 0x00 }),                                // INSTOPT: instance accepted
                (0x04, new byte[] { 0x00 }),                                // MARS off
            };
            int offset = options.Length * 5 + 1;
            foreach (var o in options)
            {
                w.Write(o.token);
                w.Write((byte)(offset >> 8)); w.Write((byte)offset);
                w.Write((byte)(o.data.Length >> 8)); w.Write((byte)o.data.Length);
                offset += o.data.Length;
            }
            w.Write((byte)0xFF);
            foreach (var o in options) w.Write(o.data);
            Flush(true);
        }

        bool Login(byte[] p)
        {
            uint clientVersion = BitConverter.ToUInt32(p, 4);
            tdsVersion = Math.Min(clientVersion, Tds74);
            int requestedSize = (int)BitConverter.ToUInt32(p, 8);
            int newSize = requestedSize == 0 ? 4096 : Math.Max(512, Math.Min(32767, requestedSize));

            string Field(int pos)
            {
                int ib = BitConverter.ToUInt16(p, pos), cch = BitConverter.ToUInt16(p, pos + 2);
                return ib + cch * 2 <= p.Length ? Ucs2.GetString(p, ib, cch * 2) : "";
            }
            string user = Field(40), app = Field(48), database = Field(68);
            int ibPassword = BitConverter.ToUInt16(p, 44), cbPassword = BitConverter.ToUInt16(p, 46) * 2;
            var pw = new byte[cbPassword];
            for (int i = 0; i < cbPassword; i++)
            {
                int b = p[ibPassword + i] ^ 0xA5;          // the client swapped nibbles, then XORed 0xA5
                pw[i] = (byte)(((b << 4) | (b >> 4)) & 0xFF);
            }

            var csb = new MySqlConnectionStringBuilder
            {
                Server = dbHost, Port = dbPort, UserID = user, Password = Ucs2.GetString(pw),
                SslMode = MySqlSslMode.Disabled, CharacterSet = "utf8mb4", Pooling = false,
                AllowUserVariables = true, TreatTinyAsBoolean = false, ConvertZeroDateTime = true,
            };
            if (database.Length > 0) csb.Database = database;
            // Unlike SQL Server, nothing here checks the login. The user, password and database
            // are only passed to MariaDB, and whatever MariaDB refuses becomes the login error.
            try
            {
                db = new MySqlConnection(csb.ConnectionString);
                db.Open();
            }
            catch (Exception e)
            {
                Log($"login of '{user}' to '{database}' refused: {e.Message}");
                db?.Dispose();
                db = null;
                Fail(0xFD, 18456, 14, e.Message); // like SQL Server's login failure
                return false;
            }
            Log($"login of '{user}' to '{db.Database}' from '{app}' (TDS {tdsVersion:X8}, packet size {newSize})");

            EnvChange(1, db.Database ?? "", "master");
            Token(0xE3, b => { b.Write((byte)7); b.Write((byte)Collation.Length); b.Write(Collation); b.Write((byte)0); });
            Token(0xAD, b =>
            {
                b.Write((byte)1); // interface: SQL_TSQL
                b.Write((byte)(tdsVersion >> 24)); b.Write((byte)(tdsVersion >> 16));
                b.Write((byte)(tdsVersion >> 8)); b.Write((byte)tdsVersion);
                BVarChar(b, "Microsoft SQL Server");
                b.Write(ServerVersion);
            });
            EnvChange(4, newSize.ToString(CultureInfo.InvariantCulture), packetSize.ToString(CultureInfo.InvariantCulture));
            Done(0xFD, 0, 0, 0);
            Flush(true);
            packetSize = newSize;
            return true;
        }

        // ---- requests ----

        // TDS 7.2+ requests start with ALL_HEADERS, whose first DWORD is its total length.
        int SkipAllHeaders(byte[] p) => Is72 && p.Length >= 4 ? (int)BitConverter.ToUInt32(p, 0) : 0;

        void Batch(byte[] p)
        {
            int o = SkipAllHeaders(p);
            Execute(Ucs2.GetString(p, o, p.Length - o), null, false);
        }

        void Rpc(byte[] p)
        {
            int o = SkipAllHeaders(p);
            int nameLength = BitConverter.ToUInt16(p, o), procId = BitConverter.ToUInt16(p, o + 2);
            string name = nameLength != 0xFFFF ? Ucs2.GetString(p, o + 2, nameLength * 2)
                : procId == 10 ? "sp_executesql" : "procedure id " + procId;
            o += 2 + (nameLength == 0xFFFF ? 2 : nameLength * 2) + 2; // name or id, option flags

            var args = new List<KeyValuePair<string, object>>();
            try
            {
                while (o < p.Length && p[o] != 0xFF && p[o] != 0x80) // stop at a batch separator: one RPC per message
                {
                    int n = p[o++];
                    string paramName = Ucs2.GetString(p, o, n * 2);
                    o += n * 2 + 1; // name, status flags
                    args.Add(new KeyValuePair<string, object>(paramName, ReadValue(p, ref o)));
                }
            }
            catch (Exception e)
            {
                Fail(0xFE, 50000, 16, "Could not read the RPC parameters: " + e.Message);
                return;
            }
            // Only sp_executesql with a string statement runs, where SQL Server would run any
            // stored procedure named. The name is reduced to its last dotted part with brackets
            // trimmed, so "dbo.[sp_executesql]" becomes "[sp_executesql]" and then
            // "sp_executesql", which matches.
            string bare = name.Substring(name.LastIndexOf('.') + 1).Trim('[', ']');
            if (!bare.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) || args.Count == 0 || !(args[0].Value is string))
            {
                Fail(0xFE, 2812, 16, $"Could not find stored procedure '{name}'. The stand-in runs only sp_executesql.");
                return;
            }
            // args[0] is the statement, args[1] the parameter definitions, the rest the named values.
            Execute((string)args[0].Value, args.Skip(2).ToList(), true);
        }

        // Runs one statement on MariaDB and writes its result; inProc = inside sp_executesql.
        void Execute(string text, List<KeyValuePair<string, object>> args, bool inProc)
        {
            Log(text.Length > 300 ? text.Substring(0, 300) + "..." : text);
            string error = null;
            int errorNumber = 0;
            try
            {
                using (var cmd = new MySqlCommand(Translate(text), db))
                {
                    // Each named value is bound with AddWithValue, adding "@" when missing. The
                    // definitions in args[1] are never read, so unlike SQL Server no declared type
                    // is applied and no undeclared name is rejected.
                    foreach (var a in args ?? Enumerable.Empty<KeyValuePair<string, object>>())
                        cmd.Parameters.AddWithValue(a.Key.StartsWith("@") ? a.Key : "@" + a.Key, a.Value ?? DBNull.Value);
                    using (MySqlDataReader r = cmd.ExecuteReader())
                    {
                        if (r.FieldCount > 0)
                        {
                            bool[] plp = WriteColumns(r);
                            long rows = 0;
                            while (r.Read())
                            {
                                WriteRow(r, plp);
                                rows++;
                                Flush(false);
                                if (AttentionPending())
                                {
                                    ReadMessage(out _);
                                    Log($"cancelled by the client after {rows} rows");
                                    Done(0xFD, 0x20, 0, 0);
                                    Flush(true);
                                    return;
                                }
                            }
                            Done(inProc ? (byte)0xFF : (byte)0xFD, 0x10, 0xC1, rows);
                        }
                        else
                        {
                            int affected = r.RecordsAffected;
                            Done(inProc ? (byte)0xFF : (byte)0xFD, (ushort)(affected >= 0 ? 0x10 : 0), 0, Math.Max(affected, 0));
                        }
                    }
                }
            }
            catch (MySqlException e) { error = e.Message; errorNumber = e.Number != 0 ? e.Number : 50000; }
            catch (Exception e) { error = e.Message; errorNumber = 50000; }

            if (error != null)
            {
                Log("error: " + error);
                Fail(inProc ? (byte)0xFE : (byte)0xFD, errorNumber, 16, error);
                return;
            }
            if (inProc)
            {
                w.Write((byte)0x79); w.Write(0); // RETURNSTATUS 0
                Done(0xFE, 0, 0, 0);
            }
            Flush(true);
        }

        // COLMETADATA: every column as NVARCHAR(4000), or NVARCHAR(MAX) (PLP values) for long ones.
        bool[] WriteColumns(MySqlDataReader r)
        {
            var schema = r.GetSchemaTable();
            var plp = new bool[r.FieldCount];
            w.Write((byte)0x81);
            w.Write((ushort)r.FieldCount);
            for (int i = 0; i < r.FieldCount; i++)
            {
                object size = schema.Rows[i]["ColumnSize"];
                // SQL Server reports each column's own type; here every column is NVARCHAR. A
                // ColumnSize of DBNull or over 4000 gives NVARCHAR(MAX) with PLP values. For
                // example, 5000 gives MAX, while 255 gives the short form with a maximum of 8000
                // bytes.
                plp[i] = size is DBNull || Convert.ToInt64(size, CultureInfo.InvariantCulture) > 4000;
                if (Is72) w.Write(0u); else w.Write((ushort)0); // user type
                // SQL Server marks nullability per column; here every column is marked nullable,
                // whatever MariaDB reports.
                w.Write((ushort)0x0001);                         // flags: nullable
                w.Write((byte)0xE7);                             // NVARCHAR
                w.Write((ushort)(plp[i] ? 0xFFFF : 8000));
                w.Write(Collation);
                BVarChar(w, r.GetName(i) ?? "");
            }
            return plp;
        }

        void WriteRow(MySqlDataReader r, bool[] plp)
        {
            var values = new string[r.FieldCount];
            for (int i = 0; i < values.Length; i++) values[i] = ToText(r.GetValue(i));
            w.Write((byte)0xD1);
            for (int i = 0; i < values.Length; i++)
            {
                string v = values[i];
                if (plp[i])
                {
                    if (v == null) { w.Write(ulong.MaxValue); continue; }
                    byte[] b = Ucs2.GetBytes(v);
                    w.Write((ulong)b.Length);
                    if (b.Length > 0) { w.Write(b.Length); w.Write(b); }
                    w.Write(0); // PLP terminator
                }
                else if (v == null) w.Write((ushort)0xFFFF);
                else
                {
                    // Values in a non-MAX column are cut at 4000 characters, so a 4100-character
                    // value loses its last 100.
                    byte[] b = Ucs2.GetBytes(v.Length > 4000 ? v.Substring(0, 4000) : v);
                    w.Write((ushort)b.Length);
                    w.Write(b);
                }
            }
        }

        static string ToText(object v)
        {
            switch (v)
            {
                case null: case DBNull _: return null;
                // Binary values become 0x-prefixed upper-case hex text, since every column is sent
                // as NVARCHAR. SQL Server would send the bytes themselves.
                case byte[] b: return "0x" + BitConverter.ToString(b).Replace("-", "");
                case DateTime d: return d.ToString("yyyy-MM-dd HH:mm:ss.FFFFFFF", CultureInfo.InvariantCulture);
                case IFormattable f: return f.ToString(null, CultureInfo.InvariantCulture);
                default: return v.ToString();
            }
        }

        // ---- RPC parameter values (TYPE_INFO followed by the value) ----

        object ReadValue(byte[] p, ref int o)
        {
            byte t = p[o++];
            switch (t)
            {
                case 0x1F: return DBNull.Value;                                        // NULLTYPE
                case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x24:                 // INTN, BITN, FLTN, DATETIMN, GUID
                {
                    o++; // max length
                    int len = p[o++], s = o;
                    o += len;
                    if (len == 0) return DBNull.Value;
                    if (t == 0x24) return new Guid(p.Skip(s).Take(16).ToArray());
                    if (t == 0x68) return p[s] != 0;
                    if (t == 0x6D) return len == 4 ? (object)BitConverter.ToSingle(p, s) : BitConverter.ToDouble(p, s);
                    if (t == 0x6F)
                        return len == 4
                            ? new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(p, s)).AddMinutes(BitConverter.ToUInt16(p, s + 2))
                            : new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(p, s)).AddMilliseconds(BitConverter.ToUInt32(p, s + 4) * 10.0 / 3);
                    return len == 1 ? p[s] : len == 2 ? BitConverter.ToInt16(p, s) : len == 4 ? BitConverter.ToInt32(p, s) : (object)BitConverter.ToInt64(p, s);
                }
                case 0x6A: case 0x6C:                                                   // DECIMALN, NUMERICN
                {
                    o += 2; // max length, precision
                    byte scale = p[o++];
                    int len = p[o++], s = o;
                    o += len;
                    if (len == 0) return DBNull.Value;
                    var m = new byte[12];
                    Array.Copy(p, s + 1, m, 0, Math.Min(12, len - 1));
                    return new decimal(BitConverter.ToInt32(m, 0), BitConverter.ToInt32(m, 4), BitConverter.ToInt32(m, 8), p[s] == 0, scale);
                }
                case 0x28: case 0x2A:                                                   // DATEN, DATETIME2N
                {
                    int scale = t == 0x2A ? p[o++] : 0;
                    int len = p[o++], s = o;
                    o += len;
                    if (len == 0) return DBNull.Value;
                    int timeLength = len - 3;
                    long ticks = 0;
                    for (int i = timeLength - 1; i >= 0; i--) ticks = (ticks << 8) | p[s + i];
                    for (int i = scale; i < 7 && timeLength > 0; i++) ticks *= 10;
                    int days = p[s + timeLength] | (p[s + timeLength + 1] << 8) | (p[s + timeLength + 2] << 16);
                    return new DateTime(1, 1, 1).AddDays(days).AddTicks(ticks);
                }
                case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:     // N/VARCHAR, N/CHAR, VARBINARY, BINARY
                {
                    int max = BitConverter.ToUInt16(p, o);
                    o += 2;
                    bool isText = t != 0xA5 && t != 0xAD;
                    if (isText) o += 5; // collation
                    byte[] b = max == 0xFFFF ? ReadPlp(p, ref o) : ReadShortLength(p, ref o);
                    if (b == null) return DBNull.Value;
                    if (!isText) return b;
                    return (t == 0xE7 || t == 0xEF ? Ucs2 : Ansi).GetString(b);
                }
                // Parameter types outside this switch, such as MONEYN, TIMEN or DATETIMEOFFSETN,
                // throw here, and Rpc turns that into an error reply. SQL Server accepts them.
                default:
                    throw new NotSupportedException($"parameter type 0x{t:X2} is not supported by the stand-in");
            }
        }

        static byte[] ReadShortLength(byte[] p, ref int o)
        {
            int len = BitConverter.ToUInt16(p, o);
            o += 2;
            if (len == 0xFFFF) return null;
            o += len;
            return p.Skip(o - len).Take(len).ToArray();
        }

        static byte[] ReadPlp(byte[] p, ref int o)
        {
            ulong total = BitConverter.ToUInt64(p, o);
            o += 8;
            if (total == ulong.MaxValue) return null;
            var ms = new MemoryStream();
            while (true)
            {
                int n = (int)BitConverter.ToUInt32(p, o);
                o += 4;
                if (n == 0) return ms.ToArray();
                ms.Write(p, o, n);
                o += n;
            }
        }

        static Encoding GetAnsi()
        {
            try { return Encoding.GetEncoding(1252); }
            catch (Exception) { return Encoding.GetEncoding(28591); }
        }

        // ---- statement text: T-SQL to MariaDB ----

        // [name] becomes `name`; text inside literals, backquoted names and comments is left alone.
        static string Translate(string sql)
        {
            // Only bracketed names are rewritten and INFORMATION_SCHEMA views scoped. All other
            // T-SQL, such as TOP or GETDATE(), reaches MariaDB unchanged. A doubled bracket stays
            // inside the name: "SELECT [a]]b] FROM t" becomes "SELECT `a]b` FROM t".
            var result = new StringBuilder();
            var code = new StringBuilder();
            int i = 0;
            while (i < sql.Length)
            {
                char c = sql[i];
                char next = i + 1 < sql.Length ? sql[i + 1] : '\0';
                if (c == '[')
                {
                    int j = i + 1;
                    code.Append('`');
                    while (j < sql.Length)
                    {
                        if (sql[j] == ']')
                        {
                            if (j + 1 < sql.Length && sql[j + 1] == ']') { code.Append(']'); j += 2; continue; }
                            break;
                        }
                        code.Append(sql[j] == '`' ? "``" : sql[j].ToString());
                        j++;
                    }
                    code.Append('`');
                    i = j + 1;
                }
                else if (c == '\'' || c == '"' || c == '`' || (c == '-' && next == '-') || (c == '/' && next == '*'))
                {
                    int end = EndOfLiteral(sql, i);
                    result.Append(ScopeInformationSchema(code.ToString())).Append(sql, i, end - i);
                    code.Clear();
                    i = end;
                }
                else
                {
                    code.Append(c);
                    i++;
                }
            }
            return result.Append(ScopeInformationSchema(code.ToString())).ToString();
        }

        static int EndOfLiteral(string s, int i)
        {
            if (s[i] == '-') { int n = s.IndexOf('\n', i); return n < 0 ? s.Length : n; }
            if (s[i] == '/') { int n = s.IndexOf("*/", i + 2, StringComparison.Ordinal); return n < 0 ? s.Length : n + 2; }
            char q = s[i];
            for (int j = i + 1; j < s.Length; j++)
            {
                if (s[j] == '\\' && q != '`') { j++; continue; } // MariaDB's backslash escapes
                if (s[j] == q)
                {
                    if (j + 1 < s.Length && s[j + 1] == q) { j++; continue; }
                    return j + 1;
                }
            }
            return s.Length;
        }

        // SQL Server's INFORMATION_SCHEMA views show the current database only, MariaDB's show every
        // database the user may see. Each reference to such a view becomes a derived table limited to
        // DATABASE(), keeping an alias the statement gives it or else the view's own name.
        static readonly Dictionary<string, string> SchemaColumnOfView = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["TABLES"] = "TABLE_SCHEMA", ["COLUMNS"] = "TABLE_SCHEMA", ["VIEWS"] = "TABLE_SCHEMA",
            ["TABLE_CONSTRAINTS"] = "TABLE_SCHEMA", ["KEY_COLUMN_USAGE"] = "TABLE_SCHEMA",
            ["REFERENTIAL_CONSTRAINTS"] = "CONSTRAINT_SCHEMA", ["CHECK_CONSTRAINTS"] = "CONSTRAINT_SCHEMA",
            ["ROUTINES"] = "ROUTINE_SCHEMA", ["PARAMETERS"] = "SPECIFIC_SCHEMA", ["SCHEMATA"] = "SCHEMA_NAME",
        };

        static readonly Regex InformationSchemaView = new Regex(
            @"(?<![\w`.])`?INFORMATION_SCHEMA`?\s*\.\s*`?(?>(\w+))`?(?!\s*\.)" +
            @"(\s+AS\b|\s+(?!(?:WHERE|ORDER|GROUP|HAVING|LIMIT|UNION|JOIN|INNER|LEFT|RIGHT|CROSS|NATURAL|STRAIGHT_JOIN|ON|USING|FOR|LOCK|INTO|WINDOW)\b)[A-Za-z_`])?",
            RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

        static string ScopeInformationSchema(string code) => InformationSchemaView.Replace(code, m =>
        {
            string view = m.Groups[1].Value;
            if (!SchemaColumnOfView.TryGetValue(view, out string column)) return m.Value;
            view = view.ToUpperInvariant();
            string alias = m.Groups[2].Success ? m.Groups[2].Value : $" AS `{view}`";
            return $"(SELECT * FROM INFORMATION_SCHEMA.{view} WHERE {column} = DATABASE()){alias}";
        });
    }
}
