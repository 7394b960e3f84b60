// Stand-in for SQL Server, for this project's tests and local runs only (not a real server):
// speaks enough TDS 7.4 for Mono's System.Data.SqlClient and stores all data in one SQLite file.
// This file: running statements on SQLite, typing result columns, writing rows, date handling.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Microsoft.Data.Sqlite;

/// <summary>What one statement gave: a result set (Names != null) and/or an affected-row count.</summary>
class Result
{
    public List<string> Names, Decl;
    public List<object[]> Rows;
    public int Affected = -1;
}

/// <summary>One SQLite connection per client session; all statements run under one global lock.</summary>
class Db : IDisposable
{
    public static readonly object Lock = new object();
    static string connectionString;
    readonly SqliteConnection c;

    public static void Init(string file)
    {
        connectionString = new SqliteConnectionStringBuilder { DataSource = file }.ToString();
        new Db().Dispose(); // creates the file, fails early if it can't
    }

    public Db()
    {
        c = new SqliteConnection(connectionString);
        c.Open();
        // Used by the triggers that CREATE TABLE adds for datetime columns.
        c.CreateFunction<object, object>("tsql_dt", Dates.Normalise, true);
    }

    public void Dispose() => c.Dispose();

    public Result Run(TStmt s, List<KeyValuePair<string, object>> prms)
    {
        var r = new Result();
        if (s.NoOp) return r;
        using (var cmd = c.CreateCommand())
        {
            cmd.CommandText = s.Sql;
            if (prms != null)
                foreach (var p in prms) cmd.Parameters.AddWithValue(p.Key, p.Value ?? DBNull.Value);
            using (var rd = cmd.ExecuteReader())
            {
                if (rd.FieldCount > 0)
                {
                    r.Names = new List<string>(); r.Decl = new List<string>(); r.Rows = new List<object[]>();
                    for (int i = 0; i < rd.FieldCount; i++)
                    {
                        r.Names.Add(rd.GetName(i));
                        string decl;
                        try { decl = rd.GetDataTypeName(i); } catch (Exception) { decl = ""; }
                        r.Decl.Add(decl);
                    }
                    while (rd.Read())
                    {
                        var row = new object[rd.FieldCount];
                        for (int i = 0; i < row.Length; i++) row[i] = rd.IsDBNull(i) ? null : rd.GetValue(i);
                        r.Rows.Add(row);
                    }
                }
                rd.Close();
                r.Affected = rd.RecordsAffected;
            }
        }
        foreach (string extra in s.Extra)
            using (var cmd = c.CreateCommand()) { cmd.CommandText = extra; cmd.ExecuteNonQuery(); }
        return r;
    }
}

/// <summary>Writes COLMETADATA and ROW tokens, typing each column from its declared SQLite type or its values.</summary>
static class Rows
{
    static readonly DateTime Base1900 = new DateTime(1900, 1, 1);

    // i = int (INTN 4), l = bigint (INTN 8), b = bit, f = float, d = datetime, s = nvarchar(max), x = varbinary(max)
    static char Map(string decl, List<object[]> rows, int col)
    {
        string d = (decl ?? "").ToLowerInvariant();
        bool big = false, str = false, dbl = false, bin = false;
        foreach (var row in rows)
        {
            object v = row[col];
            if (v is string) str = true;
            else if (v is double) dbl = true;
            else if (v is byte[]) bin = true;
            else if (v is long l && (l < int.MinValue || l > int.MaxValue)) big = true;
        }
        if (d.Contains("bigint")) return 'l';
        if (d.Contains("int")) return big ? 'l' : 'i';
        if (d == "bit") return 'b';
        if (d.Contains("date")) return 'd';
        if (d.Contains("char") || d.Contains("text") || d.Contains("clob") || d == "xml" || d == "uniqueidentifier") return 's';
        if (d.Contains("real") || d.Contains("floa") || d.Contains("doub") || d.Contains("dec") || d.Contains("num") || d.Contains("money")) return 'f';
        if (d.Contains("binary") || d == "image") return 'x';
        // "BLOB" (an expression whose first value was NULL or no rows) or unknown: judge by the values
        return str ? 's' : bin ? 'x' : dbl ? 'f' : big ? 'l' : 'i';
    }

