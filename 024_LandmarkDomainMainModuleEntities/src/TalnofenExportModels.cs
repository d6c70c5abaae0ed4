/*
 * Turns export records into pipe-delimited text lines by reflection and groups one document's
 * records into a single CRLF-separated block. MelvaLiaExport is filled in steps: its constructor
 * creates the header and empty lists, callers add party, legal and linked-document items, and
 * Total is assigned last, before ToString is called.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Landmark.Domain.MainModule.Entities
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public class MelvaLiaExportAttribute : Attribute
    {
        public int Order { get; set; }
    }

    /// <summary>
    /// T must be the deriving class itself, as in MelvaLiaExportHeader :
    /// MelvaLiaExportItem&lt;MelvaLiaExportHeader&gt;, because properties are read from typeof(T)
    /// but values from this.
    /// </summary>
    public class MelvaLiaExportItem<T>
    {
        public override string ToString()
        {
            // Every public instance property of T needs a MelvaLiaExportAttribute; a property
            // without one makes GetCustomAttribute return null and ToString throw. Null values
            // become empty fields. Two properties with the same Order keep the order reflection
            // returns them in.
            return string.Join("|", typeof(T).GetProperties(BindingFlags.Instance | BindingFlags.Public)
                      .OrderBy(x => x.GetCustomAttribute<MelvaLiaExportAttribute>().Order)
                      .Select(x => Convert.ToString(x.GetValue(this, null))).ToArray());
        }
    }

    public class MelvaLiaExport
    {
        public MelvaLiaExportHeader Header { get; set; }
        public List<MelvaLiaExportParty> Party { get; set; }
        public List<MelvaLiaExportLegalRecord> LegalRecord { get; set; }
        public List<MelvaLiaExportLinkedDocument> LinkedDocument { get; set; }
        public MelvaLiaExportTotal Total { get; set; }

        /// <summary>
        /// Records come out as header, parties, legals, linked documents, then trailer. Total is
        /// not set by the constructor, so it must be assigned before this is called.
        /// </summary>
        public override string ToString()
        {
            var records = new List<string>
            {
                Header.ToString(),
                string.Join("\r\n", Party.Select(x => x.ToString()).ToArray()),
                string.Join("\r\n", LegalRecord.Select(x => x.ToString()).ToArray()),
                string.Join("\r\n", LinkedDocument.Select(x => x.ToString()).ToArray()),
                Total.ToString(),
            };

            // An empty list joins to an empty string and is dropped here, so no blank lines appear
            // between record groups.
            return string.Join("\r\n", records.Where(x => !string.IsNullOrWhiteSpace(x)).ToArray());
        }

        public MelvaLiaExport(Document document)
        {
            Header = new MelvaLiaExportHeader(document);
            LegalRecord = new List<MelvaLiaExportLegalRecord>();
            LinkedDocument = new List<MelvaLiaExportLinkedDocument>();
            Party = new List<MelvaLiaExportParty>();
        }
    }
}
