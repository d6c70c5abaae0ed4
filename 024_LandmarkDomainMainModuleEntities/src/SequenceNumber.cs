using System;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.CodeDom.Compiler;
using Landmark.Infrastructure.CrossCutting.Utility;
using FENRIZA.Domain.Core.Entities;

namespace Landmark.Domain.MainModule.Entities
{
    public partial class SequenceNumber
    {
        public override string ToString()
        {
            return Code;
        }

        //Return True if all Chars in inputToCheck are in validCharList
        private bool PassCheckForValidChars(string validChars, string inputToCheck)
        {
            bool ret = true;
            // Empty input passes.
            foreach (char c in inputToCheck)
            {
                if (!validChars.Contains(c))
                {
                    ret = false;
                    break;
                }
            }

            return ret;
        }

        //If we are starting again at the first seq for the day then change the format for the new date
        //This is only used for Document SequenceNumber object so make sure you use the right one
        private long CheckAndCorrectSeqForFirstOfTheDay(long value)
        {
            if (Format.IsEmpty()) return value;

            long ret;

            DateTime dt = DateTime.Now;
            string test1, test2;
            int index, index2;
            string index1;

            if (Format.NullSafeTrimToLower().Contains("x"))
            {
                index1 = "";
                index = 0;
                foreach (char c in Format)
                {
                    // Each 'x' takes the digit of value at the same position. Only lowercase 'x'
                    // is substituted, although the check above ignores case.
                    if (c == 'x') { index1 += value.ToString().PadLeft(Format.Length, '0').Substring(index, 1); }
                    else { index1 += c.ToString(); };
                    index++;

                }
                index1 = index1.Replace("yyyy", dt.Year.ToString()).Replace("yy", dt.Year.ToString().PadLeft(4, '0').Right(2)).Replace("mm", dt.Month.ToString().PadLeft(2, '0')).Replace("dd", dt.Day.ToString().PadLeft(2, '0'));
                ret = 0;
                // If the result is not a plain number, TryParse leaves ret at 0.
                Int64.TryParse(index1, out ret);

                return ret;
            }

            test1 = Format;
            // Date tokens expand to exactly their own length (yyyy to 4 digits, yy, mm and dd to
            // 2), so test1 lines up character for character with Format. yyyy is replaced before
            // yy so it is not split. With Format "yymmddnnn", test1 is today's yymmdd followed by
            // "000".
            test1 = test1.Replace("yyyy", dt.Year.ToString()).Replace("yy", dt.Year.ToString().PadLeft(4, '0').Right(2)).Replace("mm", dt.Month.ToString().PadLeft(2, '0')).Replace("dd", dt.Day.ToString().PadLeft(2, '0')).Replace("n", "0");
            test2 = "";
            index = 0;
            index2 = 0;
            // Keeps the digit of value at each non-'n' position of Format and zeroes the counter
            // positions, so test2 holds the date part stored in value.
            foreach (char c in Format)
            {
                if (c == 'n') test2 += "0";
                else test2 += value.ToString().PadLeft(Format.Length, '0').Substring(index2, 1);
                index2++;
            }

            // A different date part means a new day, so the counter restarts from today's base,
            // which the caller then increments to the ...001 number.
            if (test1 != test2)
            {
                ret = 0;
                Int64.TryParse(test1, out ret);

                return ret;
            }

            return value;
        }
    }

    public partial class SequenceNumber : Publisher, IPublisher, ISequenceNumber
    {
        public string GetAndAdvanceBookSequenceNumber()
        {
            // A real prefix is returned as the number and the counter does not advance.
            if (!string.IsNullOrWhiteSpace(CleanPrefix))
            {
                return CleanPrefix;
            }

            // A null counter counts as 0, as the other getters read it, so it advances to 1.
            SequenceNumber1 = SequenceNumber1.HasValue ? SequenceNumber1.Value + 1 : 1;
            return SequenceNumber1.Value.ToString();
        }

