/*
 * A grid row over one Book. Dates, flags and text pass straight through. Each endorsement or
 * sequence id is shown as that record's Code, found by id in two dictionaries. ViewModelBooks
 * supplies the dictionaries through SetExtraLists. They must be assigned before any id property is
 * read, because each getter indexes them directly.
 */
using Landmark.Domain.MainModule.Entities;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Landmark.Wpf.Client.ViewModels.Administration
{
	public class BookAdminRow : AdminGridRow<Book>
	{
		/// <summary>
		/// AutoGenerateField = false keeps these lookup tables out of automatically generated
		/// columns. They serve only to translate ids.
		/// </summary>
		[Display(AutoGenerateField = false)]
		public Dictionary<long, Endorsement> Endorsements { get;set; }
		[Display(AutoGenerateField = false)]
		public Dictionary<long, SequenceNumber> SequenceNumbers { get; set; }
		public String Code { get { return Item.Code; } }
		public String Description { get { return Item.Description; } }
		public DateTime? StartDate { get { return Item.StartDate; } }
		public DateTime? EndDate { get { return Item.EndDate; } }
		public Boolean? Active { get { return Item.Active; } }
		public int? MaxPageCount { get { return Item.MaxPageCount; } }
		/// <summary>
		/// This getter and the ones below it follow one pattern. A null id becomes key 0, and the
		/// key is checked before the indexer is used, so an unknown id gives null instead of
		/// throwing. For example, an id of 12 with an entry whose Code is "FP" returns "FP", while
		/// an id of 99 with no entry returns null.
		/// </summary>
		[Display(Name = "FirstPageEndorsement")]
		public String EndorsementId { get { if (Endorsements.ContainsKey(Item.EndorsementId.GetValueOrDefault()))  return Endorsements[Item.EndorsementId.GetValueOrDefault()].Code; else return null; } }
		[Display(Name = "MiddlePagesEndorsement")]
		public String EndorsementMiddlePageId { get { if (Endorsements.ContainsKey(Item.EndorsementMiddlePageId.GetValueOrDefault())) return Endorsements[Item.EndorsementMiddlePageId.GetValueOrDefault()].Code; else return null; } }
		[Display(Name = "LagePageEndorsement")]
		public String EndorsementLastPageId { get { if (Endorsements.ContainsKey(Item.EndorsementLastPageId.GetValueOrDefault())) return Endorsements[Item.EndorsementLastPageId.GetValueOrDefault()].Code; else return null; } }
		[Display(Name = "LabelEndorsement")]
		public String EndorsementLabelId { get { if (Endorsements.ContainsKey(Item.EndorsementLabelId.GetValueOrDefault())) return Endorsements[Item.EndorsementLabelId.GetValueOrDefault()].Code; else return null; } }
		[Display(Name = "CopyLabelEndorsement")]
		public String EndorsementCopyLabelId { get { if (Endorsements.ContainsKey(Item.EndorsementCopyLabelId.GetValueOrDefault())) return Endorsements[Item.EndorsementCopyLabelId.GetValueOrDefault()].Code; else return null; } }
		[Display(Name = "CheckEndorsement")]
		public String EndorsementCheckId { get { if (Endorsements.ContainsKey(Item.EndorsementCheckId.GetValueOrDefault())) return Endorsements[Item.EndorsementCheckId.GetValueOrDefault()].Code; else return null; } }
		[Display(Name = "CoverPageEndorsement")]
		public String EndorsementCoverPageId { get { if (Endorsements.ContainsKey(Item.EndorsementCoverPageId.GetValueOrDefault())) return Endorsements[Item.EndorsementCoverPageId.GetValueOrDefault()].Code; else return null; } }
		[Display(Name = "TrailingEndorsement")]
		public String EndorsementTrailingPageId { get { if (Endorsements.ContainsKey(Item.EndorsementTrailingPageId.GetValueOrDefault())) return Endorsements[Item.EndorsementTrailingPageId.GetValueOrDefault()].Code; else return null; } }
		/// <summary>
		/// The three sequence columns use the same lookup against SequenceNumbers instead of
		/// Endorsements. A sequence id and an endorsement id with the same number refer to
		/// different records.
		/// </summary>
		[Display(Name = "CFNSequence")]
		public String CFNSequenceId { get { if (SequenceNumbers.ContainsKey(Item.CFNSequenceId.GetValueOrDefault())) return SequenceNumbers[Item.CFNSequenceId.GetValueOrDefault()].Code; else return null; } }
		[Display(Name = "BookNumberSequence")]
		public String BookNumberSequenceId { get { if (SequenceNumbers.ContainsKey(Item.BookNumberSequenceId.GetValueOrDefault())) return SequenceNumbers[Item.BookNumberSequenceId.GetValueOrDefault()].Code; else return null; } }
		[Display(Name = "PageNumberSequence")]
		public String PageSequenceId { get { if (SequenceNumbers.ContainsKey(Item.PageSequenceId.GetValueOrDefault())) return SequenceNumbers[Item.PageSequenceId.GetValueOrDefault()].Code; else return null; } }
		public DateTime? ReleasedThroughDate { get { return Item.ReleasedThroughDate; } }
		public String ReleasedThroughBookNumber { get { return Item.ReleasedThroughBookNumber; } }
		public String ReleasedThroughCFN { get { return Item.ReleasedThroughCFN; } }
		public DateTime? EarliestDateRepresented { get { return Item.EarliestDateRepresented; } }
		public Boolean? HideBook { get { return Item.HideBook; } }
	}
}
