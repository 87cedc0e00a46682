// Stand-in for SQL Server: one client connection. Reads TDS requests (pre-login, login, SQL batch,
// RPC sp_executesql, transaction manager), runs them on the database's SQLite file and answers
// with TDS tokens. Token and type layouts: MS-TDS sections 2.2.6 and 2.2.7.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using SQLitePCL;

namespace SqlServerStandIn
{
	sealed class SqlError : Exception
	{
		public readonly int Number;

		public SqlError(int number, string message) : base(message)
		{
			Number = number;
		}
	}

	// A result column: its name, where it comes from, and the TDS type it is sent as.
	sealed class Col
	{
		public string Name, Decl, Table, Base;
		public byte Type;
		public int Size; // bytes for fixed types, characters or bytes for strings and binary, -1 = max
		public bool Ident, Key;
	}

	sealed class Session
	{
		const byte INTN = 0x26, BITN = 0x68, FLTN = 0x6D, DATETIMN = 0x6F, NVARCHAR = 0xE7, VARBINARY = 0xA5;
		const byte DONE = 0xFD, DONEPROC = 0xFE, DONEINPROC = 0xFF;
		static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // SQL_Latin1_General_CP1_CI_AS
		static readonly DateTime Base1900 = new DateTime(1900, 1, 1);
		static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

		readonly TcpClient client;
		Stream net;
		SqliteConnection conn;
		sqlite3 db;
		public long LastIdentity;
		int packetSize = 4096;
		byte packetId;
		bool browse, fmtOnly, dmy;
		readonly MemoryStream outBuf = new MemoryStream();
		readonly BinaryWriter w;
		int lastDone = -1; // where the last DONE's status is, to clear its "more" bit at the end of a batch
		readonly Dictionary<string, List<string>> keys = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);

		public Session(TcpClient c)
		{
			client = c;
			w = new BinaryWriter(outBuf);
		}

		public void Run()
		{
			try
			{
				net = client.GetStream();
				while (true)
				{
					byte type = 0, status = 0;
					MemoryStream msg = new MemoryStream();
					do
					{
						byte[] h = ReadExact(8);
						if (h == null) return;
						type = h[0];
						status = h[1];
						byte[] body = ReadExact((h[2] << 8 | h[3]) - 8);
						if (body == null) return;
						msg.Write(body);
					} while ((status & 1) == 0);
					if ((status & 0x08) != 0) Reset();
					try
					{
						Handle(type, msg.ToArray());
					}
					catch (Exception e)
					{
						outBuf.SetLength(0);
						Error(50000, e.Message);
						Done(DONE, 2, 0, 0);
					}
					Flush();
				}
			}
			catch (Exception)
			{
				// the client went away
			}
			finally
			{
				Close();
				client.Close();
			}
		}

		public void Close()
		{
			conn?.Dispose();
			conn = null;
		}

		byte[] ReadExact(int n)
		{
			byte[] b = new byte[n];
			for (int got = 0; got < n;)
			{
				int r = net.Read(b, got, n - got);
				if (r <= 0) return null;
				got += r;
			}
			return b;
		}

		void Flush()
		{
			byte[] all = outBuf.ToArray();
			outBuf.SetLength(0);
			lastDone = -1;
			int pos = 0;
			do
			{
				int n = Math.Min(packetSize - 8, all.Length - pos);
				bool last = pos + n >= all.Length;
				net.Write(new byte[] { 4, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, ++packetId, 0 });
				net.Write(all, pos, n);
				pos += n;
			} while (pos < all.Length);
		}

		// The pooled connection's reset: roll back what is open and forget the SET options.
		void Reset()
		{
			if (db != null && raw.sqlite3_get_autocommit(db) == 0) raw.sqlite3_exec(db, "ROLLBACK");
			browse = fmtOnly = dmy = false;
		}

