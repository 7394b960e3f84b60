// Stand-in for SQL Server, for this project's tests and local runs only (not a real server):
// speaks enough TDS 7.4 for Mono's System.Data.SqlClient and stores all data in one SQLite file.
// This file: translating the T-SQL the site sends into SQLite statements.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

/// <summary>One translated statement. Cmd is the TDS CurCmd (0xC1 select, 0xC3 insert, 0xC4 delete, 0xC5 update).</summary>
class TStmt
{
    public string Sql;
    public List<string> Extra = new List<string>(); // run after Sql (triggers for datetime columns)
    public int Cmd;
    public bool NoOp;                               // SET ..., ignored constraints
}

static class Tsql
{
    enum K { Word, Id, Str, Num, Var, Sym }

    class Tok
    {
        public readonly K K;
        public readonly string T;
        public Tok(K k, string t) { K = k; T = t; }
        public bool Is(string w) => K == K.Word && string.Equals(T, w, StringComparison.OrdinalIgnoreCase);
        public bool IsName(string w) => (K == K.Word || K == K.Id) && string.Equals(T, w, StringComparison.OrdinalIgnoreCase);
        public bool Sym(string s) => K == K.Sym && T == s;
    }

    static readonly string[] StatementWords = { "SET", "CREATE", "ALTER", "INSERT", "UPDATE", "DELETE", "SELECT", "DROP" };

    public static List<TStmt> Translate(string text)
    {
        var result = new List<TStmt>();
        // Statements that begin with GO are dropped before translation. SQL Server itself does not
        // know GO and reports a syntax error when it receives it.
        foreach (var st in Split(Lex(text)))
            if (st.Count > 0 && !st[0].Is("GO")) result.Add(One(st));
        return result;
    }

