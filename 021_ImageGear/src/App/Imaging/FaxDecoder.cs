/*
 * Decodes CCITT Group 3 and Group 4 fax-coded strips, and raw uncompressed bit rows, into image
 * rows. Each public Decode method calls Initialize to bind the stream and reset the bit cursor. It
 * then decodes row by row into a change-element array, optionally inverts it, and passes it to
 * PredictorOps.RunsToRaster for surface row firstRow plus the row number. The cursor (currentByte
 * and bitPosition) is shared by the code readers, the EOL scanners and the tag-bit reads, so they
 * must run strictly in stream order. On end of stream or a format error, the coded decoders report
 * a warning and fill the remaining rows with white.
 */
using System;
using System.Text;
using ImageGear.Core;
using App.Tiff;
using App.Strings;
using TiffJpegCodec;
using IO2;
using StreamSupport;
using RasterOps;
using Surfaces;
using BitIO;

namespace App.Imaging
{
  /// <summary>
  /// Each public Decode call rebinds the shared stream and bit cursor through Initialize, so calls
  /// on one instance cannot interleave.
  /// </summary>
  internal class FaxDecoder : BitReader
  {
    /// <summary>
    /// Values match the low byte of a FaxTables.G4_Mode entry; the vertical modes are consecutive,
    /// so mode minus VERT_V0 gives the offset of a1 from b1, from -3 for VERT_VL3 to +3 for
    /// VERT_VR3.
    /// </summary>
    private enum CodingMode
    {
      NULL = 10,
      PASS = 12,
      HORIZ = 11,
      VERT_V0 = 6,
      VERT_VR1 = 7,
      VERT_VR2 = 8,
      VERT_VR3 = 9,
      VERT_VL1 = 5,
      VERT_VL2 = 4,
      VERT_VL3 = 3,
      UNCOMP = 16,
      ERROR = 14,
      ErrorOneCode = 15,
      PREM_EOL = 17
    };

    /// <summary>
    /// Negative sentinels returned by ReadWhiteCode and ReadBlackCode in place of a run length;
    /// callers test for them or for any negative result.
    /// </summary>
    const short CodeFill = -120;
    const short CodeEol = -121;
    /// <summary>
    /// Action values in the G31d action tables; any action at or above ActionFill is a control
    /// code, not a run length.
    /// </summary>
    const short ActionFill = 120;
    const short ActionEol = 121;

    /// <summary>
    /// reverseBits makes ReadNextByte translate every byte through BitReversal.XLATTable; invert
    /// makes the Group 3 and mixed decoders swap the colors of each row through
    /// ComputeChangeElements.
    /// </summary>
    bool reverseBits, invert;
    ChunkContext stream;
    int byteCount;
    /// <summary>
    /// bitPosition is the number of bits already consumed from currentByte, 1 to 7; 0 means none
    /// remain, so the next read loads a new byte first.
    /// </summary>
    byte currentByte, bitPosition;
    /// <summary>
    /// Stream position recorded by Initialize and compared by HasAdvanced.
    /// </summary>
    long startPosition;

    public FaxDecoder(bool reverseBits, bool invert)
    {
      this.reverseBits = reverseBits;
      this.invert = invert;
    }

    // consumes an EOL if one follows, otherwise restores the read position
    private void TryConsumeEol(int bitCount)
    {
      // The cursor and a count of bytes read are saved, so a failed match is undone by restoring
      // the byte and seeking back exactly that many bytes.
      byte savedPosition = bitPosition;
      byte savedByte = currentByte;
      int bytesRead = 0;

      // Position 0 means currentByte is used up; 8 makes the loop load the next byte before
      // testing any bit.
      if (bitPosition == 0)
      {
        bitPosition = 8;
      }

      while (true)
      {
        if (bitPosition >= 8)
        {
          ReadNextByte();
          bytesRead++;
          bitPosition = 0;
          continue;
        }

        bitCount++;
        bitPosition++;

        // After the increment, bitPosition - 1 is the index of the bit just taken, counted from
        // the most significant bit, so bits are read MSB first.
        if ((currentByte & (1 << (7 - (bitPosition - 1)))) != 0)
        {
          break;
        }
      }

      if (bitPosition > 7)
      {
        bitPosition = 0;
      }

      // The count includes the terminating one bit, so 12 means at least eleven zeros then a one,
      // an EOL, and the bits stay consumed. Example: 11 zeros then 1 gives 12 and is kept; 5 zeros
      // then 1 gives 6 and is undone.
      if (bitCount >= 12)
      {
        return;
      }

      bitPosition = savedPosition;
      currentByte = savedByte;

      if (bytesRead != 0)
      {
        stream.Seek(-bytesRead, SeekMode.Current);
      }
    }