		void Handle(byte type, byte[] m)
		{
			switch (type)
			{
				case 0x12: PreLogin(); break;
				case 0x10: Login(m); break;
				case 0x01: Batch(Encoding.Unicode.GetString(m, Headers(m), m.Length - Headers(m)), null, false); break;
				case 0x03: Rpc(m); break;
				case 0x0E: Tran(m); break;
				// An attention gets a DONE with its attention bit set. Each request is handled to
				// its end before the next message is read, so nothing is left running to cancel,
				// whereas SQL Server stops a batch that is still in progress.
				default: Done(DONE, (ushort)(type == 0x06 ? 0x20 : 0), 0, 0); break; // 0x06 attention
			}
		}

		static int Headers(byte[] m)
		{
			return BitConverter.ToInt32(m, 0); // ALL_HEADERS total length
		}

		void PreLogin()
		{
			// VERSION, ENCRYPTION = 2 (not supported, so no TLS follows), INSTOPT, MARS = 0
			byte[] tokens = { 0, 1, 2, 4 };
			byte[][] data = { new byte[] { 16, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[] { 0 } };
			int off = tokens.Length * 5 + 1;
			for (int i = 0; i < tokens.Length; i++)
			{
				w.Write(new byte[] { tokens[i], (byte)(off >> 8), (byte)off, 0, (byte)data[i].Length });
				off += data[i].Length;
			}
			w.Write((byte)0xFF);
			foreach (byte[] d in data) w.Write(d);
		}

		void Login(byte[] m)
		{
			// Only the packet size and the database name are read from the login record. The user
			// name and password are never checked, unlike SQL Server, which rejects a login whose
			// credentials do not match.
			int size = BitConverter.ToInt32(m, 8);
			string name = Encoding.Unicode.GetString(m, BitConverter.ToUInt16(m, 68), BitConverter.ToUInt16(m, 70) * 2);
			try
			{
				Use(name);
			}
			catch (Exception e)
			{
				Error(4060, e.Message);
				Done(DONE, 2, 0, 0);
				return;
			}
			EnvChange(1, name, "master");
			w.Write((byte)0xE3);
			w.Write((ushort)8);
			w.Write((byte)7);
			w.Write((byte)5);
			w.Write(Collation);
			w.Write((byte)0);
			EnvChange(4, size.ToString(), packetSize.ToString());
			const string prog = "Microsoft SQL Server";
			w.Write((byte)0xAD);
			w.Write((ushort)(10 + prog.Length * 2));
			// The acknowledgement names TDS 7.4 whatever version the client's login asked for,
			// where SQL Server answers with the version it settled on.
			w.Write((byte)1);
			w.Write(new byte[] { 0x74, 0, 0, 4 }); // TDS 7.4
			BVar(prog);
			w.Write(new byte[] { 16, 0, 0, 0 });
			Done(DONE, 0, 0, 0);
			if (size >= 512) packetSize = size;
		}

		// Opens the database's SQLite file; a new file gets the .sql files given for its name.
		public void Use(string name)
		{
			string file = Path.Combine(Program.Folder, name + ".db");
			lock (Program.CreateLock)
			{
				bool fresh = !File.Exists(file);
				conn = new SqliteConnection("Data Source=" + file + ";Pooling=False");
				conn.Open();
				db = conn.Handle;
				raw.sqlite3_busy_timeout(db, 30000);
				conn.CreateFunction("identity_set", (long v) => LastIdentity = v);
				conn.CreateFunction("last_identity", () => LastIdentity == 0 ? (object)null : LastIdentity);
				conn.CreateFunction("datediff", (string unit, string a, string b) => Sql.DateDiff(unit, a, b));
				if (!fresh) return;
				string current = "";
				try
				{
					Exec("PRAGMA journal_mode=WAL");
					Exec("CREATE TABLE _identity(tbl TEXT PRIMARY KEY COLLATE NOCASE, val INTEGER)");
					foreach (string f in Program.Scripts.TryGetValue(name, out string[] files) ? files : new string[0])
					{
						current = f;
						foreach (string st in Sql.Split(File.ReadAllText(f)))
						{
							current = f + ": " + st;
							Statement(st, null, false);
						}
					}
					outBuf.SetLength(0);
				}
				catch (Exception e)
				{
					Close();
					File.Delete(file);
					throw new SqlError(50000, "creating database " + name + ": " + current + ": " + e.Message);
				}
			}
		}

		void Batch(string text, Dictionary<string, object> prms, bool rpc)
		{
			bool failed = false, wasBrowse = browse, wasFmtOnly = fmtOnly;
			try
			{
				foreach (string st in Sql.Split(text)) Statement(st, prms, rpc);
			}
			catch (Exception e)
			{
				Error(e is SqlError se ? se.Number : 50000, e.Message);
				failed = true;
			}
			if (rpc)
			{
				browse = wasBrowse; // SET options inside sp_executesql end with it
				fmtOnly = wasFmtOnly;
				w.Write((byte)0x79); // RETURNSTATUS
				w.Write(failed ? 1 : 0);
				Done(DONEPROC, (ushort)(failed ? 2 : 0), 0, 0);
			}
			else if (failed || lastDone < 0)
			{
				Done(DONE, (ushort)(failed ? 2 : 0), 0, 0);
			}
			else
			{
				outBuf.GetBuffer()[lastDone] &= 0xFE;
			}
		}

		void Statement(string st, Dictionary<string, object> prms, bool rpc)
		{
			Match set = Regex.Match(st, @"^SET\s+(\w+)\s*(\w*)", RegexOptions.IgnoreCase);
			if (set.Success)
			{
				bool on = set.Groups[2].Value.Equals("ON", StringComparison.OrdinalIgnoreCase);
				string opt = set.Groups[1].Value.ToUpperInvariant();
				if (opt == "FMTONLY") fmtOnly = on;
				if (opt == "NO_BROWSETABLE") browse = on;
				if (opt == "DATEFORMAT") dmy = set.Groups[2].Value.Equals("dmy", StringComparison.OrdinalIgnoreCase);
				return;
			}
			List<string> extra = new List<string>();
			string sql = Sql.Translate(st, extra, dmy);
			List<Col> cols = Query(sql, prms, out List<object[]> rows);
			foreach (string x in extra) Exec(x);
			byte token = rpc ? DONEINPROC : DONE;
			if (cols == null)
			{
				string verb = Regex.Match(sql, @"^\w+").Value.ToUpperInvariant();
				ushort cmd = (ushort)(verb == "INSERT" ? 0xC3 : verb == "DELETE" ? 0xC4 : verb == "UPDATE" ? 0xC5 : 0);
				Done(token, (ushort)(cmd != 0 ? 0x11 : 0x01), cmd, cmd != 0 ? raw.sqlite3_changes(db) : 0);
				return;
			}
			if (browse)
			{
				// Browse mode: the key columns of the base table, for SqlCommandBuilder.
				foreach (Col c in cols) c.Key = c.Table != null && Keys(c.Table).Any(k => k.Equals(c.Base, StringComparison.OrdinalIgnoreCase));
			}
			for (int i = 0; i < cols.Count; i++) Describe(cols[i], rows, i);
			ColMetadata(cols);
			if (browse) BrowseInfo(cols);
			// FMTONLY only keeps the rows out of the reply: the statement has already run through
			// Query, so an INSERT or UPDATE under it changes the data. SQL Server instead returns
			// metadata without running the statement.
			if (!fmtOnly)
			{
				foreach (object[] row in rows)
				{
					w.Write((byte)0xD1);
					for (int i = 0; i < cols.Count; i++) Value(cols[i], row[i]);
				}
			}
			Done(token, 0x11, 0xC1, fmtOnly ? 0 : rows.Count);
		}

		void Exec(string sql)
		{
			Query(sql, null, out _);
		}

		// Runs one statement on SQLite. Returns its columns (null when it has none) and rows.
		List<Col> Query(string sql, Dictionary<string, object> prms, out List<object[]> rows)
		{
			rows = new List<object[]>();
			if (raw.sqlite3_prepare_v2(db, sql, out sqlite3_stmt stmt, out string _) != raw.SQLITE_OK) throw Fail();
			if (stmt == null || stmt.IsInvalid) return null;
			try
			{
				for (int i = 1; i <= raw.sqlite3_bind_parameter_count(stmt); i++)
				{
					object v = null;
					prms?.TryGetValue(raw.sqlite3_bind_parameter_name(stmt, i).utf8_to_string() ?? "", out v);
					Bind(stmt, i, v);
				}
				int n = raw.sqlite3_column_count(stmt);
				List<Col> cols = n == 0 ? null : new List<Col>();
				for (int i = 0; i < n; i++)
				{
					cols.Add(new Col
					{
						Name = raw.sqlite3_column_name(stmt, i).utf8_to_string(),
						Decl = raw.sqlite3_column_decltype(stmt, i).utf8_to_string(),
						Table = raw.sqlite3_column_table_name(stmt, i).utf8_to_string(),
						Base = raw.sqlite3_column_origin_name(stmt, i).utf8_to_string(),
					});
				}
				int rc;
				while ((rc = raw.sqlite3_step(stmt)) == raw.SQLITE_ROW)
				{
					object[] row = new object[n];
					for (int i = 0; i < n; i++)
					{
						switch (raw.sqlite3_column_type(stmt, i))
						{
							case raw.SQLITE_INTEGER: row[i] = raw.sqlite3_column_int64(stmt, i); break;
							case raw.SQLITE_FLOAT: row[i] = raw.sqlite3_column_double(stmt, i); break;
							case raw.SQLITE_TEXT: row[i] = raw.sqlite3_column_text(stmt, i).utf8_to_string(); break;
							case raw.SQLITE_BLOB: row[i] = raw.sqlite3_column_blob(stmt, i).ToArray(); break;
						}
					}
					rows.Add(row);
				}
				if (rc != raw.SQLITE_DONE) throw Fail();
				return cols;
			}
			finally
			{
				raw.sqlite3_finalize(stmt);
			}
		}

		SqlError Fail()
		{
			string msg = raw.sqlite3_errmsg(db).utf8_to_string();
			// Only four SQLite messages map to SQL Server numbers: missing table 208, missing
			// column 207, unique 2627 and not null 515. Any other failure becomes 50000, where SQL
			// Server gives each error its own number.
			int number = msg.StartsWith("no such table") ? 208 : msg.StartsWith("no such column") ? 207 : msg.StartsWith("UNIQUE") ? 2627 : msg.StartsWith("NOT NULL") ? 515 : 50000;
			return new SqlError(number, msg);
		}

		static void Bind(sqlite3_stmt s, int i, object v)
		{
			switch (v)
			{
				case long l: raw.sqlite3_bind_int64(s, i, l); break;
				case double d: raw.sqlite3_bind_double(s, i, d); break;
				case string t: raw.sqlite3_bind_text(s, i, t); break;
				case byte[] b when b.Length == 0: raw.sqlite3_bind_zeroblob(s, i, 0); break;
				case byte[] b: raw.sqlite3_bind_blob(s, i, b); break;
				case DateTime dt: raw.sqlite3_bind_text(s, i, Sql.Date(dt)); break;
				default: raw.sqlite3_bind_null(s, i); break;
			}
		}

		// The primary key columns of a table.
		List<string> Keys(string table)
		{
			if (!keys.TryGetValue(table, out List<string> k))
			{
				Query("PRAGMA table_info([" + table + "])", null, out List<object[]> rows);
				keys[table] = k = rows.Where(r => Convert.ToInt64(r[5]) > 0).OrderBy(r => Convert.ToInt64(r[5])).Select(r => (string)r[1]).ToList();
			}
			return k;
		}

		// The TDS type of a column: from the table's declared type, else from the values.
		static void Describe(Col c, List<object[]> rows, int i)
		{
			string d = (c.Decl ?? "").ToLowerInvariant();
			c.Ident = d.EndsWith(" identity");
			Match m = Regex.Match(d, @"^(\w+)(\((\d+)\))?( max)?");
			string t = m.Groups[1].Value;
			int size = m.Groups[3].Success ? int.Parse(m.Groups[3].Value) : 0;
			bool max = m.Groups[4].Success;
			if (t == "")
			{
				// A column with no declared type, such as an expression, takes its type from its
				// first non-null value, and becomes int when all values are null. SQL Server types
				// such a column from the expression itself, so here the same query can report a
				// different type depending on the data.
				object v = rows.Select(r => r[i]).FirstOrDefault(x => x != null);
				if (c.Name == "last_identity()") t = "bigint";
				else if (c.Name.StartsWith("count(", StringComparison.OrdinalIgnoreCase)) t = "int";
				else if (v is long) t = "bigint";
				else if (v is double) t = "float";
				else if (v is byte[])
				{
					t = "varbinary";
					max = true;
				}
				else if (v is string s)
				{
					t = Regex.IsMatch(s, @"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d(\.\d+)?$") ? "datetime" : "nvarchar";
					max = rows.Any(r => r[i] is string x && x.Length > 4000);
				}
				else t = "int";
				if (c.Name.Contains('(')) c.Name = "";
			}
			switch (t)
			{
				case "bigint": c.Type = INTN; c.Size = 8; break;
				case "int": c.Type = INTN; c.Size = 4; break;
				case "bit": c.Type = BITN; c.Size = 1; break;
				case "float": c.Type = FLTN; c.Size = 8; break;
				case "datetime": c.Type = DATETIMN; c.Size = 8; break;
				case "varbinary": c.Type = VARBINARY; c.Size = max || size == 0 ? -1 : size; break;
				default: c.Type = NVARCHAR; c.Size = max || size > 4000 ? -1 : size == 0 ? 4000 : size; break;
			}
		}

		void ColMetadata(List<Col> cols)
		{
			w.Write((byte)0x81);
			w.Write((ushort)cols.Count);
			foreach (Col c in cols)
			{
				w.Write(0u); // user type
				int flags = 0x01 | (c.Ident ? 0x10 : 0) | (c.Table != null && !c.Ident ? 0x08 : 0);
				if (browse && c.Key) flags |= 0x4000;
				w.Write((ushort)flags);
				w.Write(c.Type);
				switch (c.Type)
				{
					case NVARCHAR: w.Write((ushort)(c.Size < 0 ? 0xFFFF : c.Size * 2)); w.Write(Collation); break;
					case VARBINARY: w.Write((ushort)(c.Size < 0 ? 0xFFFF : c.Size)); break;
					default: w.Write((byte)c.Size); break;
				}
				BVar(c.Name);
			}
		}

		// TABNAME and COLINFO: the base table and key columns that SqlCommandBuilder needs.
		void BrowseInfo(List<Col> cols)
		{
			List<string> tables = cols.Where(c => c.Table != null).Select(c => c.Table).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
			w.Write((byte)0xA4);
			w.Write((ushort)tables.Sum(t => 3 + t.Length * 2));
			foreach (string t in tables)
			{
				w.Write((byte)1);
				UsVar(t);
			}
			w.Write((byte)0xA5);
			w.Write((ushort)cols.Sum(c => 3 + (c.Table != null && c.Base != c.Name ? 1 + c.Base.Length * 2 : 0)));
			for (int i = 0; i < cols.Count; i++)
			{
				Col c = cols[i];
				bool differs = c.Table != null && c.Base != c.Name;
				w.Write((byte)(i + 1));
				w.Write((byte)(c.Table == null ? 0 : tables.FindIndex(t => t.Equals(c.Table, StringComparison.OrdinalIgnoreCase)) + 1));
				w.Write((byte)((c.Table == null ? 0x04 : 0) | (c.Key ? 0x08 : 0) | (differs ? 0x20 : 0)));
				if (differs) BVar(c.Base);
			}
		}

		void Value(Col c, object v)
		{
			if (v == null)
			{
				if (c.Type == NVARCHAR || c.Type == VARBINARY)
				{
					if (c.Size < 0) w.Write(ulong.MaxValue);
					else w.Write((ushort)0xFFFF);
				}
				else w.Write((byte)0);
				return;
			}
			switch (c.Type)
			{
				case INTN:
					long l = Convert.ToInt64(v, Inv);
					w.Write((byte)c.Size);
					if (c.Size == 8) w.Write(l);
					else w.Write((int)l);
					break;
				case BITN:
					w.Write((byte)1);
					w.Write((byte)(v is string s ? (s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase) ? 1 : 0) : Convert.ToDouble(v, Inv) != 0 ? 1 : 0));
					break;
				case FLTN:
					w.Write((byte)8);
					w.Write(Convert.ToDouble(v, Inv));
					break;
				case DATETIMN:
					DateTime d = v is string ds ? Sql.ParseDate(ds) : Convert.ToDateTime(v, Inv);
					int days = (int)(d.Date - Base1900).TotalDays;
					long ticks = (long)Math.Round(d.TimeOfDay.Ticks / (TimeSpan.TicksPerSecond / 300.0));
					if (ticks >= 300L * 86400)
					{
						days++;
						ticks -= 300L * 86400;
					}
					w.Write((byte)8);
					w.Write(days);
					w.Write((uint)ticks);
					break;
				case NVARCHAR:
					Bytes(c, Encoding.Unicode.GetBytes(Convert.ToString(v, Inv)));
					break;
				default:
					Bytes(c, v as byte[] ?? Encoding.UTF8.GetBytes(Convert.ToString(v, Inv)));
					break;
			}
		}

