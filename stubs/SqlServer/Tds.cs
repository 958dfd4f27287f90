// Part of the SQL Server stand-in: one client connection, spoken to in TDS 7.4 as SqlClient
// expects (PRELOGIN without encryption, LOGIN7, SQL batches, RPC sp_executesql), its work done
// by PostgreSQL through Npgsql on a connection opened with the client's own login.
using System.Buffers.Binary;
using System.Numerics;
using System.Text;
using Npgsql;
using NpgsqlTypes;

namespace SqlServerStandIn;

sealed class TdsSession
{
    const byte Prelogin = 0x12, Login7 = 0x10, SqlBatch = 0x01, Rpc = 0x03, Attention = 0x06, Reply = 0x04;
    const ushort DoneMore = 0x1, DoneError = 0x2, DoneCount = 0x10, DoneAttention = 0x20;
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };   // SQL_Latin1_General_CP1_CI_AS

    readonly Stream stream;
    readonly Server server;
    NpgsqlConnection pg;
    int packetSize = 4096;
    byte packetId;
    decimal? identity;

    public TdsSession(Stream stream, Server server)
    {
        this.stream = stream;
        this.server = server;
    }

    public void Run()
    {
        try
        {
            while (true)
            {
                byte type;
                byte[] message = Read(out type);
                if (message == null) return;
                switch (type)
                {
                    case Prelogin: SendPrelogin(); break;
                    case Login7: if (!Login(message)) return; break;
                    case SqlBatch: Execute(Encoding.Unicode.GetString(message, Headers(message), message.Length - Headers(message)), new Dictionary<string, object>(), false); break;
                    case Rpc: ExecuteRpc(message); break;
                    // An attention is answered with DONE at once and cancels nothing, because each
                    // request has already run to its end before the next message is read; SQL
                    // Server stops the running request.
                    case Attention: var w = new Writer(); w.Done(0xFD, DoneAttention, 0, 0); Send(w); break;
                    // Any other message type, transaction manager requests among them, ends the
                    // session through this exception, unlike SQL Server, which handles transaction
                    // requests sent this way.
                    default: throw new NotSupportedException("TDS message type " + type);
                }
            }
        }
        catch (IOException) { }
        catch (Exception e) { Console.Error.WriteLine(e); }
        finally
        {
            pg?.Dispose();
            stream.Dispose();
        }
    }

    byte[] Read(out byte type)
    {
        type = 0;
        var message = new MemoryStream();
        var header = new byte[8];
        while (true)
        {
            if (!Fill(header)) return null;
            type = header[0];
            int length = BinaryPrimitives.ReadUInt16BigEndian(header.AsSpan(2));
            var body = new byte[length - 8];
            if (!Fill(body)) return null;
            message.Write(body);
            if ((header[1] & 0x01) != 0) return message.ToArray();
        }
    }

    bool Fill(byte[] buffer)
    {
        int read = 0;
        while (read < buffer.Length)
        {
            int n = stream.Read(buffer, read, buffer.Length - read);
            if (n == 0) return false;
            read += n;
        }
        return true;
    }

    void Send(Writer w, byte type = Reply)
    {
        byte[] data = w.ToArray();
        int chunk = packetSize - 8, offset = 0;
        do
        {
            int length = Math.Min(chunk, data.Length - offset);
            var packet = new byte[length + 8];
            packet[0] = type;
            packet[1] = (byte)(offset + length >= data.Length ? 1 : 0);
            BinaryPrimitives.WriteUInt16BigEndian(packet.AsSpan(2), (ushort)packet.Length);
            packet[6] = ++packetId;
            Array.Copy(data, offset, packet, 8, length);
            stream.Write(packet);
            offset += length;
        } while (offset < data.Length);
        stream.Flush();
    }

    /// <summary>Version 15.0, encryption not supported, so the login and all else go in the clear.</summary>
    void SendPrelogin()
    {
        byte[][] options = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
        var w = new Writer();
        int offset = options.Length * 5 + 1;
        for (int i = 0; i < options.Length; i++)
        {
            w.U8((byte)i);
            w.U16BE((ushort)offset);
            w.U16BE((ushort)options[i].Length);
            offset += options[i].Length;
        }
        w.U8(0xFF);
        foreach (byte[] option in options) w.Bytes(option);
        Send(w);
    }

    /// <summary>PostgreSQL checks the login: user, password and database are those of the LOGIN7.</summary>
    bool Login(byte[] m)
    {
        int requestedSize = BitConverter.ToInt32(m, 8);
        string Field(int at) => Encoding.Unicode.GetString(m, BitConverter.ToUInt16(m, at), BitConverter.ToUInt16(m, at + 2) * 2);
        string user = Field(40), database = Field(68);
        int passwordAt = BitConverter.ToUInt16(m, 44), passwordLength = BitConverter.ToUInt16(m, 46) * 2;
        var password = new byte[passwordLength];
        for (int i = 0; i < passwordLength; i++)
        {
            int b = m[passwordAt + i] ^ 0xA5;
            password[i] = (byte)(((b & 0x0F) << 4) | (b >> 4));
        }

        var w = new Writer();
        try
        {
            pg = server.Open(user, Encoding.Unicode.GetString(password), database);
        }
        catch (Exception e)
        {
            Console.Error.WriteLine("login of " + user + ": " + e.Message);
            w.Message(0xAA, 18456, 1, 14, "Login failed for user '" + user + "'.");
            w.Done(0xFD, DoneError, 0, 0);
            Send(w);
            return false;
        }
        if (requestedSize >= 512 && requestedSize <= 32767) packetSize = requestedSize;

        w.EnvChange(1, database, "master");
        w.EnvChange(4, packetSize.ToString(), "4096");
        var collation = new Writer();
        collation.U8(7);
        collation.U8((byte)Collation.Length);
        collation.Bytes(Collation);
        collation.U8(0);
        w.Token(0xE3, collation);
        var ack = new Writer();
        ack.U8(1);
        ack.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 });
        ack.BVarChar("Microsoft SQL Server");
        ack.Bytes(new byte[] { 15, 0, 0x07, 0xD0 });
        w.Token(0xAD, ack);
        w.Done(0xFD, 0, 0, 0);
        Send(w);
        return true;
    }

    static int Headers(byte[] m) => BitConverter.ToInt32(m, 0);

    void ExecuteRpc(byte[] m)
    {
        var r = new Reader(m, Headers(m));
        ushort nameLength = r.U16();
        if (nameLength == 0xFFFF)
        {
            ushort proc = r.U16();
            // Only sp_executesql, by id 10 or by name, is run here; any other procedure throws,
            // unlike SQL Server, which runs any stored procedure by RPC.
            if (proc != 10) throw new NotSupportedException("RPC procedure id " + proc);
        }
        else
        {
            string name = r.Chars(nameLength);
            if (!name.EndsWith("sp_executesql", StringComparison.OrdinalIgnoreCase)) throw new NotSupportedException("RPC " + name);
        }
        r.U16();
        string statement = null;
        var parameters = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        for (int index = 0; r.More; index++)
        {
            string name = r.Chars(r.U8());
            // The parameter status flags are read and ignored, so OUTPUT parameters never get a
            // value back, unlike SQL Server, which returns them to the client.
            r.U8();
            object value = r.Value();
            // The declaration list at index 1 is dropped, so each parameter is typed only by the
            // TDS type of its value and not by its declaration as in SQL Server.
            if (index == 0) statement = (string)value;
            else if (index > 1) parameters[name] = value;
        }
        Execute(statement, parameters, true);
    }

    void Execute(string sql, Dictionary<string, object> parameters, bool rpc)
    {
        var w = new Writer();
        byte done = rpc ? (byte)0xFF : (byte)0xFD;
        try
        {
            foreach (Statement statement in TSql.Parse(TSql.Tokenize(sql)))
                Run(statement, parameters, w, done);
            if (rpc)
            {
                w.U8(0x79);
                w.I32(0);
                w.Done(0xFE, 0, 0, 0);
            }
            else
                w.Done(0xFD, 0, 0, 0);
        }
        catch (Exception e) when (e is not IOException)
        {
            var pe = e as PostgresException;
            Console.Error.WriteLine("error: " + e.Message + "\n  in: " + sql);
            // Every failure goes out as error 50000, state 1, severity 16 with PostgreSQL's
            // message text, unlike SQL Server, which sends its own error numbers and messages.
            w.Message(0xAA, 50000, 1, 16, pe != null ? pe.MessageText : e.Message);
            w.Done(rpc ? (byte)0xFE : (byte)0xFD, DoneError, 0, 0);
        }
        Send(w);
    }

    void Run(Statement statement, Dictionary<string, object> parameters, Writer w, byte done)
    {
        if (statement is IfElse branch)
        {
            PgCommand condition = TSql.Condition(branch.Condition, identity);
            bool holds;
            using (NpgsqlCommand command = Command(condition, parameters))
                holds = Convert.ToInt32(command.ExecuteScalar()) == 1;
            Statement chosen = holds ? branch.Then : branch.Else;
            if (chosen != null) Run(chosen, parameters, w, done);
            return;
        }
        List<Token> tokens = ((Simple)statement).Tokens;
        foreach (PgCommand translated in TSql.Translate(tokens, server.Schema, identity))
        {
            using NpgsqlCommand command = Command(translated, parameters);
            using NpgsqlDataReader reader = command.ExecuteReader();
            if (translated.ReturnsIdentity)
            {
                long rows = 0;
                while (reader.Read())
                {
                    identity = Convert.ToDecimal(reader.GetValue(0));
                    rows++;
                }
                w.Done(done, DoneMore | DoneCount, 0xC3, rows);
            }
            else if (reader.FieldCount > 0)
                Results(reader, tokens, w, done);
            else
                w.Done(done, DoneMore | DoneCount, CurrentCommand(translated.Verb), Math.Max(reader.RecordsAffected, 0));
        }
    }

    static ushort CurrentCommand(string verb) => verb switch { "INSERT" => 0xC3, "DELETE" => 0xC4, "UPDATE" => 0xC5, "SELECT" => 0xC1, _ => 0 };

    /// <summary>Strings go untyped, so that PostgreSQL types each from where it stands.</summary>
    NpgsqlCommand Command(PgCommand translated, Dictionary<string, object> parameters)
    {
        var command = new NpgsqlCommand(translated.Sql, pg);
        foreach (string name in translated.Parameters)
        {
            object value;
            if (!parameters.TryGetValue(name, out value))
                throw new NotSupportedException("Must declare the scalar variable \"" + name + "\".");
            var parameter = new NpgsqlParameter { Value = value ?? DBNull.Value };
            switch (value)
            {
                case null: case string: parameter.NpgsqlDbType = NpgsqlDbType.Unknown; break;
                case int: case short: case byte: parameter.NpgsqlDbType = NpgsqlDbType.Integer; parameter.Value = Convert.ToInt32(value); break;
                case long: parameter.NpgsqlDbType = NpgsqlDbType.Bigint; break;
                case bool: parameter.NpgsqlDbType = NpgsqlDbType.Boolean; break;
                case DateTime: parameter.NpgsqlDbType = NpgsqlDbType.Timestamp; break;
                case decimal: parameter.NpgsqlDbType = NpgsqlDbType.Numeric; break;
                case double: parameter.NpgsqlDbType = NpgsqlDbType.Double; break;
                case byte[]: parameter.NpgsqlDbType = NpgsqlDbType.Bytea; break;
            }
            command.Parameters.Add(parameter);
        }
        return command;
    }

    /// <summary>COLMETADATA, the rows and DONE, with SQL Server's types and spelling of names.</summary>
    void Results(NpgsqlDataReader reader, List<Token> statement, Writer w, byte done)
    {
        int count = reader.FieldCount;
        var rows = new List<object[]>();
        while (reader.Read())
        {
            var row = new object[count];
            reader.GetValues(row);
            rows.Add(row);
        }
        var types = new Type[count];
        var scales = new int[count];
        var plp = new bool[count];
        for (int i = 0; i < count; i++)
        {
            Type type = reader.GetFieldType(i);
            types[i] = type == typeof(short) || type == typeof(byte) ? typeof(int) : type == typeof(float) ? typeof(double) : type;
            if (types[i] != typeof(int) && types[i] != typeof(long) && types[i] != typeof(bool) && types[i] != typeof(DateTime) &&
                types[i] != typeof(decimal) && types[i] != typeof(double) && types[i] != typeof(byte[]))
                types[i] = typeof(string);
            foreach (object[] row in rows)
            {
                object v = row[i];
                if (v is DBNull) continue;
                if (v is decimal d) scales[i] = Math.Max(scales[i], (decimal.GetBits(d)[3] >> 16) & 0xFF);
                if (types[i] == typeof(string) && Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture).Length > 4000) plp[i] = true;
                if (v is byte[] bytes && bytes.Length > 8000) plp[i] = true;
            }
        }

        w.U8(0x81);
        w.U16((ushort)count);
        for (int i = 0; i < count; i++)
        {
            w.I32(0);
            // Every column is reported nullable with user type 0, whatever the table declares,
            // unlike SQL Server, which sends each column's own nullability.
            w.U16(0x0001);
            Type t = types[i];
            if (t == typeof(int)) { w.U8(0x26); w.U8(4); }
            else if (t == typeof(long)) { w.U8(0x26); w.U8(8); }
            else if (t == typeof(bool)) { w.U8(0x68); w.U8(1); }
            else if (t == typeof(DateTime)) { w.U8(0x6F); w.U8(8); }
            else if (t == typeof(decimal)) { w.U8(0x6A); w.U8(17); w.U8(38); w.U8((byte)scales[i]); }
            else if (t == typeof(double)) { w.U8(0x6D); w.U8(8); }
            else if (t == typeof(byte[])) { w.U8(0xA5); w.U16(plp[i] ? (ushort)0xFFFF : (ushort)8000); }
            else { w.U8(0xE7); w.U16(plp[i] ? (ushort)0xFFFF : (ushort)8000); w.Bytes(Collation); }
            w.BVarChar(TSql.Spell(reader.GetName(i), statement, server.Schema));
        }

        foreach (object[] row in rows)
        {
            w.U8(0xD1);
            for (int i = 0; i < count; i++)
                WriteValue(w, types[i], row[i], scales[i], plp[i]);
        }
        w.Done(done, DoneMore | DoneCount, 0xC1, rows.Count);
    }

    static void WriteValue(Writer w, Type t, object v, int scale, bool plp)
    {
        bool isNull = v is DBNull;
        if (t == typeof(string) || t == typeof(byte[]))
        {
            byte[] bytes = isNull ? null : v as byte[] ?? Encoding.Unicode.GetBytes(Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture));
            if (plp)
            {
                if (bytes == null) { w.U64(ulong.MaxValue); return; }
                w.U64((ulong)bytes.Length);
                if (bytes.Length > 0) { w.I32(bytes.Length); w.Bytes(bytes); }
                w.I32(0);
            }
            else if (bytes == null) w.U16(0xFFFF);
            else { w.U16((ushort)bytes.Length); w.Bytes(bytes); }
            return;
        }
        if (isNull) { w.U8(0); return; }
        if (t == typeof(int)) { w.U8(4); w.I32(Convert.ToInt32(v)); }
        else if (t == typeof(long)) { w.U8(8); w.I64(Convert.ToInt64(v)); }
        else if (t == typeof(bool)) { w.U8(1); w.U8((bool)v ? (byte)1 : (byte)0); }
        else if (t == typeof(double)) { w.U8(8); w.Bytes(BitConverter.GetBytes(Convert.ToDouble(v))); }
        else if (t == typeof(DateTime))
        {
            DateTime d = (DateTime)v;
            int days = (d.Date - new DateTime(1900, 1, 1)).Days;
            long ticks = (long)Math.Round(d.TimeOfDay.TotalMilliseconds * 0.3);
            if (ticks >= 300L * 86400) { days++; ticks = 0; }
            w.U8(8); w.I32(days); w.I32((int)ticks);
        }
        else
        {
            decimal d = (decimal)v;
            int[] bits = decimal.GetBits(d);
            var mantissa = new BigInteger((uint)bits[0]) | (new BigInteger((uint)bits[1]) << 32) | (new BigInteger((uint)bits[2]) << 64);
            mantissa *= BigInteger.Pow(10, scale - ((bits[3] >> 16) & 0xFF));
            byte[] magnitude = mantissa.ToByteArray(isUnsigned: true, isBigEndian: false);
            w.U8(17);
            w.U8(d < 0 ? (byte)0 : (byte)1);
            var sixteen = new byte[16];
            Array.Copy(magnitude, sixteen, Math.Min(16, magnitude.Length));
            w.Bytes(sixteen);
        }
    }
}

