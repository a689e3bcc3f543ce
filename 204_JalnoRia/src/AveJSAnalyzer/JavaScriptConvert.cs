using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;

namespace AveJSAnalyzer
{
    /// <summary>
    /// Reads and writes the JSON of the web parts' client callbacks. Read: an object becomes a
    /// Dictionary&lt;string, object&gt;, an array a JavaScriptArray, a number an int, long or double;
    /// strings may be in single or double quotes, as the page's script writes them. Written: a
    /// dictionary or an object (its public fields and properties) as an object, a list as an array.
    /// </summary>
    public static class JavaScriptConvert
    {
        public static object DeserializeObject(string value)
        {
            int position = 0;
            object result = Read(value, ref position);
            SkipSpace(value, ref position);
            if (position != value.Length)
                throw new FormatException("Unexpected text at " + position + " of the JSON.");
            return result;
        }

        public static string SerializeObject(object value)
        {
            StringBuilder json = new StringBuilder();
            Write(json, value);
            return json.ToString();
        }

        private static void SkipSpace(string text, ref int position)
        {
            while (position < text.Length && char.IsWhiteSpace(text[position]))
                position++;
        }

        private static object Read(string text, ref int position)
        {
            SkipSpace(text, ref position);
            if (position >= text.Length)
                throw new FormatException("The JSON ends too early.");
            char c = text[position];
            if (c == '{')
            {
                Dictionary<string, object> map = new Dictionary<string, object>();
                position++;
                SkipSpace(text, ref position);
                if (text[position] == '}')
                {
                    position++;
                    return map;
                }
                while (true)
                {
                    SkipSpace(text, ref position);
                    string key = ReadString(text, ref position);
                    SkipSpace(text, ref position);
                    Expect(text, ref position, ':');
                    map[key] = Read(text, ref position);
                    SkipSpace(text, ref position);
                    if (text[position] == '}')
                    {
                        position++;
                        return map;
                    }
                    Expect(text, ref position, ',');
                }
            }
            if (c == '[')
            {
                JavaScriptArray array = new JavaScriptArray();
                position++;
                SkipSpace(text, ref position);
                if (text[position] == ']')
                {
                    position++;
                    return array;
                }
                while (true)
                {
                    array.Add(Read(text, ref position));
                    SkipSpace(text, ref position);
                    if (text[position] == ']')
                    {
                        position++;
                        return array;
                    }
                    Expect(text, ref position, ',');
                }
            }
            if (c == '"' || c == '\'')
                return ReadString(text, ref position);
            int start = position;
            while (position < text.Length && (char.IsLetterOrDigit(text[position]) || "+-.".IndexOf(text[position]) >= 0))
                position++;
            string word = text.Substring(start, position - start);
            switch (word)
            {
                case "null":
                    return null;
                case "true":
                    return true;
                case "false":
                    return false;
            }
            int integer;
            long big;
            if (int.TryParse(word, NumberStyles.Integer, CultureInfo.InvariantCulture, out integer))
                return integer;
            if (long.TryParse(word, NumberStyles.Integer, CultureInfo.InvariantCulture, out big))
                return big;
            return double.Parse(word, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        private static void Expect(string text, ref int position, char c)
        {
            if (position >= text.Length || text[position] != c)
                throw new FormatException("'" + c + "' expected at " + position + " of the JSON.");
            position++;
        }

        private static string ReadString(string text, ref int position)
        {
            char quote = text[position];
            if (quote != '"' && quote != '\'')
                throw new FormatException("A string expected at " + position + " of the JSON.");
            position++;
            StringBuilder value = new StringBuilder();
            while (text[position] != quote)
            {
                char c = text[position++];
                if (c != '\\')
                {
                    value.Append(c);
                    continue;
                }
                c = text[position++];
                switch (c)
                {
                    case 'b': value.Append('\b'); break;
                    case 'f': value.Append('\f'); break;
                    case 'n': value.Append('\n'); break;
                    case 'r': value.Append('\r'); break;
                    case 't': value.Append('\t'); break;
                    case 'u':
                        value.Append((char)int.Parse(text.Substring(position, 4), NumberStyles.HexNumber));
                        position += 4;
                        break;
                    default: value.Append(c); break;
                }
            }
            position++;
            return value.ToString();
        }

        private static void Write(StringBuilder json, object value)
        {
            if (value == null)
            {
                json.Append("null");
            }
            else if (value is string || value is char || value is Guid || value is Enum)
            {
                WriteString(json, value.ToString());
            }
            else if (value is bool)
            {
                json.Append((bool)value ? "true" : "false");
            }
            else if (value is DateTime)
            {
                WriteString(json, ((DateTime)value).ToString("o", CultureInfo.InvariantCulture));
            }
            else if (value.GetType().IsPrimitive || value is decimal)
            {
                json.Append(Convert.ToString(value, CultureInfo.InvariantCulture));
            }
            else if (value is IDictionary)
            {
                json.Append('{');
                bool first = true;
                foreach (DictionaryEntry entry in (IDictionary)value)
                {
                    if (!first)
                        json.Append(',');
                    first = false;
                    WriteString(json, entry.Key.ToString());
                    json.Append(':');
                    Write(json, entry.Value);
                }
                json.Append('}');
            }
            else if (value is IEnumerable)
            {
                json.Append('[');
                bool first = true;
                foreach (object item in (IEnumerable)value)
                {
                    if (!first)
                        json.Append(',');
                    first = false;
                    Write(json, item);
                }
                json.Append(']');
            }
            else
            {
                json.Append('{');
                bool first = true;
                foreach (MemberInfo member in value.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
                {
                    FieldInfo field = member as FieldInfo;
                    PropertyInfo property = member as PropertyInfo;
                    if (field == null && (property == null || !property.CanRead || property.GetIndexParameters().Length > 0))
                        continue;
                    if (!first)
                        json.Append(',');
                    first = false;
                    WriteString(json, member.Name);
                    json.Append(':');
                    Write(json, field != null ? field.GetValue(value) : property.GetValue(value, null));
                }
                json.Append('}');
            }
        }

        private static void WriteString(StringBuilder json, string value)
        {
            json.Append('"');
            foreach (char c in value)
            {
                switch (c)
                {
                    case '"': json.Append("\\\""); break;
                    case '\\': json.Append("\\\\"); break;
                    case '\n': json.Append("\\n"); break;
                    case '\r': json.Append("\\r"); break;
                    case '\t': json.Append("\\t"); break;
                    default:
                        if (c < ' ' || c == '<' || c == '>')
                            json.Append("\\u").Append(((int)c).ToString("x4"));
                        else
                            json.Append(c);
                        break;
                }
            }
            json.Append('"');
        }
    }
}
