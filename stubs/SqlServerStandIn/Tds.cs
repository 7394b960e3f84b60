// Stand-in for SQL Server, for this project's tests and local runs only (not a real server):
// speaks enough TDS 7.4 for Mono's System.Data.SqlClient and stores all data in one SQLite file.
// This file: the TDS side (packets, PRELOGIN, LOGIN7, SQL batch, RPC sp_executesql, result tokens).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using Microsoft.Data.Sqlite;

/// <summary>An error to report to the client with a SQL Server error number.</summary>
class SqlError : Exception
{
    public readonly int Number;
    public SqlError(int number, string message) : base(message) { Number = number; }
}

/// <summary>Builds the token stream of one server response.</summary>
class Out
{
    // Chinese_PRC_CI_AS (LCID 0x0804, code page 936), as a Chinese SQL Server install would have.
    public static readonly byte[] Collation = { 0x04, 0x08, 0xD0, 0x00, 0x00 };
    public readonly MemoryStream Ms = new MemoryStream();
    public readonly BinaryWriter W;
    public Out() { W = new BinaryWriter(Ms); }

    public void B(byte b) => W.Write(b);
    public void BVar(string s)
    {
        s ??= "";
        if (s.Length > 255) s = s.Substring(0, 255);
        W.Write((byte)s.Length);
        W.Write(Encoding.Unicode.GetBytes(s));
    }
    public void UsVar(string s)
    {
        s ??= "";
        if (s.Length > 4000) s = s.Substring(0, 4000);
        W.Write((ushort)s.Length);
        W.Write(Encoding.Unicode.GetBytes(s));
    }
    /// <summary>Writes a token with a 2-byte length prefix.</summary>
    public void Token(byte tok, Action body)
    {
        W.Write(tok);
        long at = Ms.Position;
        W.Write((ushort)0);
        body();
        long end = Ms.Position;
        Ms.Position = at;
        W.Write((ushort)(end - at - 2));
        Ms.Position = end;
    }
    public void Env(byte type, string newValue, string oldValue) => Token(0xE3, () => { B(type); BVar(newValue); BVar(oldValue); });
    public void ResetAck() => Token(0xE3, () => { B(18); B(0); B(0); });
    /// <summary>DONE (0xFD), DONEPROC (0xFE) or DONEINPROC (0xFF). Status: 1 more, 2 error, 0x10 count, 0x20 attention.</summary>
    public void Done(byte tok, int status, int curCmd, long count)
    {
        B(tok); W.Write((ushort)status); W.Write((ushort)curCmd); W.Write(count);
    }
    public void Error(int number, string message) => Token(0xAA, () =>
    {
        W.Write(number); B(1); B(16); UsVar(message); BVar("SqlServerStandIn"); BVar(""); W.Write(1);
    });
}

/// <summary>One client connection: reads TDS messages and answers them.</summary>
class Session
{
    readonly TcpClient tcp;
    readonly int spid;
    NetworkStream ns;
    int packetSize = 4096;
    byte packetId;
    Db db;
    static readonly bool Trace = Environment.GetEnvironmentVariable("STANDIN_TRACE") == "1"; // prints translated SQL to stderr

    public Session(TcpClient tcp, int spid) { this.tcp = tcp; this.spid = spid; }

