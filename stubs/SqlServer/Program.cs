// The SQL Server stand-in (not SQL Server): a small TDS 7.4 server on 127.0.0.1:1433, where the
// site's "Data Source=." connects. It hands each statement, turned from T-SQL into PostgreSQL's SQL,
// to PostgreSQL, which does the real work, and sends the answer back as SQL Server would.
// Started with the PostgreSQL connection string and the schema file (db/dorteria.sql); it runs
// the schema into a database that has no tables yet.
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;

namespace SqlServer;

public static class Program
{
	static NpgsqlDataSource db;

	// what PostgreSQL needs for the T-SQL the site sends: getdate(), a datetime minus N days, LIKE on int and datetime
	const string Helpers = @"
create or replace function getdate() returns timestamp language sql as 'select localtimestamp(3)';
create or replace function tsql_minus_days(timestamp, integer) returns timestamp language sql immutable as 'select $1 - $2 * interval ''1 day''';
create or replace function tsql_like(integer, text) returns boolean language sql immutable as 'select $1::text like $2';
create or replace function tsql_like(timestamp, text) returns boolean language sql immutable as 'select $1::text like $2';
do $$ begin
	create operator - (leftarg = timestamp, rightarg = integer, function = tsql_minus_days);
	create operator ~~ (leftarg = integer, rightarg = text, function = tsql_like);
	create operator ~~ (leftarg = timestamp, rightarg = text, function = tsql_like);
exception when duplicate_function then null; end $$;";

	public static async Task Main(string[] args)
	{
		var builder = new NpgsqlConnectionStringBuilder(args[0]) { Options = "-c DateStyle=ISO,MDY" };
		db = NpgsqlDataSource.Create(builder.ConnectionString);
		await using (var c = db.CreateCommand(Helpers))
			await c.ExecuteNonQueryAsync();
		await using (var c = db.CreateCommand("select count(*) from information_schema.tables where table_schema='public'"))
			if ((long)await c.ExecuteScalarAsync() == 0)
				foreach (var part in Regex.Split(File.ReadAllText(args[1]), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
					if (part.Trim() != "")
						await using (var s = db.CreateCommand(Translate(part)))
							await s.ExecuteNonQueryAsync();
		var listener = new TcpListener(IPAddress.Loopback, 1433);
		listener.Start();
		Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:1433");
		while (true)
		{
			var client = await listener.AcceptTcpClientAsync();
			_ = Task.Run(() => new TdsConnection(client.GetStream()).Run());
		}
	}

	// T-SQL to PostgreSQL, for what this site sends; quoted strings are kept out of the rewriting
	public static string Translate(string sql)
	{
		var strings = new List<string>();
		var code = Regex.Replace(sql, @"'(?:[^']|'')*'", m => { strings.Add(m.Value); return "\x01" + (strings.Count - 1) + "\x02"; });
		code = Regex.Replace(code, @"(?<!\w)N(?=\x01)", "");
		code = Regex.Replace(code, @"\[(\w+)\]", "$1");
		code = Regex.Replace(code, @"^\s*delete\s+(\w+)\s+from\s+\w+\s*,\s*([\w\s,]+?)\s+where\b", "delete from $1 using $2 where", RegexOptions.IgnoreCase);
		code = Regex.Replace(code, @"^\s*delete\s+(?!from\b)(\w+)\s+where\b", "delete from $1 where", RegexOptions.IgnoreCase);
		var top = Regex.Match(code, @"\bselect\s+top\s+(\d+)\s+", RegexOptions.IgnoreCase);
		if (top.Success)
			code = code.Remove(top.Index, top.Length).Insert(top.Index, "select ").TrimEnd().TrimEnd(';') + " limit " + top.Groups[1].Value;
		code = Regex.Replace(code, @"\bint\s+identity\s*\(\s*\d+\s*,\s*\d+\s*\)", "serial", RegexOptions.IgnoreCase);
		code = Regex.Replace(code, @"\bnvarchar\b", "varchar", RegexOptions.IgnoreCase);
		code = Regex.Replace(code, @"\bntext\b", "text", RegexOptions.IgnoreCase);
		code = Regex.Replace(code, @"\bdatetime\b", "timestamp", RegexOptions.IgnoreCase);
		return Regex.Replace(code, @"\x01(\d+)\x02", m => strings[int.Parse(m.Groups[1].Value)]);
	}

	// sp_executesql: the values go into the statement as literals, outside quoted strings
	public static string Bind(string stmt, Dictionary<string, object> values)
	{
		return Regex.Replace(stmt, @"'(?:[^']|'')*'|@\w+", m =>
		{
			if (m.Value[0] == '\'' || !values.TryGetValue(m.Value.ToLowerInvariant(), out var v)) return m.Value;
			return v == null ? "NULL" : v is string s ? "'" + s.Replace("'", "''") + "'" : Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture);
		});
	}

	public static NpgsqlDataSource Db => db;
}

class TdsConnection
{
	readonly Stream net;
	int packetSize = 4096;

