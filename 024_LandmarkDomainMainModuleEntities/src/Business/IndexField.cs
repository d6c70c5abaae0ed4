using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

namespace Landmark.Domain.MainModule.Entities.Business
{
    /// <summary>
    /// The document being keyed on the index screen: the entries typed so far, the names and links
    /// keyed with them, the stored document they are checked against, and which fields the index
    /// and verify passes require.
    /// </summary>
    public partial class IndexField
    {
        /// <summary>Tells listeners whether a field's entry passed validation, and why not.</summary>
        public delegate void IndexValidationEventHandler(object sender, bool e, string validationMessage = "");

        public static void ValidationChange(IndexValidationEventHandler handler, object sender, bool e, string validationMessage)
        {
            handler?.Invoke(sender, e, validationMessage);
        }

        /// <summary>Columns of the Document and DocumentLegal tables, read once at start-up.</summary>
        public static List<ColumnInfo> ColumnInfo { get; set; }

        /// <summary>Length of a DocumentLegal column, 0 when unknown.</summary>
        public static int GetLegalFieldSize(string columnName)
        {
            return GetFieldSize("DocumentLegal", columnName);
        }

        /// <summary>Length of a Document column, 0 when unknown.</summary>
        public static int GetDocumentFieldSize(string columnName)
        {
            return GetFieldSize("Document", columnName);
        }

        private static int GetFieldSize(string table, string columnName)
        {
            var column = ColumnInfo?.FirstOrDefault(c => string.Equals(c.TableName, table, StringComparison.OrdinalIgnoreCase)
                && string.Equals(c.ColumnName, columnName, StringComparison.OrdinalIgnoreCase));
            int size;
            return column != null && int.TryParse(column.Length, out size) ? size : 0;
        }

        /// <summary>The stored document; in verify mode the second keying is compared with it.</summary>
        public Document Document { get; set; }

        /// <summary>Second keying of a document already indexed.</summary>
        public bool IsVerifyMode { get; set; }

        public int? NameCount { get; set; }
        public int? PageCount { get; set; }
        public decimal? Consideration1 { get; set; }
        public decimal? Consideration2 { get; set; }
        public string Notes { get; set; }
        public string ReturnName { get; set; }
        public string ReturnAddress1 { get; set; }
        public string ReturnAddress2 { get; set; }
        public string ReturnCity { get; set; }
        public string ReturnState { get; set; }
        public string ReturnZip { get; set; }

        public BindingList<IndexNameField> DirectNames { get; set; } = new BindingList<IndexNameField>();
        public BindingList<IndexNameField> ReverseNames { get; set; } = new BindingList<IndexNameField>();
        public BindingList<IndexDocLinkField> DocLinks { get; set; } = new BindingList<IndexDocLinkField>();

        /// <summary>Fields that must be filled when indexing.</summary>
        public List<string> IndexFields { get; set; } = new List<string>();

        /// <summary>Fields that must be filled when verifying.</summary>
        public List<string> VerifyFields { get; set; } = new List<string>();
    }
}
