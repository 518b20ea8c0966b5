/*
 * Checks the data the program ships with: the common patterns listed in window2.xaml, the
 * UserRegex.txt list read by UserClass, and the help files read by DocumentClass. Reads that
 * depend on the working folder go through InFolder. InFolder switches the process-wide current
 * directory and then restores it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using C_Regex;
using Xunit;

namespace C_Regex.Tests
{
    /// <summary>
    /// UserClass and DocumentClass read from the working folder; the tests of one class run one
    /// after another, and each puts the working folder back.
    /// </summary>
    public class ShippedFilesTests
    {
        /// <summary>
        /// Climbs five levels from the test output folder to the source folder, so this path
        /// depends on the test project's build layout.
        /// </summary>
        private static readonly string SrcFolder =
            Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../src"));

        /// <summary>
        /// The current directory is shared by the whole process, so it is restored in finally even
        /// when read throws.
        /// </summary>
        private static T InFolder<T>(string folder, Func<T> read)
        {
            string old = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(folder);
            try
            {
                return read();
            }
            finally
            {
                Directory.SetCurrentDirectory(old);
            }
        }

        [Fact]
        public void EachCommonPatternFindsItsSample()
        {
            var samples = new Dictionary<string, string>
            {
                { "电子邮件", "联系 tom.lee@example.com.cn" }, { "网址URL", "见 http://www.example.com/a?b=1" },
                { "手机号码", "电话 13812345678" }, { "身份证号码", "号码 11010519491231002X" },
                { "IP地址", "主机 192.168.1.10" }, { "中文字符", "abc中文def" }, { "整数", "x=-42" }
            };
            XNamespace ns = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
            XNamespace x = "http://schemas.microsoft.com/winfx/2006/xaml";
            // Selects the ComboBox by its x:Name; Single fails the test if none or several match.
            var items = XDocument.Load(Path.Combine(SrcFolder, "window2.xaml")).Descendants(ns + "ComboBox")
                .Single(c => (string)c.Attribute(x + "Name") == "cmbSystemRegex").Elements(ns + "ComboBoxItem").ToList();
            // The first item is the no-choice entry and carries no pattern in its Tag.
            Assert.Equal("不选择", (string)items[0].Attribute("Content"));
            Assert.Null(items[0].Attribute("Tag"));
            // The remaining titles must equal the sample keys exactly, with none extra and none
            // missing; sorting makes their order irrelevant.
            Assert.Equal(samples.Keys.OrderBy(k => k), items.Skip(1).Select(i => (string)i.Attribute("Content")).OrderBy(k => k));
            foreach (XElement item in items.Skip(1))
            {
                // Each item's Tag pattern must find at least one match in the sample text stored
                // under its title.
                Assert.NotEmpty(new RegexClass().RegexAllResult((string)item.Attribute("Tag"), samples[(string)item.Attribute("Content")], "None"));
            }
        }

        [Fact]
        public void UserPatternsAreReadOnePerTitle()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            try
            {
                // A missing UserRegex.txt yields an empty result rather than an exception.
                Assert.Empty(InFolder(dir, () => new UserClass().GetUserRegexExpress()));
                // Lines are split at '#'. The line without '#' is dropped. The second 数字 line is
                // skipped, so the first pattern for a title wins, leaving 2 entries.
                File.WriteAllLines(Path.Combine(dir, "UserRegex.txt"), new[] { @"数字#\d+", "没有井号", "数字#[0-9]+", @"单词#\w+" });
                IDictionary<string, string> dict = InFolder(dir, () => new UserClass().GetUserRegexExpress());
                Assert.Equal(2, dict.Count);
                Assert.Equal(@"\d+", dict["数字"]);
                Assert.Equal(@"\w+", dict["单词"]);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void TheProgramFindsItsHelpAndUserFilesFromItsOutputFolder()
        {
            // Runs the readers from src/bin/Debug, so the files they load are found relative to
            // that folder.
            string output = Path.Combine(SrcFolder, "bin", "Debug");
            Assert.Contains("<html>", InFolder(output, () => new DocumentClass().ReadRegexInfo()));
            Assert.Contains("IgnoreCase", InFolder(output, () => new DocumentClass().ReadRegexDocument()));
            // Every line of the shipped UserRegex.txt must yield its own entry, so a repeated
            // title or a line without '#' fails this assertion.
            Assert.Equal(File.ReadAllLines(Path.Combine(SrcFolder, "UserRegex.txt")).Length,
                InFolder(output, () => new UserClass().GetUserRegexExpress()).Count);
        }

        [Fact]
        public void AMissingHelpDocumentIsTold()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            // An empty bin/Debug keeps the same relative layout, but with no help files present.
            string working = Path.Combine(dir, "bin", "Debug");
            Directory.CreateDirectory(working);
            try
            {
                // The missing HTML help gives null, which makes DocumentWindow select its text
                // tab, while the text help returns 文档丢失 instead.
                Assert.Null(InFolder(working, () => new DocumentClass().ReadRegexInfo()));
                Assert.Equal("文档丢失", InFolder(working, () => new DocumentClass().ReadRegexDocument()));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
