using System;
using System.IO;

namespace Classes
{
    /// <summary>
    /// Path and time conversions. Paths may use either separator, since DBInfo builds its
    /// catalog paths with backslashes.
    /// </summary>
    public static class ConvertInfo
    {
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        private static readonly char[] Separators = { '/', '\\' };

        /// <summary>
        /// The folder part of a path: "C:\a\b.db" gives "C:\a".
        /// </summary>
        public static string GetFilePath(string path)
        {
            int i = path.LastIndexOfAny(Separators);
            return i > 0 ? path.Substring(0, i) : i == 0 ? path.Substring(0, 1) : "";
        }

        /// <summary>
        /// The file name without its extension: "C:\sl\nes.xml" gives "nes".
        /// </summary>
        public static string GetFileName(string path)
        {
            string name = path.Substring(path.LastIndexOfAny(Separators) + 1);
            int i = name.LastIndexOf('.');
            return i > 0 ? name.Substring(0, i) : name;
        }

        /// <summary>
        /// The given folder when it exists; otherwise the working folder when fallback is set, or
        /// an empty string.
        /// </summary>
        public static string SetPath(string path, bool fallback)
        {
            if (!string.IsNullOrEmpty(path) && Directory.Exists(path)) return path;
            return fallback ? Directory.GetCurrentDirectory() : string.Empty;
        }

        /// <summary>
        /// The full form of a picked folder, without a trailing separator, as it is stored.
        /// </summary>
        public static string QualifyPath(string path)
        {
            string full = Path.GetFullPath(path);
            return full.Length > 1 ? full.TrimEnd(Separators) : full;
        }

        /// <summary>
        /// Milliseconds since 1970-01-01 UTC. kind tells how to read a value whose own Kind is
        /// unspecified.
        /// </summary>
        public static long ToLongMilliSeconds(DateTime value, DateTimeKind kind)
        {
            if (value.Kind == DateTimeKind.Unspecified) value = DateTime.SpecifyKind(value, kind);
            return (long)(value.ToUniversalTime() - Epoch).TotalMilliseconds;
        }

        /// <summary>
        /// The time of a millisecond count since 1970-01-01 UTC, in UTC or local time.
        /// </summary>
        public static DateTime FromLongMilliSeconds(long value, DateTimeKind kind)
        {
            DateTime utc = Epoch.AddMilliseconds(value);
            return kind == DateTimeKind.Local ? utc.ToLocalTime() : utc;
        }
    }
}
