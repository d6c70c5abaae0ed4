/*
 * Edits the parameters that belong to one Query, shown as a child grid. The rows are the parent's
 * own QueryParameters collection, so the save and delete hooks keep that collection in step: new
 * items are added on save and deleted items are taken out. The closeWindow action is stored as
 * CloseChildWindow. A fixed list of type names feeds the ParameterType column, and
 * DuplicateCommand copies the selected parameter.
 */
using System;
using System.Collections.Generic;
using Landmark.Domain.MainModule.Entities;
using System.ComponentModel.DataAnnotations;
using Landmark.Wpf.Client.ViewModel;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
    public class ViewModelQueryParameters : ViewModelAdministrationBase<QueryParameter, QueryParameterAdminRow>
    {
        List<string> _parameterTypes;
        public ViewModelQueryParameters(String header, Query parent, Action closeWindow) : base(header)
        {
            IsChildObject = true;
            // New parameters start with Required set to false.
            CreateItem = () => new QueryParameter { Required = false };
            CloseChildWindow = closeWindow;
            
            GetAdminItems = () => parent.QueryParameters;
            ExtraSave = (item) =>
            {
                // Only items whose Id is 0 are added. An item that already has an Id is taken to
                // be in the parent collection already, so saving it again does not add it a second
                // time.
                if (item.Id == 0)
                {
                    parent.QueryParameters.Add(item);
                }
            };
            ExtraDelete = (item) => 
            {
                // Stored or not, the item is removed from the parent collection.
                parent.QueryParameters.Remove(item);
            };
            base.CreateColumns = (row) => CreateColumns(row);
        }

        public AdminColumns<QueryParameter> CreateColumns(QueryParameterAdminRow row)
        {
            return new AdminColumns<QueryParameter>(row)
                .CreateNewColumn("Parameter", Landmark.Wpf.Client.ViewModels.AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Prompt", Landmark.Wpf.Client.ViewModels.AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("ParameterType", Landmark.Wpf.Client.ViewModels.AdminColumnTemplate.AdministrationListComboBoxTemplate, ParameterTypes)
                .CreateNewColumn("Required", Landmark.Wpf.Client.ViewModels.AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewColumn("ComboListValue", Landmark.Wpf.Client.ViewModels.AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("DefaultValue", Landmark.Wpf.Client.ViewModels.AdminColumnTemplate.AdministrationTextTemplate);
        }
        /// <summary>
        /// Builds the six parameter type names on first read. The same list instance is then reused
        /// each time columns are built.
        /// </summary>
        List<String> ParameterTypes
        {
            get
            {
                if (_parameterTypes == null) _parameterTypes = new List<String> { "string", "integer", "long", "datetime", "date","signature" };
                return _parameterTypes;
            }
        }
        public System.Windows.Input.ICommand DuplicateCommand { get { return new SimpleDelegateCommand(Duplicate); } }
        /// <summary>
        /// Saves the selected parameter, copies it without IDs and appends Copy to Parameter, so
        /// StartDate becomes StartDateCopy. It then adds, selects and saves the copy. It does
        /// nothing when no row is selected.
        /// </summary>
        void Duplicate()
        {
            if (CurrentItem == null) return;
            SaveCurrentItem(CurrentItem);
            var qp = CurrentItem.Item.CopyWithoutIDs();
            qp.Parameter += "Copy";

            var row = CreateNewRow(qp);
            AdministrationRows.Add(row);
            CurrentItem = row;
            SaveCurrentItem(CurrentItem);
        }
    }
    /// <summary>
    /// Read-only grid view of a QueryParameter. Each property returns the matching field of Item.
    /// </summary>
    public class QueryParameterAdminRow : AdminGridRow<QueryParameter>
    {
        public String Parameter
        {
            get
            {
                return Item.Parameter;
            }
        }
        public String Prompt
        {
            get
            {
                return Item.Prompt;
            }
        }
        public String ParameterType
        {
            get
            {
                return Item.ParameterType;
            }
        }
        public Nullable<bool> Required
        {
            get
            {
                return Item.Required;
            }
        }
        public String ComboListValue
        {
            get
            {
                return Item.ComboListValue;
            }
        }
        public String DefaultValue
        {
            get
            {
                return Item.DefaultValue;
            }
        }
        
    }
}
