/*
 * Edits the millage rows of one TaxDistrict in a child grid opened from the tax district editor.
 * The rows come from, and go back to, the parent's TaxDistrictMillages collection. Saving a row
 * whose Id is still 0 adds it there, deleting removes it, and the supplied action closes the child
 * window. Nullable numeric amounts are shown in the row as text.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.Views.Administration;
using Landmark.Wpf.Client.ViewModel;
using System;
using System.Linq.Expressions;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
    public class ViewModelTaxDistrictMillages : ViewModelAdministrationBase<TaxDistrictMillage, TaxDistrictMillageAdminRow>
    {
        public ViewModelTaxDistrictMillages(string header, TaxDistrict parent, Action closeWindow) : base(header)
        {
            IsChildObject = true;
            CreateItem = () => { return TaxDistrictMillage.CreateNew(); };
            CloseChildWindow = closeWindow;
            // Items are the parent's own collection, not a separate query, so edits show up on the
            // parent object.
            GetAdminItems = () => { return parent.TaxDistrictMillages; };
            ExtraSave = item =>
            {
                // Only rows whose Id is still 0 are added, so rows that already came from the
                // parent's collection are not added a second time.
                if (item.Id == 0) parent.TaxDistrictMillages.Add(item);
            };
            ExtraDelete = item =>
            {
                // Stored or not, the row is removed from the parent's collection.
                parent.TaxDistrictMillages.Remove(item);
            };
            base.CreateColumns = row => CreateColumns(row);
        }
        public AdminColumns<TaxDistrictMillage> CreateColumns(TaxDistrictMillageAdminRow row)
        {
            // The column name keeps the triple-l spelling of the row property it binds to. The
            // four amount columns use the big decimal template against string row properties.
            return new AdminColumns<TaxDistrictMillage>(row)
                .CreateNewColumn("Year", AdminColumnTemplate.AdministrationNumberTemplate)
                .CreateNewColumn("EntityName", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("MilllageAmount", AdminColumnTemplate.AdministrationBigDecimalTemplate)
                .CreateNewColumn("CommissionPercent", AdminColumnTemplate.AdministrationBigDecimalTemplate)
                .CreateNewColumn("PayeeName", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Factor", AdminColumnTemplate.AdministrationBigDecimalTemplate)
                .CreateNewColumn("ReportCalc", AdminColumnTemplate.AdministrationBigDecimalTemplate)
;

        }
        public ICommand DuplicateCommand
        {
            get { return new SimpleDelegateCommand(Duplicate); }
        }
        void Duplicate()
        {
            if (CurrentItem == null) return;
            SaveCurrentItem(CurrentItem);
            // No field gets a "Copy" suffix here, so the copy matches the source except for its
            // IDs.
            var source = CurrentItem.Item.CopyWithoutIDs();
            var ar = CreateNewRow(source);
            AdministrationRows.Add(ar);
            CurrentItem = ar;
            SaveCurrentItem(CurrentItem);
        }
    }

    public class TaxDistrictMillageAdminRow : AdminGridRow<TaxDistrictMillage>
    {
        public int? Year { get { return Item.Year; } }
        public string EntityName { get { return Item.EntityName; } }
        /// <summary>
        /// A missing amount shows as "0", because GetValueOrDefault turns null into zero before
        /// ToString formats it with the current culture.
        /// </summary>
        public string MilllageAmount { get { return Item.MilllageAmount.GetValueOrDefault().ToString(); } }
        public string CommissionPercent { get { return Item.CommissionPercent.GetValueOrDefault().ToString(); } }
        public string PayeeName { get { return Item.PayeeName; } }
        public string Factor { get { return Item.Factor.GetValueOrDefault().ToString(); } }
        public string ReportCalc { get { return Item.ReportCalc.GetValueOrDefault().ToString(); } }
    }
}