    static bool WordChar(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '#' || c == '$' || c == '@';

    static List<Tok> Lex(string s)
    {
        var r = new List<Tok>();
        int i = 0, n = s.Length;
        while (i < n)
        {
            char c = s[i];
            if (char.IsWhiteSpace(c)) { i++; continue; }
            if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; continue; }
            if (c == '/' && i + 1 < n && s[i + 1] == '*') { int e = s.IndexOf("*/", i + 2, StringComparison.Ordinal); i = e < 0 ? n : e + 2; continue; }
            if ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\'') { i++; c = '\''; } // N'...' is just '...'
            if (c == '\'' || c == '[' || c == '"')
            {
                char close = c == '[' ? ']' : c;
                var sb = new StringBuilder();
                int j = i + 1;
                while (j < n)
                {
                    if (s[j] == close)
                    {
                        if (j + 1 < n && s[j + 1] == close) { sb.Append(close); j += 2; continue; }
                        break;
                    }
                    sb.Append(s[j++]);
                }
                i = j + 1;
                r.Add(c == '\'' ? new Tok(K.Str, "'" + sb.ToString().Replace("'", "''") + "'") : new Tok(K.Id, sb.ToString()));
                continue;
            }
            int k = i + 1;
            if (c == '@') { while (k < n && WordChar(s[k])) k++; r.Add(new Tok(K.Var, s.Substring(i, k - i))); i = k; continue; }
            if (char.IsLetter(c) || c == '_' || c == '#') { while (k < n && WordChar(s[k])) k++; r.Add(new Tok(K.Word, s.Substring(i, k - i))); i = k; continue; }
            if (char.IsDigit(c) || (c == '.' && k < n && char.IsDigit(s[k])))
            {
                while (k < n && (char.IsLetterOrDigit(s[k]) || s[k] == '.')) k++;
                r.Add(new Tok(K.Num, s.Substring(i, k - i))); i = k; continue;
            }
            string two = i + 1 < n ? s.Substring(i, 2) : "";
            if (two == "<>" || two == "!=" || two == "<=" || two == ">=" || two == "||") { r.Add(new Tok(K.Sym, two)); i += 2; continue; }
            r.Add(new Tok(K.Sym, c.ToString()));
            i++;
        }
        return r;
    }

    /// <summary>Splits a batch into statements: at ';' or at a top-level statement keyword (no ';' needed, as in T-SQL).</summary>
    static List<List<Tok>> Split(List<Tok> toks)
    {
        var all = new List<List<Tok>>();
        var cur = new List<Tok>();
        int depth = 0;
        for (int i = 0; i < toks.Count; i++)
        {
            Tok t = toks[i];
            if (t.Sym("(")) depth++;
            else if (t.Sym(")")) depth--;
            else if (t.Sym(";") && depth == 0) { all.Add(cur); cur = new List<Tok>(); continue; }
            if (depth == 0 && cur.Count > 0 && StartsStatement(t, cur, i + 1 < toks.Count ? toks[i + 1] : null))
            {
                all.Add(cur);
                cur = new List<Tok>();
            }
            cur.Add(t);
        }
        all.Add(cur);
        return all;
    }

    static bool StartsStatement(Tok t, List<Tok> cur, Tok next)
    {
        if (t.K != K.Word || !StatementWords.Any(t.Is)) return false;
        Tok prev = cur[cur.Count - 1], first = cur[0];
        if ((t.Is("DELETE") || t.Is("UPDATE") || t.Is("INSERT")) && (prev.Is("ON") || prev.Is("FOR") || prev.Is("OF") || prev.Sym(","))) return false; // ON DELETE CASCADE, FOR INSERT, UPDATE
        if (t.Is("SET") && first.Is("UPDATE") && !cur.Any(x => x.Is("SET"))) return false;          // UPDATE t SET ...
        if (t.Is("SELECT") && first.Is("INSERT") && !cur.Any(x => x.Is("VALUES"))) return false;    // INSERT INTO t SELECT ...
        if (first.Is("ALTER") && (t.Is("DROP") || (t.Is("ALTER") && next != null && next.Is("COLUMN")))) return false;
        return true;
    }

    static string Q(string name) => "\"" + name.Replace("\"", "\"\"") + "\"";

    static Tok W(string w) => new Tok(K.Word, w);

    static TStmt One(List<Tok> st)
    {
        Tok f = st[0];
        if (f.Is("SET") || f.Is("USE")) return new TStmt { NoOp = true }; // session options and the database name don't matter here
        if (f.Is("CREATE") && st.Count > 1 && st[1].Is("TABLE")) return CreateTable(st);
        if (f.Is("ALTER") && st.Count > 1 && st[1].Is("TABLE")) return AlterTable(st);
        var s = new TStmt();
        if (f.Is("INSERT")) { s.Cmd = 0xC3; if (st.Count > 1 && !st[1].Is("INTO")) st.Insert(1, W("INTO")); }
        else if (f.Is("DELETE")) { s.Cmd = 0xC4; if (st.Count > 1 && !st[1].Is("FROM")) st.Insert(1, W("FROM")); }
        else if (f.Is("UPDATE")) s.Cmd = 0xC5;
        else if (f.Is("SELECT")) s.Cmd = 0xC1;
        s.Sql = Render(st, 0, st.Count);
        return s;
    }

    /// <summary>Token-level rewrite: drops dbo., maps @@IDENTITY, TOP n → LIMIT n.</summary>
    static string Render(List<Tok> st, int from, int to)
    {
        var sb = new StringBuilder();
        var limits = new Dictionary<int, string>(); // paren depth of a SELECT TOP n → n
        int depth = 0;
        void Emit(string s)
        {
            char last = sb.Length > 0 ? sb[sb.Length - 1] : '(';
            if (last != '(' && last != '.' && s != "." && s != ")" && s != ",") sb.Append(' ');
            sb.Append(s);
        }
        for (int i = from; i < to; i++)
        {
            Tok t = st[i];
            Tok next = i + 1 < to ? st[i + 1] : null;
            if (t.IsName("dbo") && next != null && next.Sym(".")) { i++; continue; }
            if (t.Sym("(")) depth++;
            if (t.Sym(")")) { if (limits.Remove(depth, out string lim)) Emit("LIMIT " + lim); depth--; }
            if (t.Is("SELECT"))
            {
                Emit(t.T);
                if (next != null && (next.Is("DISTINCT") || next.Is("ALL"))) { Emit(next.T); i++; }
                int j = i + 1;
                if (j + 1 < to && st[j].Is("TOP"))
                {
                    if (st[j + 1].K == K.Num) { limits[depth] = st[j + 1].T; i = j + 1; }
                    else if (j + 3 < to && st[j + 1].Sym("(") && st[j + 3].Sym(")")) { limits[depth] = st[j + 2].T; i = j + 3; }
                }
                continue;
            }
            if (t.K == K.Var && t.T.Equals("@@IDENTITY", StringComparison.OrdinalIgnoreCase)) { Emit("last_insert_rowid()"); continue; }
            Emit(t.K == K.Id ? Q(t.T) : t.T);
        }
        if (limits.TryGetValue(0, out string top)) Emit("LIMIT " + top);
        return sb.ToString();
    }

    static string Name(List<Tok> st, ref int i)
    {
        if (st[i].IsName("dbo") && i + 1 < st.Count && st[i + 1].Sym(".")) i += 2;
        return st[i++].T;
    }

    static int SkipParen(List<Tok> st, int k) // k at "(": returns the index after the matching ")"
    {
        int depth = 0;
        for (; k < st.Count; k++)
        {
            if (st[k].Sym("(")) depth++;
            else if (st[k].Sym(")") && --depth == 0) return k + 1;
        }
        return k;
    }

    static List<string> ParenNames(List<Tok> st, int k) // names inside the next (...), without ASC/DESC
    {
        var names = new List<string>();
        while (k < st.Count && !st[k].Sym("(")) k++;
        for (k++; k < st.Count && !st[k].Sym(")"); k++)
            if ((st[k].K == K.Word || st[k].K == K.Id) && !st[k].Is("ASC") && !st[k].Is("DESC")) names.Add(st[k].T);
        return names;
    }

    /// <summary>One column definition: [name] [type](n) [IDENTITY(1,1)] [NOT] NULL [CONSTRAINT x] [DEFAULT (...)] [PRIMARY KEY].</summary>
    static string Column(List<Tok> it, out bool identity, out bool isDate)
    {
        string name = it[0].T;
        int k = 1;
        string type = k < it.Count ? it[k++].T.ToLowerInvariant() : "text";
        // The length or precision in "(...)" is dropped. SQLite then stores text longer than
        // nvarchar(n) in full, where SQL Server with its default settings rejects it as truncated.
        if (k < it.Count && it[k].Sym("(")) k = SkipParen(it, k);
        bool notNull = false, pk = false;
        string def = null;
        identity = false;
        // COLLATE and its name are skipped, so a case-sensitive collation declared for SQL Server
        // is lost. Char and text columns get NOCASE below in every case.
        while (k < it.Count)
        {
            Tok t = it[k];
            // The seed and increment inside IDENTITY(...) are ignored. The column becomes an
            // SQLite AUTOINCREMENT rowid, numbered by 1 after the highest rowid used, so for
            // example IDENTITY(100,5) is not honoured.
            if (t.Is("IDENTITY")) { identity = true; k++; if (k < it.Count && it[k].Sym("(")) k = SkipParen(it, k); }
            else if (t.Is("NOT") && k + 1 < it.Count && it[k + 1].Is("NULL")) { notNull = true; k += 2; }
            else if (t.Is("PRIMARY")) { pk = true; k += 2; }
            else if (t.Is("DEFAULT") && k + 1 < it.Count)
            {
                int e = it[k + 1].Sym("(") ? SkipParen(it, k + 1) : k + 2;
                def = Render(it, k + 1, e);
                k = e;
            }
            else if (t.Is("CONSTRAINT") || t.Is("COLLATE")) k += 2;
            else k++;
        }
        isDate = type.Contains("date");
        if (identity) return Q(name) + " integer PRIMARY KEY AUTOINCREMENT NOT NULL";
        var sb = new StringBuilder(Q(name) + " " + type);
        if (type.Contains("char") || type.Contains("text")) sb.Append(" COLLATE NOCASE"); // SQL Server's default collations are case-insensitive
        if (notNull) sb.Append(" NOT NULL");
        if (def != null) sb.Append(" DEFAULT (" + def + ")");
        if (pk) sb.Append(" PRIMARY KEY");
        return sb.ToString();
    }

    /// <summary>Triggers that store whatever date text comes in (site culture, ISO, parameter) as ISO "yyyy-MM-dd HH:mm:ss.fff".</summary>
    static IEnumerable<string> DateTriggers(string table, string col)
    {
        string body = " ON " + Q(table) + " BEGIN UPDATE " + Q(table) + " SET " + Q(col) + " = tsql_dt(" + Q(col) + ") WHERE rowid = NEW.rowid; END";
        yield return "CREATE TRIGGER IF NOT EXISTS " + Q("tsql_dt_" + table + "_" + col + "_i") + " AFTER INSERT" + body;
        yield return "CREATE TRIGGER IF NOT EXISTS " + Q("tsql_dt_" + table + "_" + col + "_u") + " AFTER UPDATE OF " + Q(col) + body;
    }

    static TStmt CreateTable(List<Tok> st)
    {
        int i = 2;
        string table = Name(st, ref i);
        if (i >= st.Count || !st[i].Sym("(")) throw new SqlError(102, "Incorrect syntax near '" + table + "': '(' expected.");
        var items = new List<List<Tok>>();
        var cur = new List<Tok>();
        int depth = 0;
        for (i++; i < st.Count; i++)
        {
            Tok t = st[i];
            if (t.Sym("(")) depth++;
            else if (t.Sym(")")) { if (depth == 0) break; depth--; }
            else if (t.Sym(",") && depth == 0) { items.Add(cur); cur = new List<Tok>(); continue; }
            cur.Add(t);
        }
        items.Add(cur); // whatever follows the ")" (ON [PRIMARY], TEXTIMAGE_ON [PRIMARY]) is dropped
        var defs = new List<string>();
        var s = new TStmt();
        List<string> pk = null;
        var uniques = new List<List<string>>();
        string identityCol = null;
        foreach (var it in items)
        {
            if (it.Count == 0) continue;
            int k = it[0].Is("CONSTRAINT") ? 2 : 0;
            if (k < it.Count && it[k].Is("PRIMARY")) { pk = ParenNames(it, k); continue; }
            if (k < it.Count && it[k].Is("UNIQUE")) { uniques.Add(ParenNames(it, k)); continue; }
            if (k == 2 || it[0].Is("FOREIGN") || it[0].Is("CHECK")) continue; // other table constraints are not enforced
            defs.Add(Column(it, out bool identity, out bool isDate));
            if (identity) identityCol = it[0].T;
            if (isDate) s.Extra.AddRange(DateTriggers(table, it[0].T));
        }
        bool pkIsIdentity = pk != null && identityCol != null && pk.Count == 1 && pk[0].Equals(identityCol, StringComparison.OrdinalIgnoreCase);
        if (pk != null && identityCol == null) defs.Add("PRIMARY KEY (" + string.Join(", ", pk.Select(Q)) + ")");
        else if (pk != null && !pkIsIdentity) uniques.Add(pk); // the identity column already is the SQLite rowid key
        foreach (var u in uniques) defs.Add("UNIQUE (" + string.Join(", ", u.Select(Q)) + ")");
        s.Sql = "CREATE TABLE " + Q(table) + " (" + string.Join(", ", defs) + ")";
        return s;
    }

    static TStmt AlterTable(List<Tok> st)
    {
        int i = 2;
        string table = Name(st, ref i);
        if (i < st.Count && st[i].Is("WITH")) i += 2; // WITH NOCHECK / WITH CHECK
        if (i < st.Count && st[i].Is("ADD"))
        {
            i++;
            bool named = i < st.Count && st[i].Is("CONSTRAINT");
            int k = named ? i + 2 : i;
            if (k < st.Count && (st[k].Is("PRIMARY") || st[k].Is("UNIQUE")))
            {
                string index = named ? st[i + 1].T : "UQ_" + table + "_" + string.Join("_", ParenNames(st, k));
                // A PRIMARY KEY added by ALTER TABLE becomes only a unique index here. Unlike in
                // SQL Server, its columns still accept NULL.
                return new TStmt { Sql = "CREATE UNIQUE INDEX IF NOT EXISTS " + Q(index) + " ON " + Q(table) + " (" + string.Join(", ", ParenNames(st, k).Select(Q)) + ")" };
            }
            // These produce no statement, so the DEFAULT values, CHECK rules and foreign keys that
            // SQL Server would add are not applied. This covers named constraints other than
            // PRIMARY KEY/UNIQUE, and any FOREIGN KEY, CHECK or DEFAULT.
            if (named || (k < st.Count && (st[k].Is("FOREIGN") || st[k].Is("CHECK") || st[k].Is("DEFAULT")))) return new TStmt { NoOp = true };
            var col = st.GetRange(i, st.Count - i);
            var s = new TStmt { Sql = "ALTER TABLE " + Q(table) + " ADD COLUMN " + Column(col, out _, out bool isDate) };
            if (isDate) s.Extra.AddRange(DateTriggers(table, col[0].T));
            return s;
        }
        return new TStmt { Sql = Render(st, 0, st.Count) };
    }
}