    // skips bits up to and including the next EOL code
    private void SkipToEol(int bitCount)
    {
      // As in TryConsumeEol, 8 forces a fresh byte load when the current byte is used up.
      if (bitPosition == 0)
      {
        bitPosition = 8;
      }

      while (true)
      {
        if (bitPosition >= 8)
        {
          ReadNextByte();
          bitPosition = 0;
          continue;
        }

        // The count includes the one bit, and the caller's starting bitCount credits zeros already
        // read: SkipToEol(12) stops at the next one bit, SkipToEol(8) needs three more zeros
        // first, and SkipToEol(0) needs eleven.
        bitCount++;
        bitPosition++;

        if ((currentByte & (1 << (7 - (bitPosition - 1)))) == 0)
        {
          continue;
        }

        if (bitCount >= 12)
        {
          break;
        }

        // A one bit after too few zeros is ordinary data; counting restarts, so only eleven
        // consecutive zeros before a one end the scan.
        bitCount = 0;
      }

      if (bitPosition > 7)
      {
        bitPosition = 0;
      }
    }

    /// <summary>
    /// Only a stream that is not byte-aligned and declares a leading EOL has it skipped; otherwise
    /// decoding starts at the current bit.
    /// </summary>
    private void SkipLeadingEol(bool byteAligned, bool leadingEol)
    {
      if (!byteAligned && leadingEol)
      {
        this.SkipToEol(0);
      }
    }

    /// <summary>
    /// Decodes alternating runs, white first, into runs[1..] as absolute change positions clamped
    /// to width, and stops when width is reached. Example: width 100, white 30, black 70 stores 30
    /// and 100, then TerminateRow adds 100, 100 and sets runs[0] to 5.
    /// </summary>
    private void DecodeOneDimensionalRow(int[] runs, int width, bool byteAligned, bool firstRow, bool withoutEol)
    {
      int code;
      int position = 0;
      bool white = true;
      int index = 1;
      bool prematureEol = false;

      while (true)
      {
        code = white ? ReadWhiteCode() : ReadBlackCode();

        if (code == CodeEol)
        {
          if (withoutEol)
          {
            ImGearException.ThrowError(ImGearErrorCodes.FileBadFormat, StringDecoder.Decode(919233909));
            return;
          }

          // An EOL is treated as a leading sync code rather than an early end of row only at
          // column 0 of the first row, and only once the stream has moved past its start.
          if (position == 0 && firstRow && HasAdvanced())
          {
            // the first row starts with an EOL: resynchronize on it
            stream.Seek(-1L, SeekMode.Current);
            bitPosition = 0;
            SkipToEol(12);
            code = ReadWhiteCode();
          }
          else
          {
            // An EOL before reaching width ends the row early, and TerminateRow adds the extra
            // width entry.
            prematureEol = true;
            break;
          }
        }
        else if (code == CodeFill)
        {
          if (withoutEol)
          {
            ImGearException.ThrowError(ImGearErrorCodes.FileBadFormat, TextResolver.GetString(919233907));
            return;
          }

          // Fill at the very start of the first row is passed over up to the EOL, and decoding
          // restarts with a white run.
          if (position == 0 && firstRow)
          {
            SkipToEol(8);
            code = ReadWhiteCode();
          }
          else
          {
            // Fill in mid-row ends the row: byte-aligned streams drop the rest of the current
            // byte, and the others scan through the EOL.
            if (byteAligned)
            {
              bitPosition = 0;
            }
            else
            {
              SkipToEol(8);
            }

            this.TerminateRow(runs, index, width, true);
            return;
          }
        }

        // A zero-length run still stores an entry, so a row beginning with black has runs[1] equal
        // to 0.
        position += code;
        if (position > width)
        {
          position = width;
        }

        CheckRunCapacity(runs, index);
        runs[index++] = position;
        white = !white;

        if (position >= width)
        {
          break;
        }
      }

      this.TerminateRow(runs, index, width, prematureEol);

      if (withoutEol)
      {
        return;
      }

      // After a complete row, byte-aligned streams drop the leftover bits of the current byte;
      // otherwise a following EOL is consumed only if one is present.
      if (byteAligned)
      {
        bitPosition = 0;
      }
      else
      {
        TryConsumeEol(0);
      }
    }

