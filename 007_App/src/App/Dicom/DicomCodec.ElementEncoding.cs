/*
 * Encodes one DICOM element's value into a typed array and a byte length, then writes the element
 * as group and element numbers, an optional VR string, a header and the value. SetElement splits
 * the tag, stores the VR and calls EncodeValue, which chooses an encoder by VR. The result is kept
 * in encodedValue and passed to CommitElement. ReadPosition later writes the header fields and
 * calls FlushValue to emit encodedValue. Non-encapsulated pixel data skips encoding and is written
 * straight through elementWriter, so EncodeValue and FlushValue must agree on that case.
 */
namespace App.Dicom
{
    using App.Text;
    using global::Dicom.TransferSyntaxTables;
    using ImageGear.Core;
    using ImageGear.Formats.DICOM;
    using System;
    using System.Collections;
    using System.Globalization;

    internal partial class DicomCodec : DecoderBase
    {
        internal partial class DicomElementWriter
        {
            /// <summary>
            /// Emits the value encoded earlier by EncodeValue. Non-encapsulated pixel data has no
            /// encodedValue (EncodeValue returns null for it), so it must be handed to the pixel
            /// writer and return here before any null value reaches WriteValue.
            /// </summary>
            private void FlushValue()
            {
                if (IsPixelDataTag() && !isEncapsulated)
                {
                    elementWriter.WritePixels(false);
                    return;
                }
                // Every encoder except the string paths returns a typed array (byte[], ushort[],
                // short[], int[], float[], double[]), and the string paths return a byte[]. Those
                // all go to WriteArray; a null result from an encoder that matched nothing falls
                // through to WriteValue.
                if (encodedValue is Array)
                {
                    WriteArray((Array)encodedValue);
                }
                else
                {
                    WriteValue(encodedValue);
                }
            }

            /// <summary>
            /// Writes the element in a fixed order: group and element numbers, the VR string only
            /// for explicit-VR output, then the header. It returns the stream position taken after
            /// the header and before the value, which is the offset where the value bytes begin.
            /// </summary>
            public long ReadPosition()
            {
                // Diagnostic logging of the tag (as hex), the current stream position and
                // pendingValue; it has no effect on what is written.
                if (DicomCodec.ShowDebugInfo)
                {
                    DicomCodec.LogDebugWarning(KeyMaterial.GetString(148706035));
                    DicomCodec.LogDebugWarning(Convert.ToString(Tag, 16));
                    DicomCodec.LogDebugWarning(DelimiterTable.GetString(148706041) + outputStream.GetPosition().ToString());
                    DicomCodec.LogDebugMessage(StringCache.GetString(148706045) + pendingValue.ToString());
                }
                WriteGroupElement();
                if (isExplicitVr)
                {
                    WriteVrString();
                }
                WriteElementHeader();
                // The position must be read before FlushValue, because writing the value moves the
                // stream past the start of the value.
                long position = outputStream.GetPosition();
                FlushValue();
                return position;
            }

            /// <summary>
            /// Splits a 32-bit tag into its high and low 16-bit halves; for example 0x00100020
            /// gives group 0x0010 and element 0x0020.
            /// </summary>
            private void SetTag(int tag)
            {
                group = (ushort)(tag >> 16);
                element = (ushort)(tag & 0xffff);
            }

            /// <summary>
            /// The order matters: EncodeValue dispatches on valueRepresentation, so the VR has to
            /// be stored before encoding. CommitElement then receives the encoded byte length.
            /// </summary>
            private void SetElement(int tag, ImGearDICOMValueRepresentations VR, object value)
            {
                SetTag(tag);
                valueRepresentation = VR;
                int length;
                encodedValue = EncodeValue(value, out length);
                CommitElement(length);
            }

            /// <summary>
            /// Fits a string to the VR's length from the table. A longer string is cut to
            /// info.Length characters; with a length of 16, a 20-character string keeps its first
            /// 16. A shorter string changes only in the two cases below, and is otherwise returned
            /// as is.
            /// </summary>
            private string PadString(string value, ValueRepresentationInfo info)
            {
                if (info.Length < value.Length)
                {
                    return value.Remove(info.Length, value.Length - info.Length);
                }
                if (info.Length > value.Length)
                {
                    switch (info.Restrict)
                    {
                        case ValueLengthRule.UpToThisMaximum:
                            // Space padding up to the maximum length is applied to this one tag
                            // value only; shorter values for any other tag are left unpadded.
                            if (Tag == 0x00280008)
                            {
                                value += new string(' ', info.Length - value.Length);
                            }
                            break;

                        case ValueLengthRule.FixedLength:
                            // A fixed-length VR with a short value only records a warning; the
                            // value is still returned unpadded and gets written.
                            ImGearWarning.Add(ImGearErrorCodes.CantWriteValueWithStringLength, DelimiterTable.GetString(148706040) + Convert.ToString(Tag) + StringCache.GetString(148706044));
                            break;
                    }
                }
                return value;
            }