    public void Run()
    {
        try
        {
            ns = tcp.GetStream();
            tcp.NoDelay = true;
            while (true)
            {
                byte type = 0, status = 0;
                var body = new MemoryStream();
                for (bool first = true; ; first = false)
                {
                    byte[] h = ReadN(8);
                    if (h == null) return;
                    if (first) { type = h[0]; status = h[1]; }
                    byte[] d = ReadN(((h[2] << 8) | h[3]) - 8);
                    if (d == null) return;
                    body.Write(d, 0, d.Length);
                    if ((h[1] & 1) != 0) break;
                }
                byte[] data = body.ToArray();
                // A reset is only acknowledged, and the session keeps its SQLite connection and
                // its state, unlike SQL Server, which clears session state on reset.
                bool reset = (status & 0x18) != 0; // RESETCONNECTION / RESETCONNECTIONSKIPTRAN (pooled reuse)
                switch (type)
                {
                    case 0x12: Send(PreLogin()); break;
                    case 0x10: Send(Login(data)); break;
                    case 0x01: Send(Batch(data, reset)); break;
                    case 0x03: Send(Rpc(data, reset)); break;
                    case 0x06: { var o = new Out(); o.Done(0xFD, 0x20, 0, 0); Send(o); break; } // attention ack
                    default:
                        {
                            var o = new Out();
                            o.Error(50000, "TDS message type " + type + " is not supported by SqlServerStandIn (no transactions, no bulk copy).");
                            o.Done(0xFD, 2, 0, 0);
                            Send(o);
                            break;
                        }
                }
            }
        }
        catch (Exception e)
        {
            if (!(e is IOException || e is SocketException || e is ObjectDisposedException)) Console.Error.WriteLine("session " + spid + ": " + e);
        }
        finally
        {
            db?.Dispose();
            tcp.Close();
        }
    }

    byte[] ReadN(int n)
    {
        var b = new byte[n];
        for (int got = 0; got < n;)
        {
            int r = ns.Read(b, got, n - got);
            if (r <= 0) return null;
            got += r;
        }
        return b;
    }

    void Send(Out o)
    {
        byte[] all = o.Ms.ToArray();
        int max = packetSize - 8, pos = 0;
        do
        {
            int len = Math.Min(max, all.Length - pos);
            bool last = pos + len >= all.Length;
            var p = new byte[len + 8];
            p[0] = 4; p[1] = (byte)(last ? 1 : 0);
            p[2] = (byte)((len + 8) >> 8); p[3] = (byte)(len + 8);
            p[4] = (byte)(spid >> 8); p[5] = (byte)spid;
            p[6] = ++packetId; p[7] = 0;
            Buffer.BlockCopy(all, pos, p, 8, len);
            ns.Write(p, 0, p.Length);
            pos += len;
        } while (pos < all.Length);
    }

