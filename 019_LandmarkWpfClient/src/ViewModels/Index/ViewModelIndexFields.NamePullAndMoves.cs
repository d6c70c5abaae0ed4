/*
 * Handles name and legal editing on the index screen. It removes repeating legals, adds sets of
 * names, pulls names and legals from a document that a doclink references, and moves the selection
 * or the position of direct names, reverse names and legals. Pulling runs
 * ShowNamesAndLegalFromDoclink, then PullNames, then AddPullNames, then AddSetLegalNames, which
 * hands the names to Doc.AddNames and can stamp the new ones as verified. Legals are copied
 * through the Doc.SetLegalField setters and through PullInRepeatingLegals, which turns MultiLegals
 * into new IndexLegalField rows. The navigation methods share CurrentDirectName,
 * CurrentReverseName, CurrentLegal and SelectedGroup with the rest of the class, and
 * ItemInSelectedGroup decides which rows navigation counts.
 */
namespace Landmark.Wpf.Client.ViewModels.Index
{
    using Application.MainModule;
    using Application.MainModule.OrderManagementService;
    using Domain.MainModule.Entities;
    using Domain.MainModule.Entities.Business;
    using Microsoft.Practices.Prism.Commands;
    using Models;
    using FENRIZA.Domain.Core.Entities;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Data;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Reflection;
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Threading;
    using Telerik.Windows.Controls;
    using Telerik.Windows.Controls.GridView;
    using Telerik.Windows.Data;
    using ViewModels.Orders;
    using Views.Orders;
    using Wpf.Client.ViewModel;


    public partial class ViewModelIndexFields : Wpf.Client.ViewModel.ViewModelBase, IDataErrorInfo
    {
        #region Remove Buttons

        /// <summary>
        /// Removes every legal whose SUBID is "1", but only after the user confirms a Yes/No
        /// prompt. It returns at once in read-only mode or when no such legal exists. Answering No
        /// only puts focus back on the legal grid.
        /// </summary>
        private void RemoveAllLegalGroups()
        {
            if (ReadOnly) return;
            TraceLogging.LogInfo(" USER==>RemoveAllLegalGroups:", null, Doc.Document);


            if (Doc.Legals.Count(x => x.SUBID == "1") == 0) return;
            if (adr.Show("Are you sure you want to delete ALL Legals?",
                "Confirm Delete All", GenericMessageBoxButton.YesNo) == GenericMessageBoxResult.No)
            {
                FocusLegalGrid();
                return;
            }

            // Removal goes through CurrentLegal one row at a time. After each removal the next
            // SUBID "1" legal is selected, so the loop ends with CurrentLegal set to null. For
            // example, with three such legals the loop runs three times.
            CurrentLegal = Doc.Legals.FirstOrDefault(t => t.SUBID == "1");
            while (Doc.Legals.Count(x => x.SUBID == "1") > 0)
            {
                Doc.Legals.Remove(CurrentLegal);
                if (Doc.Legals.Count(x => x.SUBID == "1") > 0) CurrentLegal = Doc.Legals.FirstOrDefault(t => t.SUBID == "1");
                else CurrentLegal = null;
            }

            // After the removals, this refreshes the grouped legals and the selection, reruns the
            // excise fee check, updates the document and the abstract count, then refocuses the
            // grid.
            RaisePropertyChanged(() => GroupLegal);
            RaisePropertyChanged(() => CurrentLegal);
            CheckLegalsForExciseFees();
            TriggerUpdateDoc();
            RaisePropertyChanged(() => NumAbstracts);
            FocusLegalGrid();
        }


        #endregion

        #region Record Operations Buttons
        /// <summary>
        /// The record operation controls collapse whenever no doclink is selected.
        /// </summary>
        public Visibility CurrentDocLinkOpsVisible => CurrentDocLink == null ? Visibility.Collapsed : Visibility.Visible;
        #endregion Record Operations Buttons

        #region Add and AddEdit Names 

