using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using Landmark.Domain.MainModule.Entities.Business;

namespace Landmark.Domain.MainModule.Entities
{
    // What the client's index, verify and queue screens (019 ViewModels/Index, ViewModels/Processes) ask of a document:
    // its keyed values as an IndexField and back, the index and verify keyings of its names and links (IndexName /
    // VerifyName, IndexDisplayText / VerifyDisplayText) and their comparison, and the queue screens' flags.
    public partial class Document
    {
        /// <summary>Document types by id, filled by the queue screen that checks index and redaction state.</summary>
        public static Dictionary<long, DocumentType> DocumentTypesUsedForCheckingIndexAndRedactStatusInManageQueues { get; set; }

        public QueueItemType QueueItemType { get; set; }
        public bool AwaitingReturnFromAutoIndex { get; set; }
        public bool AwaitingReturnFromRedaction { get; set; }
        public bool RedactionRequest { get; set; }
        /// <summary>The empty-field rule the third indexing compares legals with.</summary>
        public EmptyLegalRule Index3EmptyLegalRule { get; set; }

        /// <summary>The value of the document's property of that name; null for a name it does not have.</summary>
        public object this[string propertyName]
        {
            get { return GetType().GetProperty(propertyName)?.GetValue(this); }
        }

        /// <summary>For a child document, the order's document it was split from; null otherwise.</summary>
        public Document Source()
        {
            return IsChildDoc ? Order?.Documents?.FirstOrDefault(d => d.Id == ParentDocId) : null;
        }

