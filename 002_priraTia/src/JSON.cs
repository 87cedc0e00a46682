/*
 * Decodes JSON text by recursive descent over one index that every parser moves forward by ref.
 * ParseValue skips whitespace and picks the object, array, string, number or literal parser from
 * the character at that index. Objects and arrays call back into ParseValue for their members. Bad
 * input clears a shared success flag, which ends the object and array loops with null. JsonDecode
 * also requires nothing but whitespace after the value.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Text;

namespace priraTia
{
	/// <summary>
	/// JSON text to objects: arrays as ArrayList, objects as Hashtable, strings as string,
	/// numbers as double, true/false as bool, null as null.
	/// </summary>
	public class JSON
	{
		/// <summary>
		/// Returns the decoded value, or null when the text is not JSON.
		/// </summary>
		public static object JsonDecode(string json)
		{
			if (json == null) return null;
			int index = 0;
			bool success = true;
			object value = ParseValue(json, ref index, ref success);
			SkipWhite(json, ref index);
			// Text with more after the value, such as "1 2", fails here because parsing stops with
			// index at 2 of 3. Valid text "null" also gives null.
			if (!success || index != json.Length) return null;
			return value;
		}

		static void SkipWhite(string json, ref int index)
		{
			while (index < json.Length && char.IsWhiteSpace(json[index])) index++;
		}

		static object ParseValue(string json, ref int index, ref bool success)
		{
			SkipWhite(json, ref index);
			if (index >= json.Length) { success = false; return null; }
			char c = json[index];
			if (c == '{') return ParseObject(json, ref index, ref success);
			if (c == '[') return ParseArray(json, ref index, ref success);
			if (c == '"') return ParseString(json, ref index, ref success);
			if (c == '-' || char.IsDigit(c)) return ParseNumber(json, ref index, ref success);
			// Only the prefix is matched, so "trueX" yields true and leaves X for the caller's
			// separator or end check to reject.
			if (string.CompareOrdinal(json, index, "true", 0, 4) == 0) { index += 4; return true; }
			if (string.CompareOrdinal(json, index, "false", 0, 5) == 0) { index += 5; return false; }
			if (string.CompareOrdinal(json, index, "null", 0, 4) == 0) { index += 4; return null; }
			success = false;
			return null;
		}

		static Hashtable ParseObject(string json, ref int index, ref bool success)
		{
			Hashtable table = new Hashtable();
			index++;
			SkipWhite(json, ref index);
			if (index < json.Length && json[index] == '}') { index++; return table; }
			while (success)
			{
				SkipWhite(json, ref index);
				if (index >= json.Length || json[index] != '"') { success = false; break; }
				string name = ParseString(json, ref index, ref success);
				SkipWhite(json, ref index);
				if (!success || index >= json.Length || json[index] != ':') { success = false; break; }
				index++;
				// A repeated key keeps its last value.
				table[name] = ParseValue(json, ref index, ref success);
				SkipWhite(json, ref index);
				// A comma sends the loop back to expect a key, so a trailing comma as in {"a":1,}
				// fails at the quote check.
				if (index < json.Length && json[index] == ',') { index++; continue; }
				if (index < json.Length && json[index] == '}') { index++; return table; }
				success = false;
			}
			return null;
		}

		static ArrayList ParseArray(string json, ref int index, ref bool success)
		{
			ArrayList array = new ArrayList();
			index++;
			SkipWhite(json, ref index);
			if (index < json.Length && json[index] == ']') { index++; return array; }
			while (success)
			{
				array.Add(ParseValue(json, ref index, ref success));
				SkipWhite(json, ref index);
				// As with objects, "[1,]" fails: the element after the comma starts with ']',
				// which ParseValue rejects.
				if (index < json.Length && json[index] == ',') { index++; continue; }
				if (index < json.Length && json[index] == ']') { index++; return array; }
				success = false;
			}
			return null;
		}

		static string ParseString(string json, ref int index, ref bool success)
		{
			StringBuilder sb = new StringBuilder();
			index++;
			while (index < json.Length)
			{
				char c = json[index++];
				if (c == '"') return sb.ToString();
				if (c != '\\') { sb.Append(c); continue; }
				if (index >= json.Length) break;
				c = json[index++];
				switch (c)
				{
					case 'b': sb.Append('\b'); break;
					case 'f': sb.Append('\f'); break;
					case 'n': sb.Append('\n'); break;
					case 'r': sb.Append('\r'); break;
					case 't': sb.Append('\t'); break;
					case 'u':
						int code;
						if (index + 4 > json.Length || !int.TryParse(json.Substring(index, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out code)) { success = false; return null; }
						sb.Append((char)code);
						index += 4;
						break;
					// Any other escaped character stands for itself, which covers \", \\ and \/.
					default: sb.Append(c); break;
				}
			}
			success = false;
			return null;
		}

		static object ParseNumber(string json, ref int index, ref bool success)
		{
			int start = index;
			while (index < json.Length && "0123456789+-.eE".IndexOf(json[index]) >= 0) index++;
			double number;
			// Invariant culture keeps '.' as the decimal point on any locale; on failure number is
			// 0 and only success tells it apart.
			if (!double.TryParse(json.Substring(start, index - start), NumberStyles.Float, CultureInfo.InvariantCulture, out number)) success = false;
			return number;
		}
	}
}
