/*
 * Loads field mappings from an IndexFieldMapping.json file in the executing assembly's folder, and
 * looks them up by vendor field name and table name, ignoring case under the current culture. The
 * constructor and CreateIndexFieldMappingsFromFile find and parse the file the same way. If the
 * file is missing or blank, the constructor leaves Mappings null, while the static method returns
 * an empty list. TableType resolves a mapping's table name to a Type in the entities assembly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.IO;
using Landmark.Domain.MainModule.Entities.Business.Imaging;

namespace Landmark.Domain.MainModule.Entities.Business.Services.Redaction
{
    /// <summary>
    /// IndexFieldMappings
    /// </summary>
    public class IndexFieldMappings
    {
        /// <summary>
        /// Gets or sets the Mappings
        /// </summary>
        public List<IndexFieldMapping> Mappings { get; set; }

        /// <summary>
        /// GetIndexFieldMappingForVendorFieldName
        /// </summary>
        /// <param name="vendorFieldName"></param>
        /// <returns></returns>
        public IndexFieldMapping GetIndexFieldMappingForVendorFieldName(string vendorFieldName)
        {
            // Returns the first match in file order, or null if none matches.
            return Mappings.FirstOrDefault(x => string.Equals(x.VendorFieldName, vendorFieldName, StringComparison.CurrentCultureIgnoreCase));
        }

        /// <summary>
        /// GetIndexFieldMappingForVendorFieldNameAndTableName
        /// </summary>
        /// <param name="vendorFieldName"></param>
        /// <returns></returns>
        public IndexFieldMapping GetIndexFieldMappingForVendorFieldNameAndTableName(string vendorFieldName, string tableName)
        {
            // Both the vendor field name and the table name must match; it returns null otherwise.
            return Mappings.FirstOrDefault(x => string.Equals(x.VendorFieldName, vendorFieldName, StringComparison.CurrentCultureIgnoreCase) && string.Equals(x.TableName, tableName, StringComparison.CurrentCultureIgnoreCase));
        }

        /// <summary>
        /// GetIndexFieldMappingsForTableName
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public List<IndexFieldMapping> GetIndexFieldMappingsForTableName(string tableName)
        {
            // Returns a new list, which is empty when no mapping has that table name.
            return Mappings.Where(x => string.Equals(x.TableName, tableName, StringComparison.CurrentCultureIgnoreCase)).ToList();
        }

        /// <summary>
        /// constructor
        /// </summary>
        public IndexFieldMappings()
        {
            var file = System.Reflection.Assembly.GetExecutingAssembly().Location;
            // Cuts the path after its last backslash to get the folder, so "C:\app\bin\X.dll"
            // gives "C:\app\bin\". With no backslash, LastIndexOf gives -1, the substring is
            // empty, and the bare file name is resolved against the current directory.
            file = file.Substring(0, file.LastIndexOf("\\") + 1);
            file = Path.Combine(file, "IndexFieldMapping.json");
            if (File.Exists(file))
            {
                var json = File.ReadAllText(file);

                // A missing, empty or whitespace-only file leaves Mappings unset.
                if (!string.IsNullOrWhiteSpace(json))
                {
                    Mappings = JsonConvert.DeserializeObject<IEnumerable<IndexFieldMapping>>(json).ToList();
                }
            }
        }
    }

    /// <summary>
    /// IndexFieldMapping
    /// </summary>
    public class IndexFieldMapping
    {
        /// <summary>
        /// Gets or sets the VendorFieldName
        /// </summary>
        public string VendorFieldName { get; set; }

        /// <summary>
        /// Gets or sets the FieldName
        /// </summary>
        public string FieldName { get; set; }

        /// <summary>
        /// Gets or sets the TableName
        /// </summary>
        public string TableName { get; set; }

        /// <summary>
        /// Gets the Table Type
        /// </summary>
        public Type TableType
        {
            get
            {
                Type tableType = null;
                if (!string.IsNullOrEmpty(TableName))
                {
                    string executingDLL = "Landmark.Domain.MainModule.Entities";
                    // Builds an assembly-qualified name from the fixed namespace, so a TableName
                    // of "Sample" asks for "Landmark.Domain.MainModule.Entities.Sample" in that
                    // assembly. The lookup ignores case and returns null instead of throwing when
                    // no type matches.
                    tableType = Type.GetType($"{executingDLL}.{TableName}, {executingDLL}", false, true);
                }
                return tableType;
            }
        }

        /// <summary>
        /// CreateIndexFieldMappingsFromFile
        /// </summary>
        public static List<IndexFieldMapping> CreateIndexFieldMappingsFromFile()
        {

            // Starting with an empty list means callers get an empty list, not null, when the file
            // is absent or blank.
            var values = new List<IndexFieldMapping>();
            var file = System.Reflection.Assembly.GetExecutingAssembly().Location;
            file = file.Substring(0, file.LastIndexOf("\\") + 1);
            file = Path.Combine(file, "IndexFieldMapping.json");
            if (File.Exists(file))
            {
                var json = File.ReadAllText(file);

                if (!string.IsNullOrWhiteSpace(json))
                {
                    values = JsonConvert.DeserializeObject<IEnumerable<IndexFieldMapping>>(json).ToList();
                }
            }

            return values;
        }

    }
}