        /// <summary>
        /// Returns the documents of the order item shown by the parent view, or null when the view,
        /// its DataContext or the order's current item is missing. A non-null DataContext that is
        /// not a ViewModelOrder makes the cast throw InvalidCastException.
        /// </summary>
        public TrackableCollection<Document> CurrentDocuments
        {
            get
            {
                if (MyView == null) return null;
                if (MyView.DataContext == null) return null;
                if (((ViewModelOrder)MyView.DataContext).CurrentItem == null) return null;
                return ((ViewModelOrder)MyView.DataContext).CurrentItem.Documents;
            }

        }

        //common final method to add this type of set of names
        private void AddSetLegalNames(IEnumerable<DocumentName> names, bool verifyNames, DateTime today, long userId)
        {
            // Captures the names already present before AddNames runs, so the loop below can pick
            // out the new ones by comparing against this list.
            var existingNames = Doc.DirectNames.Union(Doc.ReverseNames).ToList();
            // The names go into the currently selected group.
            Doc.AddNames(names, SelectedGroup);

            // This loop visits only the names added by this call; names already on the document
            // are left as they were.
            foreach (var addedName in Doc.DirectNames.Union(Doc.ReverseNames).Where(t => !existingNames.Contains(t)).ToList())
            {
                // Each new name goes through verify-index processing. When verifyNames is set, it
                // is also stamped with userId and today, action "A", and VerifyName copied from
                // FullName.
                ProcessNewNameForVerifyIndex(addedName);

                if (verifyNames)
                {
                    addedName.VerifiedByUserId = userId;
                    addedName.VerifiedDate = today;
                    addedName.VerifyName = addedName.FullName;
                    addedName.VerifierAction = "A";
                }
            }

            RaisePropertyChanged(() => NumNames);
        }

        /// <summary>
        /// Adds one empty direct or reverse slot, then reads CurrentDirectName or
        /// CurrentReverseName straight afterwards and fills it. Only FullName is copied from name,
        /// plus the verification stamp when verifyNames is set.
        /// </summary>
        private void AddSetLegalName(DocumentName name, bool directName, bool verifyNames, DateTime today, long userId)
        {
            if (directName) AddDirectName();
            else AddReverseName();

            IndexNameField currentName = directName ? CurrentDirectName : CurrentReverseName;

            currentName.FullName = name.FullName;

            if (verifyNames)
            {
                currentName.VerifiedByUserId = userId;
                currentName.VerifiedDate = today;
                currentName.VerifyName = name.FullName;
                currentName.VerifierAction = "A";
            }
        }

        #endregion Add and AddEdit

