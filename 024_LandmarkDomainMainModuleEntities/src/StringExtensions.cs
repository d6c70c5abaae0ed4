using System;
using System.Text.RegularExpressions;
using System.Text;
using System.Data;
using System.IO;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Linq;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Extension methods for strings
    /// </summary>
    public static class StringExtensions
    {

        /// <summary>
        /// Returns the string in all uppercase
        /// </summary>
        /// <param name="s">The string object to return as uppercase</param>
        /// <returns></returns>
        public static string Upper(this string s)
        {
            // Null and whitespace-only strings are returned as they are, not uppercased.
            if (!string.IsNullOrWhiteSpace(s))
                return s.ToUpper();

            return s;
        }//end


        /// <summary>
        /// Trims spaces from a string and makes sure a null value does nto get returned
        /// </summary>
        /// <param name="inString">The string to trim and prevent null</param>
        /// <returns>The new string</returns>
        public static string NullSafeTrim(this string inString)
        {
            return (inString ?? "").Trim();
        }

        /// <summary>
        /// Trims spaces from a string and makes sure a null value does nto get returned then returns the value to lowercase
        /// </summary>
        /// <param name="inString">The string to trim and prevent null</param>
        /// <returns>The new string</returns>
        public static string NullSafeTrimToLower(this string inString)
        {
            return NullSafeTrim(inString).ToLower();
        }

        /// <summary>
        /// Trims spaces from a string and makes sure a null value does nto get returned then returns the value to uppercase
        /// </summary>
        /// <param name="inString">The string to trim and prevent null</param>
        /// <returns>The new string</returns>
        public static string NullSafeTrimToUpper(this string inString)
        {
            return NullSafeTrim(inString).ToUpper();
        }

        /// <summary>
        /// Gets a lowercase trimmed value for string comparison
        /// </summary>
        /// <param name="inString">The string to trim </param>
        /// <returns>A lower case trimmed value for string comparison function such as equals</returns>
        public static string CompareValue(this string inString)
        {
            // Gives the same result as NullSafeTrimToLower, so either can be used to build
            // comparison keys.
            return (inString ?? "").Trim().ToLower();
        }


        /// <summary>
        /// Determins if any passed value is empty, has null values or spaces then determines if a string is empty
        /// </summary>
        /// <param name="inString">The string to check</param>
        /// <returns>True if the string is empty</returns>
        public static bool IsEmpty(this string inString)
        {
            // Whitespace-only strings count as empty because they trim to "".
            return NullSafeTrim(inString) == string.Empty;
        }

        public static bool IsNotEmpty(this string inString)
        {
            return !IsEmpty(inString);
        }


        /// <summary>
        /// Replaces the last occurance of a string in this string.  
        /// usage    mystring.ReplaceLastOccurrence
        /// </summary>
        /// <param name="Source">The string to search in</param>
        /// <param name="Find">The string to look for</param>
        /// <param name="Replace">The string to replace for the last occurance</param>
        /// <returns></returns>
        public static string ReplaceLastOccurrence(this string Source, string Find, string Replace)
        {
            // LastIndexOf(string) uses the current culture, as does the comparison in
            // IsEqualNoCase.
            int place = Source.LastIndexOf(Find);

            if (place == -1)
                return Source;

            string result = Source.Remove(place, Find.Length).Insert(place, Replace);
            return result;
        }

        /// <summary>
        /// Determines if a value is number numeric
        /// </summary>
        /// <param name="inString">The string to check</param>
        /// <returns>True if the string is a number</returns>
        public static bool IsNumeric(this string inString)
        {
            int value;
            // Only whole numbers in the Int32 range are accepted, so "1.5" is false. Surrounding
            // whitespace and a leading sign are allowed.
            if (int.TryParse(inString, out value))
                return true;
            else return false;
        }

        /// <summary>
        /// Checks if a string contains sql injection characters 
        /// </summary>
        /// <param name="inString">The string to check against</param>
        /// <returns>True if a string is sql safe</returns>
        public static bool IsSqlSafe(this string inString)
        {
            // Null or empty gives true. The single quote is the only character looked for.
            return string.IsNullOrEmpty(inString) || !inString.Contains("'");
        }


        /// <summary>
        /// Gets the number of characters from the left side of a string.
        /// </summary>
        /// <param name="inString">The string to traverse</param>        
        /// <param name="length">The number of characters to traverse</param>        
        /// <returns>A new string containing the characters from the left side of a string</returns>
        public static string Left(this string inString, int length)
        {
            if (length < 0)
                throw new Exception("Argument 'Length' must be greater or equal to zero");

            if (inString == null)
                return "";

            // A length past the end returns the whole string. Null returns "" rather than
            // throwing.
            if (inString.Length >= length)
                return (inString.Substring(0, length));
            else
                return inString;
        }


        /// <summary>
        /// Gets the number of characters from the right side of a string.
        /// </summary>
        /// <param name="inString">The string to traverse</param>
        /// <param name="length">The number of characters to traverse</param>
        /// <returns>A new string containing the characters from the right side of a string</returns>
        public static string Right(this string inString, int length)
        {
            if (length < 0)
                throw new Exception("Argument 'Length' must be greater or equal to zero");

            // A length at or past the string length returns the string unchanged.
            if (inString.Length <= length)
                return inString;

            int iStart = inString.Length - length;
            return (inString.Substring(iStart));
        }//end 

        /// <summary>
        /// Compares two strings for equality
        /// </summary>
        /// <param name="inString">Original string</param>
        /// <param name="compareTo">Value to check against</param>
        /// <returns>True if the string is equal the compareTo string</returns>
        public static bool IsEqualNoCase(this string inString, string compareTo)
        {
            bool isEqual = false;

            // Two nulls compare as equal, and a null is unequal to any string.
            if (String.Compare(inString, compareTo, StringComparison.CurrentCultureIgnoreCase) == 0)
                isEqual = true;

            return isEqual;
        }


        /// <summary>
        /// Replaces all occurrences of a value in a string
        /// </summary>
        /// <param name="originalString"></param>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        /// <param name="comparisonType"></param>
        /// <returns></returns>
        public static string Replace(this string originalString, string oldValue, string newValue, StringComparison comparisonType)
        {
            // An empty oldValue would match at every index, so the input is returned unchanged.
            if (string.IsNullOrEmpty(oldValue))
                return originalString;

            int startIndex = 0;
            while (true)
            {
                startIndex = originalString.IndexOf(oldValue, startIndex, comparisonType);
                if (startIndex == -1)
                    break;

                originalString = originalString.Substring(0, startIndex) + newValue + originalString.Substring(startIndex + oldValue.Length);

                // Searching resumes after the inserted text, so a newValue that contains oldValue
                // is not matched again. Replacing "a" with "aa" in "aa" gives "aaaa" and then
                // ends.
                startIndex += newValue.Length;
            }

            return originalString;
        }//end

        /// <summary>
        /// Generates a stream of text from a string
        /// </summary>
        /// <param name="inString">The string to generate a stream from</param>
        /// <returns>A stream object that is actually a byte array of the string</returns>
        public static Stream GenerateStreamFromString(this string inString)
        {
            MemoryStream stream = new MemoryStream();
            // The writer is not disposed because that would also close the stream. The caller owns
            // the returned stream.
            StreamWriter writer = new StreamWriter(stream);
            writer.Write(inString);
            writer.Flush();
            // The position is reset so that reading starts at the first byte that was written.
            stream.Position = 0;
            return stream;
        }//end


        /// <summary>
        /// Truncates a string based on a max length
        /// </summary>
        /// <param name="value">The string to truncate</param>
        /// <param name="maxLength">The length of the string to keep</param>
        /// <returns>A new truncated string</returns>
        public static string Truncate(this string value, int maxLength)
        {
            // Null and empty values are returned as they are.
            if (string.IsNullOrEmpty(value)) return value;
            return value.Length <= maxLength ? value : value.Substring(0, maxLength);
        }


        /// <summary>
        /// Determins if a string is in base 64 format
        /// </summary>
        /// <param name="base64String">The string to decode</param>
        /// <returns>True if a string is base 64 encoded</returns>
        public static Boolean IsBase64(this string base64String)
        {
            // Convert.FromBase64String skips whitespace, so spaces, tabs and line breaks are
            // rejected here. Otherwise they would still pass the decode.
            if (base64String == null || base64String.Length == 0 || base64String.Length % 4 != 0 || base64String.Contains(" ") || base64String.Contains("\t") || base64String.Contains("\r") || base64String.Contains("\n"))
                return false;
            try
            {
                // Only a successful decode counts. Any exception thrown while decoding falls
                // through to false.
                Convert.FromBase64String(base64String);
                return true; // Valid 
            }
            catch (Exception)
            {
            }
            return false;
        }//end


        /// <summary>
        /// Truncates a string to a max number of new lines
        /// </summary>
        /// <param name="value">The string to truncate</param>
        /// <param name="maxNewLines">The maximum number of lines</param>
        /// <param name="truncateMessage">A message to show after truncation (such that is a bullet list)</param>
        /// <returns></returns>
        public static string TruncateToMaxNumberOfNewLines(this string value, int maxNewLines, string truncateMessage)
        {
            string ret = value;

            if (!string.IsNullOrEmpty(ret))
            {
                bool flag = false;
                // Environment.NewLine is two characters here ("\r\n"), so the length lost by
                // removing them, halved, is the number of line breaks. For "a\r\nb\r\nc", 7 - 3 =
                // 4 and 4 * .5 = 2.
                int count = ret.Length - ret.Replace(System.Environment.NewLine, string.Empty).Length;
                count = Convert.ToInt32((double)count * (double).5);

                // Each pass drops the last line, leaving maxNewLines breaks, which is maxNewLines
                // + 1 lines. With maxNewLines 1, "a\r\nb\r\nc" becomes "a\r\nb".
                while (maxNewLines < count)
                {
                    count--;
                    flag = true;

                    int index = ret.LastIndexOf(System.Environment.NewLine);
                    if (index < 0) break;

                    // This reduces to Substring(0, index), which cuts off the last line break and
                    // everything after it.
                    ret = ret.Substring(0, ret.Length - (ret.Length - index));
                }

                // The message goes on its own line, and only when at least one line was removed.
                if (flag)
                    ret += System.Environment.NewLine + truncateMessage;
            }

            return ret;
        }


        /// <summary>
        /// Truncates a :: || or ~~ delimited multiple entity name string into a list of unique values
        /// </summary>
        /// <param name="value">The string to truncate</param>
        /// <param name="newLinesAll">Forces a truncate of all names to new lines. Default is false</param>
        /// <param name="max">Maximum number to show</param>
        /// <param name="showExtra">Show the + symbol marking there were more than the max</param>
        /// <param name="truncMessage">Truncate message if max exceeded</param>
        /// <returns></returns>
        public static string SplitTruncateLinks(this string value, int max, string truncMessage, bool newLinesAll = false, bool showExtra = false)
        {
            if (string.IsNullOrWhiteSpace(value)) return string.Empty;
            string src = value;

            // A single leading "~" is dropped before splitting. The whitespace check above keeps
            // Substring from running on an empty string.
            if (src.Substring(0, 1) == "~")
                src = src.Substring(1);

            if (max > 0)
            {
                int count = 0;

                // "~~" separates lines and "|||" separates names within a line. An entry made only
                // of "|||" yields an empty list and adds no line break.
                List<List<string>> lines = src.Split(new string[] { "~~" }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Split(new string[] { "|||" }, StringSplitOptions.RemoveEmptyEntries).ToList()).ToList();

                HashSet<string> uniqueVals = new HashSet<string>();
                StringBuilder ret = new StringBuilder();

                foreach (List<string> s in lines)
                {
                    int inner = 0;

                    foreach (string val in s)
                    {
                        inner++;

                        if (count == max && !showExtra)
                            break;

                        // Duplicates are found with colons removed and the name trimmed, so
                        // "Smith:" and "Smith" count as one. The first spelling seen is the one
                        // written.
                        if (!uniqueVals.Contains(val.Replace(":", "").Trim()))
                        {
                            uniqueVals.Add(val.Replace(":", "").Trim());
                            ret.Append(val);

                            // A separator follows a name unless it is the last in its line or it
                            // is the max-th name written.
                            if (inner != s.Count && count + 1 != max)
                            {
                                if (newLinesAll)
                                    ret.AppendLine();
                                else
                                    ret.Append(", ");
                            }
                            else if (count + 1 == max && showExtra)
                            {
                                // The "_PLUS_" marker is added only when the total number of
                                // names, duplicates included, is more than max.
                                if (count + 1 < lines.Sum(x => x.Count))
                                {
                                    if (newLinesAll) ret.AppendLine();
                                    else ret.Append(", ");
                                    ret.Append("_PLUS_");
                                }
                            }

                            count++;
                        }
                    }

                    // When max is reached without showExtra, this break ends the outer loop just
                    // as the break above ended the inner one.
                    if (count == max)
                    {
                        if (!showExtra)
                            break;
                        else
                            ret.Append("_PLUS_");
                    }

                    if(s.Count > 0)
                        ret.AppendLine();
                }

                string final = ret.ToString();

                // Markers are removed only when the text ends with one, and then every marker is
                // removed, not just the last. Markers elsewhere are returned as they are.
                if (final.EndsWith("_PLUS_"))
                    final = final.Replace("_PLUS_", "");
                else if (final.EndsWith("_PLUS_" + System.Environment.NewLine))
                    final = final.Replace("_PLUS_" + System.Environment.NewLine, "");

                return final;
            }

            // With max of zero or less there is no limit and no removal of duplicates; the
            // delimiters are only turned into "\r\n" and ", ".
            return src.Replace("~~", "\r\n").Replace("|||", ", ");
        }


        /// <summary>
        /// Splits a multi-line string into an array of strings for each line, removing extra spaces, blanks, and duplicates (fuzzy)
        /// </summary>
        /// <param name="input">The input string list</param>
        /// <returns>string[] split by the enviornment new line space uppercase.</returns>
        public static string[] SplitUniqueFuzzy(this string input)
        {
            string[] ret = null;

            if (input == null) input = string.Empty;
            string temp;
            StringCollection strings = new StringCollection();
            HashSet<string> uniqueStrings = new HashSet<string>();
            // Each "\r\n", bare "\r" and bare "\n" becomes one NewLine; the empty entries left by
            // blank lines are removed by the split.
            input = input.Replace("\r\n", "\n").Replace("\r", "\n");
            input = input.Replace("\n", System.Environment.NewLine);
            foreach (string s in input.Split(new string[] { System.Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
            {
                // The duplicate key ignores all spaces and case, so "Main St" and " MAINST" match.
                // The first line is kept as written, untrimmed.
                temp = s.Trim().Replace(System.Environment.NewLine, string.Empty).Replace(" ", string.Empty).ToUpper();

                if (!uniqueStrings.Contains(temp))
                {
                    uniqueStrings.Add(temp);
                    strings.Add(s);
                }
            }

            ret = new string[strings.Count];
            strings.CopyTo(ret, 0);
            return ret;
        }


        /// <summary>
        /// Creates a CSV from a data table
        /// </summary>
        /// <param name="table">The data table source</param>
        /// <param name="delimator">the delimiter to split the file with IE a comma or pipe</param>
        /// <returns>A CSV string</returns>
        public static string ToCSV(this System.Data.DataTable table, string delimator)
        {
            var result = new StringBuilder();
            for (int i = 0; i < table.Columns.Count; i++)
            {
                result.Append(CsvValue(table.Columns[i].ColumnName, delimator));
                // Lines end with "\n", not Environment.NewLine. Values are written as ToString(),
                // and DBNull writes as an empty string.
                result.Append(i == table.Columns.Count - 1 ? "\n" : delimator);
            }
            foreach (DataRow row in table.Rows)
            {
                for (int i = 0; i < table.Columns.Count; i++)
                {
                    result.Append(CsvValue(row[i].ToString(), delimator));
                    result.Append(i == table.Columns.Count - 1 ? "\n" : delimator);
                }
            }
            // Only the trailing break after the last row goes; a last value ending in a line
            // break is quoted, so it keeps it.
            return result.ToString().TrimEnd(new char[] { '\r', '\n' });
        }

        /// <summary>
        /// A value holding the delimiter, a double quote or a line break is put in double quotes
        /// with its own quotes doubled (RFC 4180), so it reads back as one value.
        /// </summary>
        private static string CsvValue(string value, string delimator)
        {
            if (value.Contains(delimator) || value.Contains("\"") || value.Contains("\r") || value.Contains("\n"))
                return "\"" + value.Replace("\"", "\"\"") + "\"";
            return value;
        }

        /// <summary>
        /// Ensures a string (whole words) is not longer than a specified length
        /// </summary>
        /// <param name="s"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        public static string TruncateWithPreservation(this string s, int len)
        {
            string[] words = s.Split(' ');
            StringBuilder actualString = new StringBuilder();

            foreach(string currentWord in words)
            {
                // The first word that does not fit ends the loop, even if shorter words follow.
                if ((actualString.Length + currentWord.Length + 1) > len)
                    break;

                // Every word, the first included, is prefixed with a space, so any non-empty
                // result starts with a space.
                actualString.Append(' ');
                actualString.Append(currentWord);
            }
            return actualString.ToString();
        }

        /// <summary>
        /// Converts all <br /> and system new lines to commas
        /// </summary>
        /// <param name="inString">The string to convert</param>
        /// <returns>A string containing ", " rather than line breaks</returns>
        public static string ReplaceLineBreaksWithComma(this string inString)
        {
            // Trimming comes first, so leading and trailing breaks disappear instead of becoming
            // commas. Only the exact "<br />" form is matched.
            return NullSafeTrim(inString).Replace("<br />", ", ").Replace(System.Environment.NewLine, ", ");
        }


        /// <summary>
        /// Removes any line breaks from a string
        /// </summary>
        /// <param name="inString">The string to remove the HTML and system line breaks from.</param>
        /// <returns>A string without HTML and system codes for line breaks</returns>
        public static string RemoveLineBreaks(this string inString)
        {
            return NullSafeTrim(inString).Replace("<br />", "").Replace(System.Environment.NewLine, "");
        }

        /// <summary>
        ///  Reverses a string
        /// </summary>
        /// <param name="inString">The string to reverse</param>
        /// <returns>All the characters in the string reversed</returns>
        public static string Reverse(this string inString)
        {
            char[] Temp = inString.ToCharArray();
            Array.Reverse(Temp);

            string reversed = new string(Temp);

            return reversed;
        }


        /// <summary>
        /// Converts a string to an integer surpressing the letters and returning only the numbers
        /// </summary>
        /// <param name="inString">The string to parse</param>
        /// <returns>An integer structed from the string returning only the numbers</returns>
        public static int StringToIntSurpressLetters(this string inString)
        {
            int retValue = 0;

            if (!string.IsNullOrWhiteSpace(inString))
            {
                string mynumbersonly = "";
                foreach (char c in inString)
                {
                    if (Char.IsDigit(c)) mynumbersonly += c;
                }
                // The digits are joined with signs and separators dropped, so "a1-b2" gives 12.
                // Too many digits to fit an int gives 0.
                int.TryParse(mynumbersonly, out retValue);
            }

            return retValue;
        }


        /// <summary>
        /// Removes non alphanumeric characters from the end of string
        /// </summary>
        /// <param name="inString">String to clean up</param>
        /// <returns></returns>
        public static string RemoveNonAlphanumericFromEnd(this string inString)
        {
            // Only ASCII letters and digits stop the removal, so "abc!!" gives "abc" and an
            // accented letter at the end is removed.
            string reg = "[^a-zA-Z0-9]+$";
            inString = NullSafeTrim(inString);
            if (inString != string.Empty)
            {
                inString = Regex.Replace(inString, reg, "");
            }
            return inString;
        }

        /// <summary>
        /// Checks if a string contains digits 012345678.  This however does not check the order e.g. 010101 it just checks the characters inside.
        /// </summary>
        /// <param name="inString">The parameter to check</param>
        /// <returns>True if the sequence is found</returns>
        public static bool ContainsDigits012345678(this string inString)
        {
            // True when any one character is in this set. A string made only of '9' gives false.
            return inString.Any(c => "012345678".Contains(c));
        }


        /// <summary>
        /// Checks if a string contains digits 123456789.  This however does not check the order e.g. 010101 it just checks the characters inside.
        /// </summary>
        /// <param name="inString">The parameter to check</param>
        /// <returns>True if the sequence is found</returns>
        public static bool ContainsDigits123456789(this string inString)
        {
            // True when any one character is in this set. A string made only of '0' gives false.
            return inString.Any(c => "123456789".Contains(c));
        }

    }
}//end