		void Bytes(Col c, byte[] b)
		{
			if (c.Size >= 0)
			{
				w.Write((ushort)b.Length);
				w.Write(b);
				return;
			}
			w.Write((ulong)b.Length); // PLP: total length, one chunk, terminator
			if (b.Length > 0)
			{
				w.Write(b.Length);
				w.Write(b);
			}
			w.Write(0);
		}

		// RPC sp_executesql (ProcIDSwitch 0xFFFF, ProcID 10): the statement, its parameter list, then the named parameters.
		void Rpc(byte[] m)
		{
			int p = Headers(m) + 6; // ProcIDSwitch, ProcID, option flags
			string text = null;
			Dictionary<string, object> named = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
			while (p < m.Length && m[p] != 0xFF && m[p] != 0xFE)
			{
				string name = Encoding.Unicode.GetString(m, p + 1, m[p] * 2);
				p += 2 + m[p] * 2; // name, status
				object v = Param(m, ref p);
				if (text == null) text = (string)v;
				else if (name != "") named[name] = v;
			}
			Batch(text, named, true);
		}

		// Reads one RPC parameter's TYPE_INFO and value.
		static object Param(byte[] m, ref int p)
		{
			byte type = m[p++];
			int len;
			switch (type)
			{
				case INTN:
				case BITN:
				case FLTN:
				case DATETIMN:
					p++;
					len = m[p++];
					p += len;
					return len == 0 ? null : Fixed(type, m, p - len, len);
				case NVARCHAR:
				case VARBINARY:
					{
						int max = BitConverter.ToUInt16(m, p);
						p += 2;
						bool text = type == NVARCHAR;
						if (text) p += 5; // collation
						byte[] b;
						if (max == 0xFFFF)
						{
							// PLP
							ulong total = BitConverter.ToUInt64(m, p);
							p += 8;
							if (total == ulong.MaxValue) return null;
							MemoryStream ms = new MemoryStream();
							for (int chunk; (chunk = BitConverter.ToInt32(m, p)) != 0; p += chunk) ms.Write(m, p += 4, chunk);
							p += 4;
							b = ms.ToArray();
						}
						else
						{
							len = BitConverter.ToUInt16(m, p);
							p += 2;
							if (len == 0xFFFF) return null;
							b = new byte[len];
							Array.Copy(m, p, b, 0, len);
							p += len;
						}
						return text ? Encoding.Unicode.GetString(b) : b;
					}
				case 0x63:
					{
						// NTEXT
						p += 9; // length, collation
						len = BitConverter.ToInt32(m, p);
						p += 4;
						if (len == -1) return null;
						p += len;
						return Encoding.Unicode.GetString(m, p - len, len);
					}
				default:
					throw new SqlError(8016, "The stand-in does not read parameters of TDS type 0x" + type.ToString("X2") + ".");
			}
		}

