// Part of the SQL Server stand-in (stubs/SqlServer), a TDS server for System.Data.SqlClient that keeps its data in
// SQLite. This file turns the few T-SQL forms that the CYMETIX code and its schema scripts use into SQLite SQL, and
// splits scripts into batches (GO) and batches into statements. It is a set of regular expressions, not a parser.
using System.Text;
using System.Text.RegularExpressions;

/// <summary>
/// Rewrites T-SQL text into SQLite SQL with regular expressions, in this order of calls: Protect
/// strips comments and swaps string literals for numbered placeholders, SplitGo and SplitStatements
/// cut the script into statements, Rewrite maps each statement's functions, TOP, types and identity
/// columns, and Restore puts the literals back.
/// </summary>
static class TSql
{
    const RegexOptions I = RegexOptions.IgnoreCase | RegexOptions.CultureInvariant;
    public const string Now = "strftime('%Y-%m-%d %H:%M:%f','now','localtime')";
    static readonly Regex Placeholder = new("\u0001(\\d+)\u0002");

    /// <summary>Splits a script at lines holding only GO.</summary>
    public static List<string> SplitGo(string script) =>
        Regex.Split(script, @"^[ \t]*GO[ \t]*(?:\d+[ \t]*)?\r?$", I | RegexOptions.Multiline).Where(s => s.Trim().Length > 0).ToList();

    /// <summary>
    /// Drops comments and replaces string literals by placeholders (\u0001n\u0002, literal n of lits, with the N
    /// prefix removed), so that the rewrites below never look inside literals.
    /// </summary>
    public static string Protect(string sql, List<string> lits)
    {
        var sb = new StringBuilder(sql.Length);
        for (int i = 0; i < sql.Length; i++)
        {
            char c = sql[i];
            char next = i + 1 < sql.Length ? sql[i + 1] : '\0';
            if (c == '-' && next == '-') { while (i < sql.Length && sql[i] != '\n') i++; sb.Append('\n'); }
            else if (c == '/' && next == '*') { int e = sql.IndexOf("*/", i + 2); i = e < 0 ? sql.Length : e + 1; sb.Append(' '); }
            else if (c == '\'')
            {
                int j = i + 1;
                while (j < sql.Length) { if (sql[j] == '\'') { if (j + 1 < sql.Length && sql[j + 1] == '\'') j += 2; else break; } else j++; }
                if (sb.Length > 0 && (sb[^1] == 'N' || sb[^1] == 'n') && (sb.Length == 1 || !(char.IsLetterOrDigit(sb[^2]) || sb[^2] == '_')))
                    sb.Length--;
                lits.Add(sql.Substring(i, Math.Min(j + 1, sql.Length) - i));
                sb.Append('\u0001').Append(lits.Count - 1).Append('\u0002');
                i = j;
            }
            else if (c == '[' || c == '"')
            {
                int e = sql.IndexOf(c == '[' ? ']' : '"', i + 1);
                if (e < 0) e = sql.Length - 1;
                sb.Append(sql, i, e - i + 1);
                i = e;
            }
            else sb.Append(c);
        }
        return sb.ToString();
    }

    public static string Restore(string code, List<string> lits) => Placeholder.Replace(code, m => lits[int.Parse(m.Groups[1].Value)]);

    // Words that start a new statement when T-SQL leaves out the ';' between two statements.
    static readonly Regex StatementStart = new(@"(?<![\[\.""\w@#])(?:(?<!\bON\s+)\b(?:UPDATE|DELETE)|(?<!\b(?:TABLE|INDEX|VIEW|EXISTS)\s+)\bIF|\b(?:CREATE|INSERT|ALTER|DROP|USE|PRINT|DECLARE|EXEC|EXECUTE|SET\s+(?:IDENTITY_INSERT|ANSI_\w+|QUOTED_IDENTIFIER|NOCOUNT|XACT_ABORT|TRANSACTION|ARITHABORT|CONCAT_NULL_YIELDS_NULL|NUMERIC_ROUNDABORT|DATEFORMAT|LANGUAGE|LOCK_TIMEOUT|TEXTSIZE)))\b", I);

