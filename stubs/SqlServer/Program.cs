// Stand-in for SQL Server, which cannot be had here: a small TDS 7.4 server (Tds.cs) that Mono's
// System.Data.SqlClient talks to as if it were SQL Server, keeping the data in a SQLite file through
// Microsoft.Data.Sqlite and rewriting the few T-SQL forms the CYMETIX code sends (Rewrite.cs).
// This file: the command line, the listener, creating a new database from T-SQL scripts, and running statements.
//
//   SqlServer [port] --db path.sqlite --init schema.sql seed.sql ...
// The port comes from the first argument, else from SQLSTANDIN_PORT, else 14333. The scripts run only when the
// SQLite file does not exist yet. SQLSTANDIN_TRACE=1 logs each request and the SQL it runs to stderr.
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using SQLitePCL;

static class Program
{
    static int Main(string[] args)
    {
        int port = int.TryParse(Environment.GetEnvironmentVariable("SQLSTANDIN_PORT"), out var envPort) ? envPort : 14333;
        string dbPath = "cymetix.sqlite";
        var init = new List<string>();
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--db" && i + 1 < args.Length) dbPath = args[++i];
            else if (args[i] == "--init") { while (i + 1 < args.Length && !args[i + 1].StartsWith("--")) init.Add(args[++i]); }
            else if (i == 0 && int.TryParse(args[i], out var p)) port = p;
            else { Console.Error.WriteLine("usage: SqlServer [port] --db path.sqlite --init files..."); return 2; }
        }
        dbPath = Path.GetFullPath(dbPath);
        if (!File.Exists(dbPath))
        {
            try { CreateDatabase(dbPath, init); }
            catch (Exception e)
            {
                Console.Error.WriteLine("creating " + dbPath + " failed: " + e.Message);
                foreach (var f in new[] { "", "-wal", "-shm", "-journal" }) File.Delete(dbPath + f);
                return 1;
            }
        }
        using (var db = new Db(dbPath)) db.Exec("PRAGMA journal_mode=WAL");

        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine("listening on 127.0.0.1:" + port);
        Console.Out.Flush();
        while (true)
        {
            var client = listener.AcceptTcpClient();
            client.NoDelay = true;
            new Thread(() => new Session(client, dbPath).Run()) { IsBackground = true }.Start();
        }
    }

    /// <summary>Runs the T-SQL scripts into a new SQLite file, in one transaction.</summary>
    static void CreateDatabase(string path, List<string> scripts)
    {
        var stmts = new List<(string File, string Text)>();
        foreach (var file in scripts)
            foreach (var batch in TSql.SplitGo(File.ReadAllText(file)))
            {
                var lits = new List<string>();
                foreach (var st in TSql.SplitStatements(TSql.Protect(batch, lits))) stmts.Add((file, TSql.Restore(st, lits)));
            }
        // SQLite cannot add a default to a column later: ALTER TABLE t ADD [CONSTRAINT c] DEFAULT (v) FOR col goes
        // into the CREATE TABLE of t instead.
        var addDefault = new Regex(@"^ALTER\s+TABLE\s+(\S+)\s+ADD\s+(?:CONSTRAINT\s+\S+\s+)?DEFAULT\s*(.+?)\s+FOR\s+(\S+)\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        static string Name(string n) => n.Split('.').Last().Trim('[', ']', '"');
        var defaults = stmts.Select(s => addDefault.Match(s.Text)).Where(m => m.Success)
            .Select(m => (Table: Name(m.Groups[1].Value), Expr: m.Groups[2].Value, Col: Name(m.Groups[3].Value))).ToList();

        using var db = new Db(path);
        db.Exec("BEGIN");
        foreach (var (file, stmt) in stmts)
        {
            var text = stmt;
            // Statements that set options, or that SQLite has no counterpart for, are left out.
            if (Regex.IsMatch(text, @"^(SET|USE|PRINT|GO|EXEC|EXECUTE|DECLARE|IF|CREATE\s+DATABASE|ALTER\s+DATABASE|ALTER\s+TABLE\s+\S+\s+(WITH\s+\w+\s+)?(ADD\s+CONSTRAINT|ADD\s+DEFAULT|CHECK\s+CONSTRAINT|NOCHECK))\b", RegexOptions.IgnoreCase))
            {
                if (!Regex.IsMatch(text, @"^(SET|USE|PRINT|GO|CREATE\s+DATABASE)\b", RegexOptions.IgnoreCase) && !addDefault.IsMatch(text))
                    Console.Error.WriteLine(Path.GetFileName(file) + ": skipped: " + Short(text));
                // Constraints added by ALTER TABLE ... ADD CONSTRAINT, and the EXEC, DECLARE and
                // IF statements in the scripts, are dropped here. Such keys and checks are
                // therefore not enforced, unlike SQL Server.
                continue;
            }
            var create = Regex.Match(text, @"^CREATE\s+TABLE\s+(\S+?)\s*\(", RegexOptions.IgnoreCase);
            if (create.Success)
                foreach (var d in defaults.Where(d => d.Table.Equals(Name(create.Groups[1].Value), StringComparison.OrdinalIgnoreCase)))
                    text = Regex.Replace(text, @"([(,]\s*(?:\[" + Regex.Escape(d.Col) + @"\]|""" + Regex.Escape(d.Col) + @"""|\b" + Regex.Escape(d.Col) + @"\b)\s+[\w\[\]]+(?:\s*\([^)]*\))?)",
                        m => m.Groups[1].Value + " DEFAULT (" + d.Expr + ")", RegexOptions.IgnoreCase);
            var lits = new List<string>();
            var sql = TSql.Restore(TSql.Rewrite(TSql.Protect(text, lits), lits, Array.Empty<string>()), lits);
            try { db.Exec(sql); }
            catch (DbError e) { throw new Exception(Path.GetFileName(file) + ": " + e.Message + "\n  in: " + Short(text) + "\n  as: " + Short(sql)); }
        }
        db.Exec("COMMIT");
    }

    static string Short(string s) { s = Regex.Replace(s, @"\s+", " ").Trim(); return s.Length > 300 ? s[..300] + "..." : s; }
}

/// <summary>An error that goes back to the client as a TDS ERROR token (SqlException).</summary>
sealed class DbError : Exception
{
    public readonly int Number;
    public DbError(int number, string message) : base(message) { Number = number; }
}

enum K { Int, Bit, Float, Dec, Date, Guid, Bin, Text }

/// <summary>A result column and the TDS type it is sent as.</summary>
sealed class Col
{
    public string Name;
    public K Kind;
    public byte Size;           // Int: 1, 2, 4 or 8 (0 = from the values)
    public byte Prec = 18, Scale;
    public bool Plp;            // Text and Bin: sent as (max)
}

/// <summary>What one statement gave: a result set (Cols, Rows), and/or a row count.</summary>
sealed class Result
{
    public Col[] Cols;
    public List<object[]> Rows;
    public long Count = -1;
    public byte CurCmd;
}

/// <summary>One SQLite connection, used by one TDS session.</summary>
sealed class Db : IDisposable
{
    readonly SqliteConnection conn;
    readonly sqlite3 h;
    public bool InTx;
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    public const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";

    public Db(string path)
    {
        conn = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Pooling = false }.ToString());
        conn.Open();
        h = conn.Handle;
        raw.sqlite3_busy_timeout(h, 10000);
    }

    public void Dispose()
    {
        if (InTx) try { Exec("ROLLBACK"); } catch (DbError) { }
        conn.Dispose();
    }

    public void Exec(string sql) => Execute(sql, null, "");

    /// <summary>
    /// BEGIN IMMEDIATE takes SQLite's write lock on the whole file at once. A second session that
    /// begins a transaction waits up to the 10-second busy timeout and then fails with 1222, where
    /// SQL Server locks only the rows it touches.
    /// </summary>
    public void Begin() { Exec("BEGIN IMMEDIATE"); InTx = true; }
    public void Commit() { InTx = false; Exec("COMMIT"); }
    public void Rollback()
    {
        InTx = false;
        if (raw.sqlite3_get_autocommit(h) == 0) Exec("ROLLBACK");
    }

    /// <summary>Runs a T-SQL batch; returns what each statement gave, up to the first error (in error).</summary>
    public List<Result> Run(string tsql, IList<KeyValuePair<string, object>> prms, out DbError error)
    {
        var results = new List<Result>();
        error = null;
        try
        {
            var lits = new List<string>();
            foreach (var st in TSql.SplitStatements(TSql.Protect(tsql, lits)))
            {
                var first = Regex.Match(st, @"^\w+").Value.ToLowerInvariant();
                // SET, USE and PRINT are accepted and do nothing here. DECLARE, IF, WHILE, BEGIN,
                // EXEC, EXECUTE and MERGE fail with error 50000, though SQL Server runs all of
                // them.
                if (first is "set" or "use" or "print") { results.Add(new Result()); continue; }
                if (first is "declare" or "if" or "while" or "begin" or "exec" or "execute" or "merge")
                    throw new DbError(50000, "The SQL Server stand-in does not run T-SQL " + first.ToUpperInvariant() + " statements: " + TSql.Restore(st, lits));
                var sql = TSql.Restore(TSql.Rewrite(st, lits, prms.Select(p => p.Key)), lits);
                if (Session.Trace) Console.Error.WriteLine("  sql: " + sql);
                results.Add(Execute(sql, prms, first));
            }
        }
        catch (DbError e) { error = e; }
        catch (Exception e) { error = new DbError(50000, e.Message); }
        return results;
    }

    Result Execute(string sql, IList<KeyValuePair<string, object>> prms, string first)
    {
        if (raw.sqlite3_prepare_v2(h, sql, out sqlite3_stmt st) != raw.SQLITE_OK) throw Error();
        using (st)
        {
            var res = new Result();
            if (st == null || st.IsInvalid) return res;
            foreach (var p in prms ?? Array.Empty<KeyValuePair<string, object>>()) Bind(st, p.Key, p.Value);
            int n = raw.sqlite3_column_count(st), rc;
            var rows = new List<object[]>();
            while ((rc = raw.sqlite3_step(st)) == raw.SQLITE_ROW)
            {
                if (n == 0) continue;
                var row = new object[n];
                for (int i = 0; i < n; i++)
                    row[i] = raw.sqlite3_column_type(st, i) switch
                    {
                        raw.SQLITE_INTEGER => raw.sqlite3_column_int64(st, i),
                        raw.SQLITE_FLOAT => raw.sqlite3_column_double(st, i),
                        raw.SQLITE_TEXT => raw.sqlite3_column_text(st, i).utf8_to_string(),
                        raw.SQLITE_BLOB => raw.sqlite3_column_blob(st, i).ToArray(),
                        _ => null
                    };
                rows.Add(row);
            }
            if (rc != raw.SQLITE_DONE) throw Error();
            if (n == 0)
            {
                res.CurCmd = first switch { "insert" => 0xC3, "delete" => 0xC4, "update" => 0xC5, _ => 0 };
                if (res.CurCmd != 0) res.Count = raw.sqlite3_changes(h);
                return res;
            }
            res.Cols = new Col[n];
            for (int i = 0; i < n; i++)
            {
                var c = ColumnOf(raw.sqlite3_column_decltype(st, i).utf8_to_string(), rows.Select(r => r[i]));
                c.Name = raw.sqlite3_column_name(st, i).utf8_to_string() ?? "";
                res.Cols[i] = c;
                foreach (var r in rows) r[i] = Convert(c, r[i]);
                // A text column goes out as a (max) type only when some value in this result is
                // longer than 4000 characters, not by its declared length as SQL Server does it.
                if (c.Kind == K.Text) c.Plp = rows.Any(r => r[i] is string s && s.Length > 4000);
                if (c.Kind == K.Bin) c.Plp = rows.Any(r => r[i] is byte[] b && b.Length > 8000);
            }
            res.Rows = rows;
            res.CurCmd = 0xC1;
            res.Count = rows.Count;
            return res;
        }
    }

    DbError Error()
    {
        var msg = raw.sqlite3_errmsg(h).utf8_to_string();
        // Only these SQLite messages are given SQL Server's error numbers. Any other failure comes
        // back as 50000 instead of the number SQL Server would send.
        int number = msg.Contains("UNIQUE constraint") ? 2627 : msg.Contains("no such table") ? 208 : msg.Contains("no such column") ? 207
            : msg.Contains("syntax error") ? 102 : msg.Contains("NOT NULL constraint") ? 515 : msg.Contains("locked") || msg.Contains("busy") ? 1222 : 50000;
        return new DbError(number, msg);
    }

    static void Bind(sqlite3_stmt st, string name, object v)
    {
        int i = raw.sqlite3_bind_parameter_index(st, "@" + name.TrimStart('@'));
        if (i == 0) return;
        switch (v)
        {
            case null: case DBNull: raw.sqlite3_bind_null(st, i); break;
            case long l: raw.sqlite3_bind_int64(st, i, l); break;
            case double d: raw.sqlite3_bind_double(st, i, d); break;
            // Decimals are bound as double, so values beyond about 15 significant digits lose
            // precision, unlike SQL Server's exact decimal.
            case decimal m: raw.sqlite3_bind_double(st, i, (double)m); break;
            case DateTime t: raw.sqlite3_bind_text(st, i, t.ToString(DateFormat, Inv)); break;
            // The offset is dropped and only the date and clock time are stored, where SQL
            // Server's datetimeoffset keeps the offset.
            case DateTimeOffset o: raw.sqlite3_bind_text(st, i, o.DateTime.ToString(DateFormat, Inv)); break;
            case byte[] b: raw.sqlite3_bind_blob(st, i, b); break;
            case IFormattable f: raw.sqlite3_bind_text(st, i, f.ToString(null, Inv)); break;
            default: raw.sqlite3_bind_text(st, i, v.ToString()); break;
        }
    }

    /// <summary>The TDS type of a column: from its declared type, else from its values.</summary>
    static Col ColumnOf(string decl, IEnumerable<object> values)
    {
        var m = Regex.Match((decl ?? "").Replace("[", "").Replace("]", "").Trim().ToLowerInvariant(), @"^(\w+)\s*(?:\(\s*(\w+)\s*(?:,\s*(\d+)\s*)?\))?");
        string t = m.Groups[1].Value, a = m.Groups[2].Value, b = m.Groups[3].Value;
        // Columns declared time or datetimeoffset are sent as text, and rowversion or timestamp as
        // plain binary, rather than as SQL Server's own types for them.
        var c = t switch
        {
            "int" => new Col { Kind = K.Int, Size = 4 },
            "bigint" => new Col { Kind = K.Int, Size = 8 },
            "smallint" => new Col { Kind = K.Int, Size = 2 },
            "tinyint" => new Col { Kind = K.Int, Size = 1 },
            "integer" => new Col { Kind = K.Int, Size = 0 },
            "bit" or "boolean" => new Col { Kind = K.Bit },
            "decimal" or "numeric" => new Col { Kind = K.Dec, Prec = byte.TryParse(a, out var p) ? p : (byte)18, Scale = byte.TryParse(b, out var s) ? s : (byte)0 },
            "money" => new Col { Kind = K.Dec, Prec = 19, Scale = 4 },
            "smallmoney" => new Col { Kind = K.Dec, Prec = 10, Scale = 4 },
            "float" or "real" or "double" => new Col { Kind = K.Float },
            "datetime" or "datetime2" or "smalldatetime" or "date" => new Col { Kind = K.Date },
            "uniqueidentifier" => new Col { Kind = K.Guid },
            "varbinary" or "binary" or "image" or "blob" or "rowversion" or "timestamp" => new Col { Kind = K.Bin },
            "char" or "varchar" or "nchar" or "nvarchar" or "text" or "ntext" or "sysname" or "xml" or "time" or "datetimeoffset" => new Col { Kind = K.Text },
            _ => null
        };
        if (c != null && !(c.Kind == K.Int && c.Size == 0)) return c;
        // No declared type (an expression): integers → int when they all fit, else bigint; reals → float; else text.
        var vals = values.Where(v => v != null).ToList();
        if (vals.Count > 0 && vals.All(v => v is long || v is double) && vals.Any(v => v is double)) return new Col { Kind = K.Float };
        if (vals.Count > 0 && vals.All(v => v is long))
            return new Col { Kind = K.Int, Size = (byte)(vals.All(v => (long)v is >= int.MinValue and <= int.MaxValue) ? 4 : 8) };
        if (c != null) return new Col { Kind = K.Int, Size = 4 };
        return new Col { Kind = vals.Count > 0 && vals[0] is byte[] ? K.Bin : K.Text };
    }

    /// <summary>Turns a SQLite value into the CLR value that the column's TDS type carries.</summary>
    static object Convert(Col c, object v)
    {
        if (v == null) return null;
        try
        {
            switch (c.Kind)
            {
                case K.Int:
                    long l = v is long x ? x : v is double d ? (long)d : long.Parse(v.ToString().Trim(), Inv);
                    long max = c.Size switch { 1 => byte.MaxValue, 2 => short.MaxValue, 4 => int.MaxValue, _ => long.MaxValue };
                    long min = c.Size switch { 1 => 0, 2 => short.MinValue, 4 => int.MinValue, _ => long.MinValue };
                    if (l < min || l > max) throw new OverflowException();
                    return l;
                case K.Bit:
                    return v is string bs && bool.TryParse(bs, out var bb) ? bb : System.Convert.ToDouble(v, Inv) != 0;
                case K.Float:
                    return System.Convert.ToDouble(v, Inv);
                case K.Dec:
                    var m = v is string ms ? decimal.Parse(ms.Trim(), NumberStyles.Float, Inv) : System.Convert.ToDecimal(v, Inv);
                    // SQLite keeps a decimal as it was given, so it is rounded to the column's
                    // scale only here, when it is read back.
                    return Math.Round(m, c.Scale, MidpointRounding.AwayFromZero);
                case K.Date:
                    return ParseDate(v as string ?? throw new FormatException());
                case K.Guid:
                    return v is byte[] g && g.Length == 16 ? new Guid(g) : Guid.Parse(v.ToString());
                case K.Bin:
                    return v as byte[] ?? System.Text.Encoding.UTF8.GetBytes(System.Convert.ToString(v, Inv));
                default:
                    return v is byte[] tb ? System.Text.Encoding.UTF8.GetString(tb) : v is double dd ? dd.ToString("R", Inv) : System.Convert.ToString(v, Inv);
            }
        }
        catch (Exception e) when (e is FormatException or OverflowException or InvalidCastException)
        {
            throw new DbError(245, $"Conversion failed when converting the value '{v}' of column '{c.Name}' to {c.Kind}.");
        }
    }

    static readonly string[] DateFormats = { "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd",
        "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss", "yyyyMMdd", "yyyy/M/d H:mm:ss", "yyyy/M/d", "yyyy-M-d H:mm:ss", "yyyy-M-d" };

    public static DateTime ParseDate(string s) =>
        DateTime.TryParseExact(s.Trim(), DateFormats, Inv, DateTimeStyles.None, out var t) ? t : DateTime.Parse(s, Inv);
}
