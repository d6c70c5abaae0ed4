/*
 * Holds two fixed 32-entry punctuation tables that line up by index: each character in Separators
 * faces a string in Keywords, which turns most quote marks into apostrophes and underscores and
 * dashes into a hyphen.
 */
namespace App.Text
{
    sealed internal partial class KeyMaterial
    {
        /// <summary>
        /// The declared size must equal the initializer count, so adding an entry means changing
        /// this size and Keywords together to keep the positions paired.
        /// </summary>
        private static readonly char[] Separators = new char[32]
        {
            ',',
            '“',
            '„',
            '‚',
            '‘',
            '’',
            '"',
            '\'',
            '/',
            '"',
            ' ',
            ' ',
            '-',
            '_',
            '^',
            '`',
            '~',
            '.',
            '!',
            '&',
            '{',
            '[',
            '(',
            '}',
            ']',
            ')',
            ':',
            ';',
            '?',
            '-',
            '–',
            '—'
        };

        /// <summary>
        /// Entry i faces Separators[i]; for example, index 13 '_' faces "-", and index 1 '“' faces
        /// a two-character string.
        /// </summary>
        private static readonly string[] Keywords = new string[32]
        {
            ",",
            "’’",
            "'",
            "'",
            "'",
            "'",
            "''",
            "'",
            " ",
            "''",
            " ",
            " ",
            "-",
            "-",
            "^",
            "`",
            "~",
            ".",
            "!",
            "&",
            "{",
            "[",
            "(",
            "}",
            "]",
            ")",
            ":",
            ";",
            "?",
            "-",
            "-",
            "-"
        };
    }
}