            /// <summary>
            /// Turns a string or a string array into one byte buffer with values separated by
            /// backslashes. The length is the sum of the string lengths plus one separator between
            /// each pair. For example, {"AB","CDE"} gives "AB\CDE", which is 6 bytes. A null or
            /// non-string input yields an empty buffer and length 0.
            /// </summary>
            private object EncodeStringValue(object value, out int length)
            {
                object array = null;
                int lenSum = 0;
                length = 0;
                bool fitStrToSize = false;
                ValueRepresentationInfo info = VrTable.FindVr(valueRepresentation);
                // Padding or truncation through PadString is applied only when the VR's rule is
                // FixedLength or the enum default. Other rules pass the strings through unchanged.
                if (info.Restrict == ValueLengthRule.FixedLength || info.Restrict == default(ValueLengthRule))
                {
                    fitStrToSize = true;
                }
                ArrayList arLst = new ArrayList();
                if (value is Array)
                {
                    Array values = (Array)value;
                    foreach (object obj in values)
                    {
                        if (obj is string)
                        {
                            string str = fitStrToSize ? PadString((string)obj, info) : (string)obj;
                            arLst.Add(str);
                            lenSum += str.Length;
                        }
                    }
                    // Separators are counted from the array's full length, so a one-element array
                    // adds none.
                    if (values.Length > 1)
                    {
                        lenSum += values.Length - 1;
                    }
                }
                else if (value is string)
                {
                    string str = fitStrToSize ? PadString((string)value, info) : (string)value;
                    arLst.Add(str);
                    lenSum += str.Length;
                }
                array = JoinStringsToBytes(arLst, lenSum);
                length = lenSum;
                return array;
            }

            /// <summary>
            /// Copies each string's bytes into a buffer of exactly lenSum bytes. After each string,
            /// a 0x5c (backslash) separator is written only while space remains, so no separator
            /// follows the last value when lenSum matches the content.
            /// </summary>
            private byte[] JoinStringsToBytes(ArrayList arLst, int lenSum)
            {
                byte[] buffer = new byte[lenSum];
                int index = 0;
                foreach (string str in arLst)
                {
                    Array.Copy((Array)AsciiEncoder.GetBytes(str), 0, (Array)buffer, index, str.Length);
                    index += str.Length;
                    if (index < lenSum)
                    {
                        buffer[index++] = 0x5c;
                    }
                }
                return buffer;
            }

            /// <summary>
            /// Converts the input to doubles with invariant culture, so strings such as "1.5" parse
            /// the same way under any locale. The result is then shaped by VR: DecimalString
            /// becomes backslash-joined text, FloatingPointSingle becomes float[] at 4 bytes per
            /// value, and any other VR becomes double[] at 8 bytes per value.
            /// </summary>
            private object EncodeFloatingPoint(object value, out int length)
            {
                object array = null;
                double[] values = null;
                length = 0;
                if (value is Array)
                {
                    Array items = (Array)value;
                    // A FormatException or InvalidCastException stops the loop but keeps the
                    // array. Items converted before the failure are kept, and the rest stay 0, so
                    // a bad item still produces a value of the full count.
                    try
                    {
                        values = new double[items.Length];
                        ArrayHelper.Fill(values, 0d);
                        for (int index = 0; index < items.Length; index++)
                        {
                            values[index] = Convert.ToDouble(items.GetValue(index), NumberFormatInfo.InvariantInfo);
                        }
                    }
                    catch (FormatException)
                    {
                    }
                    catch (InvalidCastException)
                    {
                    }
                }
                else
                {
                    try
                    {
                        // The one-element array is allocated before conversion, so an input that
                        // cannot be converted still encodes as a single 0.
                        values = new double[1];
                        values[0] = Convert.ToDouble(value, NumberFormatInfo.InvariantInfo);
                    }
                    catch (FormatException)
                    {
                    }
                    catch (InvalidCastException)
                    {
                    }
                }
                if (values != null)
                {
                    switch (valueRepresentation)
                    {
                        case ImGearDICOMValueRepresentations.DecimalString:
                            {
                                string[] strArray = new string[values.Length];
                                for (int index = 0; index < values.Length; index++)
                                {
                                    // Invariant formatting keeps the decimal point as '.',
                                    // whatever the current culture is.
                                    strArray[index] = values[index].ToString(NumberFormatInfo.InvariantInfo);
                                }
                                array = EncodeNumericStrings(strArray, out length);
                                break;
                            }
                        case ImGearDICOMValueRepresentations.FloatingPointSingle:
                            {
                                float[] numArray = new float[values.Length];
                                for (int index = 0; index < values.Length; index++)
                                {
                                    numArray[index] = Convert.ToSingle(values[index]);
                                }
                                array = numArray;
                                length = numArray.Length * 4;
                                break;
                            }
                        default:
                            array = values;
                            length = values.Length * 8;
                            break;
                    }
                }
                return array;
            }