/// <summary>Little-endian writer of TDS tokens.</summary>
sealed class Writer
{
    readonly MemoryStream s = new MemoryStream();
    public void U8(byte v) => s.WriteByte(v);
    public void U16(ushort v) { Span<byte> b = stackalloc byte[2]; BinaryPrimitives.WriteUInt16LittleEndian(b, v); s.Write(b); }
    public void U16BE(ushort v) { Span<byte> b = stackalloc byte[2]; BinaryPrimitives.WriteUInt16BigEndian(b, v); s.Write(b); }
    public void I32(int v) { Span<byte> b = stackalloc byte[4]; BinaryPrimitives.WriteInt32LittleEndian(b, v); s.Write(b); }
    public void I64(long v) { Span<byte> b = stackalloc byte[8]; BinaryPrimitives.WriteInt64LittleEndian(b, v); s.Write(b); }
    public void U64(ulong v) { Span<byte> b = stackalloc byte[8]; BinaryPrimitives.WriteUInt64LittleEndian(b, v); s.Write(b); }
    public void Bytes(byte[] v) => s.Write(v);
    public void BVarChar(string v) { U8((byte)v.Length); Bytes(Encoding.Unicode.GetBytes(v)); }
    public void UsVarChar(string v) { U16((ushort)v.Length); Bytes(Encoding.Unicode.GetBytes(v)); }
    public byte[] ToArray() => s.ToArray();