    public void DecodeGroup3Rows(ChunkContext input, int byteCount, ImGearDIB image, int rowCount, int firstRow,
      bool byteAligned, bool leadingEol, bool withoutEol)
    {
      // The cast through object is checked only at run time, so image must actually be an
      // ImageSurface.
      ImageSurface surface = (ImageSurface)(object)image;

      int[] runs = PredictorOps.CreateRuns(image.Width);

      // when inverting, the inverted change elements are stored here

      int[] inverted = null;

      // A separate buffer keeps runs in its own layout, which ComputeChangeElements needs as its
      // source.
      if (invert)
      {
        inverted = PredictorOps.CreateRuns(image.Width);
      }

      Initialize(input, byteCount);
      SkipLeadingEol(byteAligned, leadingEol);

      int row = 0;

      try
      {
        row = 0;

        // Only row 0 gets firstRow true, which enables the leading-EOL and fill handling in
        // DecodeOneDimensionalRow.
        for (; row < rowCount; row++)
        {
          DecodeOneDimensionalRow(runs, image.Width, byteAligned, row == 0, withoutEol);

          if (invert)
          {
            ComputeChangeElements(runs, inverted);
            // firstRow offsets this strip inside the surface's rows.
            surface.Rasters[row + firstRow] = PredictorOps.RunsToRaster(inverted);
          }
          else
          {
            surface.Rasters[row + firstRow] = PredictorOps.RunsToRaster(runs);
          }
        }
      }
      catch (System.IO.EndOfStreamException)
      {
        // we were not able to decompress the image completely.

        row = Math.Max(0, row - 1);

        // Having stepped back one row (never below 0), the fill loop below also replaces the last
        // row stored before the failure with white; the error becomes a warning instead of an
        // exception.
        ImGearWarning.Report(ImGearErrorCodes.FileNotSupported,
          StringDecoderOne.DecodeString(919233869));
      }
      catch (ImGearException ex)
      {
        // we were not able to decompress the image completely.

        row = Math.Max(0, row - 1);

        ImGearWarning.Report(ex.ErrorCode, ex.Message);
      }

      // fill in the remaining lines.

      for (; row < rowCount; row++)
      {
        // Every row from the counter up to rowCount becomes white, so after either catch the strip
        // still has all rowCount rows set.
        surface.Rasters[row + firstRow] = PredictorOps.CreateWhiteRaster(image.Width);
      }
    }

    /// <summary>
    /// True once any byte has been read since Initialize; it lets a leading EOL in the first row be
    /// recognised.
    /// </summary>
    private bool HasAdvanced()
    {
      return (this.stream.GetPosition() > this.startPosition);
    }

    /// <summary>
    /// Must run before any bit read: it binds the stream, records the start position and zeroes the
    /// cursor so the first read loads a fresh byte.
    /// </summary>
    private void Initialize(ChunkContext input, int byteCount)
    {
      stream = input;
      this.byteCount = byteCount;
      startPosition = input.GetPosition();
      currentByte = 0;
      bitPosition = 0;
    }

    /// <summary>
    /// Every bit the decoder sees passes through here, so the EOL scans, code tables and tag-bit
    /// reads all see the same translated bytes, including bytes reread after TryConsumeEol seeks
    /// back.
    /// </summary>
    private void ReadNextByte()
    {
      if (reverseBits)
      {
        currentByte = BitReversal.XLATTable[this.stream.ReadByte()];
      }
      else
      {
        currentByte = this.stream.ReadByte();
      }
    }

