/*
 * Sets up an editable administration grid of one agent's contacts, opened as a child window. The
 * constructor fills delegates that ViewModelAdministrationBase calls later. They say where the
 * items come from, how a new one is made, what else to do on save and delete, and how columns are
 * built. Each grid row wraps one AgentContact and exposes read-only properties whose names match
 * the column names. Duplicate calls SaveCurrentItem on the selected row, copies it into a new row
 * and then saves that row too.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.Windows.Input;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
    public class ViewModelAgentContacts : ViewModelAdministrationBase<AgentContact, AgentContactAdminRow>
    {
        public ViewModelAgentContacts(string header, Agent parent, Action closeWindow)
            : base(header)
        {
            IsChildObject = true;
            CloseChildWindow = closeWindow;
            // Joins contacts already loaded for this agent with those held on the parent; a
            // contact found in both lists (same Id) shows up once, as the parent's own copy.
            GetAdminItems = () => Main.AgentContacts.Where(x => x.AgentId == parent.Id && !parent.AgentContacts.Any(y => y.Id == x.Id)).Concat(parent.AgentContacts).ToList();
            CreateItem = () => AgentContact.CreateNew();
            ExtraSave = item =>
            {
                // Only an item whose Id is 0 is appended to the parent's list; an item with any
                // other Id is not added here.
                if (item.Id == 0)
                    parent.AgentContacts.Add(item);
            };
            ExtraDelete = item =>
            {
                // Stored or not, the contact is removed from the parent's list.
                parent.AgentContacts.Remove(item);
            };

            // base.CreateColumns names the inherited member, not this class's method of the same
            // name; the lambda forwards the typed row to the method below.
            base.CreateColumns = row => CreateColumns(row);
        }

        public AdminColumns<AgentContact> CreateColumns(AgentContactAdminRow row)
        {
            // Each column name is the name of a property on AgentContactAdminRow, so renaming one
            // side alone breaks the match; Active has a row property but no column.
            return new AdminColumns<AgentContact>(row)
                .CreateNewColumn("AgentName", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Address1", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Address2", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("City", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("State", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Zip", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Phone", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Fax", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("Email", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("WillCall", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("AttentionTo", AdminColumnTemplate.AdministrationTextTemplate);

        }



        #region Commands
        public ICommand DuplicateCommand
        {
            get { return new SimpleDelegateCommand(Duplicate); }
        }
        /// <summary>
        /// Does nothing without a selected row. Otherwise it saves that row, copies its item
        /// through CopyWithoutIDs and appends "Copy" with no space: AgentName "North" becomes
        /// "NorthCopy", and a null name becomes "Copy". It then adds and selects a row for the copy
        /// and saves that row as well.
        /// </summary>
        private void Duplicate()
        {
            if (CurrentItem == null) return;
            SaveCurrentItem(CurrentItem);
            var newItem = CurrentItem.Item.CopyWithoutIDs();
            newItem.AgentName += "Copy";
            var newRow = CreateNewRow(newItem);
            AdministrationRows.Add(newRow);
            CurrentItem = newRow;
            SaveCurrentItem(CurrentItem);
        }
        #endregion
    }
    /// <summary>
    /// Every getter reads the wrapped Item on each call, so the row keeps no copy of the contact's
    /// values.
    /// </summary>
    public class AgentContactAdminRow : AdminGridRow<AgentContact>
    {

        public string AgentName
        {
            get { return Item.AgentName; }
        }
        public string Address1
        {
            get { return Item.Address1; }
        }
        public string Address2
        {
            get { return Item.Address2; }
        }
        public string City
        {
            get { return Item.City; }
        }
        public string State
        {
            get { return Item.State; }
        }
        public string Zip
        {
            get { return Item.Zip; }
        }
        public string Phone
        {
            get { return Item.Phone; }
        }
        public string Fax
        {
            get { return Item.Fax; }
        }
        public string Email
        {
            get { return Item.Email; }
        }
        public string WillCall
        {
            get { return Item.WillCall; }
        }
        public string AttentionTo
        {
            get { return Item.AttentionTo; }
        }
        public bool? Active
        {
            get { return Item.Active; }
        }
    }
}
