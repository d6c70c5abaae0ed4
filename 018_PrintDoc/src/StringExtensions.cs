/*
 * Extension methods on string, plus one on DataTable, for null-tolerant trimming and comparison,
 * substring helpers, numeric and base64 checks, truncation, de-duplication of multi-line text and
 * CSV output. The methods are independent of one another, except that several build on
 * NullSafeTrim and ToCSV quotes each cell through the private CsvValue. Many treat null as empty,
 * but Right, Reverse, TruncateWithPreservation and the Replace overload read their input directly
 * and need a non-null string.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;

namespace PrintDoc
{
    public static class StringExtensions
    {
        /// <summary>
        /// Keeps only digit characters and parses them, so "A1-2b3" gives 123. Null, blank or
        /// digit-free input gives 0, and a digit run too large for int leaves TryParse's 0.
        /// </summary>
        public static int StringToIntSurpressLetters(this string inString)
        {
            int num = 0;
            if (string.IsNullOrWhiteSpace(inString)) return num;

            var numString = "";
            foreach (char c in inString.ToCharArray())
            {
                if (Char.IsDigit(c))
                {
                    numString += c.ToString();
                }
            }
            int.TryParse(numString, out num);
            return num;
        }

        /// <summary>
        /// Null, empty or whitespace-only input is returned unchanged; ToUpper uses the current
        /// culture.
        /// </summary>
        public static string Upper(this string s)
        {
            return string.IsNullOrWhiteSpace(s) ? s : s.ToUpper();
        }

        public static string NullSafeTrim(this string inString)
        {
            return (inString ?? "").Trim();
        }
        public static string NullSafeTrimToLower(this string inString)
        {
            return inString.NullSafeTrim().ToLower();
        }
        public static string NullSafeTrimToUpper(this string inString)
        {
            return inString.NullSafeTrim().ToUpper();
        }
        /// <summary>
        /// Gives the same result as NullSafeTrimToLower: a normalised key for case-insensitive
        /// comparison, so "  Ab " becomes "ab".
        /// </summary>
        public static string CompareValue(this string inString)
        {
            return (inString ?? "").Trim().ToLower();
        }

        /// <summary>
        /// True for null, empty and whitespace-only strings.
        /// </summary>
        public static bool IsEmpty(this string inString)
        {
            if (inString.NullSafeTrim() == string.Empty) return true;
            return false;
        }

        /// <summary>
        /// Only whole Int32 values pass: "12" and " -5 " are true, while "1.5" and "3000000000" are
        /// false.
        /// </summary>
        public static bool IsNumeric(this string inString)
        {
            int val = 0;
            return Int32.TryParse(inString, out val);
        }


        /// <summary>
        /// Returns at most length leading characters. Null gives "", a shorter string is returned
        /// whole, and a negative length throws.
        /// </summary>
        public static string Left(this string inString, int length)
        {
            if (length < 0) throw new Exception("Argument 'Length' must be greater or equal to zero");
            if (inString == null) return "";
            if (inString.Length < length) return inString;
            return inString.Substring(0, length);
        }

        /// <summary>
        /// Trailing characters, so "abcde".Right(2) gives "de", and a string no longer than length
        /// is returned whole. Unlike Left, null is not turned into "".
        /// </summary>
        public static string Right(this string inString, int length)
        {
            if (length < 0) throw new Exception("Argument 'Length' must be greater or equal to zero");
            if (inString.Length <= length) return inString;
            return inString.Substring(inString.Length - length);

        }

        /// <summary>
        /// Culture-aware, case-insensitive equality; two nulls compare equal, while null against
        /// any non-null string does not.
        /// </summary>
        public static bool IsEqualNoCase(this string inString, string compareTo)
        {
            bool ret = false;
            if (string.Compare(inString, compareTo, StringComparison.CurrentCultureIgnoreCase) == 0)
            {
                ret = true;
            }
            return ret;
        }


        /// <summary>
        /// Replaces every match under the given comparison. The search resumes after the inserted
        /// text, so a newValue that contains oldValue is not replaced again. Replacing "a" with "b"
        /// in "aAa" under OrdinalIgnoreCase gives "bbb".
        /// </summary>
        public static string Replace(this string originalString, string oldValue,
            string newValue, StringComparison comparisonType)
        {
            int startIndex = 0;
            while (true)
            {
                startIndex = originalString.IndexOf(oldValue, startIndex, comparisonType);
                if (startIndex == -1)
                {
                    break;
                }
                originalString = originalString.Substring(0, startIndex)
                    + newValue + originalString.Substring(startIndex + oldValue.Length);
                startIndex += newValue.Length;
            }
            return originalString;
        }




        /// <summary>
        /// Writes the text with StreamWriter's default UTF-8 encoding and rewinds to position 0 so
        /// the caller reads from the start. The writer is not disposed, because that would also
        /// close the returned stream.
        /// </summary>
        public static Stream GenerateStreamFromString(this string inString)
        {
            var stream = new MemoryStream();
            var writer = new StreamWriter(stream);

            writer.Write(inString);
            writer.Flush();
            stream.Position = 0;
            return stream;
        }

        /// <summary>
        /// Cuts to the first maxLength characters; null and empty pass through unchanged.
        /// </summary>
        public static string Truncate(this string value, int maxLength)
        {
            if (string.IsNullOrEmpty(value)) return value;
            return value.Length <= maxLength ? value : value.Substring(0, maxLength);
        }

        /// <summary>
        /// Cheap shape checks come first: the input must be non-empty, a multiple of 4 long, and
        /// free of spaces, tabs and line breaks. Only then is a full decode tried, and any decode
        /// failure gives false.
        /// </summary>
        public static bool IsBase64(this string base64String)
        {
            if (base64String == null || base64String.Length == 0 || base64String.Length % 4 != 0
               || base64String.Contains(" ") || base64String.Contains("\t") || base64String.Contains("\r") || base64String.Contains("\n"))
                return false;
            try
            {
                Convert.FromBase64String(base64String);
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Counts breaks as the characters removed by deleting every NewLine, halved for the
        /// two-character Windows NewLine. It then cuts back from the last break until maxNewLines
        /// remain and appends truncateMessage on its own line. "a\r\nb\r\nc" with maxNewLines 1
        /// counts 2 breaks and becomes "a\r\nb", then NewLine and the message.
        /// </summary>
        public static string TruncateToMaxNumberOfNewLines(this string value, int maxNewLines, string truncateMessage)
        {
            string finalString = value;
            if (!string.IsNullOrEmpty(finalString))
            {
                bool isTruncated = false;
                int numNewLines = finalString.Length - finalString.Replace(Environment.NewLine, string.Empty).Length;
                numNewLines = Convert.ToInt32(numNewLines * .5);

                while (maxNewLines < numNewLines)
                {
                    --numNewLines;
                    isTruncated = true;
                    int lastIndexOf = finalString.LastIndexOf(Environment.NewLine);
                    if (lastIndexOf < 0)
                    {
                        break;
                    }

                    // Equivalent to Substring(0, lastIndexOf): keeps everything before the last
                    // line break.
                    finalString = finalString.Substring(0, finalString.Length - (finalString.Length - lastIndexOf));
                }

                if (isTruncated)
                {
                    finalString = finalString + Environment.NewLine + truncateMessage;
                }
            }

            return finalString;
        }

        /// <summary>
        /// Converts a string with coded symbols into a new line separated output for screen tips
        /// </summary>
        /// <param name="value">Input string generated from database from each title ware instrument.</param>
        /// <param name="max">Max number of links to show. 0 bypasses the parsing.</param>
        /// <param name="truncMessage">Message to show when the nummber and legths of the links is too long</param>
        /// <param name="newLinesAll">Whether to have each value to a new line.</param>
        /// <param name="showExtra">Use "_PLUS_"</param>
        /// <returns>A formatted string with items separated by new lines</returns>
        public static string SplitTruncateLinks(this string value, int max, string truncMessage, bool newLinesAll = false, bool showExtra = false)
        {
            if (string.IsNullOrWhiteSpace(value)) return string.Empty;

            var ret = value;
            var allLinks = string.Empty;
            var uniqueLinks = string.Empty;

            // Only one leading "~" is dropped, so input that starts with "~~" keeps a single "~"
            // on its first group.
            if (ret.Substring(0, 1) == "~") ret = ret.Substring(1);

            if (max > 0)
            {
                var cnt1 = 0;
                // Groups are separated by "~~" and items within a group by "|||", and empty pieces
                // are discarded, so "a|||b~~c" gives [[a, b], [c]].
                var AllValues = ret
                    .Split(new string[] { "~~" }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(x =>
                        x.Split(new string[] { "|||" }, StringSplitOptions.RemoveEmptyEntries).ToList()).ToList();


                // Items are de-duplicated across all groups after colons are removed and the text
                // is trimmed, so "x:" and " x" count as one item; only the first is appended, in
                // its original form.
                var AllUnique = new HashSet<string>();
                var sb = new StringBuilder();
                string GetUnique;

                foreach (var list in AllValues)
                {
                    var cnt2 = 0;
                    foreach (var item in list)
                    {
                        cnt2++;

                        // cnt1 counts the unique items kept across all groups; once it reaches
                        // max, further items are skipped unless showExtra is set.
                        if (cnt1 == max && !showExtra) break;

                        //Intercept " : " from anywhere
                        if (!AllUnique.Contains(item.Replace(":", "").Trim()))
                        {
                            AllUnique.Add(item.Replace(":", "").Trim());
                            sb.Append(item);
                            // A new line or ", " follows each kept item unless the item is the
                            // last in its group or is the max-th kept item. At the max-th item
                            // with showExtra, if at least two more raw items exist (duplicates
                            // included), the separator is followed by the _PLUS_ marker.
                            if (cnt2 != list.Count && cnt1 + 1 != max)
                                if (newLinesAll) sb.AppendLine();
                                else sb.Append(", ");
                            else if (cnt1 + 1 == max && showExtra && cnt1 + 1 < AllValues.Sum(x => x.Count) - 1)
                            {
                                if (newLinesAll) sb.AppendLine();
                                else sb.Append(", ");
                                sb.Append(@"_PLUS_");
                            }
                            cnt1++;
                        }
                    }
                    // Once the limit has been reached in a group, processing either stops, when
                    // showExtra is off, or adds another marker and moves on to the next group.
                    if (cnt1 == max)
                    {
                        if (showExtra)
                            sb.Append(@"_PLUS_");
                        else
                            break;
                    }

                    if (list.Count > 0) sb.AppendLine();
                }

                GetUnique = sb.ToString();
                // When the text ends in the marker, Replace removes every _PLUS_ in it, not only
                // the trailing one.
                if (GetUnique.EndsWith("_PLUS_")) GetUnique = GetUnique.Replace("_PLUS_", @"");
                else if (GetUnique.EndsWith("_PLUS_" + Environment.NewLine)) GetUnique = GetUnique.Replace("_PLUS_" + Environment.NewLine, @"");

                uniqueLinks = GetUnique;
            }

            // Computed even when max > 0, although in that case uniqueLinks is returned instead.
            allLinks = ret.Replace("~~", "\r\n").Replace("|||", ", ");

            return max > 0
                ? uniqueLinks
                : allLinks;
        }

        /// <summary>
        /// Splits the text into lines and keeps the first of each set that match after trimming,
        /// removing every space and upper-casing. "a b" and " AB" match, so only "a b" is kept.
        /// Kept lines are returned as written, untrimmed, and null gives an empty array.
        /// </summary>
        public static string[] SplitUniqueFuzzy(this string input)
        {
            string[] ret = null;
            if (input == null)
            {
                input = string.Empty;
            }
            string stripped;
            var result = new StringCollection();
            var hash = new HashSet<string>();
            // Each "\r\n", bare "\r" and bare "\n" becomes one NewLine; the empty entries left by
            // blank lines are removed by the split.
            input = input.Replace("\r\n", "\n").Replace("\r", "\n");
            input = input.Replace("\n", Environment.NewLine);
            var lines = input.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);



            foreach (var l in lines)
            {
                // The NewLine replace removes nothing here, because the split already dropped
                // every NewLine; tabs inside a line stay part of the key.
                stripped = l.Trim().Replace(Environment.NewLine, string.Empty).Replace(" ", string.Empty).ToUpper();

                if (hash.Contains(stripped)) continue;
                hash.Add(stripped);
                result.Add(l);
            }

            ret = new string[result.Count];
            result.CopyTo(ret, 0);

            return ret;
        }

        /// <summary>
        /// Writes a header of column names, then one line per row from each value's ToString, so
        /// DBNull cells become empty. Every cell passes through CsvValue, and lines end with a bare
        /// "\n".
        /// </summary>
        public static string ToCSV(this DataTable table, string delimator)
        {
            var csv = new StringBuilder();
            for (int k = 0; k < table.Columns.Count; k++)
            {
                csv.Append(CsvValue(table.Columns[k].ColumnName, delimator));
                csv.Append(k == table.Columns.Count - 1 ? "\n" : delimator);
            }

            foreach (DataRow row in table.Rows)
            {
                for (int k = 0; k < table.Columns.Count; k++)
                {
                    csv.Append(CsvValue(row[k].ToString(), delimator));
                    csv.Append(k == table.Columns.Count - 1 ? "\n" : delimator);
                }
            }
            // The trim only removes the final row's "\n"; rows inside the text keep bare "\n"
            // separators.
            return csv.ToString().TrimEnd('\r', '\n');
        }

        /// <summary>
        /// A value holding the delimiter, a double quote or a line break is put in double quotes
        /// with its own quotes doubled (RFC 4180), so it reads back as one value.
        /// </summary>
        private static string CsvValue(string value, string delimator)
        {
            // With delimiter ",", the value He said "hi", ok becomes "He said ""hi"", ok" with the
            // outer quotes added.
            if (value.Contains(delimator) || value.Contains("\"") || value.Contains("\r") || value.Contains("\n"))
                return "\"" + value.Replace("\"", "\"\"") + "\"";
            return value;
        }

        /// <summary>
        /// Splitting on single spaces means each extra space yields an empty word, which still adds
        /// one space. "one two three" with len 8 gives " one two", which is exactly 8 characters.
        /// </summary>
        public static string TruncateWithPreservation(this string s, int len)
        {
            var parts = s.Split(new Char[] { ' ' });
            StringBuilder sb = new StringBuilder();
            foreach (string p in parts)
            {
                // Stops at the first word that would exceed len. Every word, including the first,
                // is preceded by a space, so the result starts with a space, and the space is
                // counted in the length check.
                if (sb.Length + p.Length + 1 > len) break;
                sb.Append(' ');
                sb.Append(p);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Trims first, then turns each exact "&lt;br /&gt;" and each Environment.NewLine into ",
        /// "; null gives an empty string.
        /// </summary>
        public static string ReplaceLineBreaksWithComma(this string inString)
        {
            return inString.NullSafeTrim().Replace("<br />", ", ").Replace(Environment.NewLine, ", ");
        }

        /// <summary>
        /// Uses the same matching as ReplaceLineBreaksWithComma but deletes the breaks, so the
        /// words on either side are joined with no space.
        /// </summary>
        public static string RemoveLineBreaks(this string inString)
        {
            return inString.NullSafeTrim().Replace("<br />", "").Replace(Environment.NewLine, "");
        }

        /// <summary>
        /// Reverses the UTF-16 code units of a copied array and builds a new string, so "abc" gives
        /// "cba".
        /// </summary>
        public static string Reverse(this string inString)
        {
            char[] charArray = inString.ToCharArray();
            Array.Reverse(charArray);
            return new string(charArray);
        }
    }

}
