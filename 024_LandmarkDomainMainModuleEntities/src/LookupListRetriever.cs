/*
 * Turns stored lookup entries into combo-box contents, selected by list name. The constructor
 * keeps the full list and also indexes it by upper-cased list name. GetComboItems reads that
 * index, while the other methods scan the full list. GetComboObjectItems caches each list it
 * builds, so later calls return the same List instance. When no stored entries match, a name
 * starting with "{ComboList}" or containing '|' is handed to GetDropDownList and parsed as inline
 * pipe-separated values.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Linq;
using System.Web;

namespace Landmark.Domain.MainModule.Entities
{
    public class LookupListRetriever
    {
        private  List<LookupList> _lists;
        private Dictionary<string, IEnumerable<LookupList>> _listDict;

        private Dictionary<string, List<LookupListComboItem>> _comboObjectLists = new Dictionary<string, List<LookupListComboItem>>();
        private Dictionary<string, List<LookupListComboItem>> _comboObjectListsByFieldName = new Dictionary<string, List<LookupListComboItem>>();

        public LookupListRetriever(List<LookupList> lists)
        {
            _lists = lists;
            // Keys are upper-cased, so lookups must upper-case too; every entry needs a non-null
            // ListName here because ToUpper is called on it.
            _listDict = lists
                .GroupBy(x => x.ListName.ToUpper())
                .ToDictionary(x => x.Key, x => x.AsEnumerable());
        }

        public List<LookupListComboItem> GetComboObjectItems(string listName, string fieldName = "")
        {
            // if using fieldName is not blank or null it means that fields that start with
            // <listname> can get multiple combo lists depending on which field/property is 
            // referencing this lookup list and we save by fieldName. 
            // in most cases this is not the case. It is usually by the combo list and not field name
            if (fieldName != null && _comboObjectListsByFieldName.ContainsKey(fieldName))
            {
                return _comboObjectListsByFieldName[fieldName];
            }

            // This cache key is the name exactly as passed, while the filter below trims and
            // ignores case, so "States" and "STATES" get separate cache entries holding equal
            // contents.
            if (listName != null && _comboObjectLists.ContainsKey(listName))
            {
                return _comboObjectLists[listName];
            }

            var items = new List<LookupListComboItem>();

            if (string.IsNullOrWhiteSpace(listName))
            {
                return items;
            }

            // Matches list names after trimming and lower-casing both sides, then sorts by
            // ListValue.
            var filterList = _lists.Where(t => t.ListName.NullSafeTrim().ToLower() == listName.NullSafeTrim().ToLower()).OrderBy(t => t.ListValue);
            foreach (var cur in filterList)
            {
                items.Add(new LookupListComboItem()
                {
                    Display = cur.StringValue,
                    Value = cur.ListValue,
                    Description = cur.Description,
                    Tooltip = cur.Tooltip,
                });
            }

            // Add cannot hit a duplicate key, because an already cached listName returned above;
            // callers share this list instance with the cache.
            _comboObjectLists.Add(listName, items);
            if (!string.IsNullOrWhiteSpace(fieldName))
            {
                // Field-name entries are written only when a list is first built, so a new
                // fieldName asked for an already cached listName is not recorded.
                _comboObjectListsByFieldName.Add(fieldName,items);
            }

            return items;
        }

        public List<string> GetComboItems(string listName)
        {
            var returnvalue = new List<string>();
            if (listName.IsEmpty())
            {
                return returnvalue;
            }

            // The "{ComboList}{States}" alias, matched trimmed and case-insensitively, is
            // redirected to the stored STATES list.
            if (listName.NullSafeTrim().ToLower()== "{ComboList}{States}".ToLower()){
				listName = "STATES";
			}
            
           	// The index key is upper-cased but not trimmed, so a name with surrounding spaces
           	// misses the index.
           	if (_listDict.ContainsKey(listName?.ToUpper()))
            {
                var orderedList = _listDict[listName?.ToUpper()].OrderBy(t => t.ListValue);
                foreach (var cur in orderedList)
                {
                    returnvalue.Add(cur.ListValue);
                }
            }
            else if (listName.NullSafeTrim().ToLower().StartsWith("{combolist}") || listName.Contains("|"))
            {
                returnvalue = GetDropDownList(listName);
            }

            return returnvalue;
        }

        public List<string> GetActiveComboItems(string listName)
        {
            var returnvalue = new List<string>();
            if (listName.IsEmpty())
            {
                return returnvalue;
            }

            if (listName.NullSafeTrim().ToLower()== "{ComboList}{States}".ToLower()){
				listName = "STATES";
			}
            
           	// Entries whose Active is null count as inactive; sorting uses DisplayOrder with null
           	// as 0, then ListValue.
           	var filterList = _lists.Where(t => t.Active.GetValueOrDefault() && t.ListName.NullSafeTrim().ToLower() == listName.NullSafeTrim().ToLower()).OrderBy(t => t.DisplayOrder.GetValueOrDefault()).ThenBy(t => t.ListValue);
            foreach (var cur in filterList)
            {
                returnvalue.Add(cur.ListValue);
            }

        	// && binds tighter than ||, so a name containing '|' is always reparsed, replacing any
        	// active entries found above.
        	if (returnvalue.Count == 0 && listName.NullSafeTrim().ToLower().StartsWith("{combolist}") || listName.Contains("|"))
            {
                returnvalue = GetDropDownList(listName);
            }

            return returnvalue;
        }


        public List<LookupList> GetLookups(string listName)
        {
            // Exact, case-insensitive name match with no trimming, unlike the combo methods.
            var filterList = _lists.Where(x => String.Compare(listName, x.ListName, StringComparison.CurrentCultureIgnoreCase) == 0).ToList();
            return filterList;
        } 
        public List<LookupList> GetActiveLookups(string listName)
        {
            var filterList = _lists.Where(x => String.Compare(listName, x.ListName, StringComparison.CurrentCultureIgnoreCase) == 0 && x.Active.GetValueOrDefault()).OrderBy(t => t.DisplayOrder.GetValueOrDefault()).ThenBy(t => t.ListValue).ToList();
            return filterList;
        }

        public List<LookupList> GetActiveLookupsLike(string listNameLike)
        {
            var filterList = _lists.Where(x=> x.Active.GetValueOrDefault() && x.ListName.ToLower().Contains(listNameLike.ToLower())).ToList();
            return filterList;
        }
		
		public List<LookupList> GetEndorsementImageLookups()
        {
            // Entries with a null ListName are skipped; the prefix test is case-sensitive.
            var filterList = _lists.Where(x => x.ListName?.StartsWith("EndorsementImage.") ?? false).ToList();
            return filterList;
        }

        public List<string> GetDropDownList(string value)
        {
            try
            {
                List<String> returnvalue = new List<string>();
                var dropDownList = value;
                if (!string.IsNullOrEmpty(dropDownList) && dropDownList.Contains("|"))
                {
                    // Example: "{ComboList}Red|Green|" becomes "Red|Green" and splits into ["Red",
                    // "Green"]; spaces around inner pipes are kept, and "{ComboList}" is removed
                    // only in that exact casing.
                    dropDownList = dropDownList.Trim().Replace("{ComboList}", "").Trim(' ', '|');
                    return dropDownList.Split('|').ToList();
                }

                // On any exception, the list returned holds the exception message as its only
                // item.
                return returnvalue;
            } catch (Exception ex) { return new List<string> { ex.Message }; } 
        }
    }
}
