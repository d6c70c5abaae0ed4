/*
 * Two static classes turn an integer id into a string. The id is XORed with 919233901 to get a
 * slot. If that slot already holds a string, it is returned; otherwise the stored character
 * sequence for the slot is XORed character by character against a key, and the result is cached.
 * Each class builds its key once, in its static constructor, from the executing assembly's public
 * key token, so both classes end up with the same key. Each cache array is sized to the number of
 * switch cases in its class: 47 and 49.
 */
namespace TiffJpegCodec
{
    internal sealed class StringCache
    {
        /// <summary>
        /// Built from the public key token in the static constructor; its length sets how often the
        /// XOR pattern in GetString repeats.
        /// </summary>
        static readonly char[] key;
        /// <summary>
        /// Holds one slot per switch case, filled on first request; a null slot means the string
        /// has not been decoded yet, so a filled slot is returned without decoding again.
        /// </summary>
        static readonly string[] cache;

        internal static string GetString(int id)
        {
            // Callers pass ids close to 919233901 so that the XOR falls in 0..46. For example,
            // 919233859 (low byte 0x43) XOR 919233901 (low byte 0x6D) gives 0x2E, which is slot
            // 46. An id whose slot lies outside the array makes the cache read below throw before
            // the switch runs.
            int index = id ^ 919233901;

            string result;
            if ((result = cache[index]) != null)
                return result;

            string encoded;
            switch (index)
            {
                case 0: encoded = ",ૄളࣆබ"; break;
                case 1: encoded = ""; break;
                case 2: encoded = "ിࣸෟڟସ\u0BD6"; break;
                case 3: encoded = ""; break;
                case 4: encoded = ""; break;
                case 5: encoded = "ࢮ"; break;
                case 6: encoded = ""; break;
                case 7: encoded = ""; break;
                case 8: encoded = ""; break;
                case 9: encoded = ""; break;
                case 10: encoded = ""; break;
                case 11: encoded = "ࣥଡ଼৽௱ସჄṛძⅻἸ♾⏐␽"; break;
                case 12: encoded = ""; break;
                case 13: encoded = "ࣶକ୵ழಿ\u1B7B"; break;
                case 14: encoded = "࣯౹ྃᥠ"; break;
                case 15: encoded = ""; break;
                case 16: encoded = "ࣤ\u0B64ధ௱భవాྼលᣈε℠⃵◌"; break;
                case 17: encoded = "ࣿ\u0BFD๎༑ฝີෞᤰ℩"; break;
                case 18: encoded = "ഈࣤැ"; break;
                case 19: encoded = ""; break;
                case 20: encoded = ""; break;
                case 21: encoded = ""; break;
                case 22: encoded = "ئ"; break;
                case 23: encoded = "ڪଢ଼\u0BA7"; break;
                case 24: encoded = ""; break;
                case 25: encoded = ""; break;
                case 26: encoded = ""; break;
                case 27: encoded = "ࣲ౰"; break;
                case 28: encoded = "ꫳ"; break;
                case 29: encoded = "ࢸඁژ"; break;
                case 30: encoded = "୍\u0BA2\0યൂ"; break;
                case 31: encoded = ""; break;
                case 32: encoded = "^ીപ࣓"; break;
                case 33: encoded = "௮$\u0AB4ൎ"; break;
                case 34: encoded = "ശࣲඅۋ"; break;
                case 35: encoded = "ࣶక࣢ୱ໗᥈"; break;
                case 36: encoded = "෦ڷ\u0B7F"; break;
                case 37: encoded = "ࣰ\u0DFEڠୋ"; break;
                case 38: encoded = "ୟ\u0B97+ૃ"; break;
                case 39: encoded = "ڐ୬எ\u0012"; break;
                case 40: encoded = ""; break;
                case 41: encoded = "౰͇஀ŏƋഛࣰࣿ"; break;
                case 42: encoded = ""; break;
                case 43: encoded = "\uA43A"; break;
                case 44: encoded = ""; break;
                case 45: encoded = ""; break;
                case 46: encoded = ""; break;
                default: encoded = null; break;
            };

            int length;
            char[] decoded = new char[length = encoded.Length];
            char[] keyChars = key;
            int keyLength = keyChars.Length;
            for (int i = 0; i < length; ++i)
            {
                // The key position is taken from the raw id, not from the slot index, so each id
                // starts at a different point in the key. With an 8-byte token and id 919233859,
                // character 0 pairs with key[3], because 919233859 % 8 is 3.
                decoded[i] = (char)(ushort)(encoded[i] ^ keyChars[(i + id) % keyLength]);
            }

            result = new string(decoded);
            // Storing the decoded string lets later calls with the same id return early from the
            // cache check above.
            cache[index] = result;
            return result;
        }