    /// <summary>A token whose body is preceded by its length in two bytes.</summary>
    public void Token(byte type, Writer body)
    {
        byte[] b = body.ToArray();
        U8(type);
        U16((ushort)b.Length);
        Bytes(b);
    }

    public void EnvChange(byte type, string value, string old)
    {
        var body = new Writer();
        body.U8(type);
        body.BVarChar(value);
        body.BVarChar(old);
        Token(0xE3, body);
    }

    /// <summary>An ERROR (0xAA) or INFO (0xAB) token.</summary>
    public void Message(byte type, int number, byte state, byte severity, string text)
    {
        var body = new Writer();
        body.I32(number);
        body.U8(state);
        body.U8(severity);
        body.UsVarChar(text.Length > 4000 ? text.Substring(0, 4000) : text);
        // The server name is fixed, the procedure name is empty and the line number is always 1,
        // unlike SQL Server, which reports where the error arose.
        body.BVarChar("RenlaBex");
        body.BVarChar("");
        body.I32(1);
        Token(type, body);
    }

    public void Done(byte type, ushort status, ushort command, long rows)
    {
        U8(type);
        U16(status);
        U16(command);
        I64(rows);
    }
}

/// <summary>Reads the parameters of an RPC request: TYPE_INFO and value, for the types SqlClient sends.</summary>
sealed class Reader
{
    readonly byte[] m;
    int p;

