/*
 * Maps an integer id to a string: the id is XORed with a fixed constant to get an index, the index
 * picks an encoded literal, and each of its characters is XORed with a key built from the
 * executing assembly's public key token. The static constructor builds the key and a 51-slot cache
 * before any call to GetString, and the runtime guarantees it runs first. Each decoded result is
 * stored in its slot, so later calls with the same id return the same instance without decoding
 * again.
 */
using ImageGear.Core;
using ImageGear.Formats;

namespace TiffJpegCodec
{
    internal sealed class TextResolver
    {

        /// <summary>
        /// One char per byte of the assembly's public key token, so its length equals the token
        /// length and is the modulus used to cycle through it while decoding.
        /// </summary>
        private static readonly char[] key;
        /// <summary>
        /// One slot per switch case, 0 through 50; a null slot means that index has not been
        /// decoded yet.
        /// </summary>
        private static readonly string[] cache;

        internal static string GetString(int id)
        {
            // XOR with the same constant gives the slot index, so id 919233901 gives index 0. An
            // id whose index falls outside 0..50 throws at the cache lookup below.
            int index = id ^ 919233901;
            string result;
            // The cache hit returns before any decoding, so each literal is decoded at most once
            // per process.
            if((result = cache[index]) != null)
            {
                return result;
            }

            string str;
            switch(index)
            {
            default:
            str = null;
                break;
            case 0:
            str = "฿࠱㹶㍱㝲㡿࠽㑴ྶ㉶";
                break;
            case 1:
            str = "ࡼ㱍ࠖ㽔㥍༗᱔㩚࠘ಔࡵ㱽ࠐ㩖༗᱔";
                break;
            case 2:
            str = "ഹࣕ\u0DE4";
                break;
            case 3:
            str = "࠱㹶㍱㝲㡿࠹㵔ྶ㉶";
                break;
            case 4:
            str = "ࡼ㱍ࠞಈࡵ㱽ಔࡼ㱍ወࡷ㩠ࠌ㍚ࡺ㡔";
                break;
            case 5:
            str = "ࡼ㱍ࠚಊࡺ࠘㕔ݿ㩶";
                break;
            case 6:
            str = "ଖ";
                break;
            case 7:
            str = "࠱㹶㍱㝲㡿࠹㵔ྶ㉶";
                break;
            case 8:
            str = "࠱㹶㍱㝲㡿ࠡ㽚㩀ݽ㩶";
                break;
            case 9:
            str = "ࡼ㱍ࠞࡴ␰ۨ㱸ݡ㉴ݿ㩶";
                break;
            case 10:
            str = "ࡼ㱍࠘ಔࡵ㱽ࠐ㩖ࡏ㽑࠙ൕ";
                break;
            case 11:
            str = "ࡼ㱍ࠞಈࡵ㱽ಔࡼ㱍ወࡷ㩠ࠊ࠘ⴔࡵ㉘";
                break;
            case 12:
            str = "ࡼ㱍ࠛಂ∰ぶ";
                break;
            case 13:
            str = "࠱㹶㍱㝲㡿ࠔᥚᵋ⹆ࠡ㑗ࡦ⹆";
                break;
            case 14:
            str = "ࡼ㱍ࠛಀちⴶ䥧᱿";
                break;
            case 15:
            str = "ࡼ㱍ࠞೄ㱶␏㵽👈㵄ਖ";
                break;
            case 16:
            str = "࠱㹶㍱㝲㡿ࠛ≤ᕻᡀ⅕㽼၌";
                break;
            case 17:
            str = "ࠊࡦ⹆㱆ࠛ≤ᕻᡀ⅕㽼၌";
                break;
            case 18:
            str = "ഈࣤැ";
                break;
            case 19:
            str = "࿴㥝ܥ✬";
                break;
            case 20:
            str = "ේڐ";
                break;
            case 21:
            str = "࣬\u0DD7ڗୟ";
                break;
            case 22:
            str = "ࡼ㱍ࠚಂ∰ぶ";
                break;
            case 23:
            str = "ࡼ㱍ࠛಀちⴶ䥧᱿";
                break;
            case 24:
            str = "ࡼ㱍ࠞಈࡵ㱽ಔࡼ㱍ወࡷ㩠ࠏ㩚ࡺ㡼㑷➶⭉";
                break;
            case 25:
            str = "ࡼ㱍ࠌ㑙ቢᭁ㿄ᅈ❋";
                break;
            case 26:
            str = "എࣩැڟ";
                break;
            case 27:
            str = "ࡼ㱍ࠕ≗ᕲ⭐✄㍑⹉";
                break;
            case 28:
            str = "ීځ\u0B51ர";
                break;
            case 29:
            str = "ࡼ㱍ࠕ≗ᕲ⭐✄㍑⹉";
                break;
            case 30:
            str = "࠱㹶㍱㝲㡿ᩲ⅗☂ᥑ₀ⱗࡱ❃";
                break;
            case 31:
            str = "ࡼ㱍ࠕ≗ᕲ⭐✄㍑⹉";
                break;
            case 32:
            str = "࿴㥝ܥ✬";
                break;
            case 33:
            str = "௮_ૣ";
                break;
            case 34:
            str = "ڷ༧䠫༕ࠛᝀ࿁ᔽᄎఈᔸᄚࡰᔅᄘᝀࠍᔫᄚ࿛ࠓᔫᄚఈᔸ࿄ࡴ࿕ᔅ࿍"
                + "ࡰᔅᄘᝀࠅᔫ࿋ࡷᔅ࿍ಜᔅᄘᝀ࿌ᔅᄉࡣᔅ࿎ࡰᔅᄘᝀࠍᔫᄚఈᔸᄚࡰᔅᄘᝀῙᔅ࿔ࠛᝀ࿁ᔧ"
                + "ᄎఈᔸᄚࡰᔅᄘᝀ࿌ᔅᄉࡣᔅ࿎ࡰᔅᄘᝀࠍᔫᄚఈᔸᄚࡰᔅᄘᝀῙᔅ࿙ऽᄣ";
                break;
            case 35:
            str = "ࡱႝᆙ࿆ࠞಈࡵ㱽ಔࡼ㱍ወࡷ㩠ࠞෂ࿉㐻࿞";
                break;
            case 36:
            str = "ڷ༧䠫༕ኳᝏᄔᔖ࿧ᔲ࿄ᔖᝏ࿖ࡱᆷ࿡༂";
                break;
            case 37:
            str = "ڷ༧䠫༕ݐᝀࠛ࿔ᔖᝏ࿖ࡱᆷ࿡༂";
                break;
            case 38:
            str = "ערᝀ࿥ᔰᔏᝏ࿖ࡱᆷ࿡༂";
                break;
            case 39:
            str = "აᝀ࿁ᕅᔏᝏ࿖ࡱᆷ࿡༂";
                break;
            case 40:
            str = "/\u0ACAാ࣒";
                break;
            case 41:
            str = "\u0BA24ૌഩ";
                break;
            case 42:
            str = "ڷ༧䠫༕ࠚ࿃ᔅᝏࠞೄ࿪ค༇ࠏಸಆᝀ࿬ᔨᄝᔏᝏ࿖ࡱᆷ࿡༂";
                break;
            case 43:
            str = "ڷ༧䠫༕ቁᝀ࿥ᔰᔏᝏ࿖ࡱᆷ࿡༂";
                break;
            case 44:
            str = "\u0DFFڽ\u0B79ஂ";
                break;
            case 45:
            str = "ࣣ\u0DFEګ୵";
                break;
            case 46:
            str = "ୟ\u0B97+ૃ";
                break;
            case 47:
            str = "ڷ༧䠫༕࿟ᝀࠞᔏᝏ࿖ࡱᆷ࿡༂";
                break;
            case 48:
            str = "აᝀ࿁ᕅᔏᝏ࿖ࡱᆷ࿡༂";
                break;
            case 49:
            str = "ஂ\u001F\u0AF2ട";
                break;
            case 50:
            str = "აᝀ࿁ᔖᝏ࿖ࡱᆷ࿡༂";
                break;
            }
            int num;
            // The output has the same length as the encoded literal, one decoded char per encoded
            // char.
            char[] array = new char[num = str.Length];
            char[] array2 = key;
            int num2 = array2.Length;
            for (int i = 0; i < num; i = 1 + i)
            {
                // The key position is offset by id as well as by i. For example, with an 8-char
                // key and id 919233901, 919233901 % 8 is 5, so character 0 uses key[5], character
                // 1 uses key[6], and so on, wrapping after key[7].
                array[i] = (char)(ushort)(str[i] ^ array2[(i + id) % num2]);
            }
            result = new string(array);
            // The result is stored only after it is fully built, so a slot holds either null or a
            // finished string.
            cache[index] = result;
            return result;
        }

        /// <summary>
        /// Runs once before the first GetString call and fills both static fields that GetString
        /// reads.
        /// </summary>
        static TextResolver()
        {
            byte[] token = System.Reflection.Assembly.GetExecutingAssembly().GetName().GetPublicKeyToken();
            int num = token.Length;
            char[] array = new char[num];
            for (int i = 0; i < num; i++)
            {
                int value = token[i] & 255;
                // Each token byte b becomes b ^ (b << 4), which stays within 0..0xFFF. For
                // example, byte 0x12 gives 0x12 ^ 0x120 = 0x132.
                array[i] = (char)(value ^ value << 4);
            }
            key = array;
            // The size 51 matches the switch cases 0..50 in GetString.
            cache = new string[51];
        }


    }
}
