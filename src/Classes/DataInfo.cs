using System;
using System.Globalization;

namespace Classes
{
    /// <summary>
    /// Number conversions for ROM sizes written in decimal or as "0x" hex.
    /// </summary>
    public static class DataInfo
    {
        /// <summary>
        /// "0x100" and "100" both give 256.
        /// </summary>
        public static long HexToLong(string data)
        {
            if (data.StartsWith("0x", StringComparison.OrdinalIgnoreCase)) data = data.Substring(2);
            return long.Parse(data, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
        }

        public static long StringToLong(string data)
        {
            return long.Parse(data, NumberStyles.Integer, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Lower-case hex padded with zeros to at least digits places: (512, 6) gives "000200".
        /// </summary>
        public static string LongToHex(long value, int digits)
        {
            return value.ToString("x" + digits, CultureInfo.InvariantCulture);
        }
    }
}