    public Reader(byte[] m, int p)
    {
        this.m = m;
        this.p = p;
    }

    public bool More => p < m.Length && m[p] != 0x80 && m[p] != 0xFF;
    public byte U8() => m[p++];
    public ushort U16() { ushort v = BitConverter.ToUInt16(m, p); p += 2; return v; }
    int I32() { int v = BitConverter.ToInt32(m, p); p += 4; return v; }
    byte[] Take(int n) { var b = new byte[n]; Array.Copy(m, p, b, 0, n); p += n; return b; }
    public string Chars(int n) { string v = Encoding.Unicode.GetString(m, p, n * 2); p += n * 2; return v; }

    public object Value()
    {
        byte type = U8();
        switch (type)
        {
            case 0x1F: return null;
            case 0x30: return (int)U8();
            case 0x32: return U8() != 0;
            case 0x34: return (int)BitConverter.ToInt16(Take(2));
            case 0x38: return I32();
            case 0x7F: return BitConverter.ToInt64(Take(8));
            case 0x3E: return BitConverter.ToDouble(Take(8));
            case 0x3D: return DateTimeValue(Take(8));
            case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x24:
                {
                    U8();
                    int length = U8();
                    if (length == 0) return null;
                    byte[] b = Take(length);
                    if (type == 0x68) return b[0] != 0;
                    if (type == 0x6D) return length == 4 ? BitConverter.ToSingle(b) : BitConverter.ToDouble(b);
                    if (type == 0x24) return new Guid(b).ToString();
                    if (type == 0x6F) return DateTimeValue(b);
                    return length switch { 1 => (int)b[0], 2 => (int)BitConverter.ToInt16(b), 4 => BitConverter.ToInt32(b), _ => BitConverter.ToInt64(b) };
                }
            case 0x6A: case 0x6C:
                {
                    U8(); U8();
                    int scale = U8(), length = U8();
                    if (length == 0) return null;
                    bool positive = U8() == 1;
                    var magnitude = new BigInteger(Take(length - 1), isUnsigned: true, isBigEndian: false);
                    decimal value = (decimal)magnitude / (decimal)BigInteger.Pow(10, scale);
                    return positive ? value : -value;
                }
            case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:
                {
                    ushort max = U16();
                    bool text = type != 0xA5 && type != 0xAD;
                    if (text) Take(5);
                    byte[] b;
                    if (max == 0xFFFF)
                    {
                        ulong total = BitConverter.ToUInt64(Take(8));
                        if (total == ulong.MaxValue) return null;
                        var all = new MemoryStream();
                        for (int chunk = I32(); chunk != 0; chunk = I32()) all.Write(Take(chunk));
                        b = all.ToArray();
                    }
                    else
                    {
                        ushort length = U16();
                        if (length == 0xFFFF) return null;
                        b = Take(length);
                    }
                    if (!text) return b;
                    return type == 0xE7 || type == 0xEF ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b);
                }
            case 0x63: case 0x23: case 0x22:
                {
                    I32();
                    if (type != 0x22) Take(5);
                    int length = I32();
                    if (length == -1) return null;
                    byte[] b = Take(length);
                    return type == 0x63 ? Encoding.Unicode.GetString(b) : type == 0x23 ? Encoding.Latin1.GetString(b) : b;
                }
            default:
                throw new NotSupportedException("parameter type 0x" + type.ToString("X2"));
        }
    }

    /// <summary>datetime (days since 1900 and 1/300 seconds) or smalldatetime (days and minutes).</summary>
    static object DateTimeValue(byte[] b)
    {
        var start = new DateTime(1900, 1, 1);
        if (b.Length == 4)
            return start.AddDays(BitConverter.ToUInt16(b, 0)).AddMinutes(BitConverter.ToUInt16(b, 2));
        return start.AddDays(BitConverter.ToInt32(b, 0)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(b, 4) / 0.3));
    }
}
