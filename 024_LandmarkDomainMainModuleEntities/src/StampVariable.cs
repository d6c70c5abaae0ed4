/*
 * StampVariable turns one bracketed, comma-separated stamp definition into its parts and then into
 * the text that replaces the stamp in a document. The constructor splits the definition once and
 * fixes the posted flag. GetFieldResult then resolves a raw value through the lookup:, user: or
 * userpref: modes, or through GetFormattedValue for every other format. It wraps a non-empty
 * result in the prefix and suffix, and substitutes NonPostedValue when the stamp is not posted.
 * The static helpers find, strip and replace the bracketed stamp inside larger text, so a caller
 * can pull a field out, resolve it and put the result back.
 */
namespace Landmark.Domain.MainModule.Entities
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using global::Landmark.Infrastructure.CrossCutting.Utility;

     
   /// <summary>
   /// Each instance describes one stamp, and its properties are read by the formatting methods
   /// below.
   /// </summary>
   public  class StampVariable
    {
        /// <summary>
        /// For example, "[Pre,Invoice.Amount,N2,Suf]" gives Prefix "Pre", VariableName
        /// "Invoice.Amount", ClassName "Invoice", PropertyName "Amount", Format "N2", Suffix "Suf",
        /// and empty Conditional and NonPostedValue.
        /// </summary>
        public StampVariable(string field, bool isPosted)
        {   
            _field = field;
            // TrimStart and TrimEnd remove every leading '[' and trailing ']', not just one of
            // each.
            _field = _field.TrimStart('[').TrimEnd(']');
            // Positions are fixed, so a missing middle part has to be left empty between commas to
            // keep the later parts in place.
            var parts = _field.Split(',');
            if (parts != null && parts.Length > 0)
            {
                // The prefix is not trimmed, so its spaces appear in the output; a literal comma
                // is written as COMMA and restored when the value is wrapped.
                Prefix = parts[0];
            }
            else
            {
                Prefix = "";
            }

            if (parts != null && parts.Length > 1)
            {
                VariableName = (parts[1] ?? "").Trim();
                // A variable with no dot falls back to the class name "Document".
                ClassName = "Document";
                PropertyName = (parts[1] ?? "").Trim();
                // Only the first two dot segments are kept, so "A.B.C" gives ClassName "A" and
                // PropertyName "B".
                var mexIndex = PropertyName.Split('.');
                if (mexIndex != null && mexIndex.Length > 1)
                {
                   ClassName= mexIndex[0].NullSafeTrim(); 
                   PropertyName= mexIndex[1].NullSafeTrim(); 
                }

            }
            else
            {
                ClassName = "";
                PropertyName = "";
            }

            if (parts != null && parts.Length > 2)
            { 
                Format = (parts[2] ?? "").Trim();
            }
            else
            {
                Format = "";
            }

            if (parts != null && parts.Length > 3)
            {
                // Like the prefix, the suffix keeps its spaces.
                Suffix = parts[3];
            }
            else
            {
                Suffix = "";
            }

            if (parts != null && parts.Length > 4)
            {
                Conditional = parts[4].NullSafeTrim(); 
            }
            else
            {
                Conditional = "";
            }

            if (parts != null && parts.Length > 5)
            {
                NonPostedValue = parts[5].NullSafeTrim(); 
            }
            else
            {
                NonPostedValue = "";
            }

            _isPOSTED = isPosted;

        }

        /// <summary>
        /// Set only by the constructor; when false, GetFieldResult lets NonPostedValue replace the
        /// computed result.
        /// </summary>
        bool _isPOSTED
        {
            get;
            set;
        }

        /// <summary>
        /// Holds the definition with its brackets removed.
        /// </summary>
        string _field;

        public string Prefix
        {
            get;
            set;
        }
        public string VariableName
        {
            get;
            set;
        }
        public string ClassName
        {
            get;
            set;
        }

        public string PropertyName
        {
            get;
            set;
        }
        public string Format
        {
            get;
            set;
        }
        public string Suffix
        {
            get;
            set;
        }
        public string Conditional
        {
            get;
            set;
        }
        public string NonPostedValue
        {
            get;
            set;
        }
        public string GetFieldResult(string value, LookupListRetriever lookup, List<User> users, bool skipPrefixSuffix=false, List<UserPreference> userprefs=null)
        {
            // A value that starts with "UNKNOWN FIELD" is returned unchanged, and skips the
            // non-posted substitution too.
            if (value.NullSafeTrim().ToUpper().StartsWith("UNKNOWN FIELD"))
            {
                return value;
            }
            if (!value.IsEmpty())
            {
                if (!Format.IsEmpty())
                {
                    // For "lookup:Name", the text after the colon names the list passed to
                    // GetLookups.
                    if (Format.NullSafeTrimToLower().StartsWith("lookup:") &&  Format.NullSafeTrim().Length > 7 && lookup != null)
                    {
                          
                      // The first item whose ListValue equals the value, ignoring case under the
                      // current culture, supplies StringValue; with no match the value becomes
                      // empty.
                      var match=  lookup.GetLookups(Format.Substring(7)).FirstOrDefault(x => System.Globalization.CultureInfo.CurrentCulture.CompareInfo.Compare(value,x.ListValue, System.Globalization.CompareOptions.IgnoreCase ) == 0);
                      value =  match == null ? string.Empty : match.StringValue;
                    }
                    else if (Format.NullSafeTrimToLower().StartsWith("user:") && Format.NullSafeTrim().Length > 5 && lookup != null)
                    {

                        // An unparseable value leaves id at 0, so the search looks for a user with
                        // Id 0.
                        long id = 0;
                        long.TryParse(value, out id);
                        var lookupMatch = users.FirstOrDefault(x => x.Id == id);
                        // The text after "user:" is passed to GetPropByName on the matched user;
                        // with no matching user the value becomes empty.
                        value = lookupMatch == null ? string.Empty : lookupMatch.GetPropByName(Format.Substring(5));
                    }
                    else if (Format.NullSafeTrimToLower().StartsWith("userpref:") && Format.NullSafeTrim().Length > 9 && lookup != null)
                    {

                        // For "userpref:Key", the raw value is again read as a user id.
                        long id = 0;
                        long.TryParse(value, out id);
                        var lookupMatch = users.FirstOrDefault(x => x.Id == id);
                        if (lookupMatch != null && userprefs != null)
                        {
                            // The preference must belong to the matched user and have SettingKey
                            // equal to the text after "userpref:"; a missing user, list or
                            // preference gives an empty value.
                            var preferenceMatch = userprefs.FirstOrDefault(t => t.UserId == lookupMatch.Id && t.SettingKey == Format.Substring(9));
                            if(preferenceMatch != null)
                            {
                                value = preferenceMatch.SettingValue;
                            }
                            else
                            {
                                value = string.Empty;
                            }
                        }
                        else
                        {
                            value = string.Empty;
                        }
                    }
                    else
                    {
                      
                        // Every other format, including literal:, padleft:, padright: and .NET
                        // date or number patterns, goes through GetFormattedValue.
                        value =  GetFormattedValue(value);
                    }
                }
                // The prefix and suffix are added only when the formatted value is not empty, so
                // an unmatched lookup produces nothing rather than a bare prefix and suffix.
                if (!value.IsEmpty() && !skipPrefixSuffix)
                {
                    value = Prefix.Replace("COMMA",",") + value + Suffix.Replace("COMMA", ",");
                }


            }
            // An unposted stamp with a NonPostedValue shows that text whatever the raw value was,
            // even an empty one.
            if (!_isPOSTED)
            {
                if (!NonPostedValue.IsEmpty())
                {
                    value = NonPostedValue;
                }

            }
            // The final trim drops leading spaces of the prefix and trailing spaces of the suffix;
            // a null result becomes "".
            return (value ?? "").Trim();
        }


        /// <summary>
        /// Applies the same COMMA-aware wrapping as GetFieldResult with no formatting; an empty
        /// input is returned trimmed, without a prefix or suffix.
        /// </summary>
        public string GetValueWithPrefixSuffix(string value)
        {
            if (value.IsEmpty())
            {
                return value.NullSafeTrim();
            }
            return Prefix.Replace("COMMA", ",") + value + Suffix.Replace("COMMA", ",");

        }


        public string GetFormattedValue(string value)
        {
            // "literal:N/A" returns "N/A" and ignores the value entirely.
            if (Format.NullSafeTrimToLower().StartsWith("literal:") && Format.NullSafeTrim().Length > 8)
            {

                return  Format.NullSafeTrim().Substring(8);
            }

            // "padleft:5^0" turns "42" into "00042"; with no character after '^' it pads with
            // spaces, and only the first character is used.
            if (Format.NullSafeTrimToLower().StartsWith("padleft:") && Format.NullSafeTrim().Length > 8)
            {
                var formatter = Format.Substring(8).Split('^');
                int padded = 0;
                // An unparseable width leaves padded at 0, so the value comes back unpadded.
                int.TryParse(formatter[0], out padded);
                if (formatter.Length < 2 || formatter[1].IsEmpty())
                {
                    return value.PadLeft(padded);
                }
                return value.PadLeft(padded, formatter[1].ToCharArray()[0]);
            }

            if (Format.NullSafeTrimToLower().StartsWith("padright:") && Format.NullSafeTrim().Length > 9)
            {
                var formatter = Format.Substring(9).Split('^');
                int padded = 0;
                int.TryParse(formatter[0], out padded);
                if (formatter.Length < 2 || formatter[1].IsEmpty())
                {
                    return value.PadRight(padded);
                }
                return value.PadRight(padded, formatter[1].ToCharArray()[0]);
            }

            // From here on the format is treated as a date or number pattern; parse failures leave
            // DateTime.MinValue and zero.
            var dt = DateTime.MinValue;
            var num = decimal.Zero;
            DateTime.TryParse(value, out dt);
            decimal.TryParse(value, out num);
            // A property name containing "date" always formats as a date, so an unparseable value
            // prints DateTime.MinValue in the given pattern.
            if ((PropertyName ?? "").Trim().ToLower().IndexOf("date") > -1)
            {
                return dt.ToString(Format);
            }

            // A value that parses as a date but not as a non-zero number is shown as a date;
            // otherwise the number is used, so "12.5" with "N2" gives "12.50" and text that fits
            // neither is formatted as zero.
            if (num == decimal.Zero && dt != DateTime.MinValue)
            {
                return dt.ToString(Format);
            }

            return num.ToString(Format);
        }

        /// <summary>
        /// Determines if the provided string contains a "Barcode" style stamp.
        /// </summary>
        /// <returns><c>true</c> if is BarCodeStyle; otherwise, <c>false</c>.</returns>
        /// <param name="data">Data.</param>
        public static bool IsBarCodeStyleStamp(string data)
        {
            // The quoted word must appear after index 0; a null string gives false because the
            // lifted comparison with null is false.
            return data?.IndexOf("\"Barcode\"", StringComparison.CurrentCultureIgnoreCase) > 0;
        }

        /// <summary>
        /// Determines if the data string starts with just the [
        /// </summary>
        /// <returns><c>true</c>, if starts barcode style tag was containsed, <c>false</c> otherwise.</returns>
        /// <param name="data">Data.</param>
        public static bool ContainsBarCodeStyleStartTag(string data)
        {
            return data.NullSafeTrim().StartsWith("[");
        }

        /// <summary>
        /// Determines if the data string ends with just the ]
        /// </summary>
        /// <returns><c>true</c>, if the barcode style end tag is contained, <c>false</c> otherwise.</returns>
        /// <param name="data">Data.</param>
        public static bool ContainsBarCodeStyleEndTag(string data)
        {
            return data.NullSafeTrim().EndsWith("]");
        }

        /// <summary>
        /// Strips off the beginning [ and ending ] and returns just the stamp.
        /// IE: [Prefix,Variable,Format,Font Family,Text Case,Character Spacing,Size,Font Style,Background Color,Reverse Colors,Vertical/Horizontal,Rotate,Underline,Strikethrough,Foreground Color,Suffix,Multi-Line,Border,Trim Leading,Trim Trailing]
        /// Returns Prefix,Variable,Format,Font Family,Text Case,Character Spacing,Size,Font Style,Background Color,Reverse Colors,Vertical/Horizontal,Rotate,Underline,Strikethrough,Foreground Color,Suffix,Multi-Line,Border,Trim Leading,Trim Trailing
        /// </summary>
        /// <returns>The barcode style stamp without begin and end tags.</returns>
        /// <param name="data">Data.</param>
        public static string GetBarcodeStyleStampWithoutBeginandEndTags(string data)
        {
            // Text that is not barcode-style is returned exactly as given, untrimmed and with its
            // brackets.
            if (StampVariable.IsBarCodeStyleStamp(data))
            {
                if (data.NullSafeTrim().StartsWith("["))
                {
                    // Each strip also trims the text, so a stripped result has no outer spaces
                    // left.
                    data = data.NullSafeTrim().Substring(1);
                }
                if (data.NullSafeTrim().EndsWith("]"))
                {
                    data = data.NullSafeTrim().Substring(0, data.NullSafeTrim().Length - 1);
                }
            }
            return data;
        }

        /// <summary>
        /// Returns the text between the first [ and the first following ]
        /// IE: [Prefix,Variable,Format,Font Family,Text Case,Character Spacing,Size,Font Style,Background Color,Reverse Colors,Vertical/Horizontal,Rotate,Underline,Strikethrough,Foreground Color,Suffix,Multi-Line,Border,Trim Leading,Trim Trailing]
        /// Returns Prefix,Variable,Format,Font Family,Text Case,Character Spacing,Size,Font Style,Background Color,Reverse Colors,Vertical/Horizontal,Rotate,Underline,Strikethrough,Foreground Color,Suffix,Multi-Line,Border,Trim Leading,Trim Trailing
        /// </summary>
        /// <param name="data">The barcode style to evaluate</param>
        /// <returns>The bracketed text, or an empty string if there is none.</returns>
        public static string GetField(string data)
        {
            // Only the first '[' and the first ']' are used; for "Total [a,b] due" the result is
            // "a,b", and a ']' before the '[' gives "".
            var from = data.IndexOf('[');
            var to = data.IndexOf(']');
            if (from > -1 && to > from)
            {
                return data.Substring(from + 1, to - from - 1);
            }
            return "";
        }

        /// <summary>
        /// Replaces the bracketed part of the provided data, brackets included, with the new value.
        /// IE: Replaces [Prefix,Variable,Format,Font Family,Text Case,Character Spacing,Size,Font Style,Background Color,Reverse Colors,Vertical/Horizontal,Rotate,Underline,Strikethrough,Foreground Color,Suffix,Multi-Line,Border,Trim Leading,Trim Trailing] 
        /// With "New Value"
        /// </summary>
        /// <returns>The field.</returns>
        /// <param name="data">Data.</param>
        /// <param name="newValue">New value.</param>
        public static string ReplaceField(string data, string newValue)
        {
            // Only the first bracketed field is replaced, so text with several stamps needs
            // repeated calls, pairing each with GetField.
            var from = data.IndexOf('[');
            var to = data.IndexOf(']');
            var pre = "";
            var after = "";
            if (from > -1 && to > from)
            {
                if (from > 0)
                {
                    pre = data.Left(from);
                }
                // For "Total [a,b] due" with newValue "12", the text after the closing bracket is
                // kept and the result is "Total 12 due".
                after = data.Substring(to + 1);
                return pre + newValue + after;
            }
            // Without a well-formed bracket pair, the data is returned unchanged.
            return data;
        }

    }
}
