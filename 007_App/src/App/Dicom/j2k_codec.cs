/*
 * Decodes a run-length scheme in which each signed control code picks either a literal run of
 * control+1 bytes or a repeated run of 1-control copies of one value, chosen by comparing the
 * code's top bit with the inherited m_LiteralMask. DecodeChunk fills up to count bytes of buffer
 * from offset, while DecodeToLimit only moves through the stream totalling run lengths. Both call
 * ResetState first and stop when IsMatch rejects a code, though here IsMatch always accepts and
 * ResetState does nothing.
 */
namespace App.Dicom
{
    internal class LzDecoder : ႳႷ.DecoderBase
    {
        public LzDecoder()
            : base()
        {
        }

        public override bool IsMatch(sbyte Ⴀ, long Ⴄ)
        {
            return true;
        }
        /// <summary>
        /// A repeated-run code is zero or negative, so -3 gives 4 copies and 0 gives 1.
        /// </summary>
        public override int GetMatchLength(sbyte Ⴀ)
        {
            // length of a repeated run
            return -Ⴀ + 1;
        }
        public override void ResetState()
        {
        }
        public override int GetShortRepLength(sbyte Ⴀ)
        {
            // length of a literal run
            return Ⴀ + 1;
        }


        public override void DecodeChunk(ႳႤ.DicomStream stream, byte[] buffer, int offset, int count)
        {
            byte value = 0;
            long start = stream.ႳႭ();

            ResetState();
            int done = 0;

            while (done < count)
            {
                sbyte control = (sbyte)stream.ႤႭ();

                if (!this.IsMatch(control, stream.ႳႭ() - start))
                    return;

                int length;
                if ((control & 128) == m_LiteralMask)
                {
                    // literal run
                    length = GetShortRepLength(control);
                    // A literal run is clipped to the space left, so with count 10, done 8 and a
                    // length of 5, only 2 bytes are taken.
                    if (done + length > count)
                        length = count - done;
                    stream.ႤႠ(buffer, offset + done, length);
                }
                else
                {
                    // repeated run
                    length = GetMatchLength(control);
                    if (done + length <= count)
                    {
                        value = stream.ႤႭ();
                        ႳႭႷ.ArrayHelper.ႭႳ(buffer, offset + done, length, value);
                    }
                    else if (done < count - 2)
                    {
                        // run spans across the end, fill up to the end
                        control = (sbyte)(done - count + 1);
                        // The rebuilt code is done-count+1, so the length becomes count-done;
                        // count 10 and done 6 give code -3 and length 4, ending exactly at count.
                        length = GetMatchLength(control);
                        value = stream.ႤႭ();
                        ႳႭႷ.ArrayHelper.ႭႳ(buffer, offset + done, length, value);
                    }
                    else
                    {
                        // With two or fewer bytes left, the remainder uses the value kept from an
                        // earlier repeated run, or 0 if there was none, and adding length
                        // afterwards pushes done past count, ending the loop.
                        ႳႭႷ.ArrayHelper.ႭႳ(buffer, offset + done, count - done, value);
                        done = count;
                        stream.ႤႠ(-1L, ႳႤႤ.SeekMode.Current);
                    }
                }
                done += length;
            }
        }

        public int DecodeToLimit(ႳႤ.DicomStream stream, int limit)
        {
            long start = stream.ႳႭ();
            int done = 0;
            ResetState();

            while (done < limit)
            {
                // get next pattern
                sbyte control = (sbyte)stream.ႤႭ();
                if (!this.IsMatch(control, stream.ႳႭ() - start))
                    break;

                int length;
                if ((control & 128) == m_LiteralMask)
                {
                    length = GetShortRepLength(control);
                    stream.ႤႠ((long)length, ႳႤႤ.SeekMode.Current);
                }
                else
                {
                    length = GetMatchLength(control);
                    // A repeated run moves by 1, matching the single value DecodeChunk takes for
                    // each run.
                    stream.ႤႠ(1L, ႳႤႤ.SeekMode.Current);
                }
                done += length;
            }
            // done is not clipped, so the result can exceed limit by part of the last run.
            return done;
        }
    }

    /// <summary>
    /// All fields are public and set directly, since the constructor assigns nothing.
    /// </summary>
    internal class DisplayOptions : ႳႳ.EncodedImage
    {
        public int m_Width;
        public bool m_ShowHidden;
        public int m_BkColor;        
        public string m_FontPath;
        public string m_Password;

        public DisplayOptions()
        {
        }
    }
}
