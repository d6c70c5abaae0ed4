/*
 * Sets up an editable grid of the fees attached to one document type, opened as a child window.
 * The constructor fills the delegates the administration base calls. The parent's DocumentTypeFees
 * collection is the item source, and the save and delete hooks keep that collection in step.
 * SetExtraLists gives every row the same Id-to-Fee dictionary, built once from Main.Fees, so the
 * Fee cell can show a description instead of an id. The commands copy the selected fee row or open
 * the fee maintenance dialog prefilled from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.Windows.Input;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.Views.Administration;
using Microsoft.Practices.Prism.Commands;
using System.Windows;


namespace Landmark.Wpf.Client.ViewModels.Administration
{
    public class ViewModelDocumentTypeFees : ViewModelAdministrationBase<DocumentTypeFee, DocumentTypeFeeAdminRow>
    {
        public ViewModelDocumentTypeFees(string header, DocumentType parent, Action closeWindow)
            : base(header)
        {
            IsChildObject = true;
            // Every row receives the one cached dictionary from Fees; the first row to be set up
            // causes it to be built.
            SetExtraLists = row =>
            {
                row.Fees = Fees;
            };
            CreateItem = () =>
            {
                return new DocumentTypeFee();
            };

            CloseChildWindow = closeWindow;
            GetAdminItems = () => parent.DocumentTypeFees;
            ExtraSave = item =>
                            {
                                // Only an item whose Id is 0 is appended to the parent's
                                // collection; an item with any other Id is not added here.
                                if (item.Id == 0)
                                    parent.DocumentTypeFees.Add(item);
                            };
            ExtraDelete = item =>
                        {
                            // Stored or not, the item is taken out of the parent collection.
                            parent.DocumentTypeFees.Remove(item);
                        };

            // base.CreateColumns is the inherited delegate, not the method below with the same
            // name; the lambda forwards the typed row to that method.
            base.CreateColumns = row => CreateColumns(row);
        }

        public AdminColumns<DocumentTypeFee> CreateColumns(DocumentTypeFeeAdminRow row)
        {
                // The FeeId column edits through a combo over Main.Fees, labelled Fee and showing
                // Description; the two date labels repeat the Display names on
                // DocumentTypeFeeAdminRow.
                return new AdminColumns<DocumentTypeFee>(row)
                    .CreateNewColumn("FeeId", AdminColumnTemplate.AdministrationComboBoxTemplate, Main.Fees, "Fee", "Description")
                    .CreateNewColumn("StartEffectiveDate", AdminColumnTemplate.AdministrationDateTemplate, null, "Start Effective Date (inclusive)")
                    .CreateNewColumn("EndEffectiveDate", AdminColumnTemplate.AdministrationDateTemplate, null, "End Effective Date (inclusive)");
        }

        /// <summary>
        /// Filled from Main.Fees on first read and never rebuilt, so fees added to Main.Fees
        /// afterwards are absent from lookups; ToDictionary throws if two fees share an Id.
        /// </summary>
        Dictionary<long, Fee> _fees = null;
        private Dictionary<long, Fee> Fees
        {
            get
            {
                if (_fees == null)
                    _fees = Main.Fees.ToDictionary(x => x.Id);
                return _fees;
            }
        }



        #region Commands
        public ICommand DuplicateCommand
        {
            get { return new SimpleDelegateCommand(Duplicate); }
        }
        /// <summary>
        /// Does nothing without a selected row; otherwise saves it, copies its item through
        /// CopyWithoutIDs and adds and selects a row for the copy, keeping every value unrenamed.
        /// </summary>
        private void Duplicate()
        {
            if (CurrentItem == null) return;
            SaveCurrentItem(CurrentItem);
            var newItem = CurrentItem.Item.CopyWithoutIDs();
            var newRow = CreateNewRow(newItem);
            AdministrationRows.Add(newRow);
            CurrentItem = newRow;
        }
        public ICommand ShowFeeMaintenanceCommand
        {
            get { return new SimpleDelegateCommand(ShowFeeMaintenance); }
        }
        /// <summary>
        /// Null FeeId or DocumentTypeId reach the dialog as 0, and with no row selected the
        /// parameters keep their defaults. The view's DataContext must be a ViewModelFeeMaintenance
        /// or the cast throws. ShowDialog blocks until the dialog closes.
        /// </summary>
        private void ShowFeeMaintenance()
        {
            SaveCurrentItem(CurrentItem);
            FeeMaintenanceView view = new FeeMaintenanceView();
            FeeMaintenanceParmas parms = new FeeMaintenanceParmas();
            if (CurrentItem != null)
            {
                parms.SelectedFeeID = CurrentItem.Item.FeeId.GetValueOrDefault();
                parms.SelectedDocTypeID = CurrentItem.Item.DocumentTypeId.GetValueOrDefault();
                parms.StartDate = CurrentItem.Item.StartEffectiveDate;
                parms.EndDate = CurrentItem.Item.EndEffectiveDate;
            }
            ((ViewModelFeeMaintenance)view.DataContext).Parms = parms;
            view.ShowDialog();
        
        }
        #endregion
    }
    public class DocumentTypeFeeAdminRow : AdminGridRow<DocumentTypeFee>
    {
        [Display(AutoGenerateField = false)]
        public Dictionary<long, Fee> Fees { get; set; }

        [Display(Name = "Fee")]
        public string FeeId 
        {
            get
            {
                // Yields null when the item has no fee or its id is missing from Fees, for example
                // a FeeId of 7 when no fee 7 was loaded.
                if (Item.FeeId != null && Fees.ContainsKey(Item.FeeId.Value))
                {
                    return Fees[Item.FeeId.Value].Description;
                }
                return null;
            }
        }
        [Display(Name = "Start Effective Date (inclusive)")]
        public string StartEffectiveDate
        {
            get
            {
                // A null date gives DateTime.MinValue through GetValueOrDefault, so null and
                // MinValue both show as empty; otherwise the "/" in the format becomes the current
                // culture's date separator.
                if (Item.StartEffectiveDate.GetValueOrDefault() == DateTime.MinValue)
                    return "";
                else
                    return Item.StartEffectiveDate.GetValueOrDefault().ToString("MM/dd/yyyy");
            }
        }
        [Display(Name = "End Effective Date (inclusive)")]
        public string EndEffectiveDate 
        {
            get
            {
                // Same rule as the start date: null or MinValue shows as empty, any other value as
                // month, day and four-digit year.
                if (Item.EndEffectiveDate.GetValueOrDefault() == DateTime.MinValue)
                    return "";
                else
                    return Item.EndEffectiveDate.GetValueOrDefault().ToString("MM/dd/yyyy");
            }
        }
    }
}