	public TdsConnection(Stream net) { this.net = net; }

	public async Task Run()
	{
		try
		{
			while (true)
			{
				var (type, payload) = await ReadMessage();
				if (payload == null) break;
				switch (type)
				{
					case 0x12: await Send(Prelogin()); break;
					case 0x10:
						// Any login is answered with a LOGINACK without reading the user name or
						// password, unlike SQL Server, which rejects bad credentials. From the
						// LOGIN7 record only the packet size is used, clamped to between 512 and
						// 32767.
						packetSize = Math.Clamp(BitConverter.ToInt32(payload, 8), 512, 32767);
						await Send(LoginAck());
						break;
					case 0x01: await Send(await Execute(Encoding.Unicode.GetString(payload, SkipHeaders(payload), payload.Length - SkipHeaders(payload)), false)); break;
					case 0x03: await Send(await Execute(ReadRpc(payload), true)); break;
					case 0x06: await Send(Done(0xFD, 0x20, 0)); break;
					default: await Send(Done(0xFD, 0, 0)); break;
				}
			}
		}
		catch (IOException) { }
		catch (Exception e) { Console.Error.WriteLine(e); }
		net.Dispose();
	}

	// a message: packets of an 8-byte header (type, status, big-endian length, spid, id, window) until status has end of message
	async Task<(byte, byte[])> ReadMessage()
	{
		var body = new MemoryStream();
		var head = new byte[8];
		byte type = 0;
		while (true)
		{
			if (!await Fill(head)) return (0, null);
			type = head[0];
			var part = new byte[(head[2] << 8 | head[3]) - 8];
			if (!await Fill(part)) return (0, null);
			body.Write(part);
			if ((head[1] & 0x01) != 0) return (type, body.ToArray());
		}
	}

	async Task<bool> Fill(byte[] buf)
	{
		for (int n = 0; n < buf.Length;)
		{
			int r = await net.ReadAsync(buf.AsMemory(n));
			if (r == 0) return false;
			n += r;
		}
		return true;
	}

	async Task Send(byte[] data)
	{
		int room = packetSize - 8, id = 1;
		for (int off = 0; off < data.Length || off == 0; off += room)
		{
			int len = Math.Min(room, data.Length - off);
			bool last = off + len >= data.Length;
			var packet = new byte[len + 8];
			packet[0] = 0x04;
			packet[1] = (byte)(last ? 0x01 : 0x00);
			packet[2] = (byte)((len + 8) >> 8);
			packet[3] = (byte)(len + 8);
			packet[6] = (byte)id++;
			Array.Copy(data, off, packet, 8, len);
			await net.WriteAsync(packet);
			if (last) break;
		}
		await net.FlushAsync();
	}

	static byte[] Prelogin()
	{
		// VERSION 11.0.2100, ENCRYPTION not supported, INSTOPT 0, THREADID, MARS off
		return new byte[] {
			0x00, 0, 26, 0, 6, 0x01, 0, 32, 0, 1, 0x02, 0, 33, 0, 1, 0x03, 0, 34, 0, 4, 0x04, 0, 38, 0, 1, 0xFF,
			11, 0, 0x08, 0x34, 0, 0, 0x02, 0x00, 0, 0, 0, 0, 0x00 };
	}

	byte[] LoginAck()
	{
		var w = new Tokens();
		var prog = "SqlServer stand-in";
		w.Byte(0xAD); w.Short(1 + 4 + 1 + prog.Length * 2 + 4);
		w.Byte(1); w.Bytes(0x74, 0x00, 0x00, 0x04); w.BVarChar(prog); w.Bytes(11, 0, 0x08, 0x34);
		// The database is always reported as dorteria, changed from master, whatever database the
		// login named. SQL Server reports the database it actually opened.
		w.EnvChange(1, "dorteria", "master");
		w.EnvChange(4, packetSize.ToString(), "4096");
		w.Byte(0xE3); w.Short(1 + 1 + 5 + 1); w.Byte(7); w.Byte(5); w.Bytes(Tokens.Collation); w.Byte(0);
		w.Done(0xFD, 0, 0);
		return w.ToArray();
	}