		static object Fixed(byte type, byte[] m, int p, int len)
		{
			switch (type)
			{
				case INTN:
				case BITN:
					return len == 8 ? BitConverter.ToInt64(m, p) : len == 4 ? BitConverter.ToInt32(m, p) : (long)m[p];
				case FLTN:
					return BitConverter.ToDouble(m, p);
				default:
					return Base1900.AddDays(BitConverter.ToInt32(m, p)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(m, p + 4) * 10 / 3.0));
			}
		}

		// Transaction manager request: 5 begin, 7 commit, 8 rollback.
		void Tran(byte[] m)
		{
			int req = BitConverter.ToUInt16(m, Headers(m));
			char op = req == 5 ? 'B' : req == 7 ? 'C' : 'R';
			bool open = raw.sqlite3_get_autocommit(db) == 0;
			try
			{
				// BEGIN IMMEDIATE makes SQLite reserve the whole database file for this session's
				// writes. Another session's write then waits up to the 30-second busy timeout and
				// fails, unlike SQL Server's row and page locks.
				if (op == 'B' && !open) Exec("BEGIN IMMEDIATE");
				if (op == 'C' && open) Exec("COMMIT");
				if (op == 'R' && open) Exec("ROLLBACK");
			}
			catch (SqlError e)
			{
				Error(e.Number, e.Message);
				Done(DONE, 2, 0, 0);
				return;
			}
			// The transaction descriptor is always 1 here, whereas SQL Server hands out a
			// descriptor for each transaction.
			byte[] descriptor = BitConverter.GetBytes(1L);
			w.Write((byte)0xE3);
			w.Write((ushort)11);
			w.Write((byte)(op == 'B' ? 8 : op == 'C' ? 9 : 10));
			if (op == 'B')
			{
				w.Write((byte)8);
				w.Write(descriptor);
				w.Write((byte)0);
			}
			else
			{
				w.Write((byte)0);
				w.Write((byte)8);
				w.Write(descriptor);
			}
			Done(DONE, 0, 0, 0);
		}

		void Done(byte token, ushort status, ushort cmd, long count)
		{
			w.Write(token);
			lastDone = (int)outBuf.Position;
			w.Write(status);
			w.Write(cmd);
			w.Write(count);
		}

		void Error(int number, string msg)
		{
			const string server = "StandIn";
			w.Write((byte)0xAA);
			w.Write((ushort)(14 + msg.Length * 2 + server.Length * 2));
			w.Write(number);
			w.Write((byte)1); // state
			w.Write((byte)16); // class
			UsVar(msg);
			BVar(server);
			BVar("");
			w.Write(1); // line
		}

		void EnvChange(byte type, string nv, string ov)
		{
			w.Write((byte)0xE3);
			w.Write((ushort)(3 + 2 * (nv.Length + ov.Length)));
			w.Write(type);
			BVar(nv);
			BVar(ov);
		}

		void BVar(string s)
		{
			w.Write((byte)s.Length);
			w.Write(Encoding.Unicode.GetBytes(s));
		}

		void UsVar(string s)
		{
			w.Write((ushort)s.Length);
			w.Write(Encoding.Unicode.GetBytes(s));
		}
	}
}
