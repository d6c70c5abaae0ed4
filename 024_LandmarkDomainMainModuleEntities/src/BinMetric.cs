/*
 * Holds per-bin counts, oldest dates and last users for each workflow stage, and derives views
 * from them. Process picks the bin's stage: the first stage with no oldest date, in the order set
 * by QCPosition. ProcessCompleted, ProcessOldest, ProcessPending, ProcessPercentCompleted and
 * LastUser then read that stage's counter, date or user. The stage names returned by Process must
 * match the case labels in those switches.
 */
using System;
using System.Linq;

namespace Landmark.Domain.MainModule.Entities
{
    public class BinMetric
    {
        public string Bin { get; set; }
        public int Total { get; set; }
        public int Created { get; set; }
        public int Scanned { get; set; }
        public int DocPreped { get; set; }
        public int ImageQCed { get; set; }
        public int Recorded { get; set; }
        public int Returned { get; set; }
        public int HoldCount { get; set; }
        public DateTime? OldestCreated { get; set; }
        public DateTime? OldestScanned { get; set; }
        public DateTime? OldestDocPreped { get; set; }
        public DateTime? OldestImageQCed { get; set; }
        public DateTime? OldestRecorded { get; set; }
        public DateTime? OldestReturned { get; set; }
        public string LastScanned { get; set; }
        public string LastDocPreped { get; set; }
        public string LastImageQCed { get; set; }
        public string LastRecorded { get; set; }
        public string LastReturned { get; set; }


        public string Color
        {
            get
            {
                var color = "Red";

                // A bin with any holds shows "Red"; a zero or negative HoldCount gives the fixed
                // ARGB string instead.
                if (this.HoldCount <= 0)
                {
                    return "#FFDDDDDD";
                }

                return color;
            }
        }

        public int PercentCompleted
        {
            get
            {
                // Computed in double and truncated by the int cast: 2 returned of 3 total gives
                // 66, not 67.
                return (int)((double)this.Returned / (double)this.Total * 100);
            }
        }

        public int Pending
        {
            get
            {
                return this.Total - this.Returned;
            }
        }

        public int ProcessCompleted
        {
            get
            {
                // The Cashier stage is counted by Recorded; any name without a case gives 0.
                switch (this.Process)
                {
                    case "Create":
                        return this.Total;
                    case "Scan":
                        return this.Scanned;
                    case "DocPrep":
                        return this.DocPreped;
                    case "ImageQC":
                        return this.ImageQCed;
                    case "Cashier":
                        return this.Recorded;
                    case "Return":
                        return this.Returned;

                }

                return 0;
            }
        }

        public DateTime? ProcessOldest
        {
            get
            {
                switch (this.Process)
                {
                    case "Create":
                        return this.OldestCreated;
                    case "Scan":
                        return this.OldestScanned;
                    case "DocPrep":
                        return this.OldestDocPreped;
                    case "ImageQC":
                        return this.OldestImageQCed;
                    case "Cashier":
                        return this.OldestRecorded;
                    case "Return":
                        return this.OldestReturned;
                }

                return null;
            }
        }

        public int ProcessPending
        {
            get
            {
                // Items not yet through the current stage: with Process "Scan", 10 total and 4
                // scanned, this is 6.
                return this.Total - this.ProcessCompleted;
            }
        }

        public int ProcessPercentCompleted
        {
            get
            {
                // Same truncating percentage as PercentCompleted, taken over the current stage's
                // count.
                return (int)((double)this.ProcessCompleted / (double)this.Total * 100);
            }
        }

        public DateTime? Oldest
        {
            get
            {
                // Nullable Min skips null entries and returns null only when all five are null;
                // OldestCreated is not among them.
                return (new DateTime?[]{
                    this.OldestScanned,
                    this.OldestDocPreped,
                    this.OldestImageQCed,
                    this.OldestRecorded,
                    this.OldestReturned
                }).Min();
            }
        }

        public string LastUser
        {
            get
            {
                // Cashier maps to LastRecorded; unmatched names give null.
                switch (this.Process)
                {
                    case "Scan":
                        return this.LastScanned;
                    case "DocPrep":
                        return this.LastDocPreped;
                    case "ImageQC":
                        return this.LastImageQCed;
                    case "Cashier":
                        return this.LastRecorded;
                    case "Return":
                        return this.LastReturned;
                }

                return null;
            }
        }

        /// <summary>
        /// Chooses which of the three stage orders Process follows after scanning.
        /// </summary>
        public QCProcessPositionType QCPosition { get; set; }

        public string Process
        {
            get
            {

                // Scan comes first whatever QCPosition is, so a bin with no scan date is always
                // reported at Scan.
                if (!this.OldestScanned.HasValue)
                {
                    return "Scan";
                }

                // Each block returns the first stage in its order whose oldest date is still null.
                // With AfterScan, a scan date and no QC date, the result is ImageQC even when
                // DocPrep is done.
                if (this.QCPosition == QCProcessPositionType.AfterScan)
                {
                    if (!this.OldestImageQCed.HasValue)
                    {
                        return "ImageQC";
                    }

                    if (!this.OldestDocPreped.HasValue)
                    {
                        return "DocPrep";
                    }

                    if (!this.OldestRecorded.HasValue)
                    {
                        return "Cashier";
                    }
                }

                if (this.QCPosition == QCProcessPositionType.AfterDocPrep)
                {
                    if (!this.OldestDocPreped.HasValue)
                    {
                        return "DocPrep";
                    }

                    if (!this.OldestImageQCed.HasValue)
                    {
                        return "ImageQC";
                    }

                    if (!this.OldestRecorded.HasValue)
                    {
                        return "Cashier";
                    }
                }

                //If ImageQC position is after Cashier position, ImageQC defines the ending process time 
                if (this.QCPosition == QCProcessPositionType.AfterCashier)
                {
                    if (!this.OldestDocPreped.HasValue)
                    {
                        return "DocPrep";
                    }

                    if (!this.OldestRecorded.HasValue)
                    {
                        return "Cashier";
                    }

                    if (!this.OldestImageQCed.HasValue)
                    {
                        return "ImageQC";
                    }
                }

                // Reached when every stage date in the chosen order is set, or when QCPosition
                // matches none of the three values. OldestReturned is not checked, so a finished
                // bin stays at Return.
                return "Return";

            }
        }
    }
}