    public static void Write(Out o, Result r)
    {
        int n = r.Names.Count;
        var types = new char[n];
        o.B(0x81);
        o.W.Write((ushort)n);
        for (int i = 0; i < n; i++)
        {
            types[i] = Map(r.Decl[i], r.Rows, i);
            o.W.Write(0u);            // user type
            o.W.Write((ushort)0x0009); // nullable, updatable
            switch (types[i])
            {
                case 'i': o.B(0x26); o.B(4); break;
                case 'l': o.B(0x26); o.B(8); break;
                case 'b': o.B(0x68); o.B(1); break;
                case 'f': o.B(0x6D); o.B(8); break;
                case 'd': o.B(0x6F); o.B(8); break;
                case 's': o.B(0xE7); o.W.Write((ushort)0xFFFF); o.W.Write(Out.Collation); break;
                case 'x': o.B(0xA5); o.W.Write((ushort)0xFFFF); break;
            }
            o.BVar(r.Names[i]);
        }
        foreach (var row in r.Rows)
        {
            o.B(0xD1);
            for (int i = 0; i < n; i++) Value(o, types[i], row[i]);
        }
    }

    static void Value(Out o, char t, object v)
    {
        switch (t)
        {
            case 'i': case 'l': case 'b':
                {
                    long? x = ToLong(v);
                    if (x == null) o.B(0);
                    else if (t == 'i') { o.B(4); o.W.Write((int)x.Value); }
                    else if (t == 'l') { o.B(8); o.W.Write(x.Value); }
                    else { o.B(1); o.B((byte)(x.Value != 0 ? 1 : 0)); }
                    break;
                }
            case 'f':
                {
                    double? x = v is double dv ? dv : v is long lv ? lv : v is string sv && double.TryParse(sv, NumberStyles.Float, CultureInfo.InvariantCulture, out double p) ? p : (double?)null;
                    if (x == null) o.B(0); else { o.B(8); o.W.Write(x.Value); }
                    break;
                }
            case 'd':
                {
                    if (!(v is string s) || !Dates.TryParse(s, out DateTime dt)) { o.B(0); break; }
                    int days = (dt.Date - Base1900).Days;
                    long ticks300 = (long)Math.Round(dt.TimeOfDay.Ticks * 300.0 / 10000000.0);
                    if (ticks300 >= 25920000) { days++; ticks300 = 0; }
                    o.B(8); o.W.Write(days); o.W.Write((uint)ticks300);
                    break;
                }
            case 's': case 'x':
                {
                    byte[] b = v == null ? null
                        : t == 'x' ? (v as byte[] ?? Encoding.UTF8.GetBytes(Convert.ToString(v, CultureInfo.InvariantCulture)))
                        : Encoding.Unicode.GetBytes(v is byte[] bytes ? "0x" + Convert.ToHexString(bytes) : v is double dd ? dd.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(v, CultureInfo.InvariantCulture));
                    if (b == null) { o.W.Write(ulong.MaxValue); break; } // PLP NULL
                    o.W.Write((ulong)b.Length);
                    if (b.Length > 0) { o.W.Write(b.Length); o.W.Write(b); } // one chunk
                    o.W.Write(0); // terminator
                    break;
                }
        }
    }

    static long? ToLong(object v)
    {
        if (v is long l) return l;
        if (v is double d) return (long)d;
        if (v is string s)
        {
            if (long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out long x)) return x;
            if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out double y)) return (long)y;
        }
        return null;
    }
}

/// <summary>Dates are stored as sortable text "yyyy-MM-dd HH:mm:ss.fff"; these read the forms the site writes.</summary>
static class Dates
{
    public const string Iso = "yyyy-MM-dd HH:mm:ss.fff";
    static readonly string[] Formats =
    {
        "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-dd",
        "yyyy/M/d H:mm:ss", "yyyy/M/d H:mm", "yyyy/M/d tt h:mm:ss", "yyyy/M/d h:mm:ss tt", "yyyy/M/d", "yyyy-M-d H:mm:ss", "yyyy-M-d",   // zh-CN and similar
        "M/d/yyyy h:mm:ss tt", "M/d/yyyy H:mm:ss", "M/d/yyyy h:mm tt", "M/d/yyyy H:mm", "M/d/yyyy",                                     // en-US, invariant
        "d/M/yyyy H:mm:ss", "d/M/yyyy h:mm:ss tt", "d/M/yyyy", "d.M.yyyy H:mm:ss", "d.M.yyyy", "yyyyMMdd", "yyyyMMdd HH:mm:ss",
    };

    public static bool TryParse(string s, out DateTime d)
    {
        s = s.Trim().Replace("上午", "AM").Replace("下午", "PM");
        return DateTime.TryParseExact(s, Formats, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out d);
    }

    /// <summary>SQLite function tsql_dt(x): date text in any known form becomes ISO text; anything else is left as it is.</summary>
    public static object Normalise(object v) =>
        v is string s && TryParse(s, out DateTime d) ? d.ToString(Iso, CultureInfo.InvariantCulture) : v;
}
