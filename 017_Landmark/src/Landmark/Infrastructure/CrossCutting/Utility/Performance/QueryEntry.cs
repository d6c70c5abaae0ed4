using System;
using System.ComponentModel;

namespace Landmark.Infrastructure.CrossCutting.Utility.Performance
{
    /// <summary>
    /// Defines a query entry (usually an SQL query)
    /// </summary>
    public class QueryEntry : INotifyPropertyChanged
    {
        /// <summary>
        /// A backing field lets End raise change events. The other properties raise none.
        /// </summary>
        private DateTime? _end;

        /// <summary>
        /// Gets or sets the id for this query.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the type of this query.
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Gets or sets query text.
        /// </summary>
        public string QueryText { get; set; }

        /// <summary>
        /// When the query was started.
        /// </summary>
        public DateTime Start { get; set; }

        /// <summary>
        /// If there was an exception, the exception message.
        /// </summary>
        public string Exception { get; set; }

        /// <summary>
        /// When the query was finished.
        /// </summary>
        public DateTime? End
        {
            get { return _end; }
            set
            {
                _end = value;
                // Raised on every set, even when the value is unchanged. Difference is notified
                // too, because it is computed from End.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(End)));
                // Difference is null while End is null. For example, a start at 10:00:00 and an
                // end at 10:00:02.5 give 2.5 seconds.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Difference)));
            }
        }

        /// <summary>
        /// Difference between (<see cref="End"/> - <see cref="Start"/>)
        /// </summary>
        public TimeSpan? Difference => End - Start;

        /// <summary>
        /// Parameters for query execution
        /// </summary>
        public string Parameters { get; set; }

        /// <summary>
        /// Add implementation for notifying when property changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
