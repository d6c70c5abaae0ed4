// Members of the index view model that its other parts call and no part declared: the message boxes, the abbreviation
// expansion of typed names and legals, the verify pass's accept/reject of an originally keyed name, and the name
// look-up (auto-complete) boxes' commands: leaving the box enters the typed name as the name box does, and a typed
// name can be added to the name field's lookup list.
using System;
using System.Linq;
using System.Windows.Input;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Wpf.Client.ViewModel;

namespace Landmark.Wpf.Client.ViewModels.Index
{
    public partial class ViewModelIndexFields
    {
        private IMessageBoxService ResultGenericMessageBox => adr;
        private IMessageBoxService PopupNotification => adr;

        /// <summary>Each word typed as an abbreviation code (any case) is replaced by the abbreviation's description.</summary>
        public string ProcessAbbreviationsOnInput(string input)
        {
            if (string.IsNullOrWhiteSpace(input) || Abbreviations == null) return input;
            return string.Join(" ", input.Split(' ').Select(word =>
                Abbreviations.FirstOrDefault(a => string.Equals(a.Code, word, StringComparison.OrdinalIgnoreCase))?.Description ?? word));
        }

        public string ProcessAbbreviationsOnInputLegal(string input)
        {
            return ProcessAbbreviationsOnInput(input);
        }

        /// <summary>The first verifier and date are kept; later accepts or rejects do not overwrite them.</summary>
        private void MarkNameVerified(IndexNameField field)
        {
            if (!field.VerifiedByUserId.HasValue)
            {
                field.VerifiedByUserId = Main.Instance().CurrentLoggedInUserID();
                field.VerifiedDate = Main.Instance().GlobalService.GetCurrentDateTime();
            }
        }

        public ICommand AcceptDirectNameCommand => new SimpleDelegateCommand(AcceptDirectName);
        public ICommand RejectDirectNameCommand => new SimpleDelegateCommand(RejectDirectName);
        public ICommand AcceptReverseNameCommand => new SimpleDelegateCommand(AcceptReverseName);
        public ICommand RejectReverseNameCommand => new SimpleDelegateCommand(RejectReverseName);

        // Accepting restores the originally keyed name; rejecting keeps the verifier's text. Either way the name is
        // marked verified and the selection moves to the next name, as with document links.
        private void AcceptDirectName()
        {
            if (VerifyingMode && CurrentDirectName != null)
            {
                AcceptName(CurrentDirectName);
                DNFullName = CurrentDirectName.FullName;
                RaisePropertyChanged(() => CurrentDirectName);
            }
            SelectDirectNameDown();
        }

        private void RejectDirectName()
        {
            if (VerifyingMode && CurrentDirectName != null)
            {
                RejectName(CurrentDirectName, DNFullName);
                RaisePropertyChanged(() => CurrentDirectName);
            }
            SelectDirectNameDown();
        }

        private void AcceptReverseName()
        {
            if (VerifyingMode && CurrentReverseName != null)
            {
                AcceptName(CurrentReverseName);
                RNFullName = CurrentReverseName.FullName;
                RaisePropertyChanged(() => CurrentReverseName);
            }
            SelectReverseNameDown();
        }

        private void RejectReverseName()
        {
            if (VerifyingMode && CurrentReverseName != null)
            {
                RejectName(CurrentReverseName, RNFullName);
                RaisePropertyChanged(() => CurrentReverseName);
            }
            SelectReverseNameDown();
        }

        private void AcceptName(IndexNameField name)
        {
            name.FullName = name.RealFullName;
            name.VerifyName = name.FullName;
            name.VerifierAction = "A";
            MarkNameVerified(name);
            RaisePropertyChanged(() => Doc);
        }

        private void RejectName(IndexNameField name, string typed)
        {
            name.FullName = typed;
            name.VerifyName = typed;
            name.RealFullName = typed;
            name.VerifierAction = "R";
            MarkNameVerified(name);
            RaisePropertyChanged(() => Doc);
        }

        private void DirectNamesAutoCompleteLostFocus(object sender) => AddNewDirectName(sender);
        private void ReverseNamesAutoCompleteLostFocus(object sender) => AddNewReverseName(sender);
        private void AddDirectNameToLookupList(object sender) => AddNameToLookupList("DirectNames", DNFullName);
        private void AddReverseNameToLookupList(object sender) => AddNameToLookupList("ReverseNames", RNFullName);

        /// <summary>
        /// The typed name joins the lookup list of the document type's name field (its ComboList, read as GetComboItems
        /// reads it), as the legal lookups add a subdivision; a name already in the list is not added again.
        /// </summary>
        private void AddNameToLookupList(string fieldName, string name)
        {
            var field = DocumentTypeFieldView?.FirstOrDefault(x => x.FieldName == fieldName);
            if (name.IsEmpty() || field == null || string.IsNullOrWhiteSpace(field.ComboList)) return;
            var listName = field.ComboList.Substring(1);
            if (Main.LookupRetriever.GetComboItems(listName).Any(v => v.NullSafeTrimToLower() == name.NullSafeTrimToLower())) return;
            var entry = LookupList.CreateNew();
            entry.ListName = listName;
            entry.ListValue = name;
            Main<LookupList>.Add(entry);
            Main.ClearLookups();
            _lookups.Remove(field.ComboList);
        }
    }
}
