/*
 * Checks FileClass.MatchTextFile against a fresh temporary folder that holds a.txt, b.log and
 * sub/c.txt, and deletes that folder even when an assertion fails.
 */
using System;
using System.IO;
using C_Regex;
using Xunit;

namespace C_Regex.Tests
{
    public class FileClassTests
    {
        [Fact]
        public void MatchesTheChosenFilesOfTheTopFolderOnly()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            try
            {
                File.WriteAllText(Path.Combine(dir, "a.txt"), "cat 1 dog 2");
                File.WriteAllText(Path.Combine(dir, "b.log"), "bird 3");
                File.WriteAllText(Path.Combine(dir, "sub", "c.txt"), "fish 4");

                // Only a.txt is read, so "3" from b.log and "4" from the nested file are absent.
                Assert.Equal(new[] { "1", "2" }, FileClass.MatchTextFile(new[] { "txt" }, "", dir, false, @"\d", "None"));
                var all = FileClass.MatchTextFile(new string[0], "", dir, false, @"\d", "None");
                // Sorting removes any dependence on the order in which the files are read.
                all.Sort();
                Assert.Equal(new[] { "1", "2", "3" }, all);
                // With the fourth argument true, this folder yields no matches at all.
                Assert.Empty(FileClass.MatchTextFile(new string[0], "", dir, true, @"\d", "None"));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
