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
            try { other = cipher.Decrypt("pass2"); } catch (Exception) { other = null; }
            Assert.NotEqual("wipe me", other);
            Assert.Throws<ArgumentOutOfRangeException>(() => "no separator".Decrypt("pass1"));
        }

        [Fact]
        public void FileHelperRulesThatNeedNoHiddenString()
        {
            Assert.Equal(3, FileHelper.Clamp(5, 1, 3));
            Assert.Equal(4, FileHelper.Clamp(9, 4, 0));
            Assert.Equal("a.txt", FileHelper.GetFileName(@"C:\dir\a.txt"));
            Assert.Equal("", FileHelper.GetFileName(@"C:\dir\"));
            Assert.Equal("plain", FileHelper.GetFileName("plain"));
            Assert.Equal(@"C:\dir", FileHelper.GetDirectoryName(@"C:\dir\a.txt", false));
            Assert.Equal("", FileHelper.GetDirectoryName("plain"));
            Assert.Equal("cde", FileHelper.Mid("abcde", 2, 10));
            Assert.Equal("", FileHelper.Mid("abc", 4, 1));
            Assert.Equal("", FileHelper.Mid("abc", 3));
            Assert.Equal("ab", FileHelper.GetLeft("ab", 5));
            Assert.Equal("", FileHelper.GetLeft("ab", -1));
            Assert.Equal("bc", FileHelper.GetRight("abc", 2));
            Assert.Equal("", FileHelper.GetRight("abc", -1));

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
            string line = "test line " + Guid.NewGuid();
            Assert.True(LogDll.WriteLog(line));
            Assert.EndsWith(line + Environment.NewLine, File.ReadAllText(path));
        }
    }
}
