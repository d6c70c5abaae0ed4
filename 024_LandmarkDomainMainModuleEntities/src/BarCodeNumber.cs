/*
 * Builds a 20-digit number and its bar code text from a service type code, a DUNS number and a
 * sequence number. PIC places the digits of those three values in an int array, and PICNUMBER
 * reads them back as a string with the MOD10 check digit appended. HumanNumber and BarCode then
 * format that string for display or encoding. Each value is computed again on every read from
 * CertifiedMail, DUNS and SeqenceNumber, so changing any of them changes all the derived values.
 */
using System;
using System.Linq;

namespace Landmark.Domain.MainModule.Entities
{
    public class BarCodeNumber
    {
        public static BarCodeNumber CreateNew(bool certified, int duns, int seq)
        {
            return new BarCodeNumber
            {
                CertifiedMail = certified,
                DUNS = duns,
                SeqenceNumber = seq
            };
        }

        public string StartCode => ((char)105).ToString();
        public string StopCode => ((char)106).ToString();

        public bool CertifiedMail { get; set; }
        public int ServiceTypeCode => (CertifiedMail == true ? 71 : 77);
        public int DUNS { get; set; }
        public int SeqenceNumber { get; set; }

        /// <summary>
        /// Zero-pads number to the given width with the "D" format and returns the digit at the
        /// 1-based position: 42 with 8 digits gives "00000042", and position 7 gives 4. A value
        /// wider than digits is not cut, so positions count from its leftmost digit. A non-digit,
        /// such as the sign of a negative number, parses to 0.
        /// </summary>
        public int GetPositionDigitOfNumber(int number, int digits, int position)
        {
            var status = number.ToString("D"+digits.ToString()).Substring(position - 1, 1);
            int intstatus = 0;
            int.TryParse(status, out intstatus);
            return intstatus;
        }

        public int[] PIC
        {
            get
            {
                // Indices 20 down to 2 hold the 19 digits, most significant at index 20; indices 0
                // and 1 stay 0 and are cut off by PICNUMBER.
                var picnumber = new int[21];
    
                picnumber[20] = GetPositionDigitOfNumber(ServiceTypeCode,2, 1);
                picnumber[19] = GetPositionDigitOfNumber(ServiceTypeCode,2,2);
                picnumber[18] = GetPositionDigitOfNumber(DUNS,9,1);
                picnumber[17] = GetPositionDigitOfNumber(DUNS,9,2);
                picnumber[16] = GetPositionDigitOfNumber(DUNS,9,3);
                picnumber[15] = GetPositionDigitOfNumber(DUNS,9,4);
                picnumber[14] = GetPositionDigitOfNumber(DUNS,9,5);
                picnumber[13] = GetPositionDigitOfNumber(DUNS,9,6);
                picnumber[12] = GetPositionDigitOfNumber(DUNS,9,7);
                picnumber[11] = GetPositionDigitOfNumber(DUNS,9,8);
                picnumber[10] = GetPositionDigitOfNumber(DUNS,9,9);
                picnumber[9] = GetPositionDigitOfNumber(SeqenceNumber,8,1);
                picnumber[8] = GetPositionDigitOfNumber(SeqenceNumber,8,2);
                picnumber[7] = GetPositionDigitOfNumber(SeqenceNumber,8,3);
                picnumber[6] = GetPositionDigitOfNumber(SeqenceNumber,8,4);
                picnumber[5] = GetPositionDigitOfNumber(SeqenceNumber,8,5);
                picnumber[4] = GetPositionDigitOfNumber(SeqenceNumber,8,6);
                picnumber[3] = GetPositionDigitOfNumber(SeqenceNumber,8,7);
                picnumber[2] = GetPositionDigitOfNumber(SeqenceNumber,8,8);

                return picnumber;
            }
        }

        public string PICNUMBER
        {
            get
            {
                // Reversing yields indices 20..0, and the first 19 characters drop the two unused
                // slots. Service 71, DUNS 123456789 and sequence 42 give 7112345678900000042, plus
                // check digit 3.
                return String.Join("", Enumerable.Reverse(this.PIC)).Substring(0, 19) + this.MOD10.ToString();
            }
        }

        public string HumanNumber
        {
            get
            {
                var value = this.PICNUMBER;
                // Splits the 20 characters into five groups of four, e.g. 7112 3456 7890 0000
                // 0423.
                return value.Substring(0, 4) + " " + value.Substring(4, 4) + " " +
                    value.Substring(8, 4) + " " + value.Substring(12, 4) + " " + value.Substring(16, 4);
            }
        }

        public string BarCode
        {
            get
            {
                return this.StartCode +
                        this.PICNUMBER +
                        this.MOD13C +
                        this.StopCode;
            }
        }

        public int MOD10
        {
            get
            {
                // Digits at even indices are weighted by 3; these are the 1st, 3rd, ... 19th
                // characters of the number. The rest are weighted by 1. In the example 34 * 3 + 25
                // = 127, and the last loop picks 3 so the total reaches 130.
                int sum = 0;
                for (int i = 2; i < 21; i += 2)
                {
                    sum += PIC[i];
                }

                int oddtot = sum * 3;
                sum = 0;

                for (int i = 3; i < 20; i += 2)
                {
                    sum += PIC[i];
                }

                double s = oddtot + sum;
                int mod10 = 0;

                for (int i = 0; i < 10; i++)
                {
                    if ((s + i) % 10 == 0)
                    {
                        mod10 = i;
                        break;
                    }

                }

                return mod10;

            }
        }

        public int MOD13
        {
            get
            {
                // Seeded with the start character's code. Each character adds its UTF-16 code
                // times its index, so a '0' adds 48 * i. The loop starts at index 1, and the
                // result modulo 103 lies in 0..102.
                int start = this.StartCode.ToCharArray()[0];
                var arr = this.PICNUMBER.ToCharArray();
                for (int i = 1; i < arr.Length; i++)
                {
                    start += (i * arr[i]);
                }
                return start % 103;
            }
        }

        public string MOD13C
        {
            get
            {
                // The 0..102 checksum is cast straight to a char, which BarCode places between the
                // digits and the stop character.
                return ((char)this.MOD13).ToString();
            }
        }
    }
}