    /// <summary>Splits protected code into statements at ';' and before statement keywords, both at bracket depth 0.</summary>
    public static List<string> SplitStatements(string code)
    {
        var starts = new HashSet<int>(StatementStart.Matches(code).Select(m => m.Index));
        var list = new List<string>();
        int depth = 0, from = 0;
        for (int i = 0; i <= code.Length; i++)
        {
            char c = i < code.Length ? code[i] : ';';
            if (c == '(') depth++;
            else if (c == ')') depth--;
            else if (c == '[' || c == '"') { int e = code.IndexOf(c == '[' ? ']' : '"', i + 1); if (e > 0) i = e; continue; }
            bool cut = i == code.Length || (depth <= 0 && (c == ';' || (starts.Contains(i) && code[from..i].Trim().Length > 0)));
            if (!cut) continue;
            var s = code[from..i].Trim();
            if (s.Length > 0) list.Add(s);
            from = c == ';' && i < code.Length ? i + 1 : i;
            depth = 0;
        }
        return list;
    }

    /// <summary>Rewrites one protected statement into SQLite SQL (still protected; new literals are added to lits).</summary>
    public static string Rewrite(string code, List<string> lits, IEnumerable<string> paramNames)
    {
        string L(string s) { lits.Add(s); return "\u0001" + (lits.Count - 1) + "\u0002"; }
        string Now() => "(strftime(" + L("'%Y-%m-%d %H:%M:%f'") + "," + L("'now'") + "," + L("'localtime'") + "))";

        code = Regex.Replace(code, @"(?:\[dbo\]|\bdbo)\s*\.\s*", "", I);
        code = Regex.Replace(code, @"\bwith\s*\(\s*nolock\s*\)|\(\s*nolock\s*\)", "", I);
        // Both forms become last_insert_rowid(), so the SQL Server difference between @@IDENTITY
        // and SCOPE_IDENTITY() when triggers insert rows is not kept.
        code = Regex.Replace(code, @"@@identity\b|\bscope_identity\s*\(\s*\)", "last_insert_rowid()", I);
        // SQLite changes() counts only rows of the last INSERT, UPDATE or DELETE, whereas SQL
        // Server's @@ROWCOUNT also counts rows a SELECT returns.
        code = Regex.Replace(code, @"@@rowcount\b", "changes()", I);
        code = Regex.Replace(code, @"^\s*insert\s+(?!into\b)", "INSERT INTO ", I);
        // T-SQL parameter names are case-insensitive; SQLite's are not: use the spelling of the parameter sent.
        var map = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        foreach (var n in paramNames) map[n.TrimStart('@')] = n.TrimStart('@');
        code = Regex.Replace(code, @"(?<![@\w])@(\w+)", m => map.TryGetValue(m.Groups[1].Value, out var n) ? "@" + n : m.Value);
        // '+' next to a string literal is string concatenation.
        code = Regex.Replace(code, "(\u0001\\d+\u0002)\\s*\\+", "$1 || ");
        code = Regex.Replace(code, "\\+(\\s*\u0001\\d+\u0002)", " || $1");
        code = Regex.Replace(code, @"((?:char|binary)\]?)\s*\(\s*max\s*\)", "$1(-1)", I);   // SQLite takes no (max)
        code = Regex.Replace(code, @"\bisnull\s*\(", "ifnull(", I);
        code = Regex.Replace(code, @"(?<![\w\[.])len\s*\(", "length(", I);
        code = Regex.Replace(code, @"(?<![\w\[.])substring\s*\(", "substr(", I);
        // SYSDATETIME gives the same millisecond text as GETDATE here, unlike SQL Server, where it
        // has finer precision.
        code = Regex.Replace(code, @"\b(?:getdate|sysdatetime)\s*\(\s*\)|\bcurrent_timestamp\b", _ => Now(), I);
        code = Regex.Replace(code, @"\bnewid\s*\(\s*\)", _ => "(lower(hex(randomblob(4))||" + L("'-'") + "||hex(randomblob(2))||" + L("'-'") + "||hex(randomblob(2))||"
            + L("'-'") + "||hex(randomblob(2))||" + L("'-'") + "||hex(randomblob(6))))", I);

        code = Calls(code, "dateadd", a =>
        {
            if (a.Count != 3) return null;
            var unit = a[0].ToLowerInvariant() switch
            {
                "day" or "dd" or "d" or "dayofyear" or "dy" or "y" or "weekday" or "dw" => "days",
                "week" or "wk" or "ww" => "week", "month" or "mm" or "m" => "months", "year" or "yy" or "yyyy" => "years",
                "hour" or "hh" => "hours", "minute" or "mi" or "n" => "minutes", "second" or "ss" or "s" => "seconds", _ => null
            };
            if (unit == null) return null;
            // SQLite month arithmetic overflows instead of clamping: dateadd(month, 1,
            // '2001-01-31') gives 2001-03-03 here, while SQL Server gives 2001-02-28.
            var n = unit == "week" ? "((" + a[1] + ")*7)" : "(" + a[1] + ")";
            return "strftime(" + L("'%Y-%m-%d %H:%M:%f'") + "," + a[2] + "," + n + "||" + L(unit == "week" ? "' days'" : "' " + unit + "'") + ")";
        });
        code = Calls(code, "datediff", a =>
        {
            if (a.Count != 3) return null;
            string Part(string f, string x) => "cast(strftime(" + L("'" + f + "'") + "," + x + ") as integer)";
            // Hours, minutes and seconds are whole elapsed units, truncated, unlike SQL Server,
            // which counts boundaries crossed: from 10:59 to 11:01 gives 0 hours here, 1 there.
            return a[0].ToLowerInvariant() switch
            {
                "day" or "dd" or "d" => "cast(julianday(date(" + a[2] + ")) - julianday(date(" + a[1] + ")) as integer)",
                "hour" or "hh" => "cast((julianday(" + a[2] + ") - julianday(" + a[1] + "))*24 as integer)",
                "minute" or "mi" or "n" => "cast((julianday(" + a[2] + ") - julianday(" + a[1] + "))*1440 as integer)",
                "second" or "ss" or "s" => "cast((julianday(" + a[2] + ") - julianday(" + a[1] + "))*86400 as integer)",
                "month" or "mm" or "m" => "((" + Part("%Y", a[2]) + "-" + Part("%Y", a[1]) + ")*12+" + Part("%m", a[2]) + "-" + Part("%m", a[1]) + ")",
                "year" or "yy" or "yyyy" => "(" + Part("%Y", a[2]) + "-" + Part("%Y", a[1]) + ")",
                _ => null
            };
        });
        foreach (var (fn, f) in new[] { ("year", "%Y"), ("month", "%m"), ("day", "%d") })
            code = Calls(code, fn, a => a.Count == 1 ? "cast(strftime(" + L("'" + f + "'") + "," + a[0] + ") as integer)" : null);
        code = Calls(code, "datepart", a =>
        {
            if (a.Count != 2) return null;
            var f = a[0].ToLowerInvariant() switch
            {
                "year" or "yy" or "yyyy" => "%Y", "month" or "mm" or "m" => "%m", "day" or "dd" or "d" => "%d",
                "hour" or "hh" => "%H", "minute" or "mi" or "n" => "%M", "second" or "ss" or "s" => "%S", _ => null
            };
            return f == null ? null : "cast(strftime(" + L("'" + f + "'") + "," + a[1] + ") as integer)";
        });
        // A third argument, the start position, is dropped here, unlike SQL Server, which starts
        // the search there.
        code = Calls(code, "charindex", a => a.Count >= 2 ? "instr(" + a[1] + "," + a[0] + ")" : null);
        code = Calls(code, "convert", a => a.Count >= 2 ? Convert(a[0], a[1], a.Count > 2 ? a[2] : null, L) : null);
        code = Calls(code, "cast", a =>
        {
            if (a.Count != 1) return null;
            var m = Regex.Match(a[0], @"^(.*)\s+as\s+([\w\[\]]+(?:\s*\([^()]*\))?)$", I | RegexOptions.Singleline);
            if (!m.Success) return null;
            var t = m.Groups[2].Value.Trim('[', ']').ToLowerInvariant();
            return t is "date" or "datetime" or "datetime2" or "smalldatetime" ? Convert(t, m.Groups[1].Value, null, L) : null;
        });

        // TOP n → LIMIT n at the end of the same SELECT (before the bracket that closes a subquery).
        var top = new Regex(@"\bselect(\s+distinct)?\s+top\s*(?:\(\s*([^()]+?)\s*\)|(\d+|@\w+))(?:\s+percent)?", I);
        // With PERCENT, n is used as a row count here, unlike SQL Server, which returns that
        // percentage of the rows.
        for (var m = top.Match(code); m.Success; m = top.Match(code))
        {
            int end = m.Index + m.Length, depth = 0, ins = code.Length;
            for (int i = end; i < code.Length; i++)
            {
                if (code[i] == '(') depth++;
                else if (code[i] == ')' && depth-- == 0) { ins = i; break; }
            }
            var n = m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value;
            code = code[..m.Index] + "select" + m.Groups[1].Value + code[end..ins] + " LIMIT " + n + " " + code[ins..];
        }
        // ORDER BY ... OFFSET a ROWS FETCH NEXT b ROWS ONLY → LIMIT b OFFSET a.
        code = Regex.Replace(code, @"\boffset\s+(.+?)\s+rows?\s+fetch\s+(?:next|first)\s+(.+?)\s+rows?\s+only\b", " LIMIT $2 OFFSET $1", I | RegexOptions.Singleline);

        if (Regex.IsMatch(code, @"^\s*create\s+table\b", I)) code = CreateTable(code);
        else if (Regex.IsMatch(code, @"^\s*create\s+(unique\s+)?(non)?clustered\s+index\b|^\s*create\s+(unique\s+)?index\b", I))
        {
            code = Regex.Replace(code, @"\b(?:NON)?CLUSTERED\b", "", I);
            code = Regex.Replace(code, @"\bWITH\s*\(\s*\w+\s*=[^)]*\)|\bON\s+\[?PRIMARY\]?\s*$", "", I);
        }
        // Dropping a missing table succeeds silently here, unlike SQL Server, which raises an
        // error.
        code = Regex.Replace(code, @"^\s*drop\s+table\s+(?!if\s+exists)", "DROP TABLE IF EXISTS ", I);
        return code;
    }