        public Int64 GetAndAdvanceSequenceNumber()
        {
            Int64 sequenceNumber = 0;
            if (SequenceNumber1.HasValue)
            {
                sequenceNumber = SequenceNumber1.Value;
            }

            //check if we start a new day so we need to change format
            //This is only used for Document SequenceNumber object so make sure you use the right one
            SequenceNumber1 = CheckAndCorrectSeqForFirstOfTheDay(sequenceNumber);
            // Returns the number after incrementing, whereas the cnt overload returns the value
            // from before the advance.
            SequenceNumber1 = SequenceNumber1.HasValue ? SequenceNumber1.Value + 1 : default(Int64?);
            return SequenceNumber1.Value;
        }

        /// <summary>
        /// Getting a comboSeqNo for a file sequenceNumber.
        /// </summary>
        /// <param name="cnt">The number of times the seqNo is used.</param>
        /// <returns></returns>
        public string GetAndAdvanceSequenceNumber(int cnt)
        {
            Int64 tempSequenceNumber = 0;
            if (SequenceNumber1.HasValue)
            {
                tempSequenceNumber = SequenceNumber1.Value;
            }
            // Reserves a block of cnt numbers; a null counter counts as 0.
            SequenceNumber1 = tempSequenceNumber + cnt;

            if (!Format.IsEmpty())
            {
                string padFormat = this.Format.Replace("n", "0");
                string sequenceText = tempSequenceNumber.ToString();

                if (sequenceText.Length >= this.Format.Length) { return sequenceText; }

                // Left-pads with the leading characters of Format, 'n' as '0'. Format "yynnnn" and
                // 42 give "yy0042"; other letters are copied literally.
                sequenceText = padFormat.Substring(0, this.Format.Length - sequenceText.Length) + sequenceText;

                return sequenceText;
            }

            return tempSequenceNumber.ToString();
        }
        public void SetSequenceNumber(Int32 number)
        {
            SequenceNumber1 = number;
        }



        //this function does not advance the sequenceNumber on the sequenceNumber object
        public string GetCurrentBookSequenceNumber()
        {
            if (!string.IsNullOrWhiteSpace(CleanPrefix)) { return CleanPrefix; }

            Int64 sequenceNumber = 0;
            if (SequenceNumber1.HasValue)
            {
                sequenceNumber = SequenceNumber1.Value;
            }
            return sequenceNumber.ToString();
        }






        public Int64 GetCurrentSequenceNumber()
        {
            Int64 sequenceNumber = 0;
            if (SequenceNumber1.HasValue)
            {
                sequenceNumber = SequenceNumber1.Value;
            }
            return sequenceNumber;
        }

        public static SequenceNumber CreateNew()
        {
            SequenceNumber seqno = new SequenceNumber();
            seqno.SequenceNumber1 = 0;
            return seqno;
        }

        /// <summary>
        /// Returns a copy of this entity with the primary keys set to 0.
        /// </summary>
        /// <returns>A copy of this entity with the primary keys set to 0.</returns>
        public SequenceNumber CopyWithoutIDs()
        {
            SequenceNumber seqNoBook = Copy();
            // The Id setter allows this only while the copy is untracked or in the Added state.
            seqNoBook.Id = 0;

            return seqNoBook;
        }

        public SequenceNumber Copy()
        {
            SequenceNumberDTO dtoSeqNoBook = SequenceNumberDTO.GetDTOFromDomainEntity(this);

            //Return Copy
            return SequenceNumberDTO.GetDomainEntityFromDTO(dtoSeqNoBook);
        }

        #region Custom properties
        public string CleanPrefix
        {
            get {                
                string result = Prefix.NullSafeTrim();
                // "@" only flags UseOneSeqForAllPagesOnDoc, so it counts as no prefix.
                if (result == "@") { result = ""; }
                return result;
            }
        }

        public bool UseOneSeqForAllPagesOnDoc
        {
            get
            {
                if (Prefix.NullSafeTrim() == "@") { return true; }
                return false;
            }
        }
        #endregion


        public SequenceNumber()
        {
        }
    }
}
