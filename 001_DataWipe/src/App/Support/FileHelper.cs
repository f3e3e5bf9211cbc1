/*
 * Static string and path helpers for building, splitting and formatting file paths. Paths are
 * split on the last '\\', while the separator that is added or trimmed at the end comes from
 * StringLookup.GetString(192). GetDirectoryName passes its left part through
 * EnsureTrailingBackslash. GetLeft, Mid and GetRight wrap Substring with clamping, so callers can
 * pass lengths that run past the end. One Random instance, created in the static constructor, is
 * shared by every FillWithRandomChars call.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;

namespace App.Support
{
    class FileHelper
    {

        static Random random;
        static FileHelper()
        {
            random = new Random();
        }
        /// <summary>
        /// Null or empty input gives "". The StringLookup.GetString(192) separator is appended only
        /// when the path does not already end with it, so repeated calls add it once.
        /// </summary>
        static public string EnsureTrailingBackslash(string path)
        {
            string result = "";
            if (string.IsNullOrEmpty(path))
            {
                return result;
            }


            if (GetRight(path, 1) == StringLookup.GetString(192))
            {
                result = path;
            }
            else
            {
                result = path + StringLookup.GetString(192);
            }

            return result;

        }
        /// <summary>
        /// The maximum check runs first and the minimum check second, so the minimum wins when it
        /// exceeds the maximum: Clamp(5, 3, 4) becomes 3, then 4.
        /// </summary>
        public static int Clamp(int value, int maximum, int minimum)
        {
            int result = value;
            if (result > maximum)
            {
                result = maximum;
            }

            if (result < minimum)
            {
                result = minimum;
            }

            return result;
        }
        /// <summary>
        /// Returns the text after the last '\\': "C:\\a\\b.txt" gives "b.txt". Input with no
        /// backslash comes back unchanged, and a trailing backslash gives "".
        /// </summary>
        static public string GetFileName(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                return "";
            }
            int idx = filePath.LastIndexOf('\\');
            if (idx < 0)
            {
                return filePath;
            }

            return Mid(filePath, idx + 1);
        }

        /// <summary>
        /// Returns the text before the last '\\', so "C:\\a\\b.txt" gives "C:\\a", with the
        /// GetString(192) separator appended unless withTrailingBackslash is false. A name with no
        /// backslash gives "" rather than a relative directory.
        /// </summary>
        static public string GetDirectoryName(string filePath, bool withTrailingBackslash = true)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                return "";
            }
            int idx = filePath.LastIndexOf('\\');
            if (idx < 0)
            {
                return "";
            }

            if (!withTrailingBackslash)
            {
                return GetLeft(filePath, idx);
            }
            else
            {
                return EnsureTrailingBackslash(GetLeft(filePath, idx));
            }
        }

        /// <summary>
        /// Overwrites the characters at indices 0, 11, 22 and so on with random letters and skips
        /// spaces, so the length never changes. For example, "hello world" (11 characters) has only
        /// index 0 replaced. Null or empty input starts from the 52-letter alphabet instead.
        /// </summary>
        static public string FillWithRandomChars(string text)
        {
            int last_rand = -1, i;
            StringBuilder builder = new StringBuilder();

            if (!string.IsNullOrEmpty(text))
            {
                builder.Append(text);
            }
            else
            {
                builder.Append("ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz");
            }

            for (i = 0; i < builder.Length; i += 11)
            {
                if (builder[i] != ' ')
                {
                    last_rand = random.Next("ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz".Length);
                    builder[i] = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz"[last_rand];
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Probes prefix + counter + extension from counter 0 upward until no such file exists.
        /// With prefix "log" and ".txt" it tries log0.txt, then log1.txt, and so on. A missing
        /// directory gives "".
        /// </summary>
        static public string GetUniqueFileName(string path, string prefix, string extension, bool withPath = true)
        {
            string result;
            result = "";
            path = EnsureTrailingBackslash(path);
            if (!Directory.Exists(path))
            {
                return result;
            }

            String fileName = "";
            int counter = 0;
            fileName = prefix + counter.ToString() + extension;
            while (File.Exists(path + fileName))
            {
                counter++;
                fileName = prefix + counter.ToString() + extension;
            }

            if (!withPath)
            {
                return fileName;
            }

            return path + fileName;
        }

        /// <summary>
        /// Units are binary: 1024 bytes per kB, 1048576 per MB and so on. Anything below 1024,
        /// including negative sizes, takes the Bytes branch. The pattern "0.00" is padded with
        /// zeros to the previous unit's width plus two, which gives 2 decimals for kB, 4 for MB, 6
        /// for GB and 8 for TB. That pattern is appended to the GetString(5157) format, so 1536
        /// becomes 1.5 kB formatted with "0.00".
        /// </summary>
        static public string FormatFileSize(long size)
        {
            string text = "";
            string decimals = "0.00";
            if (size < 1024) // Bytes
            {
                text = size.ToString(StringLookup.GetString(5157)) + SizeFormat.ByteUnit;
            }
            else if (size < 1048576) // kB
            {
                decimals = decimals.PadRight(SizeFormat.ByteWidth + 2, '0');
                double kilobytes = size / 1024.0;
                text = kilobytes.ToString(StringLookup.GetString(5157) + decimals) + SizeFormat.KilobyteUnit;
            }
            else if (size < 1073741824) // MB
            {
                decimals = decimals.PadRight(SizeFormat.KilobyteWidth + 2, '0');
                double megabytes = size / 1024.0 / 1024.0;
                text = megabytes.ToString(StringLookup.GetString(5157) + decimals) + SizeFormat.MegabyteUnit;
            }
            else if (size < 1099511627776) // GB
            {
                decimals = decimals.PadRight(SizeFormat.MegabyteWidth + 2, '0');
                double gigabytes = size / 1024.0 / 1024.0 / 1024.0;
                text = gigabytes.ToString(StringLookup.GetString(5157) + decimals) + SizeFormat.GigabyteUnit;
            }
            else
            {
                decimals = decimals.PadRight(SizeFormat.GigabyteWidth + 2, '0');
                double terabytes = size / 1024.0 / 1024.0 / 1024.0 / 1024.0;
                text = terabytes.ToString(StringLookup.GetString(5157) + decimals) + SizeFormat.TerabyteUnit;
            }

            return text;
        }
        /// <summary>
        /// Unit suffixes and widths are public mutable statics, set in the static constructor. Each
        /// width is read by the branch for the next larger unit in FormatFileSize, so changing
        /// KilobyteWidth alters MB output.
        /// </summary>
        static public class SizeFormat
        {
            public static string ByteUnit;
            public static string KilobyteUnit;
            public static string MegabyteUnit;
            public static string GigabyteUnit;
            public static string TerabyteUnit;

            public static int ByteWidth;
            public static int KilobyteWidth;
            public static int MegabyteWidth;
            public static int GigabyteWidth;

            static SizeFormat()
            {
                ByteUnit = "Bytes";
                KilobyteUnit = "kB";
                MegabyteUnit = "MB";
                GigabyteUnit = "GB";
                TerabyteUnit = "TB";

                ByteWidth = 2;
                KilobyteWidth = 4;
                MegabyteWidth = 6;
                GigabyteWidth = 8;
            }
        }
        /// <summary>
        /// A missing directory returns defaultValue. Otherwise only the first entry is requested,
        /// so a large directory is never listed in full, and any file or subdirectory makes it
        /// non-empty.
        /// </summary>
        static public bool IsDirectoryEmpty(string directory, bool defaultValue = true)
        {
            if (!Directory.Exists(directory))
            {
                return defaultValue;
            }

            bool isEmpty;
            using (var enumerator = Directory.EnumerateFileSystemEntries(directory).GetEnumerator())
            {
                isEmpty = !(enumerator.MoveNext());
            }
            return isEmpty;
        }

        /// <summary>
        /// Returns false at the first character found in Path.GetInvalidFileNameChars and true when
        /// none is found, so an empty string gives true. With allowPathChars, '\\' and ':' are
        /// skipped before the check. A null path throws when its Length is read.
        /// </summary>
        static public bool HasInvalidFileNameChars(string filePath, bool allowPathChars = false)
        {
            char[] invalidChars = Path.GetInvalidFileNameChars();
            for (int i = 0; i < filePath.Length; i++)
            {
                if (allowPathChars)
                {
                    if (filePath[i] == '\\') //if backslash is allowed
                    {
                        continue;
                    }
                    else if (filePath[i] == ':') // if colon is allowed
                    {
                        continue;
                    }
                }
                for (int j = 0; j < invalidChars.Length; j++)
                {
                    if (filePath[i] == invalidChars[j])
                    {
                        return false;
                    }
                }
            }

            return true;
        }
        /// <summary>
        /// Falls back to defaultValue for null and also for any exception thrown by the value's own
        /// ToString.
        /// </summary>
        static public string SafeToString(object value, string defaultValue = "")
        {
            if (value == null)
            {
                return defaultValue;
            }
            try
            {
                return value.ToString();
            }
            catch
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Removes at most one trailing GetString(192) separator, so a path ending in two keeps
        /// one. Null or empty input gives "".
        /// </summary>
        static public string TrimTrailingBackslash(string path)
        {
            string result = "";
            if (string.IsNullOrEmpty(path))
            {
                return result;
            }


            if (GetRight(path, 1) != StringLookup.GetString(192))
            {
                result = path;
            }
            else
            {
                result = GetLeft(path, (path.Length - 1));
            }

            return result;
        }
        /// <summary>
        /// Null text or a negative length gives "". A length past the end is cut to the text, so
        /// GetLeft("abc", 5) gives "abc".
        /// </summary>
        static public string GetLeft(string text, int length)
        {
            if (text == null)
            {
                return "";
            }
            if (length < 0)
            {
                return "";
            }
            if (length > text.Length)
            {
                length = text.Length;
            }

            return text.Substring(0, length);
        }

        /// <summary>
        /// A start past the end or a negative length gives "", and a length running past the end is
        /// shortened: Mid("abcdef", 4, 10) gets length 2 and returns "ef". A negative start is not
        /// caught here, so Substring throws.
        /// </summary>
        static public string Mid(string text, int start, int length)
        {
            if (text == null)
            {
                return "";
            }
            if (start > text.Length || length < 0)
            {
                return "";
            }
            if ((start + length) > text.Length)
            {
                length = text.Length - start;
            }

            return text.Substring(start, length);
        }

        /// <summary>
        /// Returns everything from start to the end; a start equal to the length gives "".
        /// </summary>
        static public string Mid(string text, int start)
        {
            if (text == null)
            {
                return "";

            }
            if (start > text.Length)
            {
                return "";
            }

            return text.Substring(start, text.Length - start);
        }

        /// <summary>
        /// Takes the last length characters, clamped to the whole text: GetRight("abc", 1) gives
        /// "c" and GetRight("abc", 9) gives "abc".
        /// </summary>
        static public string GetRight(string text, int length)
        {
            if (text == null)
            {
                return "";
            }
            if (length < 0)
            {
                return "";
            }
            if (length > text.Length)
            {
                length = text.Length;
            }

            return text.Substring(text.Length - length);
        }
    }
}