    /// <summary>
    /// Decodes rows coded entirely in two-dimensional mode, each against the previously decoded row
    /// held in reference.
    /// </summary>
    public void DecodeTwoDimensionalRows(ChunkContext input, int byteCount, ImGearDIB image, int rowCount, int firstRow)
    {
      ImageSurface surface = (ImageSurface)(object)image;

      int[] runs = PredictorOps.CreateRuns(image.Width);
      int[] reference = PredictorOps.CreateRuns(image.Width);

      int[] inverted = null;
      if (invert)
      {
        inverted = PredictorOps.CreateRuns(image.Width);
      }

      // the reference line of the first row is all white

      reference[0] = 8;
      // A reference whose first change is at width has no changes, which makes it an all-white
      // line for the first coded row.
      reference[1] = reference[2] = reference[3] = image.Width;

      Initialize(input, byteCount);

      int row = 0;

      try
      {
        row = 0;

        for (; row < rowCount; row++)
        {
          bool eolPending = false;

          // eolPending starts false on every row, so an error code ends the row without scanning
          // ahead to an EOL.
          this.DecodeTwoDimensionalRow(runs, reference, image.Width, ref eolPending);

          // runs[0] is the used length including itself, so exactly the decoded row becomes the
          // next reference.
          Array.Copy(runs, 0, reference, 0, runs[0]);

          if (invert)
          {
            ComputeChangeElements(runs, inverted);
            surface.Rasters[row + firstRow] = PredictorOps.RunsToRaster(inverted);
          }
          else
          {
            surface.Rasters[row + firstRow] = PredictorOps.RunsToRaster(runs);
          }
        }
      }
      catch (System.IO.EndOfStreamException)
      {
        row = Math.Max(0, row - 1);

        ImGearWarning.Report(ImGearErrorCodes.FileNotSupported,
          StringDecoderAlt.Decode(919233904));
      }
      catch (ImGearException ex)
      {
        row = Math.Max(0, row - 1);

        ImGearWarning.Report(ex.ErrorCode, ex.Message);
      }

      for (; row < rowCount; row++)
      {
        surface.Rasters[row + firstRow] = PredictorOps.CreateWhiteRaster(image.Width);
      }
    }

    /// <summary>
    /// Reads each row as ceil(width/8) raw bytes with no padding between rows; nothing here catches
    /// read failures or fills rows white, and invert is not applied.
    /// </summary>
    public void DecodeUncompressedRows(ChunkContext input, int byteCount, ImGearDIB image, int rowCount, int firstRow)
    {
      ImageSurface surface = (ImageSurface)(object)image;

      int[] runs = PredictorOps.CreateRuns(image.Width);

      Initialize(input, byteCount);

      // The buffer length is width rounded up to a multiple of 32 bits, in bytes: width 100 gives
      // 128 bits, or 16 bytes, of which only the first 13 are filled per row.
      byte[] buffer = new byte[(image.Width + 31L & -32L) / 8L];

      int rowBytes;

      // rowBytes is width divided by 8, rounded up.
      if (image.Width % 8 != 0)
      {
        rowBytes = (image.Width / 8) + 1;
      }
      else
      {
        rowBytes = (image.Width / 8);
      }

      // A zero or negative width leaves every row unwritten.
      if (rowBytes <= 0)
      {
        return;
      }

      for (int row = 0; row < rowCount; row++)
      {
        for (int i = 0; i < rowBytes; i++)
        {
          ReadNextByte();
          // Each byte is complemented before BytesToRuns sees it, flipping every pixel of the row.
          buffer[i] = (byte)(255 ^ currentByte);
        }

        PredictorOps.BytesToRuns(buffer, 0, runs, image.Width);

        surface.Rasters[row + firstRow] = PredictorOps.RunsToRaster(runs);
      }
    }