	static byte[] Done(byte token, int status, long count)
	{
		var w = new Tokens();
		w.Done(token, status, count);
		return w.ToArray();
	}

	static int SkipHeaders(byte[] p) => BitConverter.ToInt32(p, 0);

	// RPC for sp_executesql: @stmt, @params, then the values
	static string ReadRpc(byte[] p)
	{
		// The procedure name or id is skipped, and every RPC is read as sp_executesql: the first
		// parameter is the statement and the second holds the declarations, which are dropped. SQL
		// Server runs whichever procedure the request names.
		int pos = SkipHeaders(p);
		int nameLen = BitConverter.ToUInt16(p, pos); pos += 2;
		pos += nameLen == 0xFFFF ? 2 : nameLen * 2;
		pos += 2;
		var values = new List<(string, object)>();
		while (pos < p.Length)
		{
			int n = p[pos++];
			string name = Encoding.Unicode.GetString(p, pos, n * 2).ToLowerInvariant(); pos += n * 2;
			pos++; // status
			byte type = p[pos++];
			object value;
			switch (type)
			{
				case 0xE7: case 0xEF: case 0xA7: case 0xAF:
					int max = BitConverter.ToUInt16(p, pos); pos += 2 + 5;
					byte[] raw = null;
					if (max == 0xFFFF)
					{
						ulong total = BitConverter.ToUInt64(p, pos); pos += 8;
						if (total != ulong.MaxValue)
						{
							var ms = new MemoryStream();
							for (int chunk; (chunk = BitConverter.ToInt32(p, pos)) != 0; pos += 4 + chunk)
								ms.Write(p, pos + 4, chunk);
							pos += 4;
							raw = ms.ToArray();
						}
					}
					else
					{
						int len = BitConverter.ToUInt16(p, pos); pos += 2;
						if (len != 0xFFFF) { raw = p[pos..(pos + len)]; pos += len; }
					}
					value = raw == null ? null : type == 0xE7 || type == 0xEF ? Encoding.Unicode.GetString(raw) : Encoding.Latin1.GetString(raw);
					break;
				case 0x26:
					pos++;
					int size = p[pos++];
					value = size switch { 0 => null, 1 => p[pos], 2 => BitConverter.ToInt16(p, pos), 4 => BitConverter.ToInt32(p, pos), _ => (object)BitConverter.ToInt64(p, pos) };
					pos += size;
					break;
				case 0x1F: value = null; break;
				// Any parameter type other than a Unicode or single-byte string, INTN or NULL
				// throws here. The exception ends the whole connection in Run. SQL Server accepts
				// all of its types.
				default: throw new NotSupportedException("parameter type 0x" + type.ToString("X2"));
			}
			values.Add((name, value));
		}
		var bound = new Dictionary<string, object>();
		foreach (var (name, value) in values.Skip(2))
			bound[name] = value;
		return Program.Bind((string)values[0].Item2, bound);
	}

	static async Task<byte[]> Execute(string sql, bool rpc)
	{
		var w = new Tokens();
		byte done = rpc ? (byte)0xFF : (byte)0xFD;
		try
		{
			await using var conn = await Program.Db.OpenConnectionAsync();
			await using var cmd = new NpgsqlCommand(Program.Translate(sql), conn);
			await using var r = await cmd.ExecuteReaderAsync();
			bool rowsets = false;
			do
			{
				if (r.FieldCount == 0) continue;
				rowsets = true;
				w.ColMetadata(r);
				long count = 0;
				while (await r.ReadAsync()) { w.Row(r); count++; }
				w.Done(done, 0x10 | 0x01, count);
			} while (await r.NextResultAsync());
			if (!rowsets) w.Done(done, 0x10 | (rpc ? 0x01 : 0), Math.Max(r.RecordsAffected, 0));
			else if (!rpc) w.Done(0xFD, 0, 0);
		}
		catch (NpgsqlException e)
		{
			Console.Error.WriteLine(sql + "\n  " + e.Message);
			w = new Tokens();
			w.Error(e is PostgresException pe ? pe.MessageText : e.Message);
			w.Done(rpc ? (byte)0xFE : (byte)0xFD, 0x02, 0);
			return w.ToArray();
		}
		if (rpc)
		{
			w.Byte(0x79); w.Int(0);
			w.Done(0xFE, 0, 0);
		}
		return w.ToArray();
	}
}

class Tokens
{
	public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
	readonly MemoryStream ms = new MemoryStream();
	readonly BinaryWriter w;

