/*
 * Administers books in the shared admin grid. The constructor supplies three delegates to the
 * base: how to make a new Book, how to attach the lookup tables to each row, and how to build the
 * row's columns. The tables come from data loads that are cached once per view model. Rows use
 * them to show codes for stored ids, and combo-box columns use them to offer choices. Duplicate
 * saves the selected book, adds a copy without ids and saves that copy.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModel;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows.Input;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
	public class ViewModelBooks : ViewModelAdministrationBase<Book, BookAdminRow>
	{
		public ViewModelBooks(String header) : base(header)
		{
			CreateItem = () => Book.CreateNew();
			// Every row gets the same cached dictionaries, so the first row to ask causes the only
			// load. The id getters on BookAdminRow need these to be set.
			SetExtraLists = row =>
			{
				row.Endorsements = Endorsements;
				row.SequenceNumbers = SequenceNumbers;
			};
			// The base. qualifier is needed because this class's method has the same name as the
			// base delegate it fills.
			base.CreateColumns = row => CreateColumns(row);
		}

		public AdminColumns<Book> CreateColumns(BookAdminRow row)
		{
			// Each combo column passes its source list, a header and the property names Code and
			// Id. Endorsement columns draw from Main.Endorsements and sequence columns from the
			// cached sequence list. Columns appear in the order they are chained here.
			return new AdminColumns<Book>(row)
				.CreateNewColumn(nameof(row.Code), AdminColumnTemplate.AdministrationTextTemplate)
				.CreateNewColumn(nameof(row.Description), AdminColumnTemplate.AdministrationTextTemplate)
				.CreateNewColumn(nameof(row.StartDate), AdminColumnTemplate.AdministrationDateTemplate)
				.CreateNewColumn(nameof(row.EndDate), AdminColumnTemplate.AdministrationDateTemplate)
				.CreateNewColumn(nameof(row.Active), AdminColumnTemplate.AdministrationCheckboxTemplate)
				.CreateNewColumn(nameof(row.MaxPageCount), AdminColumnTemplate.AdministrationNumberTemplate)
				.CreateNewColumn(nameof(row.EndorsementId), AdminColumnTemplate.AdministrationComboBoxTemplate, Main.Endorsements, "FirstPageEndorsement", "Code", "Id")
				.CreateNewColumn(nameof(row.EndorsementMiddlePageId), AdminColumnTemplate.AdministrationComboBoxTemplate, Main.Endorsements, "MiddlePagesEndorsement", "Code", "Id")
				.CreateNewColumn(nameof(row.EndorsementLastPageId), AdminColumnTemplate.AdministrationComboBoxTemplate, Main.Endorsements, "LastPageEndorsement", "Code", "Id")
				.CreateNewColumn(nameof(row.EndorsementLabelId), AdminColumnTemplate.AdministrationComboBoxTemplate, Main.Endorsements, "LabelEndorsement", "Code", "Id")
				.CreateNewColumn(nameof(row.EndorsementCopyLabelId), AdminColumnTemplate.AdministrationComboBoxTemplate, Main.Endorsements, "CopyLabelEndorsement", "Code", "Id")
				.CreateNewColumn(nameof(row.EndorsementCheckId), AdminColumnTemplate.AdministrationComboBoxTemplate, Main.Endorsements, "CheckEndorsement", "Code", "Id")
				.CreateNewColumn(nameof(row.EndorsementCoverPageId), AdminColumnTemplate.AdministrationComboBoxTemplate, Main.Endorsements, "CoverPageEndorsement", "Code", "Id")
				.CreateNewColumn(nameof(row.EndorsementTrailingPageId), AdminColumnTemplate.AdministrationComboBoxTemplate, Main.Endorsements, "TrailingPageEndorsement", "Code", "Id")
				.CreateNewColumn(nameof(row.CFNSequenceId), AdminColumnTemplate.AdministrationComboBoxTemplate, SequenceNumbersList, "CFNSequence", "Code", "Id")
				.CreateNewColumn(nameof(row.BookNumberSequenceId), AdminColumnTemplate.AdministrationComboBoxTemplate, SequenceNumbersList, "BookNumberSequence", "Code", "Id")
				.CreateNewColumn(nameof(row.PageSequenceId), AdminColumnTemplate.AdministrationComboBoxTemplate, SequenceNumbersList, "PageNumberSequence", "Code", "Id")
				.CreateNewColumn(nameof(row.ReleasedThroughDate), AdminColumnTemplate.AdministrationDateTemplate)
				.CreateNewColumn("ReleasedThroughPageNumber", AdminColumnTemplate.AdministrationTextTemplate)
				.CreateNewColumn(nameof(row.ReleasedThroughCFN), AdminColumnTemplate.AdministrationTextTemplate)
				.CreateNewColumn(nameof(row.EarliestDateRepresented), AdminColumnTemplate.AdministrationDateTemplate)
				.CreateNewColumn("AllowedOveragePageCount", AdminColumnTemplate.AdministrationNumberTemplate)
				.CreateNewColumn(nameof(row.HideBook), AdminColumnTemplate.AdministrationCheckboxTemplate);
			;
		}


		/// <summary>
		/// This list and the dictionary below are loaded once and reused for the life of this view
		/// model.
		/// </summary>
		List<SequenceNumber> _sequenceNumbersList = null;
		Dictionary<long, SequenceNumber> _sequenceNumbers = null;
		List<SequenceNumber> SequenceNumbersList { get { if (_sequenceNumbersList == null) _sequenceNumbersList = Main<SequenceNumber>.GetAll(); return _sequenceNumbersList; } }
		/// <summary>
		/// The dictionary is built from the cached list, so both hold the same SequenceNumber
		/// objects. ToDictionary throws if two entries share an Id.
		/// </summary>
		Dictionary<long, SequenceNumber> SequenceNumbers { get { if (_sequenceNumbers == null) _sequenceNumbers = SequenceNumbersList.ToDictionary(x => x.Id); return _sequenceNumbers; } }

		Dictionary<long, Endorsement> _endorsements = null;
		/// <summary>
		/// This is a snapshot taken on first read. Endorsements added to Main.Endorsements
		/// afterwards are not found here, and their codes read as null.
		/// </summary>
		Dictionary<long, Endorsement> Endorsements { get { if (_endorsements == null) _endorsements = Main.Endorsements.ToDictionary(x => x.Id); return _endorsements; } }

		/// <summary>
		/// The expression body creates a new command each time the property is read.
		/// </summary>
		public ICommand DuplicateCommand => new SimpleDelegateCommand(Duplicate);
		void Duplicate()
		{
			// The current row is saved before copying, so the copy starts from its edited values
			// and not from stale ones.
			if (CurrentItem == null) return;
			SaveCurrentItem(CurrentItem);
			var book = CurrentItem.Item.CopyWithoutIDs();
			// The suffix is appended with no separator, so "OR" becomes "ORCopy". A null Code
			// becomes just "Copy", because string concatenation treats null as empty.
			book.Code += "Copy";
			book.Description += "Copy";
			var row = CreateNewRow(book);
			AdministrationRows.Add(row);
			CurrentItem = row;
			// The copy is added and selected first, then saved as the current item.
			SaveCurrentItem(CurrentItem);
		}
	}
}