    /// <summary>
    /// Decodes a first row coded one-dimensionally and the rest two-dimensionally, each preceded by
    /// a tag bit that is skipped rather than tested; invert is not applied here.
    /// </summary>
    public void DecodeGroup4Rows(ChunkContext input, int byteCount, ImGearDIB image, int rowCount, int firstRow)
    {
      ImageSurface surface = (ImageSurface)(object)image;

      int[] runs = PredictorOps.CreateRuns(image.Width);
      int[] reference = PredictorOps.CreateRuns(image.Width);

      Initialize(input, byteCount);

      // the first line is coded one-dimensionally

      SkipLeadingEol(false, true);

      // skip the tag bit

      if (bitPosition == 0)
      {
        // A tag bit is skipped by loading a byte if none remains, then advancing one bit and
        // wrapping 8 to 0 so a used-up byte is reloaded on the next read.
        ReadNextByte();
      }

      bitPosition++;

      if (bitPosition == 8)
      {
        bitPosition = 0;
      }

      // Presets an all-white layout; DecodeOneDimensionalRow overwrites it from index 1.
      runs[0] = 8;
      runs[1] =
        runs[2] =
        runs[3] = image.Width;

      // This row is decoded outside the try, so a failure here leaves the method without the
      // warning and the white fill below.
      DecodeOneDimensionalRow(runs, image.Width, false, false, false);

      Array.Copy(runs, 0, reference, 0, runs[0]);

      // The first row is written to firstRow even when rowCount is 0.
      surface.Rasters[firstRow] = PredictorOps.RunsToRaster(runs);

      // skip the tag bit of the next row

      if (bitPosition == 0)
      {
        ReadNextByte();
      }

      bitPosition++;

      if (bitPosition == 8)
      {
        bitPosition = 0;
      }

      int row = 0;

      try
      {
        // Row 0 is already done; a failure at row 1 steps back to 0, so the white fill also
        // replaces the first row.
        row = 1;

        for (; row < rowCount; row++)
        {
          bool eolPending = false;

          this.DecodeTwoDimensionalRow(runs, reference, image.Width, ref eolPending);

          Array.Copy(runs, 0, reference, 0, runs[0]);

          surface.Rasters[row + firstRow] = PredictorOps.RunsToRaster(runs);
        }
      }
      catch (System.IO.EndOfStreamException)
      {
        // we were not able to decompress the image completely.

        row = Math.Max(0, row - 1);

        ImGearWarning.Report(ImGearErrorCodes.FileNotSupported,
          StringDecoder.Decode(919233908));
      }
      catch (ImGearException ex)
      {
        // we were not able to decompress the image completely.

        row = Math.Max(0, row - 1);

        ImGearWarning.Report(ex.ErrorCode, ex.Message);
      }

      for (; row < rowCount; row++)
      {
        surface.Rasters[row + firstRow] = PredictorOps.CreateWhiteRaster(image.Width);
      }
    }

    /// <summary>
    /// Each row carries a tag bit choosing one- or two-dimensional coding; two-dimensional rows use
    /// the previous row as reference, whichever way it was coded.
    /// </summary>
    public void DecodeMixedCodingRows(ChunkContext input, int byteCount, ImGearDIB image, int rowCount, int firstRow)
    {
      ImageSurface surface = (ImageSurface)(object)image;

      int[] runs = PredictorOps.CreateRuns(image.Width);
      int[] reference = PredictorOps.CreateRuns(image.Width);

      int[] inverted = null;
      if (invert)
      {
        inverted = PredictorOps.CreateRuns(image.Width);
      }

      Initialize(input, byteCount);

      // Starting true makes the first pass skip up to the first EOL before reading the first tag
      // bit.
      bool twoDimensional = true;
      int row = 0;

      try
      {
        row = 0;

        for (; row < rowCount; row++)
        {
          if (twoDimensional)
          {
            // The EOL still needs skipping only after a two-dimensional row, because
            // DecodeOneDimensionalRow consumes its own trailing EOL; after an error code,
            // DecodeTwoDimensionalRow has already skipped it and cleared this flag.
            SkipToEol(0);
          }

          // the tag bit selects one- or two-dimensional coding

          if (bitPosition == 0)
          {
            ReadNextByte();
          }

          // A zero bit at the current offset selects two-dimensional coding, and a one bit selects
          // one-dimensional coding.
          twoDimensional = (currentByte & FaxTables.BitMasks[bitPosition]) == 0;

          bitPosition++;

          if (bitPosition == 8)
          {
            bitPosition = 0;
          }

          if (twoDimensional)
          {
            // twoDimensional doubles as eolPending; it is true on entry, so an error code inside
            // the row makes DecodeTwoDimensionalRow skip to the EOL and clear it.
            this.DecodeTwoDimensionalRow(runs, reference, image.Width, ref twoDimensional);
          }
          else
          {
            DecodeOneDimensionalRow(runs, image.Width, false, false, false);
          }

          Array.Copy(runs, 0, reference, 0, runs[0]);

          if (invert)
          {
            ComputeChangeElements(runs, inverted);
            surface.Rasters[row + firstRow] = PredictorOps.RunsToRaster(inverted);
          }
          else
          {
            surface.Rasters[row + firstRow] = PredictorOps.RunsToRaster(runs);
          }
        }
      }
      catch (System.IO.EndOfStreamException)
      {
        row = Math.Max(0, row - 1);

        ImGearWarning.Report(ImGearErrorCodes.FileNotSupported,
          StringDecoderTwo.DecodeString(919233906));
      }
      catch (ImGearException ex)
      {
        row = Math.Max(0, row - 1);

        ImGearWarning.Report(ex.ErrorCode, ex.Message);
      }

      for (; row < rowCount; row++)
      {
        surface.Rasters[row + firstRow] = PredictorOps.CreateWhiteRaster(image.Width);
      }
    }