        /// <summary>
        /// The pull value sets which existing names are cleared and which NameType values are
        /// pulled: type 0 goes with direct names and type 1 with reverse names. The both-names
        /// check comes first because BothNames is also in the direct and reverse sets; otherwise a
        /// both pull would clear only direct names. For example, DirectNamesAndSwap clears direct
        /// names, pulls type 0 names and swaps them to type 1. A value in none of the sets, such as
        /// None, clears nothing and leaves nameTypes empty, so nothing is added.
        /// </summary>
        private void PullNames(Document doc, bool verifyNames, DateTime? today, long userId, DocLinkNamePull pull)
        {
            HashSet<int> nameTypes = new HashSet<int>();//process 0, 1   
            HashSet<DocLinkNamePull> removeBoth = new HashSet<DocLinkNamePull>() { DocLinkNamePull.BothNames, DocLinkNamePull.BothNamesAndSwap };
            HashSet<DocLinkNamePull> removeDirect = new HashSet<DocLinkNamePull>() { DocLinkNamePull.BothNames, DocLinkNamePull.BothNamesAndSwap, DocLinkNamePull.DirectNames, DocLinkNamePull.DirectNamesAndSwap };
            HashSet<DocLinkNamePull> removeReverse = new HashSet<DocLinkNamePull>() { DocLinkNamePull.BothNames, DocLinkNamePull.BothNamesAndSwap, DocLinkNamePull.ReverseNames, DocLinkNamePull.ReverseNamesAndSwap };
            HashSet<DocLinkNamePull> swapNames = new HashSet<DocLinkNamePull>() { DocLinkNamePull.BothNamesAndSwap, DocLinkNamePull.DirectNamesAndSwap, DocLinkNamePull.ReverseNamesAndSwap };

            if (removeBoth.Contains(pull))
            {
                RemoveNames();
                nameTypes = new HashSet<int>() { 0, 1 };
            }
            else if (removeDirect.Contains(pull))
            {
                RemoveDirectNames();
                nameTypes.Add(0);
            }
            else if (removeReverse.Contains(pull))
            {
                RemoveReverseNames();
                nameTypes.Add(1);
            }

            // Marriage (category 4) documents carry their names in text fields rather than DocumentNames. One
            // direct name and one reverse name are built from those fields in last, first middle
            // order.
            if (doc.Category == (int)DocCategory.Marriage)
            {
                // The comma setting picks "," or " " as the separator after the last name.
                var useCommaSetting = Main.Instance().GetSettingValue.GetCommaInNames();

                var duplicateNames = new List<DocumentName>
                {
                    new DocumentName
                    {
                        // TextField1, TextField12 and TextField13 are passed as first, middle and
                        // last name for the type 0 entry. TextField18, TextField19 and TextField10
                        // are passed the same way for the type 1 entry.
                        FullName = GetFullName(doc.TextField1, doc.TextField12, doc.TextField13, useCommaSetting),                        NameType = 0
                    },
                    new DocumentName
                    {
                        FullName = GetFullName(doc.TextField18, doc.TextField19, doc.TextField10, useCommaSetting),
                        NameType = 1
                    }
                };
                AddPullNames(duplicateNames, swapNames.Contains(pull), verifyNames, today, userId, nameTypes);
            }
            else
            {
                AddPullNames(doc.DocumentNames, swapNames.Contains(pull), verifyNames, today, userId, nameTypes);
            }
        }

        /// <summary>
        /// Builds the last name, a separator, then the non-blank first and middle names joined by a
        /// space. For example, ("John", "", "Smith", true) gives "Smith,John", and with comma false
        /// it gives "Smith John". If both first and middle names are blank, the result ends with
        /// the bare separator, as in "Smith,".
        /// </summary>
        private string GetFullName(string firstName, string middleName, string lastName, bool comma)
        {
            StringBuilder builder = new StringBuilder(lastName);
            if (comma)
                builder.Append(",");
            else if (!comma)
                builder.Append(" ");
            builder.Append(string.Join(" ", new string[] { firstName, middleName }.Where(x => !string.IsNullOrWhiteSpace(x))));
            return builder.ToString();
        }

        private void AddPullNames(IEnumerable<DocumentName> documentNames, bool swap, bool verifyNames, DateTime? today, long userId, HashSet<int> nameTypes)
        {
            // Skips names flagged DeletedAfterVerify and names whose NameType (null counting as 0)
            // is not in nameTypes. It copies only FullName and NameType into new DocumentName
            // objects. With swap, 0 becomes 1 and any other value becomes 0, so a type 1 name
            // lands as type 0.
            var docNames = documentNames.Where(t => !t.DeletedAfterVerify && nameTypes.Contains(t.NameType.GetValueOrDefault()))
                .Select(t => new DocumentName
                    { FullName = t.FullName, NameType = swap ? t.NameType.GetValueOrDefault() == 0 ? 1 : 0 : t.NameType.GetValueOrDefault() });
            // swapped  switch since we are pulling/adding on the opposite page

            AddSetLegalNames(docNames, verifyNames, today.Value, userId);
        }

