/*
 * Maps a vendor field name to a field and table name, and on each read resolves the table name to
 * an entity type in the domain entities assembly.
 */
using System;

namespace Dalvaza.Application.Services.Redaction.CSIRedaction
{
    public class IndexFieldMapping
    {
        public string VendorFieldName { get; set; }
        public string FieldName { get; set; }
        public string TableName { get; set; }
        public Type TableType { 
            get{ 
                Type tableType = null; 
                // A null or empty TableName skips the lookup, so the property returns null.
                if(!string.IsNullOrEmpty(TableName)){
                    var ns = "Dalvaza.Domain.MainModule.Entities";
                    // Assembly-qualified name: namespace-qualified type, then the assembly, whose
                    // name equals the namespace; "Case" gives
                    // "Dalvaza.Domain.MainModule.Entities.Case,
                    // Dalvaza.Domain.MainModule.Entities".
                    var fullName = ns + "." + TableName + ", " + ns;
                    // The lookup ignores case and returns null instead of throwing when no such
                    // type is found.
                    tableType = Type.GetType(fullName, false, true);
                }
                return tableType;
            }
        }
    }
}
