using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Utils {

    /// <summary>
    /// Writes each non-ASCII character as a \uXXXX escape, e.g. "é" becomes "\u00e9".
    /// </summary>
    public static string EncodeNonAsciiCharacters(string value) {
        StringBuilder bdr = new StringBuilder();
        foreach (char c in value) {
            if (c > 127) {
                bdr.Append("\\u").Append(((int) c).ToString("x4"));
            } else {
                bdr.Append(c);
            }
        }
        return bdr.ToString();
    }

    /// <summary>
    /// Turns the \uXXXX escapes that EncodeNonAsciiCharacters writes back into their characters.
    /// </summary>
    public static string DecodeEncodedNonAsciiCharacters(string value) {
        return Regex.Replace(value, @"\\u([0-9a-fA-F]{4})",
            m => ((char) int.Parse(m.Groups[1].Value, NumberStyles.HexNumber)).ToString());
    }

    /// <summary>
    /// Reads an enum name as the JSON classes write it. An empty name gives the enum's 0 (None); a
    /// name that does not parse is logged and gives 0 too.
    /// </summary>
    public static T DecodeEnum<T>(string encoded) where T : struct {
        try {
            string str = DecodeEncodedNonAsciiCharacters(encoded);
            if (str != string.Empty) {
                return (T) Enum.Parse(typeof(T), str);
            }
        } catch (Exception ex) {
            Debug.LogError("Enum parse error " + ex);
        }
        return default(T);
    }
}