        /// <summary>
        /// Builds a prompt that matches the enabled pull options. It returns without asking for
        /// comment doclinks or when neither names nor legal pulling is enabled. The prompt appears
        /// only when RefDocId is greater than zero, and a null RefDocId fails that test. If the
        /// referenced document cannot be loaded, nothing changes.
        /// </summary>
        private void ShowNamesAndLegalFromDoclink(IndexDocLinkField doclink)
        {
            if (doclink.IsComment) return;

            string s = "";
            if (DocLinkNamePull != DocLinkNamePull.None && DocLinkPullLegal == true)
            {
                s = "Do you want to pull in names and legal from doclink?";
            }
            else if (DocLinkNamePull != DocLinkNamePull.None)
            {
                s = "Do you want to pull in names from doclink?";
            }
            else if (DocLinkPullLegal == true)
            {
                s = "Do you want to pull in legal from doclink?";
            }

            if (s.IsEmpty()) return;

            if (doclink.RefDocId > 0 && adr.Show(s, "Pull in DocLink Information", GenericMessageBoxButton.YesNo) == GenericMessageBoxResult.Yes)
            {
                var refDoc = Main.Instance().OrderService.GetDocumentById(doclink.RefDocId.GetValueOrDefault());
                if (refDoc == null) return;

                // Uses DateTime.Today when the service returns no date. The
                // MarkDocLinkNamesVerified setting decides whether the pulled names are stamped as
                // verified by the current user.
                var triDate = Main.Instance().GlobalService.GetCurrentDateTime() ?? DateTime.Today;
                var markedVerified = Main.Instance().GetSettingValue.MarkDocLinkNamesVerified;
                var triUserId = Main.Instance().CurrentLoggedInUserID();

                PullNames(refDoc, markedVerified, triDate, triUserId, DocLinkNamePull);

                if (DocLinkPullLegal == true)
                {
                    // Each referenced legal with a non-empty Legal or ParcelId hands that value to
                    // the matching setter on Doc, in the order the legals are stored.
                    foreach (var legal in refDoc.DocumentLegals)
                    {
                        if (!legal.Legal.IsEmpty()) Doc.SetLegalFieldLegal(legal.Legal);
                        if (!legal.ParcelId.IsEmpty()) Doc.SetLegalFieldParcelId(legal.ParcelId);
                    }
                    PullInRepeatingLegals(refDoc);
                    RaisePropertyChanged(() => NumAbstracts);
                }
            }
        }

        /// <summary>
        /// Reads the DocLinkPullRepeatingLegals setting. "No" copies only when the document has no
        /// SUBID "1" legals yet. "Replace" first removes all existing ones. Any other value copies
        /// nothing.
        /// </summary>
        private void PullInRepeatingLegals(Document doc)
        {
            switch (Main.Instance().GetSettingValue.DocLinkPullRepeatingLegals)
            {
                case DocLinkPullRepeatingLegals.No:
                    if (Doc.Legals.Any(t => t.SUBID == "1")) return;
                    break;
                case DocLinkPullRepeatingLegals.Replace:
                    // RemoveLegal acts on CurrentLegal, so each pass selects the next SUBID "1"
                    // legal before removing it.
                    while (Doc.Legals.Any(t => t.SUBID == "1"))
                    {
                        CurrentLegal = Doc.Legals.FirstOrDefault(t => t.SUBID == "1");
                        RemoveLegal();
                    }
                    break;
                default:
                    return;
            }

            foreach (var legalChild in doc.MultiLegals)
            {
                // Each new row gets SUBID "1", so later pulls and RemoveAllLegalGroups treat it as
                // a repeating legal.
                var indexLegal = new IndexLegalField(SelectedGroup) { SUBID = "1", };
                {
                    indexLegal.DocumentLegalLookupID = legalChild.DocumentLegalLookupID.GetValueOrDefault();

                    // A null TemplateId is looked up as 0. The template type, id and formula are
                    // set only when the lookup finds a document type.
                    var docTypeLegal = Main.GetDocumentTypeByID(legalChild.TemplateId.GetValueOrDefault());
                    if (docTypeLegal != null)
                    {
                        indexLegal.TemplateDocType = docTypeLegal;
                        indexLegal.TemplateId = docTypeLegal.Id;
                        indexLegal.TemplateFormula = docTypeLegal.DocLegalFormula;
                    }

                    // Copies values by property name from the DocumentLegal to the new row. Only
                    // DocumentLegal properties of type bool? or string are copied, and properties
                    // named TextField1 to TextField3 are skipped. String values pass through
                    // Convert.ToString, which turns a null into an empty string.
                    var docLegalProperties = typeof(Landmark.Domain.MainModule.Entities.DocumentLegal).GetProperties();
                    var indexLegalProperties = indexLegal.GetType().GetProperties();

                    foreach (var prop in indexLegalProperties)
                    {
                        if (prop.Name.NullSafeTrimToLower() == "textfield1" || prop.Name.NullSafeTrimToLower() == "textfield2" || prop.Name.NullSafeTrimToLower() == "textfield3")
                            continue;

                        var docLegalProperty = docLegalProperties.FirstOrDefault(z => z.Name == prop.Name);

                        if (docLegalProperty != null)
                        {
                            if (docLegalProperty.PropertyType == typeof(bool?) || docLegalProperty.PropertyType == typeof(string))
                            {
                                object docLegalValue = docLegalProperty.GetValue(legalChild);
                                object indexLegalValue = prop.GetValue(indexLegal);

                                if (docLegalProperty.PropertyType == typeof(bool?))
                                    prop.SetValue(indexLegal, docLegalValue);
                                else
                                {
                                    var docTextValue = Convert.ToString(indexLegalValue);
                                    var legalTextValue = Convert.ToString(docLegalValue);
                                    prop.SetValue(indexLegal, legalTextValue);
                                }
                            }
                        }
                    }

                    // The row is appended after the highest existing Sequence: sequences 1, 2 and
                    // 5 give 6, and an empty list gives 1.
                    if (Doc.Legals.Count == 0) indexLegal.Sequence = 1;
                    else indexLegal.Sequence = Doc.Legals.Max(x => x.Sequence) + 1;

                    // Sets the add workflow before calling AddDocLegalsToDb, so that routine
                    // handles the row as a new legal.
                    _DocLegalAddEditDuplicateWorkflow = DocLegalAddEditDuplicateWorkflow.eAdd;
                    AddDocLegalsToDb(indexLegal);
                }
            }
        }