    static Out PreLogin()
    {
        // Options: VERSION, ENCRYPTION (2 = NOT_SUP: no TLS at all), INSTOPT, THREADID (empty), MARS (off).
        var o = new Out();
        byte[][] values = { new byte[] { 11, 0, 0x0C, 0x38, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
        int offset = values.Length * 5 + 1;
        for (int i = 0; i < values.Length; i++)
        {
            o.B((byte)i); o.B((byte)(offset >> 8)); o.B((byte)offset); o.B(0); o.B((byte)values[i].Length);
            offset += values[i].Length;
        }
        o.B(0xFF);
        foreach (var v in values) o.W.Write(v);
        return o;
    }

    /// <summary>
    /// User name and password are never read, so every well-formed login succeeds, while SQL Server
    /// checks them and fails a bad login with error 18456.
    /// </summary>
    Out Login(byte[] d)
    {
        uint tdsVersion = BitConverter.ToUInt32(d, 4);
        int requested = BitConverter.ToInt32(d, 8);
        // Any database name is accepted and all of them share the one SQLite file, while SQL
        // Server refuses a login to a database that does not exist.
        string database = Encoding.Unicode.GetString(d, BitConverter.ToUInt16(d, 68), BitConverter.ToUInt16(d, 70) * 2);
        if (database == "") database = "master";
        db ??= new Db();

        var o = new Out();
        o.Env(1, database, "master");
        o.Token(0xE3, () => { o.B(7); o.B(5); o.W.Write(Out.Collation); o.B(0); });
        o.Env(2, "us_english", "");
        o.Token(0xAD, () =>
        {
            o.B(1); // SQL_TSQL
            o.B((byte)(tdsVersion >> 24)); o.B((byte)(tdsVersion >> 16)); o.B((byte)(tdsVersion >> 8)); o.B((byte)tdsVersion);
            o.BVar("Microsoft SQL Server");
            o.W.Write(new byte[] { 11, 0, 0x0C, 0x38 }); // 11.0.3128
        });
        int size = requested <= 0 ? 4096 : Math.Clamp(requested, 512, 32767);
        o.Env(4, size.ToString(), "4096");
        o.Done(0xFD, 0, 0, 0);
        packetSize = size;
        return o;
    }

    static int SkipAllHeaders(byte[] d) => d.Length >= 4 ? BitConverter.ToInt32(d, 0) : 0;

    Out Batch(byte[] d, bool reset)
    {
        var o = new Out();
        if (reset) o.ResetAck();
        int p = SkipAllHeaders(d);
        return Exec(Encoding.Unicode.GetString(d, p, d.Length - p), null, false, reset, o);
    }

    Out Rpc(byte[] d, bool reset)
    {
        var o = new Out();
        if (reset) o.ResetAck();
        string sql;
        var prms = new List<KeyValuePair<string, object>>();
        try
        {
            int p = SkipAllHeaders(d);
            int nameLen = BitConverter.ToUInt16(d, p); p += 2;
            string proc;
            if (nameLen == 0xFFFF) { int id = BitConverter.ToUInt16(d, p); p += 2; proc = id == 10 ? "sp_executesql" : "procedure id " + id; }
            else { proc = Encoding.Unicode.GetString(d, p, nameLen * 2); p += nameLen * 2; }
            p += 2; // option flags
            var values = new List<KeyValuePair<string, object>>();
            while (p < d.Length && d[p] != 0x80 && d[p] != 0xFF) // 0x80/0xFF: next RPC in a batch (not supported, ignored)
            {
                int l = d[p++];
                string name = Encoding.Unicode.GetString(d, p, l * 2); p += l * 2;
                p++; // status flags (output parameters are not sent back)
                values.Add(new KeyValuePair<string, object>(name, Param.Read(d, ref p)));
            }
            if (!proc.EndsWith("sp_executesql", StringComparison.OrdinalIgnoreCase))
                throw new SqlError(2812, "Could not find stored procedure '" + proc + "'. (SqlServerStandIn only runs sp_executesql)");
            sql = values[0].Value as string ?? "";
            // The @params declaration is skipped and values are bound as sent, so none is
            // converted to its declared type as SQL Server would do.
            for (int i = 2; i < values.Count; i++) prms.Add(values[i]); // [1] is the @params declaration
        }
        catch (Exception e)
        {
            o.Error(ErrorNumber(e), e.Message);
            o.Done(0xFE, 2, 0, 0);
            return o;
        }
        return Exec(sql, prms, true, reset, o);
    }

    /// <summary>Translates and runs a batch, writing one DONE (or DONEINPROC in RPC) per statement.</summary>
    Out Exec(string sql, List<KeyValuePair<string, object>> prms, bool rpc, bool reset, Out o)
    {
        byte doneTok = rpc ? (byte)0xFF : (byte)0xFD, finalTok = rpc ? (byte)0xFE : (byte)0xFD;
        try
        {
            if (db == null) throw new SqlError(50000, "Not logged in.");
            List<TStmt> stmts = Tsql.Translate(sql);
            if (Trace) foreach (var s in stmts) Console.Error.WriteLine("[" + spid + (reset ? " reset" : "") + "] " + (s.NoOp ? "(no-op)" : s.Sql));
            // One lock serialises all statements of all sessions, whereas SQL Server runs sessions
            // concurrently.
            lock (Db.Lock)
            {
                for (int i = 0; i < stmts.Count; i++)
                {
                    // Any failing statement ends the whole batch here, whereas in SQL Server many
                    // errors, such as a key violation, end only that statement and the batch goes
                    // on.
                    Result r = db.Run(stmts[i], prms);
                    int more = rpc || i < stmts.Count - 1 ? 1 : 0;
                    if (r.Names != null)
                    {
                        Rows.Write(o, r);
                        o.Done(doneTok, 0x10 | more, 0xC1, r.Rows.Count);
                    }
                    else if (stmts[i].Cmd != 0 && r.Affected >= 0) o.Done(doneTok, 0x10 | more, stmts[i].Cmd, r.Affected);
                    else o.Done(doneTok, more, 0, 0);
                }
            }
            if (rpc) { o.B(0x79); o.W.Write(0); o.Done(0xFE, 0, 0, 0); } // RETURNSTATUS 0, DONEPROC
            else if (stmts.Count == 0) o.Done(0xFD, 0, 0, 0);
        }
        catch (Exception e)
        {
            o.Error(ErrorNumber(e), e.Message);
            o.Done(finalTok, 2, 0, 0);
        }
        return o;
    }

    static int ErrorNumber(Exception e)
    {
        if (e is SqlError se) return se.Number;
        if (!(e is SqliteException)) return 50000;
        // Unlisted SQLite errors become 50000, the number SQL Server gives to messages raised by
        // user code, not to its own errors.
        string m = e.Message;
        if (m.Contains("no such table")) return 208;        // Invalid object name
        if (m.Contains("no such column")) return 207;       // Invalid column name
        if (m.Contains("UNIQUE constraint")) return 2627;   // Violation of PRIMARY KEY / UNIQUE KEY constraint
        if (m.Contains("NOT NULL constraint")) return 515;  // Cannot insert the value NULL
        if (m.Contains("already exists")) return 2714;      // There is already an object named ...
        if (m.Contains("syntax error") || m.Contains("incomplete input")) return 102;        // Incorrect syntax near ...
        return 50000;
    }
}

/// <summary>Reads RPC parameter values (TYPE_INFO + value) into values SQLite can bind: long, double, string, byte[] or null.</summary>
static class Param
{
    static readonly DateTime Base1900 = new DateTime(1900, 1, 1);

    public static object Read(byte[] d, ref int p)
    {
        byte t = d[p++];
        int len;
        switch (t)
        {
            case 0x26: // INTN
                p++; len = d[p++];
                object iv = len == 0 ? null : len == 1 ? d[p] : len == 2 ? BitConverter.ToInt16(d, p) : len == 4 ? BitConverter.ToInt32(d, p) : (object)BitConverter.ToInt64(d, p);
                p += len;
                return iv == null ? null : Convert.ToInt64(iv);
            case 0x68: // BITN
                p++; len = d[p++]; p += len;
                return len == 0 ? null : (object)(d[p - 1] != 0 ? 1L : 0L);
            case 0x6D: // FLTN
                p++; len = d[p++]; p += len;
                return len == 0 ? null : len == 4 ? BitConverter.ToSingle(d, p - 4) : (object)BitConverter.ToDouble(d, p - 8);
            case 0x6E: // MONEYN
                p++; len = d[p++]; p += len;
                if (len == 0) return null;
                long money = len == 4 ? BitConverter.ToInt32(d, p - 4) : ((long)BitConverter.ToInt32(d, p - 8) << 32) | BitConverter.ToUInt32(d, p - 4);
                // MONEY becomes a double here, not an exact scaled value as in SQL Server.
                return money / 10000.0;
            case 0x6F: // DATETIMN
                {
                    p++; len = d[p++]; p += len;
                    if (len == 0) return null;
                    DateTime v = len == 4
                        ? Base1900.AddDays(BitConverter.ToUInt16(d, p - 4)).AddMinutes(BitConverter.ToUInt16(d, p - 2))
                        : Base1900.AddDays(BitConverter.ToInt32(d, p - 8)).AddTicks((long)Math.Round(BitConverter.ToUInt32(d, p - 4) * 10000000.0 / 300));
                    return v.ToString(Dates.Iso, System.Globalization.CultureInfo.InvariantCulture);
                }
            case 0x6A: case 0x6C: // DECIMALN, NUMERICN
                {
                    p++; p++; int scale = d[p++]; len = d[p++];
                    if (len == 0) return null;
                    var mag = new System.Numerics.BigInteger(new ReadOnlySpan<byte>(d, p + 1, len - 1), isUnsigned: true);
                    // DECIMAL and NUMERIC become double, so digits past double precision are lost,
                    // while SQL Server keeps the exact value.
                    double v = (double)mag / Math.Pow(10, scale) * (d[p] == 0 ? -1 : 1);
                    p += len;
                    return v;
                }
            case 0x24: // GUID
                p++; len = d[p++]; p += len;
                return len == 0 ? null : new Guid(new ReadOnlySpan<byte>(d, p - 16, 16)).ToString();
            case 0x28: case 0x29: case 0x2A: case 0x2B: // DATE, TIME, DATETIME2, DATETIMEOFFSET
                {
                    int scale = t == 0x28 ? 0 : d[p++];
                    len = d[p++];
                    if (len == 0) return null;
                    int timeLen = t == 0x28 ? 0 : t == 0x2B ? len - 5 : t == 0x29 ? len : len - 3;
                    long units = 0;
                    for (int i = timeLen - 1; i >= 0; i--) units = (units << 8) | d[p + i];
                    long ticks = units * (long)Math.Pow(10, 7 - scale);
                    int q = p + timeLen;
                    p += len;
                    if (t == 0x29) return new TimeSpan(ticks).ToString();
                    DateTime v = new DateTime(1, 1, 1).AddDays(d[q] | (d[q + 1] << 8) | (d[q + 2] << 16)).AddTicks(ticks);
                    // Only the local wall time is kept and the offset is dropped, while SQL Server
                    // stores DATETIMEOFFSET with its offset.
                    if (t == 0x2B) v = v.AddMinutes(BitConverter.ToInt16(d, q + 3)); // stored as UTC; keep local wall time
                    return v.ToString(Dates.Iso, System.Globalization.CultureInfo.InvariantCulture);
                }
            case 0xE7: case 0xA7: case 0xEF: case 0xAF: // NVARCHAR, VARCHAR, NCHAR, CHAR
                {
                    int max = BitConverter.ToUInt16(d, p); p += 2;
                    byte[] coll = new byte[5]; Buffer.BlockCopy(d, p, coll, 0, 5); p += 5;
                    byte[] raw = max == 0xFFFF ? Plp(d, ref p) : Short(d, ref p);
                    if (raw == null) return null;
                    return t == 0xE7 || t == 0xEF ? Encoding.Unicode.GetString(raw) : CodePage(coll).GetString(raw);
                }
            case 0xA5: case 0xAD: // VARBINARY, BINARY
                {
                    int max = BitConverter.ToUInt16(d, p); p += 2;
                    return max == 0xFFFF ? Plp(d, ref p) : Short(d, ref p);
                }
            case 0x63: case 0x23: case 0x22: // NTEXT, TEXT, IMAGE
                {
                    p += 4;
                    byte[] coll = new byte[5];
                    if (t != 0x22) { Buffer.BlockCopy(d, p, coll, 0, 5); p += 5; }
                    len = BitConverter.ToInt32(d, p); p += 4;
                    if (len < 0) return null;
                    byte[] raw = new byte[len]; Buffer.BlockCopy(d, p, raw, 0, len); p += len;
                    return t == 0x63 ? Encoding.Unicode.GetString(raw) : t == 0x23 ? CodePage(coll).GetString(raw) : (object)raw;
                }
            default:
                // XML, sql_variant and table-valued parameters land here and are refused, though
                // SQL Server accepts them.
                throw new SqlError(50000, "SqlServerStandIn: parameter type 0x" + t.ToString("X2") + " is not supported.");
        }
    }

    static byte[] Short(byte[] d, ref int p)
    {
        int len = BitConverter.ToUInt16(d, p); p += 2;
        if (len == 0xFFFF) return null;
        var b = new byte[len]; Buffer.BlockCopy(d, p, b, 0, len); p += len;
        return b;
    }

    static byte[] Plp(byte[] d, ref int p)
    {
        ulong total = BitConverter.ToUInt64(d, p); p += 8;
        if (total == ulong.MaxValue) return null;
        var ms = new MemoryStream();
        while (true)
        {
            int chunk = BitConverter.ToInt32(d, p); p += 4;
            if (chunk == 0) break;
            ms.Write(d, p, chunk); p += chunk;
        }
        return ms.ToArray();
    }

    static Encoding CodePage(byte[] coll)
    {
        int lcid = coll[0] | (coll[1] << 8) | ((coll[2] & 0x0F) << 16);
        // Every collation except LCID 0x0804 is read as code page 1252, whereas SQL Server takes
        // the code page from each collation.
        return Encoding.GetEncoding(lcid == 0x0804 ? 936 : 1252);
    }
}