            /// <summary>
            /// Reports true only for a single scalar of one of the listed integer types. Arrays,
            /// floating-point values and strings all give false.
            /// </summary>
            private bool IsIntegerType(object value)
            {
                if (value is Array)
                {
                    return false;
                }
                return value is byte || value is ushort || value is short || value is uint
                    || value is int || value is ulong || value is long;
            }

            /// <summary>
            /// Collects the text form of each item. Strings are kept as they are, and integer
            /// scalars are converted with Convert.ToString. Any other item type is dropped. The
            /// list is then encoded by EncodeStringValue under the current VR's padding rules. If
            /// nothing is collected, the result is null with length 0.
            /// </summary>
            private object EncodeNumericStrings(object value, out int length)
            {
                object array = null;
                length = 0;
                ArrayList values = new ArrayList();
                if (value is Array)
                {
                    foreach (object obj in (Array)value)
                    {
                        if (obj is string)
                        {
                            values.Add(obj as string);
                        }
                        else if (IsIntegerType(obj))
                        {
                            try
                            {
                                values.Add(Convert.ToString(obj));
                            }
                            catch (FormatException)
                            {
                            }
                            catch (InvalidCastException)
                            {
                            }
                        }
                    }
                }
                else if (value is string)
                {
                    values.Add(value as string);
                }
                else if (IsIntegerType(value))
                {
                    try
                    {
                        values.Add(Convert.ToString(value));
                    }
                    catch (FormatException)
                    {
                    }
                    catch (InvalidCastException)
                    {
                    }
                }
                if (values.Count > 0)
                {
                    array = EncodeStringValue(values.ToArray(), out length);
                }
                return array;
            }

            /// <summary>
            /// Normalises every input to int first, then packs the values by VR. Strings are parsed
            /// with Convert.ToInt32, and a string that fails to parse is skipped.
            /// </summary>
            private object EncodeIntegerValue(object value, out int length)
            {
                object array = null;
                length = 0;
                ArrayList values = new ArrayList();
                if (value is Array)
                {
                    foreach (object obj in (Array)value)
                    {
                        if (obj is string)
                        {
                            try
                            {
                                values.Add(Convert.ToInt32(obj));
                            }
                            catch (FormatException)
                            {
                            }
                            catch (InvalidCastException)
                            {
                            }
                            continue;
                        }
                        if (IsIntegerType(obj))
                        {
                            // A uint is cast unchecked, so its bit pattern is kept; for example
                            // 0xFFFFFFFF is stored as -1 and is written back out as the same four
                            // bytes.
                            if (obj is uint)
                            {
                                values.Add((int)((uint)obj));
                            }
                            else
                            {
                                // For long or ulong values outside the int range, Convert.ToInt32
                                // throws OverflowException. That exception is not among those
                                // caught in this method.
                                values.Add(Convert.ToInt32(obj));
                            }
                        }
                    }
                }
                else if (value is string)
                {
                    try
                    {
                        values.Add(Convert.ToInt32(value as string));
                    }
                    catch (FormatException)
                    {
                    }
                    catch (InvalidCastException)
                    {
                    }
                }
                else if (IsIntegerType(value))
                {
                    if (value is uint)
                    {
                        values.Add((int)((uint)value));
                    }
                    else
                    {
                        values.Add(Convert.ToInt32(value));
                    }
                }
                if (values.Count > 0)
                {
                    switch (valueRepresentation)
                    {
                        // Writes the ints as decimal text joined by backslashes. For example, {12,
                        // 345} gives "12\345": 2 + 3 characters plus 1 separator, which is 6
                        // bytes.
                        case ImGearDICOMValueRepresentations.IntegerString:
                            {
                                ArrayList arLst = new ArrayList();
                                int num = 0;
                                foreach (int num2 in values)
                                {
                                    string str = Convert.ToString(num2);
                                    arLst.Add(str);
                                    num += str.Length;
                                }
                                num += arLst.Count - 1;
                                array = JoinStringsToBytes(arLst, num);
                                length = num;
                                break;
                            }
                        case ImGearDICOMValueRepresentations.SignedLong:
                        case ImGearDICOMValueRepresentations.UnsignedLong:
                            // Signed and unsigned long both become int[]. Unsigned values above
                            // int.MaxValue were already reinterpreted bit for bit, so 4 bytes per
                            // value keep the same bytes.
                            array = values.ToArray(typeof(int));
                            length = values.Count * 4;
                            break;

                        case ImGearDICOMValueRepresentations.SignedShort:
                        case ImGearDICOMValueRepresentations.UnsignedShort:
                            {
                                short[] numArray = new short[values.Count];
                                int num3 = 0;
                                foreach (int num4 in values)
                                {
                                    // Keeps only the low 16 bits. For example, 70000 (0x11170)
                                    // becomes 0x1170, and 65535 becomes the short -1, which has
                                    // the same bytes as an unsigned 65535.
                                    numArray[num3++] = (short)(num4 & 0xffff);
                                }
                                array = numArray;
                                length = numArray.Length * 2;
                                break;
                            }
                    }
                }
                return array;
            }

