/*
 * Builds the data for an audit window: for a set of table names and row ids it fetches audit
 * records and parses their old and new XML snapshots. It then groups the resulting field rows by
 * table. The constructor runs BuildTables once, which calls GetAuditItems for each audit.
 * GetAuditItems in turn uses GetXElementFromString to parse each side. One user-name cache is
 * shared across all audits of a build, so each creator id is looked up once.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;
using System.IO;
using System.Xml;
using System.Windows.Input;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.Models.Audit;

namespace Landmark.Wpf.Client.ViewModels.Audit
{
    public class ViewModelAuditWindow: ViewModelBase
    {
        private ObservableCollection<AuditTable> _tables;
        public ObservableCollection<AuditTable> Tables
        {
            get { return _tables; }
            set { _tables = value; RaisePropertyChanged(() => Tables); }
        }

        public ViewModelAuditWindow(Dictionary<string, List<long>> tables) : base(false)
        {
            // The dictionary keys serve as the table list, so table order follows the dictionary's
            // enumeration.
            BuildTables(Main.Instance().AuditService.GetAuditsByTableNameAndIds(tables), tables.Select(x => x.Key));
        }

        private void BuildTables(IEnumerable<Landmark.Domain.MainModule.Entities.Audit> audits, IEnumerable<string> tables)
        {
            var names = new Dictionary<long, string>();
            var results = new ObservableCollection<AuditTable>();
            foreach (var name in tables)
            {
                // Table names are matched ignoring case; audits whose table name matches no key
                // are left out.
                var items = audits.Where(x => x.TableName.ToUpper() == name.ToUpper()).SelectMany(x => GetAuditItems(x, name, names)).ToList();
                // Tables with no field rows are omitted rather than shown empty.
                if(items.Count > 0)
                {
                    results.Add( new AuditTable { TableName = name, Items = items});
                }
            }

            // Assigns the field directly, so no change is raised; this runs from the constructor
            // before any view binds.
            _tables = results;
        }

        private IEnumerable<AuditItem> GetAuditItems(Landmark.Domain.MainModule.Entities.Audit item, string tableName, Dictionary<long, string> names)
        {
            IEnumerable<AuditItem> fields = new List<AuditItem>();
            IEnumerable<XElement> oldValues = GetXElementFromString(item.OldValue, tableName);
            IEnumerable<XElement> newValues = GetXElementFromString(item.NewValue, tableName);

            if (oldValues != null || newValues != null)
            {
                // Resolves each creator id once per build; an id with no user is cached under an
                // "unknown: userid = ..." label, and ids of 0 or less get an empty name without a
                // lookup.
                if(item.CreateByUserId > 0 && !names.ContainsKey(item.CreateByUserId))
                {
                    var user = Main.GetUserByID(item.CreateByUserId);
                    string name = $"unknown: userid = {item.CreateByUserId}";
                    if (user != null)
                        name = user.UserName.NullSafeTrim();
                    names.Add(item.CreateByUserId, name);
                }
                string createdByName = item.CreateByUserId > 0 ? names[item.CreateByUserId] : string.Empty;
                // Row header shaped like "yyyy-MM-dd HH:mm:ss : 42 - <Action> - <user>", with a
                // missing TableId shown as 0.
                var auditDisplay = item.CreateDate.ToString("yyyy-MM-dd HH:mm:ss") + " : " + item.TableId.GetValueOrDefault() + " - " + item.Action + " - " + createdByName;

                // When both sides have fields, each old field is paired with the new field of the
                // same name; a field only in the old XML is shown with an empty To.
                if (oldValues != null && newValues != null && oldValues.Count() > 0 && newValues.Count() > 0)
                {
                    // In the paired case the header also appends every old field name,
                    // comma-separated, for example "... - Name, Status".
                    fields = oldValues.Select(x => new AuditItem
                    {
                        Field = x.Name.LocalName,
                        From = x.Value,
                        To = newValues.FirstOrDefault(y => y.Name == x.Name)?.Value,
                        Id = item.TableId.GetValueOrDefault(),
                        AuditDisplay = $"{auditDisplay} - {string.Join(", ", oldValues.Select(y => y.Name.LocalName).ToArray())}"
                    });
                }
                else if (oldValues != null)
                {
                    // Only old XML present: each field gives a row with From set and To empty.
                    fields = oldValues.Select(x => new AuditItem { Field = x.Name.LocalName, From = x.Value, Id = item.TableId.GetValueOrDefault(), AuditDisplay = auditDisplay });
                }
                else if (newValues != null)
                {
                    // Only new XML present: each field gives a row with To set and From empty.
                    fields = newValues.Select(x => new AuditItem { Field = x.Name.LocalName, To = x.Value, Id = item.TableId.GetValueOrDefault(), AuditDisplay = auditDisplay });
                }
            }

            // Empty when neither side had XML; the Select results are deferred and only
            // materialized by ToList in BuildTables.
            return fields;
        }

        private IEnumerable<XElement> GetXElementFromString(string values, string tableName)
        {
            IEnumerable<XElement> elements;

            if (!string.IsNullOrWhiteSpace(values))
            {
                using (var stringReader = new StringReader(values))
                {
                    // Takes the root's direct child elements and drops any whose name equals the
                    // table name exactly (case-sensitive). ToList materializes them before the
                    // reader is disposed. Malformed XML throws here.
                    elements = XElement.Load(XmlReader.Create(stringReader)).Elements().Where(x => x.Name != tableName).ToList();
                }
            }
            else
            {
                // Null rather than an empty sequence marks a missing side, which GetAuditItems
                // relies on to pick its branch.
                elements = null;
            }

            return elements;
        }
    }
}
