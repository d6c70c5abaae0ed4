/*
 * Holds one row of recording statistics: a count and an average, both doubles, and the record date
 * kept as a string, each behind a plain field-backed property.
 */
namespace Landmark.Domain.MainModule.Entities
{
    public class Recording
    {
        private double _numberofRecordings;
        private string _recordDate;
        private double _avgRecordings;

        public double NumberofRecordings
        {
            get { return _numberofRecordings; }
            set { _numberofRecordings = value; }
        }

        public string RecordDate
        {
            get { return _recordDate; }
            set { _recordDate = value; }
        }

        public double AvgRecordings
        {
            get { return _avgRecordings; }
            set { _avgRecordings = value; }
        }
    }
}