    static string Convert(string type, string x, string style, Func<string, string> L)
    {
        type = type.Replace("[", "").Replace("]", "").Replace(" ", "").ToLowerInvariant();
        var lenMatch = Regex.Match(type, @"\((\d+)\)");
        var len = lenMatch.Success ? lenMatch.Groups[1].Value : "30";
        if (Regex.IsMatch(type, @"^n?(var)?char"))
            return style?.Trim() switch
            {
                "120" or "20" or "121" or "21" or "126" or "127" => "substr(" + x + ",1," + len + ")",
                "23" => "substr(" + x + ",1,10)",
                "112" => "strftime(" + L("'%Y%m%d'") + "," + x + ")",
                "102" => "strftime(" + L("'%Y.%m.%d'") + "," + x + ")",
                "111" => "strftime(" + L("'%Y/%m/%d'") + "," + x + ")",
                "108" or "8" or "24" => "substr(" + x + ",12,8)",
                _ => "cast(" + x + " as text)"
            };
        // Text that is not a number casts to 0 in SQLite, where SQL Server's CONVERT to int raises
        // an error.
        if (Regex.IsMatch(type, @"^(int|bigint|smallint|tinyint|bit)$")) return "cast(" + x + " as integer)";
        if (Regex.IsMatch(type, @"^(decimal|numeric|money|smallmoney|float|real)")) return "cast(" + x + " as real)";
        if (type == "date") return "strftime(" + L("'%Y-%m-%d 00:00:00.000'") + "," + x + ")";
        if (type is "datetime" or "datetime2" or "smalldatetime") return "strftime(" + L("'%Y-%m-%d %H:%M:%f'") + "," + x + ")";
        return "cast(" + x + " as " + type + ")";
    }