    /// <summary>
    /// Swaps a row's colors by adding or removing a zero-length leading white run, and sets
    /// target[0] to the new used length. Example: 5,30,100,100,100 becomes 6,0,30,100,100,100, and
    /// applying it again gives back the first array.
    /// </summary>
    public static void ComputeChangeElements(int[] source, int[] target)
    {
      // The first element of the array
      // stores the position of the
      // next empty element
      if (source[1] != 0)
      {
        // Only this branch makes the row longer, so only it checks the length against target.
        if (source[0] < 0 || source[0] >= target.Length)
        {
          ImGearException.ThrowError(ImGearErrorCodes.FileBadFormat,
            StringDecoderTwo.DecodeString(919233907));
        }

        target[0] = source[0] + 1;
        target[1] = 0;
        for (int i = 2; i < target[0]; i++)
        {
          target[i] = source[i - 1];
        }
      }
      else
      {
        target[0] = source[0] - 1;

        int i = 1;
        while (i < target[0])
        {
          target[i] = source[i + 1];
          i++;
        }
      }
    }

    /// <summary>
    /// Writes width two times, or three with extraEntry, after the last change, then stores the
    /// next free index in runs[0]; the space is checked first, and a row that would not fit throws
    /// FileBadFormat.
    /// </summary>
    private void TerminateRow(int[] runs, int index, int width, bool extraEntry)
    {
      if ((extraEntry ? index + 2 : index + 1) >= runs.Length)
      {
        ImGearException.ThrowError(ImGearErrorCodes.FileBadFormat,
          StringDecoderTwo.DecodeString(919233907));
      }

      runs[index++] = width;
      runs[index++] = width;
      if (extraEntry)
      {
        runs[index++] = width;
      }
      runs[0] = index;
    }

    // a row needs room for the change element at index and the two terminating entries
    private static void CheckRunCapacity(int[] runs, int index)
    {
      // Requires index + 2 below the length: room for this entry plus the two width terminators
      // TerminateRow writes.
      if (index < 0 || index + 2 >= runs.Length)
      {
        ImGearException.ThrowError(ImGearErrorCodes.FileBadFormat,
          StringDecoderTwo.DecodeString(919233907));
      }
    }

    /// <summary>
    /// An index outside the reference row is reported as a malformed stream through ImGearException
    /// rather than as an index fault.
    /// </summary>
    private static int ReadChange(int[] changes, int index)
    {
      if (index < 0 || index >= changes.Length)
      {
        ImGearException.ThrowError(ImGearErrorCodes.FileBadFormat,
          StringDecoderTwo.DecodeString(919233907));
      }

      return changes[index];
    }