            /// <summary>
            /// A byte[] is cloned, so later changes to the caller's array do not affect the encoded
            /// value. Other arrays keep only their byte items, and a single byte becomes a
            /// one-element array. Any other input gives null with length 0.
            /// </summary>
            private object EncodeByteValue(object value, out int length)
            {
                object array = null;
                length = 0;
                if (value is Array)
                {
                    Array items = (Array)value;
                    byte[] bytes;
                    if (items is byte[])
                    {
                        bytes = items.Clone() as byte[];
                    }
                    else
                    {
                        ArrayList list = new ArrayList();
                        foreach (object obj in items)
                        {
                            if (obj is byte)
                            {
                                list.Add((byte)obj);
                            }
                        }
                        bytes = new byte[list.Count];
                        list.CopyTo(bytes);
                    }
                    array = bytes;
                    length = bytes.Length;
                }
                else if (value is byte)
                {
                    array = new byte[] { (byte)value };
                    length = 1;
                }
                return array;
            }

            /// <summary>
            /// Splits each uint tag into a group word and an element word. For example, 0x00100020
            /// becomes {0x0010, 0x0020}, which is 4 bytes.
            /// </summary>
            private object EncodeAttributeTag(object value, out int length)
            {
                object array = null;
                length = 0;
                if (value is Array)
                {
                    Array items = (Array)value;
                    ushort[] words = new ushort[items.Length * 2];
                    int count = 0;
                    foreach (object obj in items)
                    {
                        if (obj is uint)
                        {
                            words[count * 2] = (ushort)((uint)obj >> 16);
                            words[count * 2 + 1] = (ushort)((uint)obj & 0xffff);
                            count++;
                        }
                    }
                    // Items that are not uint are skipped, so the word array is cut to the words
                    // actually filled. This keeps the length at 4 bytes per uint that was
                    // accepted.
                    int used = count * 2;
                    if (used != words.Length)
                    {
                        ushort[] trimmed = new ushort[used];
                        Array.Copy(words, trimmed, used);
                        words = trimmed;
                    }
                    array = words;
                    length = words.Length * 2;
                }
                else if (value is uint)
                {
                    uint tag = (uint)value;
                    ushort[] words = new ushort[2];
                    words[0] = (ushort)(tag >> 16);
                    words[1] = (ushort)(tag & 0xffff);
                    array = words;
                    length = 4;
                }
                return array;
            }

            /// <summary>
            /// Works like EncodeByteValue for 16-bit words. A ushort[] is cloned, other arrays keep
            /// only their ushort items, and the length is 2 bytes per word.
            /// </summary>
            private object EncodeUnsignedShort(object value, out int length)
            {
                object array = null;
                length = 0;
                if (value is Array)
                {
                    Array items = (Array)value;
                    ushort[] words;
                    if (items is ushort[])
                    {
                        words = items.Clone() as ushort[];
                    }
                    else
                    {
                        ArrayList list = new ArrayList();
                        foreach (object obj in items)
                        {
                            if (obj is ushort)
                            {
                                list.Add((ushort)obj);
                            }
                        }
                        words = new ushort[list.Count];
                        list.CopyTo(words);
                    }
                    length = (words == null) ? 0 : (words.Length * 2);
                    array = words;
                }
                else if (value is ushort)
                {
                    array = new ushort[] { (ushort)value };
                    length = 2;
                }
                return array;
            }