	public Tokens() { w = new BinaryWriter(ms); }
	public byte[] ToArray() { w.Flush(); return ms.ToArray(); }
	public void Byte(int b) => w.Write((byte)b);
	public void Bytes(params byte[] b) => w.Write(b);
	public void Short(int s) => w.Write((ushort)s);
	public void Int(int i) => w.Write(i);
	public void BVarChar(string s) { Byte(s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }
	public void USVarChar(string s) { Short(s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }

	public void EnvChange(int type, string now, string old)
	{
		Byte(0xE3); Short(1 + 1 + now.Length * 2 + 1 + old.Length * 2);
		Byte(type); BVarChar(now); BVarChar(old);
	}

	public void Done(byte token, int status, long count)
	{
		Byte(token); Short(status); Short(0xC1); w.Write(count);
	}

	public void Error(string message)
	{
		var server = "SqlServer";
		Byte(0xAA); Short(4 + 1 + 1 + 2 + message.Length * 2 + 1 + server.Length * 2 + 1 + 4);
		// Every error is sent as number 50000, class 16, state 1, carrying PostgreSQL's message
		// text. SQL Server sends the number and class of the actual error.
		Int(50000); Byte(1); Byte(16); USVarChar(message); BVarChar(server); BVarChar(""); Int(1);
	}

	// int2/int4 as INTN 4, int8 as INTN 8, timestamp as DATETIMEN, numeric and double as FLTN, bool as BITN, the rest NVARCHAR(max)
	static byte Kind(Type t) =>
		t == typeof(short) || t == typeof(int) ? (byte)4 : t == typeof(long) ? (byte)8 : t == typeof(DateTime) ? (byte)'d' :
		t == typeof(decimal) || t == typeof(double) || t == typeof(float) ? (byte)'f' : t == typeof(bool) ? (byte)'b' : (byte)'s';

	byte[] kinds;

	public void ColMetadata(NpgsqlDataReader r)
	{
		kinds = new byte[r.FieldCount];
		Byte(0x81); Short(r.FieldCount);
		for (int i = 0; i < r.FieldCount; i++)
		{
			// A column is described only by the .NET type the PostgreSQL reader reports. Decimals
			// therefore go out as 8-byte floats, and every type not listed, text included, goes
			// out as NVARCHAR(max). SQL Server sends the column's declared type, precision and
			// length.
			kinds[i] = Kind(r.GetFieldType(i));
			Int(0); Short(0x01);
			switch (kinds[i])
			{
				case 4: case 8: Byte(0x26); Byte(kinds[i]); break;
				case (byte)'d': Byte(0x6F); Byte(8); break;
				case (byte)'f': Byte(0x6D); Byte(8); break;
				case (byte)'b': Byte(0x68); Byte(1); break;
				default: Byte(0xE7); Short(0xFFFF); Bytes(Collation); break;
			}
			BVarChar(r.GetName(i));
		}
	}

	public void Row(NpgsqlDataReader r)
	{
		Byte(0xD1);
		for (int i = 0; i < kinds.Length; i++)
		{
			bool isNull = r.IsDBNull(i);
			object v = isNull ? null : r.GetValue(i);
			switch (kinds[i])
			{
				case 4: if (isNull) Byte(0); else { Byte(4); Int(Convert.ToInt32(v)); } break;
				case 8: if (isNull) Byte(0); else { Byte(8); w.Write(Convert.ToInt64(v)); } break;
				case (byte)'d':
					if (isNull) { Byte(0); break; }
					var d = (DateTime)v;
					Byte(8); Int((d.Date - new DateTime(1900, 1, 1)).Days); Int((int)Math.Round(d.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond));
					break;
				case (byte)'f': if (isNull) Byte(0); else { Byte(8); w.Write(Convert.ToDouble(v)); } break;
				case (byte)'b': if (isNull) Byte(0); else { Byte(1); Byte((bool)v ? 1 : 0); } break;
				default:
					if (isNull) { w.Write(ulong.MaxValue); break; }
					var bytes = Encoding.Unicode.GetBytes(Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture));
					w.Write((ulong)bytes.Length);
					if (bytes.Length > 0) { Int(bytes.Length); w.Write(bytes); }
					Int(0);
					break;
			}
		}
	}
}