    private int ReadWhiteCode()
    {
      int runLength = 0;

      do
      {
        if (bitPosition == 0)
        {
          ReadNextByte();
        }

        // The action table is indexed by the current bit offset and the byte, so one lookup
        // decodes a whole code starting mid-byte.
        short action = FaxTables.G31d_act_white[bitPosition, currentByte];

        // A negative action means the code continues into the next byte; the lookup is repeated
        // from table row -action on the new byte.
        while (action < 0)
        {
          ReadNextByte();
          action = FaxTables.G31d_act_white[-action, currentByte];
        }

        // EOL and fill return the negative sentinels, fill first moving bitPosition through row
        // 104 of the next-state table; any other control value restarts the loop.
        if (action >= ActionFill)
        {
          switch (action)
          {
            case ActionEol:
              return CodeEol;
            case ActionFill:
              bitPosition = FaxTables.G31d_next_state_white[104, bitPosition];
              return CodeFill;
            default:
              continue;
          }
        }

        // The next-state table gives the bit offset after this code, 0 when the code ended exactly
        // at the end of the byte.
        bitPosition = FaxTables.G31d_next_state_white[action, bitPosition];

        // Actions below 64 are terminating codes whose value is the run itself; others are makeup
        // codes whose length from G3WhiteCodes is added before the next code. Example: a makeup
        // entry adding 128 then terminating 5 returns 133.
        if (action < 64)
        {
          return runLength + action;
        }

        runLength += FaxTables.G3WhiteCodes[action, 2];
      }
      while (true);
    }

    /// <summary>
    /// Same steps as ReadWhiteCode, using the black action, next-state and code tables.
    /// </summary>
    private int ReadBlackCode()
    {
      int runLength = 0;

      do
      {
        if (bitPosition == 0)
        {
          ReadNextByte();
        }

        short action = FaxTables.G31d_act_black[bitPosition, currentByte];

        while (action < 0)
        {
          ReadNextByte();
          action = FaxTables.G31d_act_black[-action, currentByte];
        }

        if (action >= ActionFill)
        {
          switch (action)
          {
            case ActionEol:
              return CodeEol;
            case ActionFill:
              bitPosition = FaxTables.G31d_next_state_black[104, bitPosition];
              return CodeFill;
            default:
              continue;
          }
        }

        bitPosition = FaxTables.G31d_next_state_black[action, bitPosition];

        if (action < 64)
        {
          return runLength + action;
        }

        runLength += FaxTables.G3BlackCodes[action, 2];
      }
      while (true);
    }

