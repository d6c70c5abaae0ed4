/*
 * Metrics holds a list of Metric entries and recording counts, averages the busiest recordings,
 * and turns three raw date strings into display dates with matching presence flags. Metric works
 * out a red threshold from RedFactor, read either as an absolute number or as a percentage of its
 * own settable AvgRecordingsPerDay, and caps it at a Max rounded up from Queue. Every value is
 * computed on each read from the current properties, so nothing is cached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using Landmark.Infrastructure.CrossCutting.Utility;

namespace Landmark.Domain.MainModule.Entities
{
    public class Metrics : INotifyPropertyChanged
    {
        public List<Metric> List { get; set; }

        public Metrics()
        {
            this.List = new List<Metric>();
        }

        public List<Recording> Recordings { get; set; }

        /// <summary>
        /// Averages only the four highest NumberofRecordings values and gives 100 when Recordings
        /// is null or empty. For example, 10, 9, 8, 6 and 2 use the first four, 33 / 4 = 8.25,
        /// which rounds to 8. Math.Round on a decimal sends midpoints to the even number, so 8.5
        /// gives 8. Assigning this property has no effect.
        /// </summary>
        public long AvgRecordingsPerDay
        {
            get
            {
                long result = 100;
                long count = 0;
                double total = 0;

                if (this.Recordings == null)
                    return result;

                foreach (var r1 in this.Recordings.OrderByDescending(t => t.NumberofRecordings))
                {
                    count++;
                    total += r1.NumberofRecordings;
                    if (count >= 4)
                        break;
                }

                if(count > 0)
                    result = (long)Math.Round((decimal)total / count, 0);
                return result;
            }
            set
            {

            }
        }

        public string VerifiedDate { get; set; }

        public string VerifiedCFN { get; set; }
        public string RedactDate { get; set; }

        public string BelmeTroDate { get; set; }
        /// <summary>
        /// Gives an empty string when VerifiedDate can't be parsed, so bad input never throws.
        /// Otherwise it uses month/day/year with no leading zeros, such as 3/7/2021.
        /// </summary>
        public string FormattedVerifyDate
        {
            get
            {
                DateTime date;
                if (!DateTime.TryParse(VerifiedDate, out date))
                    return "";
                return date.ToString("M/d/yyyy");
            }
        }
        public string FormattedRedactDate
        {
            get
            {
                DateTime date;
                if (!DateTime.TryParse(RedactDate, out date))
                    return "";
                return date.ToString("M/d/yyyy");
            }
        }
        public string FormattedBelmeTroDate
        {
            get
            {
                DateTime date;
                if (!DateTime.TryParse(BelmeTroDate, out date))
                    return "";
                return date.ToString("M/d/yyyy");
            }
        }

        /// <summary>
        /// Checks the formatted value rather than the raw string, so a raw date that fails to parse
        /// counts as missing.
        /// </summary>
        public bool HasVerifiedDate
        {
            get
            {
                return !this.FormattedVerifyDate.IsEmpty();
            }
        }
        public bool HasRedactedDate
        {
            get
            {
                return !this.FormattedRedactDate.IsEmpty();
            }
        }
        public bool HasBelmeTroDate
        {
            get
            {
                return !this.FormattedBelmeTroDate.IsEmpty();
            }
        }

        public bool HasRecordings
        {
            get
            {
                return this.Recordings != null && this.Recordings.Count > 0;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }


    public class Metric : INotifyPropertyChanged
    {
        public string Label { get; set; }
        public long AvgRecordingsPerDay { get; set; }
        public string RedFactor { get; set; }
        /// <summary>
        /// When RedFactor does not parse, TryParse sets the result to 0.
        /// </summary>
        public double RedNumFactor
        {
            get
            {
                double result = 200;
                double.TryParse(RedFactor.NullSafeTrim(), out result);
                return result;
            }
        }
        /// <summary>
        /// Removes the percent sign and scales the value, so "25%" gives 0.25.
        /// </summary>
        public double RedPercentFactor
        {
            get
            {
                double result = 200;
                double.TryParse(RedFactor.NullSafeTrim().Replace("%", ""), out result);
                return result / 100;
            }
        }

        /// <summary>
        /// A factor with "%" is a share of AvgRecordingsPerDay, and the cast drops any fraction.
        /// For example, 80 with "25%" gives 20. A plain number is taken as is. Any result above
        /// Max, or a factor of exactly "0", returns Max. For example, "500" with Queue 150 gives
        /// 200.
        /// </summary>
        public long Red
        {
            get
            {
                long result = 200;

                if (this.RedFactor.NullSafeTrim().Contains("%"))
                {
                    result = (long)(this.AvgRecordingsPerDay * this.RedPercentFactor);
                }
                else
                {
                    result = (long)RedNumFactor;
                }
                    
                if (result > this.Max || this.RedFactor.NullSafeTrim() == "0")
                    return this.Max;

                return result;
            }
        }
        /// <summary>
        /// Rounds Queue up to the next multiple of 100, so 150 gives 200 and 200 stays 200. A Queue
        /// of 0 gives 100.
        /// </summary>
        public long Max
        {
            get
            {
                if (this.Queue == 0)
                    return 100;
                return (long)Math.Ceiling((double)this.Queue / 100.0) * 100;
            }
        }
        public long Queue { get; set; }

        /// <summary>
        /// Uses integer division, so a Max of 200 gives 20.
        /// </summary>
        public long Step
        {
            get
            {
                return this.Max / 10;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

    }
}
