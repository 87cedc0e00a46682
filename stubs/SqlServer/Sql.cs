// Stand-in for SQL Server: splits T-SQL batches and translates the T-SQL the code sends to SQLite.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
	static class Sql
	{
		const RegexOptions I = RegexOptions.IgnoreCase;
		static readonly Regex LineStart = new Regex(@"\G(GO\b|CREATE\b|INSERT\b|UPDATE\b|DELETE\b|ALTER\b|DROP\b)", I);
		// "SET <option> ON|OFF" starts a statement even without a ';' before it: SqlClient appends
		// " SET FMTONLY OFF; SET NO_BROWSETABLE OFF;" to a browse-mode batch that way.
		static readonly Regex SetOption = new Regex(@"\GSET\s+\w+(\s+[\w.\[\]]+)?\s+(ON|OFF)\b", I);

		// Splits a batch or a script into statements: at ';' and GO, before SET options, and where a
		// line starts a new CREATE/INSERT/UPDATE/DELETE/ALTER/DROP (T-SQL scripts may leave out the ';').
		public static List<string> Split(string t)
		{
			List<string> list = new List<string>();
			StringBuilder sb = new StringBuilder();
			int depth = 0;
			bool lineStart = true;
			for (int i = 0; i < t.Length; i++)
			{
				char ch = t[i];
				int end = -1;
				char next = i + 1 < t.Length ? t[i + 1] : '\0';
				if (ch == '\'' || ch == '"' || ch == '[')
				{
					char close = ch == '[' ? ']' : ch;
					end = i + 1;
					while (end < t.Length && !(t[end] == close && (end + 1 >= t.Length || t[end + 1] != close))) end += t[end] == close ? 2 : 1;
					end++;
				}
				else if (ch == '-' && next == '-')
				{
					end = t.IndexOf('\n', i);
				}
				else if (ch == '/' && next == '*')
				{
					end = t.IndexOf("*/", i + 2);
					end = end < 0 ? t.Length : end + 2;
				}
				if (end != -1 || (ch == '-' && next == '-'))
				{
					end = end < 0 ? t.Length : Math.Min(end, t.Length);
					sb.Append(t, i, end - i);
					i = end - 1;
					lineStart = false;
					continue;
				}
				if (ch == '(') depth++;
				else if (ch == ')') depth--;
				if (ch == ';' && depth == 0)
				{
					Flush(list, sb);
					continue;
				}
				if (depth == 0 && (ch == 'S' || ch == 's') && i > 0 && char.IsWhiteSpace(t[i - 1]) && SetOption.IsMatch(t, i)) Flush(list, sb);
				if (lineStart && depth == 0 && !char.IsWhiteSpace(ch))
				{
					Match m = LineStart.Match(t, i);
					if (m.Success)
					{
						Flush(list, sb);
						if (m.Value.Equals("GO", StringComparison.OrdinalIgnoreCase))
						{
							i++;
							lineStart = false;
							continue;
						}
					}
				}
				if (ch == '\n') lineStart = true;
				else if (!char.IsWhiteSpace(ch)) lineStart = false;
				sb.Append(ch);
			}
			Flush(list, sb);
			return list;
		}

		// Adds the statement gathered in sb to list, unless it is empty.
		static void Flush(List<string> list, StringBuilder sb)
		{
			string s = sb.ToString().Trim();
			if (s != "") list.Add(s);
			sb.Clear();
		}

		// Translates one statement to SQLite. A CREATE TABLE may add statements (identity) to extra.
		// Date literals become the stored 'yyyy-MM-dd HH:mm:ss': 'yyyy-MM-ddTHH:mm:ss' reads the same
		// under every DATEFORMAT, 'yyyy-MM-dd ...' reads as year-day-month under SET DATEFORMAT dmy.
		public static string Translate(string s, List<string> extra, bool dmy)
		{
			if (Regex.IsMatch(s, @"^CREATE\s+TABLE\b", I)) return CreateTable(s, extra);
			if (dmy) s = Regex.Replace(s, @"'(\d{4})-(\d{2})-(\d{2})( [\d:.]+)?'", "'$1-$3-$2$4'");
			s = Regex.Replace(s, @"'(\d{4}-\d{2}-\d{2})T([\d:.]+)'", "'$1 $2'");
			s = Regex.Replace(s, @"\bdatediff\s*\(\s*(\w+)\s*,", "datediff('$1',", I);
			return Regex.Replace(s, @"@@IDENTITY\b", "last_identity()", I);
		}

		// T-SQL CREATE TABLE: the declared types are kept (they say what type goes back to the
		// client), "(max)" becomes " max", IDENTITY becomes an " identity" mark on the type plus a
		// trigger that numbers the rows, and text columns compare case-insensitively.
		static string CreateTable(string s, List<string> extra)
		{
			Match m = Regex.Match(s, @"^CREATE\s+TABLE\s+(\[[^\]]+\]|\w+)\s*\((.*)\)[^)]*$", I | RegexOptions.Singleline);
			if (!m.Success) return s;
			string table = m.Groups[1].Value.Trim('[', ']');
			List<string> cols = new List<string>();
			foreach (string part in SplitTop(m.Groups[2].Value))
			{
				string p = part.Trim();
				Match c = Regex.Match(p, @"^(\[[^\]]+\]|\w+)\s+\[?(\w+)\]?\s*(\(\s*(\w+)\s*\))?(.*)$", RegexOptions.Singleline);
				if (Regex.IsMatch(p, @"^(CONSTRAINT|PRIMARY|UNIQUE|FOREIGN|CHECK)\b", I) || !c.Success)
				{
					cols.Add(p);
					continue;
				}
				string name = c.Groups[1].Value.Trim('[', ']'), type = c.Groups[2].Value.ToLowerInvariant(), size = c.Groups[4].Value, rest = c.Groups[5].Value;
				string decl = type + (size == "" ? "" : size.Equals("max", StringComparison.OrdinalIgnoreCase) ? " max" : "(" + size + ")");
				Match ident = Regex.Match(rest, @"\bIDENTITY\s*(\(\s*(-?\d+)\s*,\s*-?\d+\s*\))?", I);
				if (ident.Success)
				{
					rest = Regex.Replace(rest.Remove(ident.Index, ident.Length), @"\bNOT\s+NULL\b", "", I);
					decl += " identity";
					long seed = ident.Groups[2].Success ? long.Parse(ident.Groups[2].Value) : 1;
					string q = "'" + table.Replace("'", "''") + "'", col = "[" + name + "]", seq = "(SELECT val FROM _identity WHERE tbl=" + q + ")";
					extra.Add("INSERT OR REPLACE INTO _identity VALUES(" + q + "," + (seed - 1) + ")");
					extra.Add("CREATE TRIGGER [" + table + "$identity] AFTER INSERT ON [" + table + "] BEGIN " +
						"UPDATE _identity SET val=CASE WHEN NEW." + col + " IS NULL THEN val+1 ELSE max(val,NEW." + col + ") END WHERE tbl=" + q + "; " +
						"UPDATE [" + table + "] SET " + col + "=" + seq + " WHERE rowid=NEW.rowid AND NEW." + col + " IS NULL; " +
						"SELECT identity_set(coalesce(NEW." + col + "," + seq + ")); END");
				}
				if (type.Contains("char")) rest += " COLLATE NOCASE";
				cols.Add("[" + name + "] " + decl + " " + rest.Trim());
			}
			return "CREATE TABLE [" + table + "] (" + string.Join(", ", cols) + ")";
		}

		// Splits a CREATE TABLE body at the commas outside parentheses.
		static List<string> SplitTop(string body)
		{
			List<string> parts = new List<string>();
			int depth = 0, start = 0;
			for (int i = 0; i < body.Length; i++)
			{
				if (body[i] == '(') depth++;
				else if (body[i] == ')') depth--;
				else if (body[i] == ',' && depth == 0)
				{
					parts.Add(body.Substring(start, i - start));
					start = i + 1;
				}
			}
			parts.Add(body.Substring(start));
			return parts;
		}

		// Dates are stored as text that sorts and compares like the code's 'yyyy-MM-dd HH:mm:ss' literals.
		public static string Date(DateTime d)
		{
			return d.ToString(d.Millisecond == 0 ? "yyyy-MM-dd HH:mm:ss" : "yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
		}

		public static DateTime ParseDate(string s)
		{
			return DateTime.Parse(s, CultureInfo.InvariantCulture);
		}

		// datediff counts the boundaries crossed between a and b, as SQL Server does.
		public static object DateDiff(string unit, string a, string b)
		{
			if (a == null || b == null) return null;
			DateTime x = ParseDate(a), y = ParseDate(b);
			switch (unit.ToLowerInvariant())
			{
				case "day":
					return (long)(y.Date - x.Date).TotalDays;
				case "second":
					return (y.Ticks / TimeSpan.TicksPerSecond) - (x.Ticks / TimeSpan.TicksPerSecond);
				default:
					throw new ArgumentException("datediff: unsupported datepart " + unit);
			}
		}
	}
}
