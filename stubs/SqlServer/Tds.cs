// Part of the SQL Server stand-in (stubs/SqlServer), which speaks TDS to System.Data.SqlClient and keeps the data in
// SQLite. This file is the TDS 7.4 side: packets, PRELOGIN (no encryption), LOGIN7, SQL batches, RPC
// (sp_executesql with typed parameters), transaction-manager requests, ATTENTION and RESETCONNECTION, and the
// tokens of the replies (COLMETADATA, ROW, DONE*, ENVCHANGE, LOGINACK, ERROR, RETURNSTATUS).
using System.Net.Sockets;
using System.Numerics;
using System.Text;

sealed class Session
{
    readonly TcpClient client;
    readonly NetworkStream net;
    readonly string dbPath;
    Db db;
    int packetSize = 4096;
    byte packetId;
    long txId;
    readonly int spid = Interlocked.Increment(ref spids);
    static int spids = 50;
    static long txIds;
    public static readonly bool Trace = Environment.GetEnvironmentVariable("SQLSTANDIN_TRACE") == "1";
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };   // SQL_Latin1_General_CP1_CI_AS

    public Session(TcpClient client, string dbPath) { this.client = client; net = client.GetStream(); this.dbPath = dbPath; }

    public void Run()
    {
        try
        {
            while (ReadMessage(out byte type, out byte status, out byte[] data))
            {
                var w = new W();
                if (Trace) Console.Error.WriteLine($"[{spid}] packet type 0x{type:X2} status 0x{status:X2} ({data.Length} bytes)" + (type == 0x0E ? " tm request " + BitConverter.ToUInt16(data, SkipAllHeaders(data)) : ""));
                switch (type)
                {
                    case 0x12: PreLogin(w); break;
                    case 0x10: Login(data, w); break;
                    // Nothing is cancelled here, because each request is answered in full before
                    // the next message is read. This only sends the DONE with the attention bit,
                    // which SQL Server sends after it stops a running request.
                    case 0x06: w.Done(0xFD, 0x20, 0, 0); break;                       // ATTENTION: acknowledge
                    case 0x01: case 0x03: case 0x0E:
                        if (db == null) return;
                        if ((status & 0x18) != 0)                                   // RESETCONNECTION (/SKIPTRAN)
                        {
                            // Only an open transaction is rolled back, and only for a plain
                            // RESETCONNECTION. SQL Server's reset also clears other session state,
                            // such as temporary tables and SET options, which this code does not
                            // touch.
                            if ((status & 0x08) != 0 && db.InTx) db.Rollback();
                            w.EnvChange(18, Array.Empty<byte>(), Array.Empty<byte>());
                        }
                        if (type == 0x01) Batch(data, w);
                        else if (type == 0x03) Rpc(data, w);
                        else Tm(data, w);
                        break;
                    default:
                        w.Error(50000, $"TDS packet type {type} is not supported by the stand-in");
                        w.Done(0xFD, 0x02, 0, 0);
                        break;
                }
                Send(w.ToArray());
            }
        }
        catch (Exception e) when (e is IOException or SocketException or ObjectDisposedException) { }
        catch (Exception e) { Console.Error.WriteLine("session " + spid + ": " + e); }
        finally
        {
            db?.Dispose();
            client.Close();
        }
    }

    // ---- packets ----

    bool ReadMessage(out byte type, out byte status, out byte[] data)
    {
        var ms = new MemoryStream();
        var head = new byte[8];
        type = status = 0;
        data = null;
        bool first = true;
        while (true)
        {
            if (!ReadFull(head, 8)) return false;
            int len = head[2] << 8 | head[3];
            var body = new byte[len - 8];
            if (!ReadFull(body, body.Length)) return false;
            if (first) { type = head[0]; status = head[1]; first = false; }
            ms.Write(body);
            if ((head[1] & 0x01) != 0) break;
        }
        data = ms.ToArray();
        return true;
    }

    bool ReadFull(byte[] buf, int n)
    {
        for (int got = 0; got < n;)
        {
            int r = net.Read(buf, got, n - got);
            if (r <= 0) return false;
            got += r;
        }
        return true;
    }

    void Send(byte[] payload, byte type = 0x04)
    {
        int max = packetSize - 8, off = 0;
        var buf = new MemoryStream();
        do
        {
            int n = Math.Min(max, payload.Length - off);
            bool last = off + n >= payload.Length;
            buf.Write(new byte[] { type, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), (byte)(spid >> 8), (byte)spid, ++packetId, 0 });
            buf.Write(payload, off, n);
            off += n;
        } while (off < payload.Length);
        net.Write(buf.GetBuffer(), 0, (int)buf.Length);
    }

    // ---- login ----

    static void PreLogin(W w)
    {
        // Options: VERSION, ENCRYPTION = NOT_SUP, INSTOPT, THREADID (empty), MARS = off; then their data.
        byte[][] vals = { new byte[] { 13, 0, 0x0F, 0xA1, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, Array.Empty<byte>(), new byte[] { 0 } };
        int off = vals.Length * 5 + 1;
        for (int i = 0; i < vals.Length; i++)
        {
            w.B((byte)i); w.B((byte)(off >> 8)); w.B((byte)off); w.B(0); w.B((byte)vals[i].Length);
            off += vals[i].Length;
        }
        w.B(0xFF);
        foreach (var v in vals) w.Bytes(v);
    }

    /// <summary>
    /// No user name or password is taken from LOGIN7 and none is checked, so any login succeeds
    /// once the SQLite file opens. SQL Server checks the credentials and refuses a wrong login with
    /// error 18456.
    /// </summary>
    void Login(byte[] d, W w)
    {
        int requested = BitConverter.ToInt32(d, 8);
        string Str(int at) { int ib = BitConverter.ToUInt16(d, at), cch = BitConverter.ToUInt16(d, at + 2); return Encoding.Unicode.GetString(d, ib, cch * 2); }
        var database = Str(68);
        if (database.Length == 0) database = "master";
        // The database named at login is only echoed back in the ENVCHANGE, and every session
        // opens the same file at dbPath whatever the name. SQL Server switches to the named
        // database and fails the login if it cannot.
        try { db = new Db(dbPath); }
        catch (Exception e) { w.Error(4060, "Cannot open the database: " + e.Message, 14); w.Done(0xFD, 0x02, 0, 0); return; }
        packetSize = requested is >= 512 and <= 32767 ? requested : 4096;
        w.EnvChange(1, database, "master");
        w.EnvChange(7, Collation, Array.Empty<byte>());
        w.EnvChange(2, "us_english", "");
        var ack = new W();
        ack.B(1); ack.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 }); ack.BStr("Microsoft SQL Server"); ack.Bytes(new byte[] { 13, 0, 0x0F, 0xA1 });
        w.B(0xAD); w.U16(ack.Length); w.Bytes(ack.ToArray());
        w.EnvChange(4, packetSize.ToString(), "4096");
        w.Done(0xFD, 0, 0, 0);
    }

    // ---- requests ----

    static int SkipAllHeaders(byte[] d)
    {
        if (d.Length < 4) return 0;
        int total = BitConverter.ToInt32(d, 0);
        return total >= 4 && total <= d.Length ? total : 0;
    }

    void Batch(byte[] d, W w)
    {
        int p = SkipAllHeaders(d);
        var sql = Encoding.Unicode.GetString(d, p, d.Length - p);
        var results = db.Run(sql, new List<KeyValuePair<string, object>>(), out var err);
        WriteResults(w, results, err, 0xFD, false);
    }

    void Rpc(byte[] d, W w)
    {
        var r = new R(d) { P = SkipAllHeaders(d) };
        while (r.P < d.Length)
        {
            int nameLen = r.U16();
            string name = nameLen == 0xFFFF ? r.U16() switch { 10 => "sp_executesql", var id => "proc id " + id } : r.Str(nameLen);
            r.U16();   // option flags
            var prms = new List<KeyValuePair<string, object>>();
            DbError err = null;
            try
            {
                while (r.P < d.Length && d[r.P] != 0xFF && d[r.P] != 0x80)
                {
                    var pname = r.BStr();
                    r.U8();   // status flags (output parameters are not sent back)
                    prms.Add(new(pname, ReadValue(r)));
                }
            }
            catch (Exception e) { err = new DbError(8016, "The stand-in could not read the RPC parameters: " + e.Message); r.P = d.Length; }
            bool more = r.P < d.Length;
            if (more) r.P++;
            var results = new List<Result>();
            if (err == null)
            {
                // Only sp_executesql runs, and every other procedure name or id gets error 2812.
                // SQL Server would run the named stored procedure or the other special procedures,
                // such as sp_prepare and sp_execute.
                if (name.EndsWith("sp_executesql", StringComparison.OrdinalIgnoreCase) && prms.Count > 0 && prms[0].Value is string stmt)
                    results = db.Run(stmt, prms.Skip(1).Where(p => p.Key.StartsWith("@") && !p.Key.Equals("@params", StringComparison.OrdinalIgnoreCase)).ToList(), out err);
                else err = new DbError(2812, $"Could not find stored procedure '{name}'.");
            }
            WriteResults(w, results, err, 0xFF, true);
            if (err == null) { w.B(0x79); w.I32(0); }   // RETURNSTATUS
            w.Done(0xFE, (ushort)((more ? 0x01 : 0) | (err != null ? 0x02 : 0)), 0xE0, 0);
        }
    }

    /// <summary>Transaction-manager request: begin, commit, rollback, save.</summary>
    void Tm(byte[] d, W w)
    {
        var r = new R(d) { P = SkipAllHeaders(d) };
        int type = r.U16();
        try
        {
            switch (type)
            {
                case 5:   // TM_BEGIN_XACT: isolation level, name
                    Begin(w);
                    break;
                case 7:   // TM_COMMIT_XACT: name, flags (1 = begin a new one)
                case 8:   // TM_ROLLBACK_XACT
                    var name = r.P < d.Length ? r.BStr() : "";
                    int flags = r.P < d.Length ? r.U8() : 0;
                    if (type == 8 && name.Length > 0) { db.Exec("ROLLBACK TO \"" + name.Replace("\"", "\"\"") + "\""); break; }
                    if (!db.InTx) throw new DbError(3902, $"The {(type == 7 ? "COMMIT" : "ROLLBACK")} TRANSACTION request has no corresponding BEGIN TRANSACTION.");
                    if (type == 7) db.Commit(); else db.Rollback();
                    w.EnvChange((byte)(type == 7 ? 9 : 10), Array.Empty<byte>(), BitConverter.GetBytes(txId));
                    if ((flags & 1) != 0) Begin(w);
                    break;
                case 9:   // TM_SAVE_XACT: name
                    db.Exec("SAVEPOINT \"" + r.BStr().Replace("\"", "\"\"") + "\"");
                    break;
                default:
                    throw new DbError(8501, $"Transaction manager request {type} (distributed transactions) is not supported by the stand-in.");
            }
            w.Done(0xFD, 0, 0, 0);
        }
        catch (DbError e) { w.Error(e.Number, e.Message); w.Done(0xFD, 0x02, 0, 0); }
    }

    void Begin(W w)
    {
        if (db.InTx) throw new DbError(3902, "A transaction is already open on this connection.");
        db.Begin();
        txId = Interlocked.Increment(ref txIds);
        w.EnvChange(8, BitConverter.GetBytes(txId), Array.Empty<byte>());
    }

    // ---- replies ----

    static void WriteResults(W w, List<Result> results, DbError err, byte doneToken, bool inProc)
    {
        for (int i = 0; i < results.Count; i++)
        {
            var res = results[i];
            if (res.Cols != null) { w.ColMetadata(res.Cols); foreach (var row in res.Rows) w.Row(res.Cols, row); }
            bool last = i == results.Count - 1 && err == null && !inProc;
            w.Done(doneToken, (ushort)((last ? 0 : 0x01) | (res.Count >= 0 ? 0x10 : 0)), res.CurCmd, Math.Max(res.Count, 0));
        }
        if (err != null) { w.Error(err.Number, err.Message); if (!inProc) w.Done(doneToken, 0x02, 0, 0); }
        else if (results.Count == 0 && !inProc) w.Done(doneToken, 0, 0, 0);
    }

    // ---- RPC parameter values ----

    static object ReadValue(R r)
    {
        byte t = r.U8();
        switch (t)
        {
            case 0x1F: return null;                                                   // NULLTYPE
            case 0x30: return (long)r.U8();                                           // INT1
            case 0x32: return (long)r.U8();                                           // BIT
            case 0x34: return (long)(short)r.U16();                                   // INT2
            case 0x38: return (long)r.I32();                                          // INT4
            case 0x7F: return r.I64();                                                // INT8
            case 0x3B: return (double)BitConverter.ToSingle(r.Bytes(4));              // FLT4
            case 0x3E: return BitConverter.ToDouble(r.Bytes(8));                      // FLT8
            case 0x3C: return Money(r, 8);
            case 0x7A: return Money(r, 4);
            case 0x3D: return DateTimeValue(r, 8);
            case 0x3A: return DateTimeValue(r, 4);
            case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:       // INTN BITN FLTN MONEYN DATETIMN GUID
            {
                r.U8();
                int len = r.U8();
                if (len == 0) return null;
                return t switch
                {
                    0x26 => len switch { 1 => (long)r.U8(), 2 => (long)(short)r.U16(), 4 => (long)r.I32(), _ => r.I64() },
                    0x68 => r.U8() != 0 ? 1L : 0L,
                    0x6D => len == 4 ? (double)BitConverter.ToSingle(r.Bytes(4)) : BitConverter.ToDouble(r.Bytes(8)),
                    0x6E => Money(r, len),
                    0x6F => DateTimeValue(r, len),
                    _ => new Guid(r.Bytes(16))
                };
            }
            case 0x6A: case 0x6C: case 0x37: case 0x3F:                              // DECIMALN NUMERICN
            {
                r.U8(); r.U8();
                int scale = r.U8(), len = r.U8();
                if (len == 0) return null;
                bool positive = r.U8() == 1;
                var mag = new BigInteger(r.Bytes(len - 1), isUnsigned: true);
                var v = (decimal)mag / (decimal)BigInteger.Pow(10, scale);
                return positive ? v : -v;
            }
            case 0x28:                                                                // DATEN
            {
                int len = r.U8();
                return len == 0 ? null : DateTime.MinValue.AddDays(r.UIntN(3));
            }
            case 0x29:                                                                // TIMEN
            {
                int scale = r.U8(), len = r.U8();
                return len == 0 ? null : new TimeSpan(r.UIntN(len) * Pow10(7 - scale));
            }
            case 0x2A: case 0x2B:                                                     // DATETIME2N DATETIMEOFFSETN
            {
                int scale = r.U8(), len = r.U8();
                if (len == 0) return null;
                long time = r.UIntN(len - (t == 0x2A ? 3 : 5)) * Pow10(7 - scale);
                var dt = DateTime.MinValue.AddDays(r.UIntN(3)).AddTicks(time);
                return t == 0x2A ? dt : dt.AddMinutes((short)r.U16());
            }
            case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:       // (N)(VAR)CHAR, (VAR)BINARY
            {
                int max = r.U16();
                if (t != 0xA5 && t != 0xAD) r.Bytes(5);
                byte[] data;
                if (max == 0xFFFF) data = r.Plp();
                else { int len = r.U16(); data = len == 0xFFFF ? null : r.Bytes(len); }
                if (data == null) return null;
                return t is 0xE7 or 0xEF ? Encoding.Unicode.GetString(data) : t is 0xA7 or 0xAF ? Encoding.Latin1.GetString(data) : data;
            }
            case 0x63: case 0x23: case 0x22:                                          // NTEXT TEXT IMAGE
            {
                r.I32();
                if (t != 0x22) r.Bytes(5);
                int len = r.I32();
                if (len == -1) return null;
                var data = r.Bytes(len);
                return t == 0x63 ? Encoding.Unicode.GetString(data) : t == 0x23 ? Encoding.Latin1.GetString(data) : data;
            }
            case 0xF1:                                                                // XML
            {
                if (r.U8() != 0) { r.BStr(); r.BStr(); r.Str(r.U16()); }
                var data = r.Plp();
                return data == null ? null : Encoding.Unicode.GetString(data).TrimStart('\uFEFF');
            }
            default: throw new NotSupportedException($"parameter type 0x{t:X2}");
        }
    }

    static long Pow10(int n) { long v = 1; while (n-- > 0) v *= 10; return v; }

    static decimal Money(R r, int len) => len == 4 ? r.I32() / 10000m : ((long)r.I32() << 32 | r.U32()) / 10000m;

    static DateTime DateTimeValue(R r, int len)
    {
        if (len == 4) { int days = r.U16(), mins = r.U16(); return new DateTime(1900, 1, 1).AddDays(days).AddMinutes(mins); }
        int d = r.I32();
        uint ticks = r.U32();
        return new DateTime(1900, 1, 1).AddDays(d).AddMilliseconds(Math.Round(ticks / 0.3));
    }
}

