/*
 * Exercises RegexClass's first-match, all-match, validation, group and replace calls. Each call
 * takes a pattern, an input text and a RegexOptions name given as a string.
 */
using System;
using System.Linq;
using C_Regex;
using Xunit;

namespace C_Regex.Tests
{
    public class RegexClassTests
    {
        private readonly RegexClass rc = new RegexClass();

        /// <summary>
        /// Converts the returned array to strings through ToString, so the match and group objects
        /// compare as their text.
        /// </summary>
        private static string[] Texts(Array array)
        {
            return array.Cast<object>().Select(o => o.ToString()).ToArray();
        }

        [Fact]
        public void SingleMatchGivesTheFirstMatch()
        {
            Assert.Equal("12", rc.RegexSingleResult(@"\d+", "ab 12 cd 345", "None"));
        }

        [Fact]
        public void AllMatchesFollowTheChosenOptionAndAnUnknownNameActsAsNone()
        {
            Assert.Equal(new[] { "Cat", "cat" }, Texts(rc.RegexAllResult("cat", "Cat dog cat", "IgnoreCase")));
            Assert.Equal(new[] { "cat" }, Texts(rc.RegexAllResult("cat", "Cat dog cat", "None")));
            // Option names are case-sensitive: "ignorecase" is not recognised, so matching behaves
            // like None and only the lowercase "cat" is found.
            Assert.Equal(new[] { "cat" }, Texts(rc.RegexAllResult("cat", "Cat dog cat", "ignorecase")));
        }

        [Fact]
        public void ValidationTellsWhetherThePatternMatches()
        {
            Assert.True(rc.RegexResultSuccess(@"^\d{6}$", "100080", "None"));
            Assert.False(rc.RegexResultSuccess(@"^\d{6}$", "10008a", "None"));
        }

        [Fact]
        public void GroupsOfTheFirstMatchStartWithTheWholeMatch()
        {
            // Only the first match is used: group 0 is the whole match, followed by groups 1 and
            // 2, and ann@test is ignored.
            Assert.Equal(new[] { "tom@example", "tom", "example" },
                Texts(rc.MatchGroups(@"(\w+)@(\w+)", "mail: tom@example, ann@test", "None")));
        }

        [Fact]
        public void ReplaceSubstitutesGroupsInEveryMatch()
        {
            // "$2-$1" swaps the digits in every match, so "1-2" becomes "2-1" and "3-4" becomes
            // "4-3".
            Assert.Equal("2-1 and 4-3", rc.RegexReplaceText(@"(\d)-(\d)", "1-2 and 3-4", "None", "$2-$1"));
        }

        [Fact]
        public void AnInvalidPatternThrowsArgumentException()
        {
            // The unclosed parenthesis makes the pattern invalid, and the resulting
            // ArgumentException is not caught.
            Assert.Throws<ArgumentException>(() => rc.RegexAllResult("(ab", "ab", "None"));
        }
    }
}