    /// <summary>
    /// position is a0, starting at -1 before the row; white is the color at a0, and refIndex walks
    /// the reference changes. Each G4_Mode entry packs the new bit offset in its high byte and the
    /// CodingMode in its low byte.
    /// </summary>
    private void DecodeTwoDimensionalRow(int[] current, int[] reference, int width, ref bool eolPending)
    {
      int position = -1;
      bool white = true;
      int refIndex = 1;
      int index = 1;
      bool afterHorizontal = false;
      CodingMode mode = CodingMode.NULL;

      while (true)
      {
        // A bit offset above 7 is treated like 0, as a used-up byte.
        if (bitPosition == 0 || bitPosition > 7)
        {
          ReadNextByte();
        }

        int state = FaxTables.G4_Mode[bitPosition, currentByte];
        bitPosition = (byte)(state >> 8);
        mode = (CodingMode)(state & 0xff);

        // after a horizontal code, b1 is located only once the next code is known

        if (afterHorizontal && mode != CodingMode.NULL)
        {
          afterHorizontal = false;

          // Two horizontal codes in a row leave refIndex alone; any other mode first moves it past
          // a0.
          if (mode != CodingMode.HORIZ)
          {
            while (ReadChange(reference, refIndex) <= position)
            {
              refIndex++;
            }
          }
        }

        // b1 lies on an odd index for a white a0 and on an even index for a black a0

        int b1Index = refIndex;
        // Example: white a0 with refIndex 2 gives b1Index 3, since white-to-black changes sit at
        // odd indices.
        if (white ? (b1Index & 1) == 0 : (b1Index & 1) != 0)
        {
          b1Index++;
        }

        switch (mode)
        {
          case CodingMode.NULL:
            break;

          case CodingMode.PASS:

            // Pass mode: a0 jumps to b2, the change after b1; nothing is stored and the color is
            // kept.
            position = ReadChange(reference, b1Index + 1);
            refIndex = b1Index + 2;

            // Once a0 is at width, only terminators follow, so the search is skipped; otherwise
            // refIndex moves to the first reference change right of a0.
            if (position != width)
            {
              while (ReadChange(reference, refIndex) <= position)
              {
                refIndex++;
              }
            }
            break;

          case CodingMode.VERT_V0:

            // V0 mode: a1 equals b1; it is stored and the color flips.
            position = ReadChange(reference, b1Index);
            refIndex = b1Index + 1;

            white = !white;
            CheckRunCapacity(current, index);
            current[index++] = position;

            if (position != width)
            {
              while (ReadChange(reference, refIndex) <= position)
              {
                refIndex++;
              }
            }
            break;

          case CodingMode.VERT_VR1:
          case CodingMode.VERT_VR2:
          case CodingMode.VERT_VR3:

            // The offset is +1, +2 or +3; example: b1 40 with VR2 gives a1 42, then clamped to
            // width.
            position = ReadChange(reference, b1Index) + ((int)mode - (int)CodingMode.VERT_V0);
            refIndex = b1Index + 1;

            if (position > width)
            {
              position = width;
            }

            white = !white;
            CheckRunCapacity(current, index);
            current[index++] = position;

            if (position != width)
            {
              while (ReadChange(reference, refIndex) <= position)
              {
                refIndex++;
              }
            }
            break;

          case CodingMode.VERT_VL1:
          case CodingMode.VERT_VL2:
          case CodingMode.VERT_VL3:

            // The offset is -1, -2 or -3; example: b1 40 with VL3 gives 37, and values below 0 are
            // clamped to 0.
            position = ReadChange(reference, b1Index) + ((int)mode - (int)CodingMode.VERT_V0);

            if (position < 0)
            {
              position = 0;
            }

            // A change left of the previous stored change ends the row with the extra entry
            // instead of storing an out-of-order position.
            if (position < current[index - 1] && index != 1)
            {
              this.TerminateRow(current, index, width, true);
              return;
            }

            white = !white;
            CheckRunCapacity(current, index);
            current[index++] = position;

            if (position != width)
            {
              while (ReadChange(reference, refIndex) <= position)
              {
                refIndex++;
              }
            }
            break;

          case CodingMode.HORIZ:

            int firstRun;
            int secondRun;

            // Horizontal mode: one run of the current color, then one of the other; the color is
            // not flipped because after both runs a0 has the current color again.
            if (white)
            {
              firstRun = ReadWhiteCode();
              secondRun = ReadBlackCode();
            }
            else
            {
              firstRun = ReadBlackCode();
              secondRun = ReadWhiteCode();
            }

            // A negative result is an EOL or fill sentinel, which ends the row.
            if (firstRun < 0 || secondRun < 0)
            {
              this.TerminateRow(current, index, width, true);
              return;
            }

            // An a0 of -1 at the row start counts as column 0 when adding runs.
            if (position < 0)
            {
              position = 0;
            }

            position += firstRun;

            // If a1 passes width, only width is stored; otherwise a1 is stored and a2 is stored
            // clamped to width.
            if (position <= width)
            {
              CheckRunCapacity(current, index);
              current[index++] = position;

              position += secondRun;

              if (position > width)
              {
                position = width;
              }

              CheckRunCapacity(current, index);
              current[index++] = position;
            }
            else
            {
              position = width;
              CheckRunCapacity(current, index);
              current[index++] = position;
            }

            afterHorizontal = true;
            break;

          case CodingMode.ERROR:
          case CodingMode.UNCOMP:
          case CodingMode.PREM_EOL:

            // Error, uncompressed-mode and premature-EOL codes end the row; with eolPending, bits
            // up to the next EOL are skipped first, and SkipToEol(6) needs five more zeros before
            // the one bit.
            if (eolPending)
            {
              SkipToEol(0x6);
              eolPending = false;
            }

            this.TerminateRow(current, index, width, true);
            return;

          case CodingMode.ErrorOneCode:

            ImGearException.ThrowError(ImGearErrorCodes.FileBadFormat,
              StringDecoderOne.DecodeString(919233868));
            return;

          default:

            ImGearException.ThrowError(ImGearErrorCodes.FileBadFormat,
              StringDecoderTwo.DecodeString(919233907));
            return;
        }

        // Reaching width ends the row; after a pass code, the extra terminating entry is added.
        if (position >= width)
        {
          this.TerminateRow(current, index, width, mode == CodingMode.PASS);
          return;
        }
      }
    }
  }
}
