/*
 * Exercises library helpers from outside: password-based string encryption, FileHelper's path and
 * substring rules, appending to the log file, and UtilDll's machine-information readers. The
 * UtilDll tests swap the process-wide PATH for a temporary folder holding a shell script named
 * WMIC, so the readers parse fixed output. Parallel test runs are disabled for the assembly
 * because PATH is shared by every test in the process.
 */
using System;
using System.IO;
using App.Support;
using DataWipe;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DataWipe.Tests
{
    public class DllTests
    {
        [Fact]
        public void SecurityRoundTripsAndRefusesOtherPasswordsAndValuesWithoutSeparator()
        {
            string cipher = "wipe me".Encrypt("pass1");
            Assert.Equal("wipe me", cipher.Decrypt("pass1"));
            string other;
            // A wrong password may either throw or return other text; both outcomes pass, so any
            // exception becomes null before the comparison.
            try { other = cipher.Decrypt("pass2"); } catch (Exception) { other = null; }
            Assert.NotEqual("wipe me", other);
            Assert.Throws<ArgumentOutOfRangeException>(() => "no separator".Decrypt("pass1"));
        }

        [Fact]
        public void FileHelperRulesThatNeedNoHiddenString()
        {
            Assert.Equal(3, FileHelper.Clamp(5, 1, 3));
            // With the bounds given in reverse order, 9 clamped between 4 and 0 is expected to
            // yield 4.
            Assert.Equal(4, FileHelper.Clamp(9, 4, 0));
            Assert.Equal("a.txt", FileHelper.GetFileName(@"C:\dir\a.txt"));
            Assert.Equal("", FileHelper.GetFileName(@"C:\dir\"));
            Assert.Equal("plain", FileHelper.GetFileName("plain"));
            Assert.Equal(@"C:\dir", FileHelper.GetDirectoryName(@"C:\dir\a.txt", false));
            Assert.Equal("", FileHelper.GetDirectoryName("plain"));
            // Mid's start is zero-based: index 2 of "abcde" gives "cde". A length past the end is
            // cut short, and a start at or beyond the end returns empty instead of throwing.
            Assert.Equal("cde", FileHelper.Mid("abcde", 2, 10));
            Assert.Equal("", FileHelper.Mid("abc", 4, 1));
            Assert.Equal("", FileHelper.Mid("abc", 3));
            // GetLeft and GetRight clip counts larger than the string and return empty for
            // negative counts.
            Assert.Equal("ab", FileHelper.GetLeft("ab", 5));
            Assert.Equal("", FileHelper.GetLeft("ab", -1));
            Assert.Equal("bc", FileHelper.GetRight("abc", 2));
            Assert.Equal("", FileHelper.GetRight("abc", -1));

            // Every 11th index from 0 must become an ASCII letter unless it holds a space. In this
            // 23-character string that means index 0 ('x') and index 22 ('c'); index 11 is a space
            // and stays.
            string text = "x123456789a 123456789bc";
            string filled = FileHelper.FillWithRandomChars(text);
            Assert.Equal(text.Length, filled.Length);
            for (int i = 0; i < text.Length; i++)
            {
                if (i % 11 != 0 || text[i] == ' ')
                {
                    Assert.Equal(text[i], filled[i]);
                }
                else
                {
                    Assert.True(char.IsAsciiLetter(filled[i]));
                }
            }
        }

        [Fact]
        public void WriteLogAppendsItsLine()
        {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\" + ConstantsDll.PRODUCTNAMEDIR + @"\Log.txt";
            // The GUID makes the line unique, so EndsWith proves this call appended it and not an
            // earlier run.
            string line = "test line " + Guid.NewGuid();
            Assert.True(LogDll.WriteLog(line));
            Assert.EndsWith(line + Environment.NewLine, File.ReadAllText(path));
        }

        /// <summary>
        /// Runs the action with PATH holding only a folder whose WMIC, if any lines are given,
        /// prints them when asked for /value, as WMIC does, and else a table's header.
        /// </summary>
        static void WithWmic(string[] lines, Action action)
        {
            // Each call makes a new folder; with null lines it stays empty, so no WMIC can be
            // found.
            string folder = Directory.CreateTempSubdirectory().FullName;
            if (lines != null)
            {
                string wmic = Path.Combine(folder, "WMIC");
                // The script prints each given line, one per line, when its arguments end in "
                // /value", and prints a single header line for any other call.
                File.WriteAllText(wmic, "#!/bin/sh\ncase \"$*\" in *' /value') printf '%s\\n' '" + string.Join("' '", lines) + "' ;; *) echo Header ;; esac\n");
                File.SetUnixFileMode(wmic, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
            }
            string path = Environment.GetEnvironmentVariable("PATH");
            // PATH is replaced, not extended, so only this folder's programs are found; the
            // finally block restores it even when an assertion fails.
            Environment.SetEnvironmentVariable("PATH", folder);
            try
            {
                action();
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        [Fact]
        public void UtilDllReadsTheValuesOfWmicLines()
        {
            // Values are expected to be taken after the last '=' and trimmed: "a=19041" yields
            // "19041" and "M=X1 " yields "X1". Keys missing from the lines, such as SerialNumber
            // here, come back empty.
            string[] lines =
            {
                "OSArchitecture= 64-bit ", "BuildNumber=a=19041", "RegisteredUser=ann", @"SystemDirectory=C:\Windows\system32",
                "Manufacturer=Acme", "Model=M=X1 ", "TotalPhysicalMemory=1024", "FileSystem=NTFS"
            };
            string os = "", bv = "", cn = "", un = "", mn = "", mi = "", mno = "", mem = "", sn = "", hid = "", fs = "";
            string p1 = "", p2 = "", hddModel = "", hddCap = "";
            WithWmic(lines, () =>
            {
                Assert.Equal(0, UtilDll.GetMcInfoSw(ref os, ref bv, ref cn, ref un));
                Assert.Equal(0, UtilDll.GetMcInfoHW(ref mn, ref mi, ref mno, ref mem, ref sn, ref hid));
                Assert.Equal(0, UtilDll.GetMcInfoSt(ref fs));
            });
            // GetMcInfo is expected to return the disk model and serial number, and GetMcInfoHdd
            // the model and the size as unchanged text.
            WithWmic(new[] { "Model= ST500 ", "SerialNumber=ZX1", "Size=500107862016" }, () =>
            {
                Assert.Equal(0, UtilDll.GetMcInfo(ref p1, ref p2));
                Assert.Equal(0, UtilDll.GetMcInfoHdd(ref hddModel, ref hddCap));
            });
            Assert.Equal(new[] { "64-bit", "19041", "ann", @"C:\Windows\system32" }, new[] { os, bv, cn, un });
            Assert.Equal(new[] { "Acme", "", "X1", "1024", "", "" }, new[] { mn, mi, mno, mem, sn, hid });
            Assert.Equal("NTFS", fs);
            Assert.Equal(new[] { "ST500", "ZX1", "ST500", "500107862016" }, new[] { p1, p2, hddModel, hddCap });
        }

        [Fact]
        public void UtilDllReturnsMinusOneWithoutWmic()
        {
            string a = "", b = "", c = "", d = "", e = "", f = "";
            // With no WMIC on PATH, every reader is expected to return -1.
            WithWmic(null, () =>
            {
                Assert.Equal(-1, UtilDll.GetMcInfo(ref a, ref b));
                Assert.Equal(-1, UtilDll.GetMcInfoHdd(ref a, ref b));
                Assert.Equal(-1, UtilDll.GetMcInfoSw(ref a, ref b, ref c, ref d));
                Assert.Equal(-1, UtilDll.GetMcInfoSt(ref a));
                Assert.Equal(-1, UtilDll.GetMcInfoHW(ref a, ref b, ref c, ref d, ref e, ref f));
            });
        }
    }
}
