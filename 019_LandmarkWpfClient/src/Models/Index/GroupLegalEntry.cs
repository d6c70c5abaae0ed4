/*
 * Wraps one document-type field as an index entry whose properties tell the view which editor to
 * show: a text box, a combo box of plain strings, or a lookup dialog over object items. GetFields
 * builds the entries for a document type in display order through
 * ViewModelIndexFields.CreateGroupLegalEntry. The lookup and clear commands push their result into
 * a LookupLegalListComboItemSelect passed as the command parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.Views.Main;
using Landmark.Wpf.Client.ViewModels.Index;
using Landmark.Wpf.Client.ViewModel;
using System.ComponentModel;

namespace Landmark.Wpf.Client.Models.Index
{
    public class GroupLegalEntry : INotifyPropertyChanged
    {
        private DocumentTypeField _dtf;

        public event PropertyChangedEventHandler PropertyChanged;

        public static List<GroupLegalEntry> GetFields(DocumentType dt)
        {
            var dts = new List<GroupLegalEntry>();
            // A null type or null field collection gives an empty list rather than null.
            if (dt == null || dt.DocumentTypeFields == null)
                return dts;

            // A null DisplayOrder sorts as 0, and fields with equal order keep their source order
            // because OrderBy is stable.
            foreach (var item in dt.DocumentTypeFields.OrderBy(t => t.DisplayOrder.GetValueOrDefault()))
            {
                dts.Add(ViewModelIndexFields.CreateGroupLegalEntry(item));
            }

            return dts;
        }

        public GroupLegalEntry(DocumentTypeField dtf)
        {
            _dtf = dtf;
            // Both lists start empty so OpenDropDown and IsComboBox can read Count without null
            // checks.
            ComboItems = new List<string>();
            ComboObjectItems = new List<LookupListComboItem>();
        }

        public DocumentTypeField DocTypeField
        {
            get
            {
                return _dtf;
            }
        }

        public string FieldName
        {
            get;
            set;
        }

        public string Prompt
        {
            get;
            set;
        }

        public string DefaultValue
        {
            get;
            set;
        }

        private string _formatMask;
        /// <summary>
        /// Only this property raises PropertyChanged; changes to the other settable properties are
        /// not announced to bindings.
        /// </summary>
        public string FormatMask
        {
            get
            {
                return _formatMask;
            }
            set
            {
                _formatMask = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("FormatMask"));
                }
            }
        }

        public List<string> ComboItems
        {
            get;
            set;
        }

        public List<LookupListComboItem> ComboObjectItems
        {
            get;
            set;
        }

        public bool OpenDropDown
        {
            get { return ComboObjectItems.Count > 0; }
        }

        public ICommand GetLookupCommand
        {
            get
            {
                return new SimpleDelegateCommand(x =>
                {
                    var dialog = new LookupLookupListDialog(ComboObjectItems);
                    if (dialog.ShowDialog().GetValueOrDefault())
                    {
                        // The command parameter must be a LookupLegalListComboItemSelect or the
                        // cast throws; the field is set only when the dialog returns true and a
                        // result was chosen.
                        var fieldSelect = (LookupLegalListComboItemSelect)x;
                        if (dialog.ViewModel.Result != null)
                        {
                            fieldSelect.SetField(dialog.ViewModel.Result.Value);
                        }
                    }
                });
            }
        }

        public ICommand ClearLookupCommand
        {
            get
            {
                return new SimpleDelegateCommand(x =>
                {
                    var fieldSelect = (LookupLegalListComboItemSelect)x;
                    fieldSelect.SetField(null);
                });
            }
        }

        public string Tooltip
        {
            get;
            set;
        }

        public bool TooltipNotEmpty
        {
            get
            {
                return !string.IsNullOrWhiteSpace(Tooltip);
            }
        }

        public bool LimitComboToList
        {
            get;
            set;
        }

        /// <summary>
        /// Exactly one of OpenDropDown, IsComboBox and IsTextBox is true: object items win, then
        /// string items, else a text box; for example 2 strings and 0 object items give a combo
        /// box.
        /// </summary>
        public bool IsComboBox
        {
            get { return ComboItems.Count > 0 && !OpenDropDown; }
        }

        public bool IsTextBox
        {
            get { return !(IsComboBox || OpenDropDown); }
        }

        public override string ToString()
        {
            return Prompt;
        }
    }

}
