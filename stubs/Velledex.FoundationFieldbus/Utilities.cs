// Stand-in for the vendor library Velledex.FoundationFieldbus: value formatting and parsing for
// the parameter data types, and the PD tag rule.
namespace Velledex.FoundationFieldbus
{
    using System;
    using System.Globalization;
    using System.Runtime.InteropServices;

    public static class Utilities
    {
        private const string TimeFormat = "MM/dd/yy HH:mm:ss.fff";
        private const string DurationFormat = @"d\.hh\:mm\:ss\.fff";

        /// <summary>
        /// An octet string is always shown in hex.
        /// </summary>
        public static string ValueToString(object value, ParameterType type, bool inHex)
        {
            return ValueToString(value, inHex || type == ParameterType.OCTET_STRING);
        }

        /// <summary>
        /// Integers in hex are padded to their size, e.g. a byte of 1 reads "0x01".
        /// </summary>
        public static string ValueToString(object value, bool inHex = true)
        {
            if (value == null)
            {
                return "";
            }
            byte[] bytes = value as byte[];
            if (bytes != null)
            {
                return BitConverter.ToString(bytes).Replace('-', ' ');
            }
            if (value is DateTime)
            {
                return ((DateTime)value).ToString(TimeFormat, CultureInfo.InvariantCulture);
            }
            if (value is TimeSpan)
            {
                return ((TimeSpan)value).ToString(DurationFormat, CultureInfo.InvariantCulture);
            }
            if (inHex && (value is sbyte || value is byte || value is short || value is ushort || value is int || value is uint))
            {
                return string.Format(CultureInfo.InvariantCulture, "0x{0:X" + (2 * Marshal.SizeOf(value)) + "}", value);
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Parses text into the value type of a parameter. Integers take hex with or without "0x"
        /// when inHex is set; an octet string is hex bytes separated by spaces.
        /// </summary>
        public static object StringToValue(ParameterType type, int size, string text, bool inHex)
        {
            string number = text.Trim();
            NumberStyles style = NumberStyles.Integer;
            if (inHex)
            {
                style = NumberStyles.HexNumber;
                if (number.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                {
                    number = number.Substring(2);
                }
            }
            CultureInfo invariant = CultureInfo.InvariantCulture;
            switch (type)
            {
                case ParameterType.BOOLEAN:
                    return bool.Parse(number);
                case ParameterType.INTEGER8:
                    return sbyte.Parse(number, style, invariant);
                case ParameterType.INTEGER16:
                    return short.Parse(number, style, invariant);
                case ParameterType.INTEGER32:
                    return int.Parse(number, style, invariant);
                case ParameterType.UNSIGNED8:
                    return byte.Parse(number, style, invariant);
                case ParameterType.UNSIGNED16:
                    return ushort.Parse(number, style, invariant);
                case ParameterType.UNSIGNED32:
                    return uint.Parse(number, style, invariant);
                case ParameterType.FLOAT:
                    return float.Parse(number, NumberStyles.Float, invariant);
                case ParameterType.VISIBLE_STRING:
                    if (text.Length > size)
                    {
                        throw new ArgumentException("The text is longer than " + size + " characters.");
                    }
                    return text;
                case ParameterType.OCTET_STRING:
                    string[] pairs = number.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (pairs.Length > size)
                    {
                        throw new ArgumentException("The value is longer than " + size + " bytes.");
                    }
                    return Array.ConvertAll(pairs, p => byte.Parse(p, NumberStyles.HexNumber, invariant));
                case ParameterType.TIME_DIFFERENCE:
                case ParameterType.DURATION:
                    return TimeSpan.Parse(number, invariant);
                default:
                    return DateTime.ParseExact(number, TimeFormat, invariant);
            }
        }

        /// <summary>
        /// A PD tag has 1 to 32 visible ASCII characters.
        /// </summary>
        public static bool IsValidTagName(string tag)
        {
            if (tag == null || tag.Length == 0 || tag.Length > 32)
            {
                return false;
            }
            foreach (char c in tag)
            {
                if (c < ' ' || c > '~')
                {
                    return false;
                }
            }
            return true;
        }
    }
}
