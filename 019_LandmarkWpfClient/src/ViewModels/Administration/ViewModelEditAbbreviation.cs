/*
 * Edits one Abbreviation's Code and Description on working copies, so typed changes reach the
 * entity only when Result is read. Setting CurrentAbbreviation loads those copies and builds a
 * one-item collection that holds the abbreviation.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModel;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
	public class ViewModelEditAbbreviation : ViewModelBase
	{
		public Abbreviation CurrentAbbreviation
		{
			get { return _abbreviation; }
			// This reads value.Code at once, so assigning null throws. It also overwrites any
			// edits made so far to Code and Description.
			set
			{
				_abbreviation = value;
				_code = _abbreviation.Code;
				_description = _abbreviation.Description;
				RaisePropertyChanged(() => CurrentAbbreviation);
				var items = new List<Abbreviation>();
				items.Add(_abbreviation);
				_abbreviations = new ObservableCollection<Abbreviation>(items);
			}
		}
		public ObservableCollection<Abbreviation> Abbreviations
		{
			get { return _abbreviations; }
			set
			{
				_abbreviations = value;
				RaisePropertyChanged(() => Abbreviations);
			}
		}

		Abbreviation _abbreviation;
		String _code;
		String _description;
		ObservableCollection<Abbreviation> _abbreviations;
		/// <summary>
		/// This writes the working Code and Description back onto the same entity instance and
		/// returns it. If CurrentAbbreviation was never set, reading this throws.
		/// </summary>
		public Abbreviation Result
		{
			get
			{
				_abbreviation.Code = _code;
				_abbreviation.Description = _description;
				return _abbreviation;
			}
		}
		public String Code { get { return _code; } set { _code = value; RaisePropertyChanged(() => Code); } }
		public String Description { get { return _description; } set { _description = value; RaisePropertyChanged(() => Description); } }

		public ViewModelEditAbbreviation() : base(false)
		{

		}
	}
}