/// <summary>Reads little-endian TDS values from a message.</summary>
sealed class R
{
    readonly byte[] b;
    public int P;
    public R(byte[] b) { this.b = b; }
    public byte U8() => b[P++];
    public ushort U16() { var v = BitConverter.ToUInt16(b, P); P += 2; return v; }
    public int I32() { var v = BitConverter.ToInt32(b, P); P += 4; return v; }
    public uint U32() { var v = BitConverter.ToUInt32(b, P); P += 4; return v; }
    public long I64() { var v = BitConverter.ToInt64(b, P); P += 8; return v; }
    public long UIntN(int n) { long v = 0; for (int i = 0; i < n; i++) v |= (long)b[P + i] << (8 * i); P += n; return v; }
    public byte[] Bytes(int n) { if (P + n > b.Length) throw new EndOfStreamException(); var v = b.AsSpan(P, n).ToArray(); P += n; return v; }
    public string Str(int chars) => Encoding.Unicode.GetString(Bytes(chars * 2));
    public string BStr() => Str(U8());
    public byte[] Plp()
    {
        ulong total = BitConverter.ToUInt64(b, P);
        P += 8;
        if (total == ulong.MaxValue) return null;
        var ms = new MemoryStream();
        for (uint n; (n = U32()) != 0;) ms.Write(Bytes((int)n));
        return ms.ToArray();
    }
}

