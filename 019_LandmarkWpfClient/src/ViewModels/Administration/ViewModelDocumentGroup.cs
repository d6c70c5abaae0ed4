/*
 * Administers document groups in the shared admin grid. New groups start with quick search turned
 * off, and every column is a text box or a checkbox. Duplicate saves the selected group, copies it
 * without ids, adds "Copy" to the end of its description, then adds, selects and saves the new
 * row.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModel;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Windows.Input;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
	public class ViewModelDocumentGroup : ViewModelAdministrationBase<DocumentGroup, DocumentGroupAdminRow>
	{
		public ViewModelDocumentGroup(String header) : base(header)
		{
			CreateItem = () => new DocumentGroup { IsQuickSearch = false };
			base.CreateColumns = row => CreateColumns(row);
		}
		public AdminColumns<DocumentGroup> CreateColumns(DocumentGroupAdminRow row)
		{
			return new AdminColumns<DocumentGroup>(row)
				.CreateNewColumn(nameof(row.Description), AdminColumnTemplate.AdministrationTextTemplate)
				.CreateNewColumn(nameof(row.DocumentTypeIds), AdminColumnTemplate.AdministrationTextTemplate)
				.CreateNewColumn(nameof(row.QuickSearchText), AdminColumnTemplate.AdministrationTextTemplate)
				.CreateNewColumn(nameof(row.IsQuickSearch), AdminColumnTemplate.AdministrationCheckboxTemplate)
			;
		}

		public ICommand DuplicateCommand => new SimpleDelegateCommand(Duplicate);
		void Duplicate()
		{
			if (CurrentItem == null) return;
			SaveCurrentItem(CurrentItem);
			var group = CurrentItem.Item.CopyWithoutIDs();
			// Only Description gets the suffix. A null Description becomes "Copy".
			group.Description += "Copy";
			var row = CreateNewRow(group);
			AdministrationRows.Add(row);
			CurrentItem = row;
			SaveCurrentItem(CurrentItem);
		}
	}
}
