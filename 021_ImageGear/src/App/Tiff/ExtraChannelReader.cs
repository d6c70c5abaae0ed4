/*
 * Converts TIFF tag values between their stored form and typed .NET values, and works out tile
 * sizes for saving. Stored values come either as the 4-byte value field held in an int or as a raw
 * byte buffer, in either byte order. ExtractValue and ConvertBytesToValue decode these into
 * scalars, arrays or strings, and GetValueAsInt and GetValueBytes encode in the other direction. A
 * static table pairs each TIFF data type with a native data type and an element size in bytes.
 * ComputeTileSize derives tile dimensions and counts from save options, and ToInt, ToUInt and
 * ToIntArray widen decoded short or int results.
 */
namespace App.Tiff
{
    using ImageGear.Core;
    using ImageGear.Formats;
    using ImageGear.Formats.TIF;
    using System;
    using System.Collections;
    using ArrayHelper = global::Utilities.ArrayHelper;
    using ByteEncoding = global::Utilities.ByteEncoding;
    using ByteOrder = global::App.Binary.ByteOrder;
    using ByteOrder2 = global::App.Binary.ByteOrder2;

    internal partial class ExtraChannelReader : global::Formats2.FormatHandlerBase
    {
        /// <summary>
        /// 0x4949 and 0x4d4d are the two-byte TIFF header marks "II" (little-endian) and "MM"
        /// (big-endian).
        /// </summary>
        private const short LittleEndianMarker = 0x4949;
        private const short BigEndianMarker = 0x4d4d;
        private const short MotorolaOrderMarker = 0x4d4d;
        private ArrayList handlers = new ArrayList();
        private ArrayList channelList = new ArrayList();

        public ExtraChannelReader()
        {
            // Info and parameters are set up first, and only then are the codec factories
            // registered.
            this.InitializeInfo();
            this.InitializeParameters();
            // Five factories go through RegisterCodec and five through RegisterStreamCodec, so
            // they land in two separate registrations.
            this.RegisterCodec(new global::Tiff.Decoders.Group34StripFactory());
            this.RegisterCodec(new global::App.Imaging.PixelDecoderFactory());
            this.RegisterCodec(new global::App.Imaging.DeflateCodec());
            this.RegisterCodec(new global::Tiff.Decoders.LzwDecoderFactory());
            this.RegisterCodec(new global::Codecs.Rle.TagHandlerE());
            this.RegisterStreamCodec(new global::Tiff.Decoders.Group34ScanlineFactory());
            this.RegisterStreamCodec(new global::Tiff.Codecs.TiffCodecFactory());
            this.RegisterStreamCodec(new global::Tiff.Decoders.LzwScanlineFactory());
            this.RegisterStreamCodec(new global::App.Imaging.TagHandlerI());
            this.RegisterStreamCodec(new global::Codecs.Rle.JpegCodec());
        }

        /// <summary>
        /// Each entry holds a TIFF type, its native type and its element size in bytes. Lookups
        /// stop at the first match, so order matters. UNDEFINED appears twice: GetNativeType maps
        /// it to UINT8 through the earlier entry. The last entry lets FindTypeEntry map native
        /// UNDEFINED back to TIFF UNDEFINED. Native UINT8 resolves to the BYTE entry, not
        /// UNDEFINED.
        /// </summary>
        private static TiffTypeInfo[] tiffTypeTable = new TiffTypeInfo[] { new TiffTypeInfo(TiffDataType.BYTE, ImGearNativeDataTypes.UINT8, 1), new TiffTypeInfo(TiffDataType.Ascii, ImGearNativeDataTypes.STRING_ASCII, 1), new TiffTypeInfo(TiffDataType.SHORT, ImGearNativeDataTypes.UINT16, 2), new TiffTypeInfo(TiffDataType.LONG, ImGearNativeDataTypes.UINT32, 4), new TiffTypeInfo(TiffDataType.RATIONAL, ImGearNativeDataTypes.RATIONAL_UNSIGNED32, 8), new TiffTypeInfo(TiffDataType.SBYTE, ImGearNativeDataTypes.SINT8, 1), new TiffTypeInfo(TiffDataType.UNDEFINED, ImGearNativeDataTypes.UINT8, 1), new TiffTypeInfo(TiffDataType.SSHORT, ImGearNativeDataTypes.SINT16, 2), new TiffTypeInfo(TiffDataType.SLONG, ImGearNativeDataTypes.SINT32, 4), new TiffTypeInfo(TiffDataType.SRATIONAL, ImGearNativeDataTypes.RATIONAL_SIGNED32, 8), new TiffTypeInfo(TiffDataType.FLOAT, ImGearNativeDataTypes.REAL32, 4), new TiffTypeInfo(TiffDataType.DOUBLE, ImGearNativeDataTypes.REAL64, 8), new TiffTypeInfo(TiffDataType.UNDEFINED, ImGearNativeDataTypes.UNDEFINED, 1) };