/// <summary>Writes TDS tokens.</summary>
sealed class W
{
    readonly MemoryStream ms = new();
    public int Length => (int)ms.Length;
    public byte[] ToArray() => ms.ToArray();
    public void B(byte v) => ms.WriteByte(v);
    public void Bytes(byte[] v) => ms.Write(v);
    public void U16(int v) { B((byte)v); B((byte)(v >> 8)); }
    public void I32(int v) => Bytes(BitConverter.GetBytes(v));
    public void I64(long v) => Bytes(BitConverter.GetBytes(v));
    public void BStr(string s) { if (s.Length > 255) s = s[..255]; B((byte)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
    public void UStr(string s) { U16(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

    public void Done(byte token, ushort status, ushort curCmd, long count) { B(token); U16(status); U16(curCmd); I64(count); }

    public void EnvChange(byte type, string newValue, string oldValue)
    {
        B(0xE3); U16(3 + 2 * (newValue.Length + oldValue.Length)); B(type); BStr(newValue); BStr(oldValue);
    }

    public void EnvChange(byte type, byte[] newValue, byte[] oldValue)
    {
        B(0xE3); U16(3 + newValue.Length + oldValue.Length); B(type);
        B((byte)newValue.Length); Bytes(newValue); B((byte)oldValue.Length); Bytes(oldValue);
    }

    public void Error(int number, string message, byte cls = 16)
    {
        var e = new W();
        // The server name is fixed and the state and line number are always 1. SQL Server reports
        // its own name and the line of the batch where the error arose.
        e.I32(number); e.B(1); e.B(cls); e.UStr(message.Length > 4000 ? message[..4000] : message); e.BStr("SQLSTANDIN"); e.BStr(""); e.I32(1);
        B(0xAA); U16(e.Length); Bytes(e.ToArray());
    }

    public void ColMetadata(Col[] cols)
    {
        B(0x81); U16(cols.Length);
        foreach (var c in cols)
        {
            // Every column is sent as nullable with user type 0, whatever the SQLite data holds.
            // SQL Server reports each column's declared nullability.
            I32(0); U16(0x0001 | 0x0008);   // user type; flags: nullable, updatable unknown
            switch (c.Kind)
            {
                case K.Int: B(0x26); B(c.Size); break;
                case K.Bit: B(0x68); B(1); break;
                case K.Float: B(0x6D); B(8); break;
                case K.Dec: B(0x6A); B(17); B(c.Prec); B(c.Scale); break;
                case K.Date: B(0x6F); B(8); break;
                case K.Guid: B(0x24); B(16); break;
                case K.Bin: B(0xA5); U16(c.Plp ? 0xFFFF : 8000); break;
                // Every column that is not of a matched kind goes out as NVARCHAR with one fixed
                // collation. SQL Server reports the declared character type and collation, such as
                // VARCHAR or CHAR.
                default: B(0xE7); U16(c.Plp ? 0xFFFF : 8000); Bytes(new byte[] { 0x09, 0x04, 0xD0, 0x00, 0x34 }); break;
            }
            BStr(c.Name);
        }
    }

    public void Row(Col[] cols, object[] row)
    {
        B(0xD1);
        for (int i = 0; i < cols.Length; i++)
        {
            var c = cols[i];
            var v = row[i];
            if (v == null)
            {
                if (c.Kind is K.Text or K.Bin) { if (c.Plp) I64(-1); else U16(0xFFFF); }
                else B(0);
                continue;
            }
            switch (c.Kind)
            {
                case K.Int:
                    B(c.Size);
                    var l = (long)v;
                    for (int k = 0; k < c.Size; k++) B((byte)(l >> (8 * k)));
                    break;
                case K.Bit: B(1); B((bool)v ? (byte)1 : (byte)0); break;
                case K.Float: B(8); Bytes(BitConverter.GetBytes((double)v)); break;
                case K.Dec:
                {
                    var d = (decimal)v;
                    var mag = new BigInteger(decimal.Truncate(Math.Abs(d) * (decimal)BigInteger.Pow(10, c.Scale)));
                    var bytes = new byte[16];
                    mag.TryWriteBytes(bytes, out _, isUnsigned: true);
                    B(17); B(d < 0 ? (byte)0 : (byte)1); Bytes(bytes);
                    break;
                }
                case K.Date:
                {
                    var t = (DateTime)v;
                    var days = (int)(t.Date - new DateTime(1900, 1, 1)).TotalDays;
                    var ticks = (long)Math.Round(t.TimeOfDay.TotalMilliseconds * 0.3);
                    if (ticks >= 25920000) { days++; ticks = 0; }
                    B(8); I32(days); I32((int)ticks);
                    break;
                }
                case K.Guid: B(16); Bytes(((Guid)v).ToByteArray()); break;
                default:
                {
                    var data = v as byte[] ?? Encoding.Unicode.GetBytes((string)v);
                    if (c.Plp) { I64(data.Length); if (data.Length > 0) { I32(data.Length); Bytes(data); } I32(0); }
                    else { U16(data.Length); Bytes(data); }
                    break;
                }
            }
        }
    }
}
