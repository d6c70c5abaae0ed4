/*
 * Holds audit records: each AuditItem is one field's change from one value to another, and
 * AuditTable groups items under a table name.
 */
using System.Collections.Generic;


namespace Landmark.Wpf.Client.Models.Audit
{
    public class AuditItem
    {
        public long Id { get; set; }
        public string AuditDisplay { get; set; }
        public string Field { get; set; }
        public string From { get; set; }
        public string To { get; set; }
    }

    public class AuditTable
    {
        public string TableName { get; set; }
        public IEnumerable<AuditItem> Items { get; set; }
    }
}
