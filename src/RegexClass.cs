/*
 * Thin wrapper over System.Text.RegularExpressions. Each public method builds a new Regex from a
 * pattern and an option name, then runs one kind of operation: all matches, the groups of the
 * first match, the first match's text, a success test, or a replacement. The private option method
 * maps the name to a single RegexOptions flag. An invalid pattern makes the Regex constructor
 * throw ArgumentException, which the callers in Window2 catch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace C_Regex
{
    public class RegexClass
    {
        /// <summary>
        /// Overwritten by every call, so it holds only the most recently built Regex and carries no
        /// state from one call to the next.
        /// </summary>
        Regex regex = null;
        public RegexClass()
        {
        }
        /// <summary>
        /// 匹配所有符合的结果,返回Sytem.Array类型的数
        /// </summary>
        /// <param name="express"></param>
        /// <param name="inputString"></param>
        /// <returns></returns>
        public System.Array RegexAllResult(string express, string inputString, string optionValue)
        {
            regex = new Regex(express, option(optionValue));
            MatchCollection results = regex.Matches(inputString);
            // The result array is typed as Match, so a caller that reads an element with ToString
            // gets the match's text. No matches gives a zero-length array.
            Array obj = Array.CreateInstance(typeof(System.Text.RegularExpressions.Match), results.Count);
            results.CopyTo(obj, 0);
            return obj;
        }
        /// <summary>
        /// 匹配正则表达式的Group
        /// </summary>
        /// <param name="express"></param>
        /// <param name="inputString"></param>
        /// <param name="optionValue"></param>
        /// <returns></returns>
        public System.Array MatchGroups(string express, string inputString, string optionValue)
        {
            regex = new Regex(express, option(optionValue));
            // Only the first match is examined. Group 0 is the whole match, followed by the
            // capturing groups: for example, (\d+)-(\d+) on "12-34" gives "12-34", "12" and "34".
            GroupCollection groups = regex.Match(inputString).Groups;            
           
            Array obj = Array.CreateInstance(typeof(System.Text.RegularExpressions.Group), groups.Count);
              
             groups.CopyTo(obj,0);

             return obj;

        }
        /// <summary>
        /// 匹配只符合正则的第一个匹配值
        /// </summary>
        /// <param name="express"></param>
        /// <param name="inputString"></param>
        /// <param name="optionValue"></param>
        /// <returns></returns>
        public string RegexSingleResult(string express, string inputString, string optionValue)
        {
            regex = new Regex(express, option(optionValue));
            Match singleMatch = regex.Match(inputString);
            // Value is the empty string when nothing matches, so the caller cannot tell "no match"
            // from an empty match.
            return singleMatch.Value;
        }
        /// <summary>
        ///  匹配验证
        /// </summary>
        /// <param name="express"></param>
        /// <param name="inputString"></param>
        /// <param name="optionValue"></param>
        /// <returns></returns>
        public bool RegexResultSuccess(string express, string inputString, string optionValue)
        {
            regex = new Regex(express, option(optionValue));
            return (regex.Match(inputString)).Success;
        }
        /// <summary>
        /// 替换正则匹配的结果
        /// </summary>
        /// <param name="express"></param>
        /// <param name="inputString"></param>
        /// <param name="optionValue"></param>
        /// <param name="replaceText"></param>
        /// <returns></returns>
        public string RegexReplaceText(string express, string inputString, string optionValue, string replaceText)
        {
            regex = new Regex(express, option(optionValue));
            // Every match is replaced, and replaceText may use substitutions such as $1 to refer
            // to captured groups.
            return regex.Replace(inputString, replaceText);
        }
        /// <summary>
        /// 设置正则表达式匹配时的遵从方式
        /// </summary>
        /// <param name="optionsString"></param>
        private RegexOptions option(string optionsString)
        {
            // Exactly one flag is chosen; the names cannot be combined. The switch is
            // case-sensitive, so "IgnoreCase" gives RegexOptions.IgnoreCase, but "ignorecase",
            // null or any unlisted name falls to None.
            switch (optionsString)
            {
                case "None":
                    return RegexOptions.None;
                case "IgnoreCase":
                    return RegexOptions.IgnoreCase;
                case "Multiline":
                    return RegexOptions.Multiline;
                case "ExplicitCapture":
                    return RegexOptions.ExplicitCapture;
                case "Compiled":
                    return RegexOptions.Compiled;
                case "Singleline":
                    return RegexOptions.Singleline;
                case "IgnorePatternWhitespace":
                    return RegexOptions.IgnorePatternWhitespace;
                case "RightToLeft":
                    return RegexOptions.RightToLeft;
                case "ECMAScript":
                    return RegexOptions.ECMAScript;
                case "CultureInvariant":
                    return RegexOptions.CultureInvariant;
                default:
                    return RegexOptions.None;
            }
        }
        
    }
}
