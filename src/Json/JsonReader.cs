/*
 * Parses JSON text with a single cursor into an instance of a requested type. ReadValue looks at
 * the next character and hands off to ReadObject, ReadArray or ReadString, or reads a literal or a
 * number. The type travels down, with objects passing each member's property type and arrays their
 * element type. With a null type the value is still read so the cursor moves past it, but objects
 * come back null, arrays as object[] and numbers as double.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;

namespace Json
{
    /// <summary>
    /// Reads JSON text into an object of a given class; members are matched by name, ignoring
    /// case, and members the class lacks are read and dropped.
    /// </summary>
    public class JsonReader
    {
        private readonly string text;
        /// <summary>
        /// Index of the next unread character; each reader leaves it just past what it consumed,
        /// and Error reports it.
        /// </summary>
        private int position;

        private JsonReader(string text)
        {
            this.text = text;
        }

        public static T Read<T>(string text)
        {
            return (T)new JsonReader(text).ReadValue(typeof(T));
        }

        // Reads one value as the given type; a null type reads it and returns what it found.
        private object ReadValue(Type type)
        {
            SkipSpace();
            if (position >= text.Length)
                throw Error();
            char c = text[position];
            if (c == '{')
                return ReadObject(type);
            if (c == '[')
                return ReadArray(type);
            if (c == '"')
                return ReadString();
            if (Take("true"))
                return true;
            if (Take("false"))
                return false;
            if (Take("null"))
                return null;
            int start = position;
            // A number is the longest run of these characters, handed whole to Convert.ChangeType;
            // "12.5" with no type becomes the double 12.5, and "3" for an int property becomes 3.
            while (position < text.Length && "+-.eE0123456789".IndexOf(text[position]) >= 0)
                position++;
            if (start == position)
                throw Error();
            return Convert.ChangeType(text.Substring(start, position - start), type ?? typeof(double), CultureInfo.InvariantCulture);
        }

        private object ReadObject(Type type)
        {
            object result = type == null ? null : Activator.CreateInstance(type);
            position++;
            while (!Next('}'))
            {
                string name = ReadString();
                Expect(':');
                // A name the class lacks gives a null property, so ReadValue gets a null type and
                // SetValue is skipped.
                PropertyInfo property = type?.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                object value = ReadValue(property?.PropertyType);
                property?.SetValue(result, value);
                // The comma is stepped over only when present; the loop ends on '}'.
                Next(',');
            }
            return result;
        }

        private object ReadArray(Type type)
        {
            Type itemType = type?.GetElementType();
            var items = new List<object>();
            position++;
            while (!Next(']'))
            {
                items.Add(ReadValue(itemType));
                Next(',');
            }
            if (itemType == null)
                return items.ToArray();
            Array result = Array.CreateInstance(itemType, items.Count);
            for (int i = 0; i < items.Count; i++)
                result.SetValue(items[i], i);
            return result;
        }

        private string ReadString()
        {
            Expect('"');
            var result = new StringBuilder();
            while (text[position] != '"')
            {
                char c = text[position++];
                // After a backslash the next character is kept as is unless it is u or one of
                // bfnrt, so \" and \\ give a quote and a backslash without ending the loop.
                if (c == '\\')
                {
                    c = text[position++];
                    if (c == 'u')
                    {
                        // Four hex digits make one UTF-16 code unit; a character outside the BMP
                        // arrives as two such escapes.
                        c = (char)Convert.ToInt32(text.Substring(position, 4), 16);
                        position += 4;
                    }
                    else if ("bfnrt".IndexOf(c) >= 0)
                        c = "\b\f\n\r\t"["bfnrt".IndexOf(c)];
                }
                result.Append(c);
            }
            position++;
            return result.ToString();
        }

        private void SkipSpace()
        {
            while (position < text.Length && char.IsWhiteSpace(text[position]))
                position++;
        }

        // Steps over c, and the space before it, when it comes next.
        private bool Next(char c)
        {
            SkipSpace();
            if (position >= text.Length || text[position] != c)
                return false;
            position++;
            return true;
        }

        private void Expect(char c)
        {
            if (!Next(c))
                throw Error();
        }

        private bool Take(string word)
        {
            // When fewer characters remain than the word has, the shorter tail differs and nothing
            // is taken.
            if (string.CompareOrdinal(text, position, word, 0, word.Length) != 0)
                return false;
            position += word.Length;
            return true;
        }

        private FormatException Error()
        {
            return new FormatException("Invalid JSON at character " + position);
        }
    }
}
