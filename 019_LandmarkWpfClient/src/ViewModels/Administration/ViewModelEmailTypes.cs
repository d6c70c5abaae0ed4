/*
 * Drives an administration grid of EmailType records, giving the base class a factory for new
 * items and a builder for ten columns whose keys match the row's pass-through properties. A
 * duplicate command copies the selected record, adds a suffix to its Code and Description, and
 * adds and saves it as a new row.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModel;
using System.Windows.Input;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
    public class ViewModelEmailTypes : ViewModelAdministrationBase<EmailType, EmailTypeAdminRow>
    {
        public ViewModelEmailTypes(string header) : base(header)
        {
            CreateItem = () => EmailType.CreateNew();

            base.CreateColumns = row => CreateColumns(row);
        }

        public AdminColumns<EmailType> CreateColumns(EmailTypeAdminRow row)
        {
            // Category uses the number template and IsHtml the checkbox template, matching their
            // int? and bool? row properties; SendInterval is a string and uses the text template.
            return new AdminColumns<EmailType>(row)
                .CreateNewColumn("Category", AdminColumnTemplate.AdministrationNumberTemplate)
                .CreateNewColumn("Code", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Description", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Subject", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Body", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Header", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Footer", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("IsHtml", AdminColumnTemplate.AdministrationCheckboxTemplate)
                .CreateNewColumn("SendInterval", AdminColumnTemplate.AdministrationTextTemplate)
                ;
        }

        /// <summary>
        /// Each read builds a new command object that wraps Duplicate.
        /// </summary>
        public ICommand DuplicateCommand { get { return new SimpleDelegateCommand(Duplicate); } }

        private void Duplicate()
        {
            // Same order as the document-type grid: save, copy without ids, then add, select and
            // save the copy. Both Code and Description get "Copy" appended, so "Welcome" becomes
            // "WelcomeCopy".
            if (CurrentItem == null) return;
            SaveCurrentItem(CurrentItem);
            var item = CurrentItem.Item.CopyWithoutIDs();
            item.Description += "Copy";
            item.Code += "Copy";
            var newRow = CreateNewRow(item);
            this.AdministrationRows.Add(newRow);
            this.CurrentItem = newRow;
            SaveCurrentItem(CurrentItem);
        }
    }

    public class EmailTypeAdminRow : AdminGridRow<EmailType>
    {
        /// <summary>
        /// Each property reads straight from Item with no lookup or formatting, so the grid shows
        /// the item's current values.
        /// </summary>
        public int? Category { get { return Item.Category; } }
        public string Code { get { return Item.Code; } }
        public string Description { get { return Item.Description; } }
        public string Subject { get { return Item.Subject; } }
        public string Body { get { return Item.Body; } }
        public string Header { get { return Item.Header; } }
        public string Footer { get { return Item.Footer; } }
        public bool? IsHtml { get { return Item.IsHtml; } }
        public string SendInterval { get { return Item.SendInterval; } }
    }

}