        /// <summary>
        /// Saves the parent order's current item with true passed through when the view's
        /// DataContext is exactly a ViewModelOrder. It returns true either way.
        /// </summary>
        private bool ParentWindowSave()
        {
            if (MyView != null && MyView.DataContext.GetType().Equals(typeof(ViewModelOrder)))
                ((ViewModelOrder)MyView.DataContext).SaveCurrentItem(true);

            return true;
        }

        /// <summary>
        /// Replaces each ",," with "," in one pass, so ",,," becomes ",,". Navigation calls this
        /// before moving off the current name.
        /// </summary>
        private void DoubleCommaCheck()
        {
            //Remove multiple commas
            if (CurrentDirectName != null)
            {
                CurrentDirectName.FullName = CurrentDirectName.FullName.Replace(",,", ",");
            }
            if (CurrentReverseName != null)
            {
                CurrentReverseName.FullName = CurrentReverseName.FullName.Replace(",,", ",");
            }

        }

        #region DIRECT NAME Slots
        /// <summary>
        /// Each read of these properties builds a new SimpleDelegateCommand.
        /// </summary>
        public ICommand SelectDirectNameUpCommand => new SimpleDelegateCommand(SelectDirectNameUp);
        public ICommand SelectDirectNameDownCommand => new SimpleDelegateCommand(SelectDirectNameDown);
        /// <summary>
        /// Selects the previous direct name among the rows ItemInSelectedGroup accepts, using
        /// lastName to remember the prior accepted row. For example, with accepted rows A, B, C and
        /// B current, A becomes current. When the current name is the first accepted row, the
        /// selection stays where it is.
        /// </summary>
        public void SelectDirectNameUp()
        {
            DoubleCommaCheck();
            IndexNameField lastName = null;

            foreach (var tmpName in Doc.DirectNames)
            {
                if (!ItemInSelectedGroup(tmpName.GroupNumber)) continue;
                if (tmpName == CurrentDirectName)
                {
                    if (lastName != null)
                    {
                        CurrentDirectName = lastName;
                        break;
                    }
                }
                lastName = tmpName;
            }

            // With nothing selected, the last direct name is chosen. The fallback matches on
            // SelectedGroup's number only, or takes any name when no group is selected.
            if ((CurrentDirectName == null))
            {
                IndexNameField newName = Doc.DirectNames.LastOrDefault(t => SelectedGroup == null || t.GroupNumber == SelectedGroup?.GroupNumber);
                if (newName != null && (SelectedGroup == null || newName.GroupNumber == SelectedGroup.GroupNumber)) CurrentDirectName = newName;
            }

            ScrollIntoView("DirectNames");
        }
        /// <summary>
        /// A row counts when grouping is hidden, when no group or the "all" group is selected, or
        /// when the row's group number is 0. Otherwise its group number must equal the selected
        /// group's number.
        /// </summary>
        private bool ItemInSelectedGroup(int groupNumber)
        {
            if (!ShowIndexGrouping || SelectedGroup == null || SelectedGroup.AllGroup || groupNumber == 0) return true;
            return groupNumber == SelectedGroup.GroupNumber;
        }

