/*
 * Declares two static read-only array fields in a partial class.
 */
namespace App.Text
{
    internal sealed partial class StringCache
    {
        static readonly char[] KeyChars;
        static readonly string[] CachedStrings;
    }
}
