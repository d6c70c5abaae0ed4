/*
 * Drives an administration grid of BelmeTroDocumentType records. The constructor hands the base
 * class delegates for creating items, building columns and filling each row's lookup dictionaries,
 * and the row class turns stored ids into display names through those dictionaries. A duplicate
 * command copies the selected record into a new row and saves it.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
    public class ViewModelBelmeTroDocumentTypes : ViewModelAdministrationBase<BelmeTroDocumentType, BelmeTroDocumentTypeAdminRow>
    {
        public ViewModelBelmeTroDocumentTypes(string header) : base(header)
        {
            // Each row gets the same cached document-type dictionary instance, so it is built once
            // per view model and not once per row.
            SetExtraLists = (row) =>
            {
                row.DocumentTypes = DocumentTypes;
                row.Agents = Agents;
            };
            CreateItem = () => BelmeTroDocumentType.CreateNew();
            base.CreateColumns = row => CreateColumns(row);
        }
        public AdminColumns<BelmeTroDocumentType> CreateColumns(BelmeTroDocumentTypeAdminRow row)
        {
            // Column keys match the row's property names, so the DocumentTypeId and AgentId
            // columns show the names those properties resolve rather than raw ids.
            return new AdminColumns<BelmeTroDocumentType>(row)
                .CreateNewColumn("DocumentTypeId", AdminColumnTemplate.AdministrationComboBoxTemplate, Main.DocumentTypes, "Document Type", "Description")
                .CreateNewColumn("Code", AdminColumnTemplate.AdministrationTextTemplate)
                .CreateNewColumn("AgentId", AdminColumnTemplate.AdministrationComboBoxTemplate, Main.Agents, "Agent", "AgentName");
        }

        private Dictionary<long, DocumentType> _documentTypes;
        /// <summary>
        /// Built from Main.DocumentTypes on first read and kept for the life of this view model;
        /// ToDictionary throws if two entries share an Id.
        /// </summary>
        private Dictionary<long, DocumentType> DocumentTypes
        {
            get
            {
                if (_documentTypes == null)
                    _documentTypes = Main.DocumentTypes.ToDictionary(x => x.Id);
                return _documentTypes;
            }
        }

        public ICommand DuplicateCommand
        {
            get
            {
                return new SimpleDelegateCommand(Duplicate);
            }
        }

        private void Duplicate()
        {
            // The current row is saved first, then its item is copied without ids. Code "A1"
            // becomes "A1Copy" (a null Code becomes "Copy"), and the new row is added, selected
            // and saved.
            if (CurrentItem == null) return;
            SaveCurrentItem(CurrentItem);
            var item = CurrentItem.Item.CopyWithoutIDs();
            item.Code += "Copy";
            var newRow = CreateNewRow(item);
            this.AdministrationRows.Add(newRow);
            this.CurrentItem = newRow;
            SaveCurrentItem(CurrentItem);
        }

    }

    public class BelmeTroDocumentTypeAdminRow : AdminGridRow<BelmeTroDocumentType>
    {
        [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)]
        public Dictionary<long, DocumentType> DocumentTypes { get; set; }
        [System.ComponentModel.DataAnnotations.Display(Name = "Document Type")]
        public string DocumentTypeId { get { string result = null; if (Item.DocumentTypeId.HasValue && DocumentTypes.ContainsKey(Item.DocumentTypeId.Value)) { result = DocumentTypes[Item.DocumentTypeId.Value].Description; } return result; } }
        public string Code { get { return Item.Code; } }
        public string AgentId { get { string result = null; if (Item.AgentId.HasValue && Agents.ContainsKey(Item.AgentId.Value)) { result = Agents[Item.AgentId.Value].AgentName; } return result; } }
    }

}