    static string CreateTable(string code)
    {
        code = Regex.Replace(code, @"\b(?:NON)?CLUSTERED\b|\bNOT\s+FOR\s+REPLICATION\b", "", I);
        code = Regex.Replace(code, @"\bTEXTIMAGE_ON\s+\[?\w+\]?|\bON\s+\[?PRIMARY\]?", "", I);
        code = Regex.Replace(code, @"\bWITH\s*\(\s*\w+\s*=[^)]*\)", "", I);
        // [int] → int where a type follows a column name.
        code = Regex.Replace(code, @"(?<=[\]\w""]\s+)\[(\w+)\]", "$1");
        var identity = new Regex(@"(\[[^\]]+\]|""[^""]+""|\w+)\s+(?:int|bigint|integer|smallint)(?:\s+NOT\s+NULL)?\s+IDENTITY\b\s*(?:\(\s*\d+\s*,\s*\d+\s*\))?[^,)]*", I);
        if (identity.IsMatch(code))
        {
            code = identity.Replace(code, "$1 INTEGER PRIMARY KEY AUTOINCREMENT ", 1);
            code = Regex.Replace(code, @",\s*(?:CONSTRAINT\s+(?:\[[^\]]+\]|\w+)\s+)?PRIMARY\s+KEY\s*\([^)]*\)", "", I);
        }
        // SQL Server's default collation compares text without case: so do the text columns here.
        code = Regex.Replace(code, @"\s+COLLATE\s+\w+", "", I);
        // SQLite NOCASE folds only ASCII letters, unlike SQL Server's case-insensitive collations,
        // which also fold accented letters.
        code = Regex.Replace(code, @"(?<=[\]\w""]\s+)((?:n?var)?n?char|n?text|sysname)(\s*\(\s*-?\d+\s*\))?", "$1$2 COLLATE NOCASE", I);
        return code;
    }

    /// <summary>Finds calls name(args) outside brackets and replaces each by f(args); f returns null to keep a call.</summary>
    static string Calls(string code, string name, Func<List<string>, string> f)
    {
        var rx = new Regex(@"(?<![\w@\[.])" + name + @"\s*\(", I);
        int from = 0;
        for (var m = rx.Match(code, from); m.Success; m = rx.Match(code, from))
        {
            int open = m.Index + m.Length - 1, depth = 0, close = -1, argStart = open + 1;
            var args = new List<string>();
            for (int i = open; i < code.Length && close < 0; i++)
            {
                if (code[i] == '(') depth++;
                else if (code[i] == ')' && --depth == 0) close = i;
                else if (code[i] == ',' && depth == 1) { args.Add(code[argStart..i]); argStart = i + 1; }
            }
            if (close < 0) return code;
            args.Add(code[argStart..close]);
            args = args.Select(a => Calls(a, name, f).Trim()).ToList();
            var rep = f(args) ?? code[m.Index..(open + 1)] + string.Join(", ", args) + ")";
            code = code[..m.Index] + rep + code[(close + 1)..];
            from = m.Index + rep.Length;
        }
        return code;
    }
}