        /// <summary>
        /// Scans the table linearly and returns the native type of the first entry with this TIFF
        /// type, or INVALID when no entry matches.
        /// </summary>
        private static ImGearNativeDataTypes GetNativeType(TiffDataType tiffType)
        {
            ImGearNativeDataTypes types = ImGearNativeDataTypes.INVALID;
            TiffTypeInfo[] table = tiffTypeTable;
            for (int index = 0; index < table.Length; index++)
            {
                TiffTypeInfo entry = table[index];
                if (entry.TiffType == tiffType)
                {
                    types = entry.NativeType;
                    break;
                }
            }
            return types;
        }

        /// <summary>
        /// Returns true only for the two tile strip modes, and then writes derived values back into
        /// options as well as into the out parameters. For any other mode it returns false with the
        /// tile set to the whole image. Both branches use the ceiling division ((n - 1) / d) + 1.
        /// </summary>
        private static bool ComputeTileSize(TiffSaveOptions options, int width, int height, out int tileWidth, out int tileHeight)
        {
            bool flag = false;
            tileHeight = height;
            tileWidth = width;
            // The tile count per axis is given, so the tile size is derived. Example: width 1000
            // and TileHCount 3 give (999 / 3) + 1 = 334, and three tiles of 334 cover all 1000
            // columns.
            if (options.StripMode == ImGearStripModes.TILE_NUMBER)
            {
                flag = true;
                // A count of zero is stored back as 1 before dividing, so an unset count means a
                // single tile spanning the axis.
                if (options.TileHCount == 0)
                {
                    options.TileHCount = 1;
                }
                options.TileWidth = ((width - 1) / options.TileHCount) + 1;
                if (options.TileVCount == 0)
                {
                    options.TileVCount = 1;
                }
                options.TileHeight = ((height - 1) / options.TileVCount) + 1;
                tileHeight = options.TileHeight;
                tileWidth = options.TileWidth;
            }
            else if (options.StripMode == ImGearStripModes.TILE_SIZE)
            {
                flag = true;
                if (options.TileWidth == 0)
                {
                    options.TileWidth = 1;
                }
                options.TileHCount = ((width - 1) / options.TileWidth) + 1;
                if (options.TileHeight == 0)
                {
                    options.TileHeight = 1;
                }
                options.TileVCount = ((height - 1) / options.TileHeight) + 1;
                tileHeight = options.TileHeight;
                tileWidth = options.TileWidth;
            }
            return flag;
        }