        /// <summary>True when the document's type asks for its no-tax flag (BitField9) among the tax fields and the flag is set.</summary>
        public bool IsBitField9TrueForNoTaxFee(IEnumerable<DocumentTypeField> taxFields)
        {
            return BitField9 == true && taxFields.Any(f => string.Equals(f.FieldName, "BitField9", StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The next letter page: "A" gives "B", "Z" gives "AA", "AZ" gives "BA".</summary>
        public static string GetNext_A_Page(string page)
        {
            var letters = (page ?? string.Empty).ToCharArray();
            for (int i = letters.Length - 1; i >= 0; i--)
            {
                if (letters[i] == 'Z' || letters[i] == 'z')
                {
                    letters[i] = letters[i] == 'Z' ? 'A' : 'a';
                    continue;
                }
                letters[i]++;
                return new string(letters);
            }
            return (letters.Length > 0 && char.IsLower(letters[0]) ? "a" : "A") + new string(letters);
        }

        // The first keying is written to IndexName / IndexDisplayText, the second to VerifyName / VerifyDisplayText.
        public void UpdateIndexNameFields()
        {
            foreach (var name in DocumentNames) name.IndexName = name.FullName;
        }

        public void UpdateVerifyNameFields()
        {
            foreach (var name in DocumentNames) name.VerifyName = name.FullName;
        }

        public void UpdateIndexDocLinksFields()
        {
            foreach (var link in DocumentReferences)
            {
                link.IndexDisplayText = link.DisplayText;
                link.IndexDocumentRefId = link.DocumentRefId;
            }
        }

        public void UpdateVerifyDocLinksFields()
        {
            foreach (var link in DocumentReferences)
            {
                link.VerifyDisplayText = link.DisplayText;
                link.VerifyDocumentRefId = link.DocumentRefId;
            }
        }

        /// <summary>The names and links where the first and second keying differ, one line each, for the third indexer.</summary>
        public string GetIndexing3ComparisonFields()
        {
            var diffs = new StringBuilder();
            foreach (var name in DocumentNames.Where(n => !string.Equals(n.IndexName.NullSafeTrim(), n.VerifyName.NullSafeTrim(), StringComparison.OrdinalIgnoreCase)))
                diffs.AppendLine(string.Format("{0} Name {1}: {2} / {3}", name.NameType.GetValueOrDefault() == 0 ? "Direct" : "Reverse", name.NameSequence, name.IndexName, name.VerifyName));
            foreach (var link in DocumentReferences.Where(l => !string.Equals(l.IndexDisplayText.NullSafeTrim(), l.VerifyDisplayText.NullSafeTrim(), StringComparison.OrdinalIgnoreCase)))
                diffs.AppendLine(string.Format("Doc Link {0}: {1} / {2}", link.ReferenceSequence, link.IndexDisplayText, link.VerifyDisplayText));
            return diffs.ToString();
        }

        /// <summary>
        /// The document's keyed values, names (NameType 0 direct, 1 reverse), links and legals as the index screen edits
        /// them; what the verifier keys is compared with the values read here (RealFullName, RealInfo).
        /// </summary>
        public IndexField GetIndexField(List<string> verifyFields = null, List<string> indexFields = null, bool search = false, string multiDefault = "", string textDefault = "")
        {
            var field = new IndexField { Document = this, DocumentTypeID = DocumentTypeId, Category = (DocCategory)Category.GetValueOrDefault() };
            CopyValues(this, field, null);
            if (verifyFields != null) field.VerifyFields = verifyFields;
            if (indexFields != null) field.IndexFields = indexFields;
            if (search)
            {
                field.MultiText1s = field.MultiText2s = multiDefault;
                foreach (var p in typeof(IndexField).GetProperties().Where(p => p.Name.StartsWith("TextField") && p.Name.EndsWith("s") && p.PropertyType == typeof(string)))
                    p.SetValue(field, textDefault);
            }
            foreach (var n in DocumentNames.OrderBy(n => n.NameSequence))
            {
                var name = new IndexNameField
                {
                    Id = n.Id, FullName = n.FullName, NameSequence = n.NameSequence, GroupNumber = n.GroupNumber.GetValueOrDefault(),
                    RealFullName = n.FullName, VerifyName = n.VerifyName, VerifiedByUserId = n.VerifiedByUserId, VerifiedDate = n.VerifiedDate,
                    VerifierAction = n.VerifierResult, AddedAfterVerify = n.AddedAfterVerify, DeletedAfterVerify = n.DeletedAfterVerify,
                    Confidential = n.Confidential == true, ParentIndexField = field
                };
                Link(name, n);
                (n.NameType.GetValueOrDefault() == 0 ? field.DirectNames : field.ReverseNames).Add(name);
            }
            foreach (var r in DocumentReferences.OrderBy(r => r.ReferenceSequence))
            {
                var link = new IndexDocLinkField
                {
                    Id = r.Id, DisplayText = r.DisplayText, RefDocId = r.DocumentRefId, CFNKeyPunch = r.CFNKeyPunch, BookKeyPunch = r.BookKeyPunch,
                    PageKeyPunch = r.PageKeyPunch, GroupNumber = r.GroupNumber.GetValueOrDefault(), OrderId = OrderId,
                    VerifyDisplayText = r.VerifyDisplayText, VerifyRefDocId = r.VerifyDocumentRefId.GetValueOrDefault(), VerifierAction = r.VerifierResult,
                    VerifiedByUserId = r.VerifiedByUserId, VerifiedDate = r.VerifiedDate, AddedAfterVerify = r.AddedAfterVerify == true,
                    DeletedAfterVerify = r.DeletedAfterVerify == true, Confidential = r.Confidential == true, ParentIndexField = field
                };
                link.RealInfo = link.Clone();
                Link(link, r);
                field.DocLinks.Add(link);
            }
            foreach (var l in DocumentLegals)
            {
                var legal = new IndexLegalField();
                CopyValues(l, legal, null);
                Link(legal, l);
                field.Legals.Add(legal);
            }
            return field;
        }

        /// <summary>
        /// Writes what was keyed back: the values of the fields on the screen (all of them without a field list), the
        /// document type, and the names, links and legals (matched by Id; new ones added, dropped ones removed).
        /// </summary>
        public void UpdateFromIndexField(IndexField field, bool bulk, IEnumerable<DocumentTypeField> fields = null, bool search = false)
        {
            if (field == null) return;
            var shown = fields?.Select(f => f.FieldName).Where(n => n != null).ToList();
            CopyValues(field, this, p => typeof(IDocument).GetProperty(p.Name) != null && p.Name != "Id" && p.Name != "OrderId" && (shown == null || shown.Contains(p.Name)));
            DocumentTypeId = field.DocumentTypeID;

            var names = field.DirectNames.Select(n => new { n, type = 0 }).Concat(field.ReverseNames.Select(n => new { n, type = 1 })).ToList();
            var nameEntities = Sync(names.Select(x => x.n), DocumentNames, n => n.Id, d => d.Id);
            for (int i = 0; i < names.Count; i++)
            {
                var x = names[i];
                var name = nameEntities[i];
                name.FullName = x.n.FullName;
                name.NameType = x.type;
                name.NameSequence = x.n.NameSequence;
                name.GroupNumber = x.n.GroupNumber;
                name.VerifyName = x.n.VerifyName;
                name.VerifiedByUserId = x.n.VerifiedByUserId;
                name.VerifiedDate = x.n.VerifiedDate;
                name.VerifierResult = x.n.VerifierAction;
                name.AddedAfterVerify = x.n.AddedAfterVerify;
                name.DeletedAfterVerify = x.n.DeletedAfterVerify;
            }

            var links = Sync(field.DocLinks, DocumentReferences, l => l.Id, d => d.Id);
            for (int i = 0; i < links.Count; i++)
            {
                var l = field.DocLinks[i];
                var link = links[i];
                link.DisplayText = l.DisplayText;
                link.DocumentRefId = l.RefDocId;
                link.CFNKeyPunch = l.CFNKeyPunch;
                link.BookKeyPunch = l.BookKeyPunch;
                link.PageKeyPunch = l.PageKeyPunch;
                link.ReferenceSequence = i + 1;
                link.GroupNumber = l.GroupNumber;
                link.VerifyDisplayText = l.VerifyDisplayText;
                link.VerifyDocumentRefId = l.VerifyRefDocId;
                link.VerifiedByUserId = l.VerifiedByUserId;
                link.VerifiedDate = l.VerifiedDate;
                link.VerifierResult = l.VerifierAction;
                link.AddedAfterVerify = l.AddedAfterVerify;
                link.DeletedAfterVerify = l.DeletedAfterVerify;
            }

            var legals = Sync(field.Legals, DocumentLegals, l => l.Id, d => d.Id);
            for (int i = 0; i < legals.Count; i++)
                CopyValues(field.Legals[i], legals[i], p => p.Name != "Id" && p.Name != "DocumentId");
        }

        // Which stored row each keyed name, link or legal was read from or written to, so that writing the keying back
        // again (each save) updates the same rows instead of adding new ones for entries not yet stored.
        private static readonly ConditionalWeakTable<object, object> IndexEntities = new ConditionalWeakTable<object, object>();

        /// <summary>
        /// The stored row of each keyed entry, in the entries' order: the row it was read from or last written to, else
        /// the row with its Id, else a new row; rows no entry keeps are removed.
        /// </summary>
        private static List<TEntity> Sync<TItem, TEntity>(IEnumerable<TItem> items, ICollection<TEntity> entities, Func<TItem, long> itemId, Func<TEntity, long> entityId)
            where TItem : class where TEntity : class, new()
        {
            var rows = new List<TEntity>();
            foreach (var item in items)
            {
                object known;
                var row = IndexEntities.TryGetValue(item, out known) && entities.Contains((TEntity)known) ? (TEntity)known
                    : itemId(item) > 0 ? entities.FirstOrDefault(e => entityId(e) == itemId(item) && !rows.Contains(e)) : null;
                if (row == null)
                {
                    row = new TEntity();
                    entities.Add(row);
                }
                Link(item, row);
                rows.Add(row);
            }
            foreach (var stale in entities.Where(e => !rows.Contains(e)).ToList())
                entities.Remove(stale);
            return rows;
        }

        private static void Link(object item, object row)
        {
            IndexEntities.Remove(item);
            IndexEntities.Add(item, row);
        }

        /// <summary>Copies every readable value or text property to the same-named writable property of the same type.</summary>
        private static void CopyValues(object from, object to, Func<PropertyInfo, bool> include)
        {
            var targets = to.GetType().GetProperties().Where(p => p.CanWrite && p.GetSetMethod() != null && p.GetIndexParameters().Length == 0)
                .GroupBy(p => p.Name).ToDictionary(g => g.Key, g => g.First());
            foreach (var p in from.GetType().GetProperties().Where(p => p.CanRead && p.GetIndexParameters().Length == 0
                && (p.PropertyType.IsValueType || p.PropertyType == typeof(string))).GroupBy(p => p.Name).Select(g => g.First()))
            {
                PropertyInfo target;
                if (targets.TryGetValue(p.Name, out target) && target.PropertyType == p.PropertyType && (include == null || include(p)))
                    target.SetValue(to, p.GetValue(from));
            }
        }
    }
}