        /// <summary>
        /// Sets foundLarger on reaching the current name and selects the next accepted row after
        /// it. If the current name is the last accepted row, the selection is unchanged. With
        /// nothing selected, the first matching name is chosen.
        /// </summary>
        public void SelectDirectNameDown()
        {
            DoubleCommaCheck();
            bool foundLarger = false;

            foreach (var tmpName in Doc.DirectNames)
            {
                if (!ItemInSelectedGroup(tmpName.GroupNumber)) continue;
                if (foundLarger)
                {
                    CurrentDirectName = tmpName;
                    break;
                }

                if (tmpName == CurrentDirectName)
                {
                    foundLarger = true;
                }
            }

            if ((CurrentDirectName == null))
            {
                IndexNameField newName = Doc.DirectNames.FirstOrDefault(t => SelectedGroup == null || t.GroupNumber == SelectedGroup?.GroupNumber);
                if (newName != null && (SelectedGroup == null || newName.GroupNumber == SelectedGroup.GroupNumber)) CurrentDirectName = newName;
            }

            ScrollIntoView("DirectNames");

        }
        #endregion DIRECT NAME Slots

        #region REVERSE Name Slots
        public ICommand SelectReverseNameUpCommand => new SimpleDelegateCommand(SelectReverseNameUp);
        public ICommand SelectReverseNameDownCommand => new SimpleDelegateCommand(SelectReverseNameDown);

        /// <summary>
        /// Mirrors SelectDirectNameUp on the reverse names, including the fallback to the last
        /// matching name when none is selected.
        /// </summary>
        public void SelectReverseNameUp()
        {

            DoubleCommaCheck();
            IndexNameField lastName = null;

            foreach (var tmpName in Doc.ReverseNames)
            {
                if (!ItemInSelectedGroup(tmpName.GroupNumber)) continue;
                if (tmpName == CurrentReverseName)
                {
                    if (lastName != null)
                    {
                        CurrentReverseName = lastName;
                        break;
                    }
                }
                lastName = tmpName;
            }

            if ((CurrentReverseName == null))
            {
                IndexNameField newName = Doc.ReverseNames.LastOrDefault(t => SelectedGroup == null || t.GroupNumber == SelectedGroup?.GroupNumber);
                if (newName != null && (SelectedGroup == null || newName.GroupNumber == SelectedGroup.GroupNumber)) CurrentReverseName = newName;
            }

            ScrollIntoView("ReverseNames");

        }


        /// <summary>
        /// Mirrors SelectDirectNameDown on the reverse names, including the fallback to the first
        /// matching name.
        /// </summary>
        public void SelectReverseNameDown()
        {
            DoubleCommaCheck();
            bool foundLarger = false;

            foreach (var tmpName in Doc.ReverseNames)
            {
                if (!ItemInSelectedGroup(tmpName.GroupNumber)) continue;
                if (foundLarger)
                {
                    CurrentReverseName = tmpName;
                    break;
                }

                if (tmpName == CurrentReverseName)
                {
                    foundLarger = true;
                }
            }

            if ((CurrentReverseName == null))
            {
                IndexNameField newName = Doc.ReverseNames.FirstOrDefault(t => SelectedGroup == null || t.GroupNumber == SelectedGroup?.GroupNumber);

                if (newName != null && (SelectedGroup == null || newName.GroupNumber == SelectedGroup.GroupNumber)) CurrentReverseName = newName;
            }

            ScrollIntoView("ReverseNames");
        }
        #endregion Reverse Name Slots


