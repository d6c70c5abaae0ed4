/*
 * Administers endorsements in the shared admin grid. The columns use text, number, checkbox and
 * list combo-box editors. The combo lists are built on first read and kept for this view model's
 * life. Font names come from the fonts installed on the machine running the client. Colors come
 * from a fixed list, and direction, page side and printer type come from enum member names.
 * Duplicate saves the selected endorsement, copies it without ids, adds "Copy" to its Code, then
 * adds, selects and saves the new row.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation;
using Landmark.Wpf.Client.ViewModel;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections.Generic;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Input;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
	public class ViewModelEndorsements : ViewModelAdministrationBase<Endorsement, EndorsementAdminRow>
	{
		public ViewModelEndorsements(String header) : base(header)
		{
			CreateItem = () => Endorsement.CreateNew();
			base.CreateColumns = row => CreateColumns(row);
		}

		public AdminColumns<Endorsement> CreateColumns(EndorsementAdminRow row)
		{
			return new AdminColumns<Endorsement>(row)
				.CreateNewColumn(nameof(row.Code), AdminColumnTemplate.AdministrationTextTemplate)
				.CreateNewColumn(nameof(row.Description), AdminColumnTemplate.AdministrationTextTemplate)
				.CreateNewColumn(nameof(row.EndorsementText), AdminColumnTemplate.AdministrationTextTemplate)
				.CreateNewColumn(nameof(row.ImageFile), AdminColumnTemplate.AdministrationTextTemplate, null, "ImageFile (or floating html size percentage)")
				.CreateNewColumn(nameof(row.HorzTextOffset), AdminColumnTemplate.AdministrationNumberTemplate)
				.CreateNewColumn(nameof(row.XLoc), AdminColumnTemplate.AdministrationNumberTemplate)
				.CreateNewColumn(nameof(row.YLoc), AdminColumnTemplate.AdministrationNumberTemplate)
				.CreateNewColumn(nameof(row.FontSize), AdminColumnTemplate.AdministrationNumberTemplate)
				.CreateNewColumn(nameof(row.FontName), AdminColumnTemplate.AdministrationListComboBoxTemplate, FontNames)
				.CreateNewColumn(nameof(row.TextColor), AdminColumnTemplate.AdministrationListComboBoxTemplate, TextColors)
				.CreateNewColumn(nameof(row.AnnotationTextDirection), AdminColumnTemplate.AdministrationListComboBoxTemplate, TextDirections)
				.CreateNewColumn(nameof(row.AddWhiteSpace), AdminColumnTemplate.AdministrationCheckboxTemplate)
				.CreateNewColumn(nameof(row.PreserveOriginalImageDimensions), AdminColumnTemplate.AdministrationCheckboxTemplate)
				.CreateNewColumn(nameof(row.PageSideToApplyAnnotation), AdminColumnTemplate.AdministrationListComboBoxTemplate, PageSides)
				.CreateNewColumn(nameof(row.IsHtml), AdminColumnTemplate.AdministrationCheckboxTemplate)
				.CreateNewColumn(nameof(row.IsBarcode), AdminColumnTemplate.AdministrationCheckboxTemplate)
				.CreateNewColumn(nameof(row.PrinterType), AdminColumnTemplate.AdministrationListComboBoxTemplate, PrinterTypes);
			;
		}


		List<string> _fontNames = null;
		public List<string> FontNames
		{
			get
			{
				if (_fontNames == null)
				{
					// The list covers the font families installed on the machine where the client
					// runs. Fonts installed later are not listed until a new view model is
					// created.
					InstalledFontCollection installedFontCollection = new InstalledFontCollection();
					// Get the array of FontFamily objects.
					_fontNames = installedFontCollection.Families.Select(x => x.Name).ToList();
				}
				return _fontNames;
			}
		}

		List<String> _textColors = null;
		public List<String> TextColors
		{
			get
			{
				if (_textColors == null)
					_textColors = new List<string> { "Black", "Red", "Orange", "Yellow", "Green", "Blue", "Indigo", "Violet" };
				return _textColors;
			}
		}

		List<String> _textDirections = null;
		public List<String> TextDirections
		{
			get
			{
				if (_textDirections == null)
					_textDirections = Enum.GetValues(typeof(TextDirection)).Cast<TextDirection>().Select(x => x.ToString()).ToList();
				return _textDirections;
			}
		}

		List<String> _pageSides = null;
		public List<String> PageSides
		{
			get
			{
				if (_pageSides == null)
					_pageSides = Enum.GetValues(typeof(PageSide)).Cast<PageSide>().Select(x => x.ToString()).ToList();
				return _pageSides;
			}
		}

		List<String> _printerTypes = null;
		public List<string> PrinterTypes
		{
			get
			{
				if (_printerTypes == null)
					_printerTypes = Enum.GetValues(typeof(PrinterTypes)).Cast<PrinterTypes>().Select(x => x.ToString()).ToList();
				return _printerTypes;
			}
		}


		public ICommand DuplicateCommand => new SimpleDelegateCommand(Duplicate);
		void Duplicate()
		{
			if (CurrentItem == null) return;
			SaveCurrentItem(CurrentItem);
			var endorsement = CurrentItem.Item.CopyWithoutIDs();
			// Only Code gets the suffix; Description is copied unchanged. For example, "SEAL"
			// becomes "SEALCopy".
			endorsement.Code += "Copy";
			var row = CreateNewRow(endorsement);
			AdministrationRows.Add(row);
			CurrentItem = row;
			SaveCurrentItem(CurrentItem);
		}
	}
}
