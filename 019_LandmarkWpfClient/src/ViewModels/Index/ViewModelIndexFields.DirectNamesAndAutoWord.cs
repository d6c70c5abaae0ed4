/*
 * Handles name entry for the index screen: typing, adding and copying direct and reverse names
 * across groups, checking for duplicates, and the verify-mode accept/reject menu and abbreviation
 * ("auto word") lookup menus on the name boxes. The typed text lives in DNFullName and RNFullName,
 * and the selected entry in CurrentDirectName and CurrentReverseName. Names are expanded through
 * ProcessAbbreviationsOnInput before they are stored or compared for duplicates. Each menu is
 * driven by a private open flag: a toggle command flips it and opens the menu, and the matching
 * property setter refreshes the bound list. ToggleAutoWord and ToggleAutoWordReverse capture the
 * text box that SetAutoWord and SetAutoWordReverse later put the caret in.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Wpf.Client.ViewModel;

namespace Landmark.Wpf.Client.ViewModels.Index
{
    using Application = System.Windows.Application;
	public partial class ViewModelIndexFields : ViewModelBase, IDataErrorInfo
	{
        /// <summary>
        /// The usual WPF "do events": Invoke blocks until the empty delegate runs at Background
        /// priority, so work already queued at higher priorities (input, layout, render) is
        /// processed first and the UI can refresh during a long loop.
        /// </summary>
        public static void DoEvents()
        {
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background,
                                                new ThreadStart(delegate { }));

        }

        public string ImportMessage
        {
            get => _importMessage;
            set
            {
                _importMessage = value;
                RaisePropertyChanged(() => ImportMessage);
            }
        }

        public bool ImportDNNamesRunning
        {
            get => _importDNNamesRunning;
            set
            {
                _importDNNamesRunning = value;
                RaisePropertyChanged(() => ImportDNNamesRunning);
            }
        }

        public bool ImportRNNamesRunning
        {
            get => _importRNNamesRunning;
            set
            {
                _importRNNamesRunning = value;
                RaisePropertyChanged(() => ImportRNNamesRunning);
            }
        }

        /// <summary>
        /// Every read of this property builds a new command instance, as the other command
        /// properties here do.
        /// </summary>
        public ICommand AddCurrentDirectNameToAllGroupsCommand => new SimpleDelegateCommand(AddCurrentDirectNameToAllGroups);

        public void AddCurrentDirectNameToAllGroups()
        {
            // Nothing to copy when no name is selected, so no notification is shown either.
            if (CurrentDirectName == null) return;
            
            //loop through Groups
            //if any groups do not have this directname, then add this name to those groups
            foreach (var ig in Groups)
            {
                // The name's own group is skipped, and so is the pseudo-group flagged AllGroup.
                // For example, a name in group 2 with groups 1, 2, 3 and All is considered only
                // for groups 1 and 3.
                if (ig.GroupNumber == CurrentDirectName.GroupNumber || ig.AllGroup) continue;

                // A group already has the name when an entry in that group compares equal through
                // CompareValue, so a spelling that differs only in what CompareValue ignores is
                // not added again.
                var existingName = Doc.DirectNames.FirstOrDefault(t => t.GroupNumber == ig.GroupNumber &&
                                                                 t.FullName.CompareValue() ==
                                                                 CurrentDirectName.FullName.CompareValue());
                if (existingName == null || existingName.GroupNumber != ig.GroupNumber)
                {
                    // The copy is stored in abbreviation-expanded form, so it can differ from the
                    // source entry's text.
                    Doc.AddDirectName(ProcessAbbreviationsOnInput(CurrentDirectName.FullName), ig);
                }
            }

            // The popup appears even when every group already had the name and nothing was added.
            PopupNotification.Show(CurrentDirectName.FullName + " added to all groups", "Name Added to All Groups", null);
            FocusDirectNameBox(false);
        }

        public ICommand AddCurrentReverseNameToAllGroupsCommand => new SimpleDelegateCommand(AddCurrentReverseNameToAllGroups);
        public void AddCurrentReverseNameToAllGroups()
        {
            // Mirror of AddCurrentDirectNameToAllGroups over ReverseNames: same group skipping,
            // CompareValue match, expanded copy and notification.
            if (CurrentReverseName == null) return;

            //loop through Groups
            //if any groups do not have this reverseName, then add this name to those groups
            foreach (var ig in Groups)
            {
                if (ig.GroupNumber == CurrentReverseName.GroupNumber || ig.AllGroup) continue;

                var existingName = Doc.ReverseNames.FirstOrDefault(t => t.GroupNumber == ig.GroupNumber &&
                                                                 t.FullName.CompareValue() ==
                                                                 CurrentReverseName.FullName.CompareValue());
                if (existingName == null || existingName.GroupNumber != ig.GroupNumber)
                {
                    Doc.AddReverseName(ProcessAbbreviationsOnInput(CurrentReverseName.FullName), ig);
                }
            }

            PopupNotification.Show(CurrentReverseName.FullName + " added to all groups", "Name Added to All Groups", null);
            FocusReverseNameBox(false);
        }

        //This is where the real thing starts to happen
		public void AddNewDirectName(object notLostFocus)
		{
            // Any call made within one second of the _FocusingConfDV timestamp is ignored.
            if (_FocusingConfDV.AddSeconds(1) > DateTime.Now) return;

			// Because && binds tighter than ||, the method stops either on blank text or on a
			// lost-focus call (a false boolean parameter) that has nothing to commit. That is the
			// case outside verify mode when no name is selected, and in verify mode when the
			// trimmed text equals the selected name.
			if (String.IsNullOrWhiteSpace(DNFullName) ||
                notLostFocus != null && //if they lose focus and don't have anything else to do with it, remove it
                notLostFocus.GetType() == typeof(Boolean) && !System.Convert.ToBoolean(notLostFocus) &&
                (
                    CurrentDirectName == null && !VerifyingMode ||
                    VerifyingMode && CurrentDirectName != null && 
                    CurrentDirectName.FullName.NullSafeTrim() == DNFullName.NullSafeTrim()
                ))
            {
                return;   
            }

            // The lifted comparison is false when Doc or Document is null, so the
            // abbreviated-duplicate check runs only for a document that has a verify date.
            if (Doc?.Document?.VerifyDate > DateTime.MinValue)
            {
                if (CheckDirectNameAbbreviatedDuplicates(DNFullName))
                {
                    //we dont want to add names that would be duplicates in abbreviated form
                    return;
                }
            }
            DoubleCommaCheck();
            // checkedNoDupes makes sure CheckDirectNameDuplicates runs at most once per call,
            // whichever branch below reaches it first.
            var checkedNoDupes = false;
            var checkedForTyposFuzzy = false;

            var verifyNewName = false;
            var currentName = CurrentDirectName;
            // When no name is selected, the typed text becomes a new entry in SelectedGroup and is
            // wired up for verify/index before the duplicate check, which therefore counts the new
            // entry itself.
            if (currentName == null)
            {
                verifyNewName = true;
                currentName = Doc.AddDirectName(ProcessAbbreviationsOnInput(_dNFullName), SelectedGroup);
                ProcessNewNameForVerifyIndex(currentName);
                if (!checkedNoDupes) CheckDirectNameDuplicates(currentName.FullName);
                checkedNoDupes = true;
                if (!VerifyingMode)
                {
                    DNFullName = ""; //we should blank this update anyway
                }
                
            }
            else
            {
                // Editing a selected name outside verify mode expands and checks the text, then
                // clears both the selection and the box. This branch does not write to
                // currentName.
                if (!VerifyingMode)
                {
                    DNFullName = ProcessAbbreviationsOnInput(DNFullName);
                    if (!checkedNoDupes) CheckDirectNameDuplicates(DNFullName);
                    checkedNoDupes = true;
                    CurrentDirectName = null;
                    DNFullName = ""; //we should blank this update anyway
                }
            }

            var moveDownListBox = false;
            if (VerifyingMode)
            {
                // The name already existed, so the typed text is compared against it rather than
                // added.
                if (!verifyNewName)
                {
                    if (DNFullName != currentName.FullName)
                        DNFullName = ProcessAbbreviationsOnInput(DNFullName);
                    // The text equals the original RealFullName and the user has not verified the
                    // name yet, so the selection simply moves to the next entry after saving.
                    moveDownListBox = DNFullName == currentName.RealFullName && !currentName.VerifiedByUserId.HasValue;
                    if (!moveDownListBox)
                    {
                        // When the text differs and the call came from the list box, the
                        // accept/reject menu is opened instead of moving down. A null parameter
                        // opens no menu.
                        if (notLostFocus != null && notLostFocus.GetType() == typeof(ListBox))
                        {
                            VerifyConfirmationDirectNames(notLostFocus);
                        }
                    }

                    // The entry is written back, and its duplicates re-checked, only when the text
                    // actually changed.
                    if (currentName.FullName != DNFullName)
                    {
                        currentName.FullName = DNFullName;
                        if (!checkedNoDupes) CheckDirectNameDuplicates(DNFullName);
                        checkedNoDupes = true;
                    }
                    else currentName.FullName = DNFullName;
                }
                else
                {
                    // Newly added in verify mode: the check and the verify/index wiring run again
                    // here because the earlier flag assignment did not prevent it.
                    if (!checkedNoDupes) CheckDirectNameDuplicates(currentName.FullName);
                    checkedNoDupes = true;
                    ProcessNewNameForVerifyIndex(currentName);
                }

                // Every verify-mode path ends with the name marked verified, whether it was new,
                // unchanged or edited.
                MarkNameVerified(currentName);
            }

            RaisePropertyChanged(() => NumNames);
            RaisePropertyChanged(() => CurrentDirectName);
            if (moveDownListBox)
            {
                SelectDirectNameDown();
            }

            // This reads the backing field directly, so the box is emptied whenever no name is
            // selected after the steps above.
            if (_currentDirectName == null)
            {
                DNFullName = string.Empty;
            }

            // Scrolls the direct-name list to the selected entry, or to the last one when nothing
            // is selected.
            ScrollIntoView("DirectNames");
        }

        private void CheckDirectNameDuplicates(string nameToCheck)
        {
            // The group defaults to 1 when no group is selected or the All group is selected.
            // Entries in group 0 always count alongside the chosen group.
            var groupNumber = 1;
            if (SelectedGroup != null && !SelectedGroup.AllGroup) groupNumber = SelectedGroup.GroupNumber;
            // A list with fewer than two entries cannot contain a duplicate, so it is not scanned.
            if (Doc.DirectNames != null && Doc.DirectNames.Count > 1)
            {
                var nameCount = 0;
                // Entries deleted after verify are ignored. Matching is exact, case-sensitive
                // string equality, and the scan stops at the second hit. For example, "SMITH JOHN"
                // in group 1 plus "SMITH JOHN" in group 0 gives a count of 2 and a warning.
                foreach (var name in Doc.DirectNames.Where(t=> !t.DeletedAfterVerify))
                {
                    if (name.GroupNumber == 0 || name.GroupNumber == groupNumber)
                    {
                        if (name.FullName == nameToCheck)
                        {
                            if (++nameCount > 1)
                            {
                                break;
                            }
                        }
                    }
                }

                if (nameCount > 1)
                {
                    // The warning only informs and blocks nothing here. When an OrderVM is present
                    // it also says the process cannot be completed with the duplicate.
                    if (OrderVM == null)
                    {
                        FadeMessage.ShowFadeMessage("Duplicate name found: " + nameToCheck + ".", 6000);
                    }
                    else
                    {
                        FadeMessage.ShowFadeMessage("Duplicate name found: " + nameToCheck + ". You will not " +
                                                    "be able to complete this process with a duplicate name present.", 6000);
                    }
                }
            }
        }

        private bool CheckDirectNameAbbreviatedDuplicates(string nameToCheck)
        {
            // The check applies only when expanding abbreviations changes the text, compared
            // trimmed and lower-cased. Typing the full form returns false at once.
            var abbreviated = nameToCheck.NullSafeTrimToLower() != ProcessAbbreviationsOnInput(nameToCheck).NullSafeTrimToLower();
            if (!abbreviated) return false;

            nameToCheck = ProcessAbbreviationsOnInput(nameToCheck);
            // Unlike CheckDirectNameDuplicates, this counts exact matches of the expanded text
            // across all groups, including entries deleted after verify. It returns true once two
            // or more are found.
            if (Doc.DirectNames != null && Doc.DirectNames.Count > 1)
            {
                var nameCount = 0;
                foreach (var name in Doc.DirectNames)
                {
                    if (name.FullName == nameToCheck)
                    {
                        if (++nameCount > 1)
                        {
                            break;
                        }
                    }
                }

                if (nameCount > 1)
                    return true;
            }

            return false;
        }

        private bool CheckReverseNameAbbreviatedDuplicates(string nameToCheck)
        {
            // Mirror of CheckDirectNameAbbreviatedDuplicates over ReverseNames, with the same
            // expansion test and the same threshold of two matches.
            var abbreviated = nameToCheck.NullSafeTrimToLower() != ProcessAbbreviationsOnInput(nameToCheck).NullSafeTrimToLower();
            if (!abbreviated) return false;

            nameToCheck = ProcessAbbreviationsOnInput(nameToCheck);
            if (Doc.ReverseNames != null && Doc.ReverseNames.Count > 1)
            {
                var nameCount = 0;
                foreach (var name in Doc.ReverseNames)
                {
                    if (name.FullName == nameToCheck)
                    {
                        if (++nameCount > 1)
                        {
                            break;
                        }
                    }
                }

                if (nameCount > 1)
                    return true;
            }

            return false;
        }

        void ScrollIntoView(string fieldName)
        {
            // Does nothing when no view is attached or the document type has no field with this
            // name.
            if (IndexView != null)
            {
                var dtField = DocumentTypeFieldView.Where(x => x.FieldName == fieldName).FirstOrDefault();
                if (dtField != null)
                {
                    // The field's container in the index field presenter is searched for its first
                    // ListBox child.
                    var presenter = IndexView.IndexFieldPresenter.ItemContainerGenerator.ContainerFromItem(dtField) as ContentPresenter;
                    var listbox = UIHelper.FindVisualChild<ListBox>(presenter);
                    if (listbox != null && listbox.Items.Count > 0)
                    {
                        // With no selection (SelectedIndex -1) the last item is shown, which is
                        // where a newly added name lands in the list.
                        if (listbox.SelectedIndex < 0)
                            listbox.ScrollIntoView(listbox.Items[listbox.Items.Count - 1]);
                        else
                            listbox.ScrollIntoView(listbox.Items[listbox.SelectedIndex]);
                    }
                }
            }
        }

		public ICommand VerifyConfirmationDirectNamesCommand => new SimpleDelegateCommand(VerifyConfirmationDirectNames);

	    public void VerifyConfirmationDirectNames(object param)
		{
			// The parameter is expected to be the names ListBox. Passing null, as AddNewDirectName
			// does outside the list-box path, opens no menu.
			if (param != null)
			{
				var lb = param as ListBox;
				// Placement is set on the ContextMenu itself and through the ContextMenuService
				// attached properties on the list box: to its right, shifted up by 28 units.
				lb.ContextMenu.PlacementTarget = lb;
				lb.ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Right;
                lb.ContextMenu.VerticalOffset = -28;
                ContextMenuService.SetPlacementTarget(lb, lb);
                ContextMenuService.SetPlacement(lb, System.Windows.Controls.Primitives.PlacementMode.Right);
                ContextMenuService.SetVerticalOffset(lb, -28);
                // Each call flips the stored flag, so the same command both opens and closes the
                // menu.
                _isVerifyConfirmationDirectNamesOpen = !_isVerifyConfirmationDirectNamesOpen;
                lb.ContextMenu.IsOpen = _isVerifyConfirmationDirectNamesOpen;

                // Opening refreshes the bound item list, and closing notifies the open flag.
                if (_isVerifyConfirmationDirectNamesOpen)
                    RaisePropertyChanged(() => VerifyConfirmationDirectNamesList);
                else
                    RaisePropertyChanged(() => IsVerifyConfirmationDirectNamesOpen);
            }
        }

        public bool IsVerifyConfirmationDirectNamesOpen
        {
            get => _isVerifyConfirmationDirectNamesOpen;
            set
            {
                // Setting true rebuilds the list and reverts to false when it is empty, so a menu
                // with no difference to confirm closes again. Setting false only stores the value
                // and raises no notification.
                _isVerifyConfirmationDirectNamesOpen = value;
                if (_isVerifyConfirmationDirectNamesOpen)
                {
                    RaisePropertyChanged(() => VerifyConfirmationDirectNamesList);

                    if (VerifyConfirmationDirectNamesList.Count == 0)
                    {
                        _isVerifyConfirmationDirectNamesOpen = false;
                        RaisePropertyChanged(() => IsVerifyConfirmationDirectNamesOpen);
                    }

                }
            }
        }

        public List<AutoWordMenuItem> VerifyConfirmationDirectNamesList
        {
            get
            {
                // A new list is built on every read and stays empty outside verify mode.
                var list = new List<AutoWordMenuItem>();
                if (VerifyingMode)
                {
                    // The underscores in the headers mark A and R as access keys. For example,
                    // original "JONES MARY" with typed "JONES MARIE" gives an Accept item and a
                    // Reject item.
                    if (CurrentDirectName != null && CurrentDirectName.RealFullName != null) list.Add(new AutoWordMenuItem(CurrentDirectName.RealFullName + " - _Accept original") { Command = AcceptDirectNameCommand, InputGestureText = "A" });
                    if (DNFullName != null) list.Add(new AutoWordMenuItem(DNFullName + " - _Reject original") { Command = RejectDirectNameCommand, InputGestureText = "R" });

                    //don't show menu unless there is a difference to approve
                    if (list.Count < 2 || CurrentDirectName.RealFullName == DNFullName) list.Clear();
                }
                return list;
            }
        }

        /// <summary>
        /// Read from settings on every access rather than cached.
        /// </summary>
        public bool ShowExpandButton => Main.Instance().GetSettingValue.ShowDocumentIndexExpandButtons;

        public ICommand VerifyConfirmationReverseNamesCommand { get { return new SimpleDelegateCommand(VerifyConfirmationReverseNames); } }

		/// <summary>
		/// Mirror of VerifyConfirmationDirectNames for the reverse-name list box, using its own
		/// open flag.
		/// </summary>
		public void VerifyConfirmationReverseNames(object param)
        {
			if (param != null)
			{
				var lb = param as ListBox;
				lb.ContextMenu.PlacementTarget = lb;
				lb.ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Right;
				lb.ContextMenu.VerticalOffset = -28;
                ContextMenuService.SetPlacementTarget(lb, lb);
                ContextMenuService.SetPlacement(lb, System.Windows.Controls.Primitives.PlacementMode.Right);
                ContextMenuService.SetVerticalOffset(lb, -28);
                _isVerifyConfirmationReverseNamesOpen = !_isVerifyConfirmationReverseNamesOpen;
                lb.ContextMenu.IsOpen = _isVerifyConfirmationReverseNamesOpen;

                if (_isVerifyConfirmationReverseNamesOpen)
                    RaisePropertyChanged(() => VerifyConfirmationReverseNamesList);
                else
                    RaisePropertyChanged(() => IsVerifyConfirmationReverseNamesOpen);
            }
        }

        public bool IsVerifyConfirmationReverseNamesOpen
        {
            get => _isVerifyConfirmationReverseNamesOpen;
            set
            {
                // Same close-when-empty behaviour as IsVerifyConfirmationDirectNamesOpen, using
                // the reverse-name list.
                _isVerifyConfirmationReverseNamesOpen = value;
                if (_isVerifyConfirmationReverseNamesOpen)
                {
                    RaisePropertyChanged(() => VerifyConfirmationReverseNamesList);

                    if (VerifyConfirmationReverseNamesList.Count == 0)
                    {
                        _isVerifyConfirmationReverseNamesOpen = false;
                        RaisePropertyChanged(() => IsVerifyConfirmationReverseNamesOpen);
                    }

                }
            }
        }

        public List<AutoWordMenuItem> VerifyConfirmationReverseNamesList
        {
            get
            {
                // Mirror of VerifyConfirmationDirectNamesList over CurrentReverseName and
                // RNFullName.
                var list = new List<AutoWordMenuItem>();
                if (VerifyingMode)
                {
                    if (CurrentReverseName != null && CurrentReverseName.RealFullName != null) list.Add(new AutoWordMenuItem(CurrentReverseName.RealFullName + " - _Accept original") { Command = AcceptReverseNameCommand, InputGestureText = "A" });
                    if (RNFullName != null) list.Add(new AutoWordMenuItem(RNFullName + " - _Reject original") { Command = RejectReverseNameCommand, InputGestureText = "R" });

                    //don't show menu unless there is a difference to approve
                    if (list.Count < 2 || CurrentReverseName.RealFullName == RNFullName) list.Clear();
                }
                return list;
            }
        }

        public ICommand SetAutoWordCommand { get { return new SimpleDelegateCommand(SetAutoWord); } }
        public void SetAutoWord(object param)
        {
            // The parameter is the chosen abbreviation's description, and it replaces the whole
            // typed text.
            if (param != null)
            {
                DNFullName = param.ToString();
                RaisePropertyChanged(() => Doc);
                // The caret move goes through UIHelper.SetTimeout with 20 instead of running
                // inline. The captured box is then forgotten, so a later selection made without a
                // fresh toggle leaves the caret alone.
                if (tbxDirectNameEntry != null) 
                    UIHelper.SetTimeout(20, () => { tbxDirectNameEntry.CaretIndex = DNFullName.Length; tbxDirectNameEntry = null; });
            }
        }

        public ICommand ToggleAutoWordCommand { get { return new SimpleDelegateCommand(ToggleAutoWord); } }
        public void ToggleAutoWord(object param)
        {
            if (param != null)
            {
                // The parameter is the name text box. It is kept in tbxDirectNameEntry so
                // SetAutoWord can place the caret in it afterwards.
                var btn = param as System.Windows.Controls.TextBox;
                tbxDirectNameEntry = btn;
                btn.ContextMenu.PlacementTarget = btn;
                btn.ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Top;
                ContextMenuService.SetPlacementTarget(btn, btn);
                ContextMenuService.SetPlacement(btn, System.Windows.Controls.Primitives.PlacementMode.Top);
                // The menu opens above the box, and each call flips it between open and closed.
                _isAutoWordOpen = !_isAutoWordOpen;
                btn.ContextMenu.IsOpen = _isAutoWordOpen;

                if (_isAutoWordOpen)
                    RaisePropertyChanged(() => AutoWordList);
                else
                    RaisePropertyChanged(() => IsAutoWordOpen);
            }
        }

        public bool IsAutoWordOpen
        {
            get => _isAutoWordOpen;
            set
            {
                // Unlike the confirmation menus, this menu is never forced closed, because
                // AutoWordList always returns at least one item.
                _isAutoWordOpen = value;
                if (_isAutoWordOpen)
                {
                    RaisePropertyChanged(() => AutoWordList);
                }
            }
        }

        public List<AutoWordMenuItem> AutoWordList
        {
            get
            {
                var list = new List<AutoWordMenuItem>();
                // Fewer than two typed characters gives a single hint item instead of a lookup.
                if (DNFullName.Length < 2)
                {
                    list.Add(new AutoWordMenuItem("(need to have at least two characters to look up abbreviations)"));
                }
                else
                {
                    // Abbreviations whose Description starts with the typed text, ignoring case,
                    // are listed sorted by Description, with the code shown as gesture text. For
                    // example, "tr" matches a description beginning "TR".
                    foreach (var s in Abbreviations.Where(y => y.Description.StartsWith(DNFullName, StringComparison.OrdinalIgnoreCase)).OrderBy(x => x.Description))
                    {
                        list.Add(new AutoWordMenuItem(s.Description) { Command = SetAutoWordCommand, InputGestureText = s.Code });
                    }

                    // An empty result is replaced by a hint item, so the list is never empty.
                    if (list.Count == 0)
                    {
                        list.Add(new AutoWordMenuItem("(no matching abbreviations found)"));
                    }
                }
                return list;
            }
        }

        public ICommand SetAutoWordReverseCommand { get { return new SimpleDelegateCommand(SetAutoWordReverse); } }
        /// <summary>
        /// Mirror of SetAutoWord for the reverse-name box, using RNFullName and
        /// tbxReverseNameEntry.
        /// </summary>
        public void SetAutoWordReverse(object param)
        {
            if (param != null)
            {
                RNFullName = param.ToString();
                RaisePropertyChanged(() => Doc);
                if (tbxReverseNameEntry != null)
                    UIHelper.SetTimeout(20, () => { tbxReverseNameEntry.CaretIndex = RNFullName.Length; tbxReverseNameEntry = null; });
            }
        }

        public ICommand ToggleAutoWordReverseCommand { get { return new SimpleDelegateCommand(ToggleAutoWordReverse); } }
        /// <summary>
        /// Mirror of ToggleAutoWord: captures the reverse-name box and toggles its own open flag.
        /// </summary>
        public void ToggleAutoWordReverse(object param)
        {
            if (param != null)
            {
                var btn = param as System.Windows.Controls.TextBox;
                tbxReverseNameEntry = btn;
                btn.ContextMenu.PlacementTarget = btn;
                btn.ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Top;
                ContextMenuService.SetPlacementTarget(btn, btn);
                ContextMenuService.SetPlacement(btn, System.Windows.Controls.Primitives.PlacementMode.Top);
                _isAutoWordReverseOpen = !_isAutoWordReverseOpen;
                btn.ContextMenu.IsOpen = _isAutoWordReverseOpen;

                if (_isAutoWordReverseOpen)
                    RaisePropertyChanged(() => AutoWordReverseList);
                else
                    RaisePropertyChanged(() => IsAutoWordReverseOpen);
            }
        }

        public bool IsAutoWordReverseOpen
        {
            get => _isAutoWordReverseOpen;
            set
            {
                // Stores the flag and, when opening, refreshes the reverse abbreviation list. It
                // never forces the menu closed.
                _isAutoWordReverseOpen = value;
                if (_isAutoWordReverseOpen)
                {
                    RaisePropertyChanged(() => AutoWordReverseList);
                }
            }
        }

        public List<AutoWordMenuItem> AutoWordReverseList
        {
            get
            {
                // Same lookup as AutoWordList, keyed on RNFullName and bound to
                // SetAutoWordReverseCommand.
                var list = new List<AutoWordMenuItem>();
                if (RNFullName.Length < 2)
                {
                    list.Add(new AutoWordMenuItem("(need to have at least two characters to look up abbreviations)"));
                }
                else
                {
                    foreach (var s in Abbreviations.Where(y => y.Description.StartsWith(RNFullName, StringComparison.OrdinalIgnoreCase)).OrderBy(x => x.Description))
                    {
                        list.Add(new AutoWordMenuItem(s.Description) { Command = SetAutoWordReverseCommand, InputGestureText = s.Code });
                    }

                    if (list.Count == 0)
                    {
                        list.Add(new AutoWordMenuItem("(no matching abbreviations found)"));
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// NaN is WPF's automatic size, so the list is fixed at 160 only while indexing is enabled
        /// without the read-only override.
        /// </summary>
        public double NameListHeight => IndexingIsEnabled && ReadOnlyOverride == false ? 160 : double.NaN;

        void ProcessNewNameForVerifyIndex(IndexNameField field)
        {
            #region verify index 

            // The new field copies the document's mode flags and parent link so it behaves like
            // the fields already loaded.
            field.IsIndexMode = Doc.IsIndexMode;
            field.IsVerifyMode = Doc.IsVerifyMode;
            field.AllowEditing = Doc.AllowEditing;
            field.ParentIndexField = Doc;
            // Each call adds another ValidationChanged subscription, so a field processed twice
            // raises the handler twice.
            if (VerifyingMode || IndexMode || field.AllowEditing)
            {
                field.ValidationChanged += ValidationChanged;
                var DocDisplayName = Doc.Document["DisplayName"];
            }

            #endregion
        }

        void ProcessNewDocLinkForVerifyIndex(IndexDocLinkField field)
        {
            #region verify index 

            // Same wiring as ProcessNewNameForVerifyIndex, applied to a document-link field.
            field.IsIndexMode = Doc.IsIndexMode;
            field.IsVerifyMode = Doc.IsVerifyMode;
            field.AllowEditing = Doc.AllowEditing;
            field.ParentIndexField = Doc;
            if (VerifyingMode || IndexMode || field.AllowEditing)
            {
                field.ValidationChanged += ValidationChanged;
                var DocDisplayName = Doc.Document["DisplayText"];
            }

            #endregion
        }

        public bool TrimNamesBetweenComas
        {
            get
            {
                // The preference is read once and cached in _trimNames. A missing setting or a
                // value that does not parse as a boolean yields false, since TryParse outputs
                // false on failure.
                if (_trimNames.HasValue == false)
                {
                    var trim = Main.Instance().GetSettingValue.Prefs
                        .Where(t => t.SettingKey == "TrimNamesBetweenComas").FirstOrDefault();
                    bool c = false;
                    bool.TryParse(trim?.SettingValue, out c);
                    _trimNames = c;

                }

                return _trimNames.Value;
            }
        }
    }
}