        #region Move Up / Down
        public ICommand MoveLegalGroupUpCommand => new SimpleDelegateCommand(MoveLegalGroupUp);
        public ICommand MoveLegalGroupDownCommand => new SimpleDelegateCommand(MoveLegalGroupDown);
        public ICommand MoveDirectNameUpCommand => new SimpleDelegateCommand(MoveDirectNameUp);
        public ICommand MoveDirectNameDownCommand => new SimpleDelegateCommand(MoveDirectNameDown);
        public ICommand MoveReverseNameUpCommand => new SimpleDelegateCommand(MoveReverseNameUp);
        public ICommand MoveReverseNameDownCommand => new SimpleDelegateCommand(MoveReverseNameDown);

        /// <summary>
        /// Returns in read-only mode. It uses the group-aware move when the document has several
        /// groups, and after refreshing GroupLegal it sets the saved legal back as CurrentLegal and
        /// refocuses the grid.
        /// </summary>
        public void MoveLegalGroupUp()
        {
            if (ReadOnly) return;
            IndexLegalField curLegal = CurrentLegal;
            if (Doc.HasMultipleGroups) Doc.MoveLegalGroupUpGroup(curLegal);
            else Doc.MoveLegalGroupUp(curLegal);
            RaisePropertyChanged(() => GroupLegal);
            CurrentLegal = curLegal;
            FocusLegalGrid();
        }



        public void MoveLegalGroupDown()
        {
            // Returns unless AllowEditing is true, then follows the same steps as MoveLegalGroupUp
            // in the downward direction.
            if (!AllowEditing) return;
            IndexLegalField curLegal = CurrentLegal;
            if (Doc.HasMultipleGroups) Doc.MoveLegalGroupDownGroup(curLegal);
            else Doc.MoveLegalGroupDown(curLegal);
            RaisePropertyChanged(() => GroupLegal);
            CurrentLegal = curLegal;
            FocusLegalGrid();
        }

        /// <summary>
        /// Moves the current name within its group when the document has several groups, or within
        /// the whole list otherwise, then calls TriggerUpdateDoc. The other three name moves follow
        /// the same pattern.
        /// </summary>
        public void MoveDirectNameUp()
        {
            if (Doc.HasMultipleGroups) Doc.MoveDirectNameUpGroup(CurrentDirectName);
            else Doc.MoveDirectNameUp(CurrentDirectName);
            TriggerUpdateDoc();
        }

        public void MoveDirectNameDown()
        {
            if (Doc.HasMultipleGroups) Doc.MoveDirectNameDownGroup(CurrentDirectName);
            else Doc.MoveDirectNameDown(CurrentDirectName);
            TriggerUpdateDoc();
        }

        public void MoveReverseNameUp()
        {
            if (Doc.HasMultipleGroups) Doc.MoveReverseNameUpGroup(CurrentReverseName);
            else Doc.MoveReverseNameUp(CurrentReverseName);
            TriggerUpdateDoc();
        }

        public void MoveReverseNameDown()
        {
            if (Doc.HasMultipleGroups) Doc.MoveReverseNameDownGroup(CurrentReverseName);
            else Doc.MoveReverseNameDown(CurrentReverseName);
            TriggerUpdateDoc();
        }

        #endregion

        #region Lookup List

        /// <summary>
        /// These commands wrap the lookup-list and auto-complete focus handlers for direct and
        /// reverse names, each built anew on every read.
        /// </summary>
        public ICommand AddDirectNameToLookupListCommand => new SimpleDelegateCommand(AddDirectNameToLookupList);

        public ICommand AddReverseNameToLookupListCommand => new SimpleDelegateCommand(AddReverseNameToLookupList);
        public ICommand DirectNamesAutoCompleteLostFocusCommand => new SimpleDelegateCommand(DirectNamesAutoCompleteLostFocus);
        public ICommand ReverseNamesAutoCompleteLostFocusCommand => new SimpleDelegateCommand(ReverseNamesAutoCompleteLostFocus);
        #endregion Lookup List

    }
}
