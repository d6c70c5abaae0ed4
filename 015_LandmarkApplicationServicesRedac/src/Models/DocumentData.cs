/*
 * Models extracted content as a document's fields and tables, each field carrying a value, page,
 * confidence, zones and alternative readings. DocumentField extends AlternativeDocumentField, so a
 * primary value and each alternative share Value, Page, Confidence and Zones, while only the
 * primary adds Name, Label, MapTo, roles and user flags.
 */
using System.Collections.Generic;

namespace Landmark.Application.Services.Redaction.CSIRedaction.Models
{
    internal class DocumentData
    {
        public List<DocumentField> Fields { get; set; }
        public List<DocumentTable> Tables { get; set; }
    }

    /// <summary>
    /// NotReady is value 0, so an unset state reads as not ready.
    /// </summary>
    internal enum BatchState{
        NotReady,
        Ready
    }

    



    internal class AlternativeDocumentField
    {
        public string Value { get; set; }
        public int Page { get; set; }
        public decimal Confidence { get; set; }
        public List<DocumentFieldZone> Zones { get; set; }
    }

    internal class DocumentTableField : DocumentField
    {
        public List<DocumentTableColumn> ColumnDefinitions { get; set; }
        public List<DocumentTableRow> Rows { get; set; }
    }

    internal class DocumentField: AlternativeDocumentField
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public string MapTo { get; set; }
        public bool UserModified { get; set; }
        public List<string> Roles { get; set; }
        public List<AlternativeDocumentField> Alternatives { get; set; }
        public bool UserAccepted { get; set; }
    }

    /// <summary>
    /// Inherits Name, Label and MapTo from DocumentTableColumn, so a table is labelled like a
    /// column.
    /// </summary>
    internal class DocumentTable: DocumentTableColumn
    {
        public List<DocumentTableColumn> ColumnDefinitions { get; set; }
        public List<DocumentTableRow> Rows { get; set; }
    }

    internal class DocumentTableColumn
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public string MapTo { get; set; }
    }

    internal class DocumentTableRow
    {
        public int Number { get; set; }
        /// <summary>
        /// Each cell is a full DocumentField, so it has its own confidence, zones and alternatives.
        /// </summary>
        public List<DocumentField> Columns { get; set; }
    }

    internal class DocumentFieldZone
    {
        public int Left { get; set; }
        public int Top { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
    }

    internal class DocumentFieldRole
    {
        public string Name { get; set; }
        public string Schema { get; set; }
    }
}