        static StringCache()
        {
            // The token comes from the assembly this code runs in, so the key, and with it every
            // decoded string, depends on how that assembly is signed.
            byte[] token = System.Reflection.Assembly.GetExecutingAssembly().GetName().GetPublicKeyToken();
            int count = token.Length;
            char[] chars = new char[count];
            for (int i = 0; i < count; i++)
            {
                int value = token[i] & 255;
                // Shift binds tighter than XOR, so each byte v becomes v ^ (v << 4). For v = 0x12
                // that is 0x12 ^ 0x120 = 0x132, a char wider than one byte.
                chars[i] = (char)(value ^ value << 4);
            }
            key = chars;
            // The 47 slots match cases 0 through 46 in GetString.
            cache = new string[47];
        }
    }

    /// <summary>
    /// Uses the same scheme as StringCache, with its own key array, its own cache and a table of 49
    /// entries. Ids map to slots through the same XOR constant.
    /// </summary>
    internal sealed class MessageStringCache
    {
        static readonly char[] key;
        static readonly string[] cache;

        internal static string GetMessage(int id)
        {
            // JpegStripDecoder passes 919233858 and 919233885. These map to slots 47 and 48, since
            // 0x42 ^ 0x6D = 0x2F and 0x5D ^ 0x6D = 0x30.
            int index = id ^ 919233901;

            string result;
            if ((result = cache[index]) != null)
                return result;

            string encoded;
            switch (index)
            {
                case 0: encoded = ""; break;
                case 1: encoded = ""; break;
                case 2: encoded = "ിࣸෟڟସ\u0BD6"; break;
                case 3: encoded = ""; break;
                case 4: encoded = ""; break;
                case 5: encoded = ""; break;
                case 6: encoded = ""; break;
                case 7: encoded = ""; break;
                case 8: encoded = ""; break;
                case 9: encoded = ""; break;
                case 10: encoded = ""; break;
                case 11: encoded = ""; break;
                case 12: encoded = ""; break;
                case 13: encoded = ""; break;
                case 14: encoded = ""; break;
                case 15: encoded = ""; break;
                case 16: encoded = ""; break;
                case 17: encoded = ""; break;
                case 18: encoded = ""; break;
                case 19: encoded = ""; break;
                case 20: encoded = ""; break;
                case 21: encoded = ""; break;
                case 22: encoded = "୪ஒ "; break;
                case 23: encoded = ""; break;
                case 24: encoded = "\u0012૫ജࣦ"; break;
                case 25: encoded = "ஏ4૧ഉ࣯ේڌୌி\t૬"; break;
                case 26: encoded = ""; break;
                case 27: encoded = ""; break;
                case 28: encoded = ""; break;
                case 29: encoded = ""; break;
                case 30: encoded = ""; break;
                case 31: encoded = "ھୱஐ"; break;
                case 32: encoded = ""; break;
                case 33: encoded = "௮$ોഷ"; break;
                case 34: encoded = "ളࣃ\u0DF9"; break;
                case 35: encoded = ""; break;
                case 36: encoded = ""; break;
                case 37: encoded = "\u08E2\u0DFDھ\u0B7C"; break;
                case 38: encoded = "ୟட ૺ"; break;
                case 39: encoded = "ک୴ஂ#"; break;
                case 40: encoded = "\u000Fુഹ࣐"; break;
                case 41: encoded = ""; break;
                case 42: encoded = "സ࣍෦"; break;
                case 43: encoded = ""; break;
                case 44: encoded = ""; break;
                case 45: encoded = ""; break;
                case 46: encoded = ""; break;
                case 47: encoded = ""; break;
                case 48: encoded = ""; break;
                default: encoded = null; break;
            };

            int length;
            char[] decoded = new char[length = encoded.Length];
            char[] keyChars = key;
            int keyLength = keyChars.Length;
            for (int i = 0; i < length; ++i)
            {
                // Applies the same per-character XOR as StringCache, with a key built from the
                // same token.
                decoded[i] = (char)(ushort)(encoded[i] ^ keyChars[(i + id) % keyLength]);
            }

            result = new string(decoded);
            cache[index] = result;
            return result;
        }

        static MessageStringCache()
        {
            byte[] token = System.Reflection.Assembly.GetExecutingAssembly().GetName().GetPublicKeyToken();
            int count = token.Length;
            char[] chars = new char[count];
            for (int i = 0; i < count; i++)
            {
                int value = token[i] & 255;
                chars[i] = (char)(value ^ value << 4);
            }
            key = chars;
            // The 49 slots match cases 0 through 48 in GetMessage.
            cache = new string[49];
        }
    }
}