        /// <summary>
        /// Reverse lookup of GetNativeType. It returns the first table entry whose native type
        /// matches, or null when none does.
        /// </summary>
        private static TiffTypeInfo FindTypeEntry(ImGearNativeDataTypes nativeType)
        {
            TiffTypeInfo result = null;
            TiffTypeInfo[] table = tiffTypeTable;
            for (int index = 0; index < table.Length; index++)
            {
                TiffTypeInfo entry = table[index];
                if (entry.NativeType == nativeType)
                {
                    result = entry;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// value is the 4-byte value field read as an int. When count &gt; 1, the int is turned
        /// back into bytes in the given order and decoded as an array. A single value is taken
        /// straight from the int. Big-endian data sits in its high-order bytes, so it is shifted
        /// down first.
        /// </summary>
        private static object ExtractValue(TiffDataType tiffType, int count, ByteOrder2 byteOrder, int value)
        {
            object obj2 = null;
            bool littleEndian = byteOrder == ByteOrder2.LittleEndian;
            if (count > 1)
            {
                byte[] bytes = ByteOrder.GetBytes(value, byteOrder);
                obj2 = ConvertBytesToValue(tiffType, count, byteOrder, bytes);
            }
            else
            {
                switch (tiffType)
                {
                    case TiffDataType.Ascii:
                        // A single ASCII byte is converted by Convert.ToString(byte), which gives
                        // its decimal text. For example, byte 65 yields "65".
                        obj2 = System.Convert.ToString(littleEndian ? (byte) value : (byte) (value >> 0x18));
                        break;

                    case TiffDataType.SHORT:
                    case TiffDataType.SSHORT:
                        // Big-endian example: SHORT 5 is held as 0x00050000, and >> 16 gives 5.
                        // Little-endian keeps the low 16 bits instead.
                        obj2 = littleEndian ? (short) value : (short) (value >> 0x10);
                        break;

                    case TiffDataType.LONG:
                    case TiffDataType.SLONG:
                        obj2 = value;
                        break;

                    case TiffDataType.FLOAT:
                        // The integer's bits are reinterpreted as an IEEE float.
                        obj2 = BitConverter.ToSingle(BitConverter.GetBytes(value), 0);
                        break;

                    // These types are eight bytes wide and cannot come from a single 4-byte field.
                    // obj2 stays null here, so INVALID_ARGUMENT is thrown below.
                    case TiffDataType.RATIONAL:
                    case TiffDataType.SRATIONAL:
                    case TiffDataType.DOUBLE:
                        break;

                    default:
                        // BYTE, SBYTE, UNDEFINED and any other type fall here and come back as an
                        // unsigned byte, taken from the low byte (little-endian) or the top byte
                        // (big-endian).
                        obj2 = littleEndian ? (byte) value : (byte) (value >> 0x18);
                        break;
                }
            }
            if (obj2 == null)
            {
                ImGearException.ThrowError(ImGearErrorCodes.INVALID_ARGUMENT);
            }
            return obj2;
        }

        /// <summary>
        /// Decodes a raw buffer into typed values. For each numeric type, count is first clamped to
        /// the number of whole elements the buffer holds. For example, SHORT with count 5 and 8
        /// bytes decodes 4 shorts.
        /// </summary>
        private static object ConvertBytesToValue(TiffDataType tiffType, int count, ByteOrder2 byteOrder, byte[] bytes)
        {
            object obj2 = null;
            switch (tiffType)
            {
                case TiffDataType.Ascii:
                    obj2 = ByteEncoding.GetString(count, bytes, 0);
                    break;

                case TiffDataType.SHORT:
                case TiffDataType.SSHORT:
                    count = Math.Min(count, bytes.Length / 2);
                    // SHORT and LONG always return arrays, even for one element, while RATIONAL,
                    // FLOAT and DOUBLE unwrap a single element to a scalar.
                    obj2 = ArrayHelper.ToShortArray(count, bytes, 0, byteOrder);
                    break;

                case TiffDataType.LONG:
                case TiffDataType.SLONG:
                    count = Math.Min(count, bytes.Length / 4);
                    obj2 = ArrayHelper.ToInt32Array(count, bytes, 0, byteOrder);
                    break;

                case TiffDataType.RATIONAL:
                case TiffDataType.SRATIONAL:
                {
                    count = Math.Min(count, bytes.Length / 8);
                    ImGearRationalInt[] rationals = ArrayHelper.ToRationalArray(count, bytes, 0, byteOrder);
                    if (count == 1)
                    {
                        obj2 = rationals[0];
                    }
                    else
                    {
                        obj2 = rationals;
                    }
                    break;
                }
                case TiffDataType.FLOAT:
                {
                    count = Math.Min(count, bytes.Length / 4);
                    // FLOAT and DOUBLE are converted without the byteOrder argument, unlike the
                    // integer and rational cases.
                    float[] floats = ArrayHelper.ToFloatArray(count, bytes, 0);
                    if (count == 1)
                    {
                        obj2 = floats[0];
                    }
                    else
                    {
                        obj2 = floats;
                    }
                    break;
                }
                case TiffDataType.DOUBLE:
                {
                    count = Math.Min(count, bytes.Length / 8);
                    double[] doubles = ArrayHelper.ToDoubleArray(count, bytes, 0);
                    if (count == 1)
                    {
                        obj2 = doubles[0];
                    }
                    else
                    {
                        obj2 = doubles;
                    }
                    break;
                }
                default:
                    // Other types return the bytes themselves, cut to count when the buffer length
                    // differs.
                    if (count != bytes.Length)
                    {
                        bytes = (byte[]) ArrayHelper.Truncate(bytes, count);
                    }
                    obj2 = bytes;
                    break;
            }
            if (obj2 == null)
            {
                ImGearException.ThrowError(ImGearErrorCodes.INVALID_ARGUMENT);
            }
            return obj2;
        }

        /// <summary>
        /// Inverse of ExtractValue: packs a value into the int form of the 4-byte value field.
        /// Multi-element values, arrays and strings are encoded with GetValueBytes, and their bytes
        /// are copied into a 4-byte buffer read back in the given order. Single narrow values are
        /// shifted into the high-order bytes for big-endian.
        /// </summary>
        private static int GetValueAsInt(TiffDataType tiffType, int count, ByteOrder2 byteOrder, object value)
        {
            int result = 0;
            bool littleEndian = byteOrder == ByteOrder2.LittleEndian;
            if ((count > 1) || (value is Array) || (value is string))
            {
                byte[] bytes = GetValueBytes(tiffType, count, byteOrder, value);
                byte[] buffer = new byte[4];
                bytes.CopyTo(buffer, 0);
                result = ByteOrder.ToInt32(buffer, 0, byteOrder);
            }
            else if (value is byte)
            {
                // Example: byte 7 in big-endian order becomes 0x07000000, which ExtractValue turns
                // back into 7 with >> 24.
                result = littleEndian ? (byte) value : ((byte) value) << 0x18;
            }
            else if (value is sbyte)
            {
                result = littleEndian ? (sbyte) value : ((sbyte) value) << 0x18;
            }
            else if (value is ushort)
            {
                result = littleEndian ? (ushort) value : ((ushort) value) << 0x10;
            }
            else if (value is short)
            {
                result = littleEndian ? (short) value : ((short) value) << 0x10;
            }
            else if (value is uint)
            {
                result = (int) ((uint) value);
            }
            else if (value is int)
            {
                result = (int) value;
            }
            else if (value is ImGearRationalInt)
            {
                // Rationals and doubles need eight bytes and cannot fit the 4-byte field, so a
                // scalar of either type is rejected.
                ImGearException.ThrowError(ImGearErrorCodes.INVALID_ARGUMENT);
            }
            else if (value is float)
            {
                // The float's IEEE bit pattern is kept, the inverse of the reinterpretation in
                // ExtractValue.
                result = BitConverter.ToInt32(BitConverter.GetBytes((float) value), 0);
            }
            else if (value is double)
            {
                ImGearException.ThrowError(ImGearErrorCodes.INVALID_ARGUMENT);
            }
            else
            {
                // Any other runtime type raises INVALID_ARGUMENT with a message built around the
                // value's type name.
                ImGearException.ThrowError(ImGearErrorCodes.INVALID_ARGUMENT, global::TiffJpegCodec.MessageStringCache.GetMessage(919233898) + value.GetType().ToString() + global::App.Strings.StringDecoder.Decode(919233898));
            }
            return result;
        }

        /// <summary>
        /// Encodes a value into the raw byte form of a tag. The buffer length for arrays comes from
        /// count, not from the array length: count * 2 for 16-bit, count * 4 for 32-bit and float,
        /// and count * 8 for rationals and doubles.
        /// </summary>
        private static byte[] GetValueBytes(TiffDataType tiffType, int count, ByteOrder2 byteOrder, object value)
        {
            byte[] buffer = null;
            if (value is ImGearRationalInt)
            {
                buffer = new byte[8];
                ByteOrder.WriteRational((ImGearRationalInt) value, buffer, 0, byteOrder);
            }
            else if (value is double)
            {
                buffer = new byte[8];
                ByteOrder.WriteDouble((double) value, buffer, 0);
            }
            else if (value is byte[])
            {
                // A byte array is returned as the same array object, not a copy.
                buffer = (byte[]) value;
            }
            else if (value is sbyte[])
            {
                buffer = new byte[count];
                ((sbyte[]) value).CopyTo(buffer, 0);
            }
            else if (value is string)
            {
                string text = (string) value;
                // The string is NUL-terminated unless it already ends with NUL. An empty string
                // becomes "\0", so the encoding is at least one character long.
                if ((text.Length == 0) || (text[text.Length - 1] != '\0'))
                {
                    text = text + '\0';
                }
                buffer = ByteEncoding.GetBytes(text);
            }
            else if (value is ushort[])
            {
                buffer = ArrayHelper.UInt16sToBytes(count * 2, (ushort[]) value, 0, byteOrder);
            }
            else if (value is short[])
            {
                buffer = ArrayHelper.Int16sToBytes(count * 2, (short[]) value, 0, byteOrder);
            }
            else if (value is uint[])
            {
                buffer = ArrayHelper.UInt32sToBytes(count * 4, (uint[]) value, 0, byteOrder);
            }
            else if (value is int[])
            {
                buffer = ArrayHelper.Int32sToBytes(count * 4, (int[]) value, 0, byteOrder);
            }
            else if (value is ImGearRationalInt[])
            {
                // Each rational is two 32-bit parts, hence count * 4 * 2 bytes. Example: count 3
                // gives 24 bytes.
                buffer = ArrayHelper.RationalsToBytes(count * 4 * 2, (ImGearRationalInt[]) value, 0, byteOrder);
            }
            else if (value is float[])
            {
                buffer = ArrayHelper.FloatsToBytes(count * 4, (float[]) value, 0, byteOrder);
            }
            else if (value is double[])
            {
                buffer = ArrayHelper.DoublesToBytes(count * 8, (double[]) value, 0, byteOrder);
            }
            else
            {
                // As in GetValueAsInt, unsupported types raise INVALID_ARGUMENT with a message
                // that includes the runtime type name.
                ImGearException.ThrowError(ImGearErrorCodes.INVALID_ARGUMENT, global::App.Strings.StringDecoderTwo.DecodeString(919233893) + value.GetType().ToString() + global::TiffJpegCodec.StringCache.GetString(919233896));
            }
            return buffer;
        }

        /// <summary>
        /// A short is sign-extended and an int is returned unchanged. Anything else, including null
        /// and arrays, yields 0.
        /// </summary>
        public static int ToInt(object value)
        {
            if (value is short)
            {
                return (short) value;
            }
            if (value is int)
            {
                return (int) value;
            }
            return 0;
        }

        /// <summary>
        /// Reinterprets the bits as unsigned. Example: short -1 becomes 65535 and int -1 becomes
        /// 4294967295. Any other type, including null, yields 0.
        /// </summary>
        public static uint ToUInt(object value)
        {
            if (value is short)
            {
                return (ushort) ((short) value);
            }
            if (value is int)
            {
                return (uint) ((int) value);
            }
            return 0;
        }

        /// <summary>
        /// Normalizes the short and int forms produced by ConvertBytesToValue into an int array. A
        /// scalar becomes a one-element array, and any other type returns null.
        /// </summary>
        public static int[] ToIntArray(object value)
        {
            int[] numArray = null;
            if (value is short)
            {
                numArray = new int[] { (short) value };
            }
            else if (value is int)
            {
                numArray = new int[] { (int) value };
            }
            else if (value is short[])
            {
                short[] shorts = (short[]) value;
                int length = shorts.GetLength(0);
                numArray = new int[length];
                for (int index = 0; index < length; index++)
                {
                    // Each short is sign-extended, so -2 stays -2.
                    numArray[index] = shorts[index];
                }
            }
            else if (value is int[])
            {
                // The array is cloned, so changes to the result do not reach the caller's array.
                numArray = (int[]) ((int[]) value).Clone();
            }
            return numArray;
        }
    }
}