            /// <summary>
            /// Accepts float and double items and widens floats to double. A double[] is cloned,
            /// and the length is 8 bytes per value. Items of any other type are dropped.
            /// </summary>
            private object EncodeDoubleValue(object value, out int length)
            {
                object array = null;
                length = 0;
                if (value is Array)
                {
                    Array items = (Array)value;
                    double[] doubles;
                    if (items is double[])
                    {
                        doubles = items.Clone() as double[];
                    }
                    else
                    {
                        ArrayList list = new ArrayList();
                        foreach (object obj in items)
                        {
                            if (obj is float || obj is double)
                            {
                                list.Add(Convert.ToDouble(obj));
                            }
                        }
                        doubles = new double[list.Count];
                        list.CopyTo(doubles);
                    }
                    length = (doubles == null) ? 0 : (doubles.Length * 8);
                    array = doubles;
                }
                else if (value is float || value is double)
                {
                    array = new double[] { Convert.ToDouble(value) };
                    length = 8;
                }
                return array;
            }

            /// <summary>
            /// Dispatches to the encoder for the current VR and returns both the encoded array and
            /// its byte length. pendingValue is reset and itemCount is set from the raw input
            /// before encoding, so itemCount counts the items passed in, including any that an
            /// encoder later drops.
            /// </summary>
            private object EncodeValue(object value, out int length)
            {
                object array = null;
                pendingValue = 0;
                length = 0;
                // Non-encapsulated pixel data is not encoded here; FlushValue writes it directly,
                // so null and length 0 are returned.
                if (IsPixelDataTag() && !isEncapsulated)
                {
                    return array;
                }
                if (value is Array)
                {
                    itemCount = ((Array)value).Length;
                }
                else
                {
                    itemCount = 1;
                }
                // When no VR is set (the enum default), the value is treated as text.
                if (valueRepresentation == default(ImGearDICOMValueRepresentations))
                {
                    return EncodeStringValue(value, out length);
                }
                switch (valueRepresentation)
                {
                    case ImGearDICOMValueRepresentations.AgeString:
                    case ImGearDICOMValueRepresentations.CodeString:
                    case ImGearDICOMValueRepresentations.Date:
                    case ImGearDICOMValueRepresentations.DateTime:
                    case ImGearDICOMValueRepresentations.LongString:
                    case ImGearDICOMValueRepresentations.LongText:
                    case ImGearDICOMValueRepresentations.PersonName:
                    case ImGearDICOMValueRepresentations.ShortString:
                    case ImGearDICOMValueRepresentations.ShortText:
                    case ImGearDICOMValueRepresentations.Time:
                    case ImGearDICOMValueRepresentations.UniqueIdentifier:
                    case ImGearDICOMValueRepresentations.UnlimitedText:
                        array = EncodeStringValue(value, out length);
                        break;

                    case ImGearDICOMValueRepresentations.AttributeTag:
                        array = EncodeAttributeTag(value, out length);
                        break;

                    case ImGearDICOMValueRepresentations.DecimalString:
                    case ImGearDICOMValueRepresentations.FloatingPointSingle:
                    case ImGearDICOMValueRepresentations.FloatingPointDouble:
                        array = EncodeFloatingPoint(value, out length);
                        break;

                    case ImGearDICOMValueRepresentations.IntegerString:
                        array = EncodeNumericStrings(value, out length);
                        break;

                    case ImGearDICOMValueRepresentations.SignedLong:
                    case ImGearDICOMValueRepresentations.SignedShort:
                    case ImGearDICOMValueRepresentations.UnsignedLong:
                    case ImGearDICOMValueRepresentations.UnsignedShort:
                        array = EncodeIntegerValue(value, out length);
                        break;

                    case ImGearDICOMValueRepresentations.OtherByteString:
                    case ImGearDICOMValueRepresentations.Unknown:
                        array = EncodeByteValue(value, out length);
                        break;

                    case ImGearDICOMValueRepresentations.OtherWordString:
                        array = EncodeUnsignedShort(value, out length);
                        break;

                    case ImGearDICOMValueRepresentations.OtherFloatString:
                        array = EncodeDoubleValue(value, out length);
                        // Any VR not listed here leaves the result null with length 0.
                        break;
                }
                return array;
            }
        }
    }
}
