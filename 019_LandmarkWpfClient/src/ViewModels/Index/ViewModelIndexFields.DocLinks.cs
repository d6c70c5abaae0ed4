/*
 * Backs the direct-name and document-link entry areas of the index screen. Properties hold the
 * text being typed and the selected entry, and commands bound to the view add, remove, move,
 * select, copy and open document links on Doc. Typed link text goes through AddDocLink(string),
 * which resolves it into a sequence reference, a comment or a book/page or CFN match, asking the
 * user to choose or cancel where needed. AddNewDocLink then stores the result in Doc or hands it
 * to verification. Selecting a link focuses its text box after a short delay and stamps the time,
 * and AddNewDocLink ignores calls within one second of that stamp.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.ViewModels.Administration;
using Landmark.Wpf.Client.Views;
using Landmark.Wpf.Client.Views.Administration;
using Landmark.Wpf.Client.Views.Index;
using Microsoft.Win32;
using FENRIZA.Domain.Core.Entities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Landmark.Wpf.Client.ViewModels.Index
{
    public partial class ViewModelIndexFields : ViewModelBase, IDataErrorInfo
    {
        /// <summary>
        /// Read once from the CommaInNames preference and cached in _commanInNames, so later reads
        /// skip the settings lookup; text that does not parse as a boolean yields false.
        /// </summary>
        public bool CommaInName
        {
            get
            {
                if (!_commanInNames.HasValue)
                {
                    var pref = Main.Instance().GetSettingValue.Prefs.Where(t => t.SettingKey == "CommaInNames").FirstOrDefault();
                    bool rvalue = false;
                    // FirstOrDefault can return null here, and then the value is read as null.
                    bool.TryParse(pref?.SettingValue, out rvalue);
                    _commanInNames = rvalue;
                }
                return _commanInNames.Value;
            }
        }

        /// <summary>
        /// Outside verifying mode the text is read from and written to the selected direct name. In
        /// verifying mode, or with nothing selected, it lives only in _dNFullName.
        /// </summary>
        public String DNFullName
        {
            get
            {
                if (CurrentDirectName == null || VerifyingMode)
                {
                    return _dNFullName;
                }
                else
                {
                    return CurrentDirectName.FullName;
                }
            }
            set
            {

                // Null, empty and whitespace count as one value, so switching between them raises
                // no change notifications.
                if (value == _dNFullName || (String.IsNullOrWhiteSpace(value) && String.IsNullOrWhiteSpace(_dNFullName)))
                    return;
                // Text equal to the stored text minus its last character is a single deletion and
                // is kept as typed. For example, stored "SMITH JO" and new "SMITH J" skips the
                // name processing. Any other edit, including the first non-blank one after text
                // exists, goes through SetAsPreviousDirectLastName and TrimNamesWithCommas.
                if (String.IsNullOrWhiteSpace(_dNFullName) || _dNFullName.Substring(0, _dNFullName.Length - 1) == value)
                    _dNFullName = value;
                else
                    _dNFullName = TrimNamesWithCommas(SetAsPreviousDirectLastName(value));
                if (!VerifyingMode && CurrentDirectName != null)
                {
                    CurrentDirectName.FullName = _dNFullName;
                }
                RaisePropertyChanged(() => DNFullName);
                // CurrentDirectName is re-announced only outside verifying mode, where the text
                // may have been written into the entity above.
                if (!VerifyingMode)
                {
                    RaisePropertyChanged(() => CurrentDirectName);
                }
            }
        }

        public IndexNameField CurrentDirectName
        {
            get
            {
                return _currentDirectName;
            }
            set
            {
                _currentDirectName = value;
                // In verifying mode the edit text is seeded from the newly selected entry, because
                // DNFullName's getter then reads only the backing field. A null selection clears
                // it.
                if (VerifyingMode)
                {
                    _dNFullName = CurrentDirectName == null ? string.Empty : CurrentDirectName.FullName;
                }
                // While _settingGroup is set no focusing happens. Otherwise the time is stamped
                // and either the plain or the confidential box is focused, according to
                // UserCanNotSeeConfidentialField.
                if (_currentDirectName != null && !_settingGroup)
                {
                    _FocusingConfDV = DateTime.Now;
                    FocusDirectNameBox(_currentDirectName.UserCanNotSeeConfidentialField);
                }
                RaisePropertyChanged(() => CurrentDirectName);
                RaisePropertyChanged(() => DNFullName);
                RaisePropertyChanged(() => ShowConfidentialDirectNameField);
            }
        }


        /// <summary>
        /// Collapsed when nothing is selected; otherwise the selected entry's own visibility is
        /// used.
        /// </summary>
        public Visibility ShowConfidentialDirectNameField
        {
            get
            {
                if (CurrentDirectName == null)
                    return Visibility.Collapsed;
                return CurrentDirectName.ConfidentialVisible;
            }
        }

        /// <summary>
        /// Finds the DirectNames field's container in IndexFieldPresenter and searches its visual
        /// tree for the named text box. If the view, field, container or box is missing, nothing
        /// happens. Focus is deferred by 50 ms instead of being set at once.
        /// </summary>
        private void FocusDirectNameBox(bool confidential = false)
        {
            string DirectNamesTextBox = "DirectNamesTextBox";
            if (confidential)
                DirectNamesTextBox = "DirectNamesConfTextBox";

            if (IndexView != null)
            {
                var indexFieldDNs = DocumentTypeFieldView.Where(x => x.FieldName == "DirectNames").FirstOrDefault();
                if (indexFieldDNs != null)
                {
                    var presenter = IndexView.IndexFieldPresenter.ItemContainerGenerator.ContainerFromItem(indexFieldDNs) as ContentPresenter;
                    var txt = UIHelper.FindVisualChildByName<TextBox>(presenter, DirectNamesTextBox);
                    if (txt != null)
                    {
                        UIHelper.SetTimeout(50, () => { txt.Focus(); });
                    }
                }
            }
        }

        /// <summary>
        /// Each command getter builds a new command instance on every read, wrapping the method of
        /// the matching purpose.
        /// </summary>
        public ICommand SelectDocLinkUpCommand
        {
            get { return new SimpleDelegateCommand(SelectDocLinkUp); }
        }

        public ICommand SelectDocLinkDownCommand
        {
            get { return new SimpleDelegateCommand(SelectDocLinkDown); }
        }

        public ICommand MoveDocLinkUpCommand
        {
            get { return new SimpleDelegateCommand(MoveDocLinkUp); }
        }

        public ICommand MoveDocLinkDownCommand
        {
            get { return new SimpleDelegateCommand(MoveDocLinkDown); }
        }

        public ICommand RemoveDocLinkCommand
        {
            get { return new SimpleDelegateCommand(RemoveDocLink); }
        }
        public ICommand ViewDocLinkCommand
        {
            get { return new DelegateCommand<long>(ViewDocLink); }
        }

        /// <summary>
        /// Goes through the shared CopyFromPrevious keyed by "DocLink", passing the command
        /// parameter along.
        /// </summary>
        public ICommand CopyDocLinksFromPreviousCommand
        {
            get { return new SimpleDelegateCommand(x => CopyFromPrevious("DocLink", x)); }
        }

        public ICommand CopyDocLinkCommand
        {
            get { return new SimpleDelegateCommand(CopyDocLink); }
        }

        public ICommand AddNewDocLinkCommand
        {
            get { return new SimpleDelegateCommand(AddNewDocLink); }
        }

        public ICommand AddDocLinkCommand
        {
            get { return new SimpleDelegateCommand(AddDocLink); }
        }

        public ICommand FocusDocLinkCommand
        {
            get { return new SimpleDelegateCommand(FocusDocLinkBox); }
        }

        /// <summary>
        /// Each copied link is handed to ProcessNewDocLinkForVerifyIndex through the callback. With
        /// no links nothing is copied, but Doc is still re-announced.
        /// </summary>
        public void CopyDocLink()
        {
            if (Doc.DocLinks.Count > 0)
                Doc.CopyDocLinks((x) => ProcessNewDocLinkForVerifyIndex(x));
            RaisePropertyChanged(() => Doc);
        }


        /// <summary>
        /// After removal the selection moves to the last remaining link, not to the neighbour of
        /// the removed one, and becomes null when none remain. Setting it also focuses the link
        /// box.
        /// </summary>
        public void RemoveDocLink()
        {
            TraceLogging.LogInfo(" USER==>RemoveDocLink:", null, Doc.Document);
            Doc.RemoveDocLink(CurrentDocLink);
            if (Doc.DocLinks.Count > 0)
                CurrentDocLink = Doc.DocLinks[Doc.DocLinks.Count - 1];
            else
                CurrentDocLink = null;
            RaisePropertyChanged(() => Doc);
        }
        public ICommand RemoveAllDocLinksCommand
        {
            get { return new SimpleDelegateCommand(RemoveAllDocLinks); }
        }
        /// <summary>
        /// The request is logged before the empty check, so requests on an empty list are logged
        /// too. On confirmation, each pass removes the current link and selects the new last one,
        /// so after the first removal the list empties from the end. Declining only returns focus
        /// to the link box.
        /// </summary>
        private void RemoveAllDocLinks()
        {
            TraceLogging.LogInfo(" USER==>RemoveAllDocLinks:", null, Doc.Document);
            if (Doc.DocLinks.Count == 0)
                return;
            if (adr.Show("Are you sure you want to delete ALL Doclinks?", "Confirm Delete All", GenericMessageBoxButton.YesNo) == GenericMessageBoxResult.No)
            {
                FocusDocLinkBox();
            }
            else
            {
                while (Doc.DocLinks.Count > 0)
                {
                    Doc.RemoveDocLink(CurrentDocLink);
                    if (Doc.DocLinks.Count > 0)
                        CurrentDocLink = Doc.DocLinks[Doc.DocLinks.Count - 1];
                    else
                        CurrentDocLink = null;
                }
                RaisePropertyChanged(() => Doc);
                FocusDocLinkBox();
            }
        }


        public void ViewDocLink(long refid)
        {
            // Only positive document ids open anything, and a failed save of the parent window
            // stops navigation.
            if (refid > 0)
            {
                if (!ParentWindowSave())
                    return;
                SearchResult searchResult = new SearchResult
                {
                    DocumentId = refid,
                    Selected = true
                };
                // Verifying mode always uses "verifyMode". Otherwise "addsearchresult" is used
                // when the view currently shown is the search detail view, and any failure while
                // inspecting the current view leaves the name empty.
                var viewName = VerifyingMode ? "verifyMode" : "";
                if (!VerifyingMode)
                {
                    try
                    {
                        viewName = ((StartView)NavigationController.currentView).ContentHolder.Children[0].GetType()
                                       == typeof(Landmark.Wpf.Client.Views.Search.SearchDetailView)
                                       ? "addsearchresult"
                                       : "";
                    }
                    catch { }
                }

                DocLinkOpen = true;
                NavigationController.NavigateToView(NavigationController.Workspace.Search, "Landmark.Wpf.Client.Views.Search.SearchDetailView", viewName, searchResult);
            }
        }

        /// <summary>
        /// With multiple groups the move goes through MoveDocLinkUpGroup instead of MoveDocLinkUp.
        /// Doc is re-announced either way.
        /// </summary>
        public void MoveDocLinkUp()
        {
            if (Doc.HasMultipleGroups)
                Doc.MoveDocLinkUpGroup(CurrentDocLink);
            else
                Doc.MoveDocLinkUp(CurrentDocLink);
            RaisePropertyChanged(() => Doc);
        }

        /// <summary>
        /// Mirrors MoveDocLinkUp, choosing MoveDocLinkDownGroup when Doc has multiple groups.
        /// </summary>
        public void MoveDocLinkDown()
        {
            if (Doc.HasMultipleGroups)
                Doc.MoveDocLinkDownGroup(CurrentDocLink);
            else
                Doc.MoveDocLinkDown(CurrentDocLink);
            RaisePropertyChanged(() => Doc);
        }

        /// <summary>
        /// Walks the links in order, skipping those outside the selected group, and selects the one
        /// just before the current link. When the current link is first in its group, the selection
        /// stays. With nothing selected it falls back to the last link of the selected group, or
        /// the last link overall when no group is selected. For example, with group links A, B, C,
        /// selecting B gives A, and with A selected, A stays.
        /// </summary>
        public void SelectDocLinkUp()
        {
            IndexDocLinkField prevItem = null;
            foreach (var forItem in Doc.DocLinks)
            {
                if (!ItemInSelectedGroup(forItem.GroupNumber))
                    continue;
                if (forItem == CurrentDocLink)
                {
                    if (prevItem != null)
                    {
                        CurrentDocLink = prevItem;
                        break;
                    }
                }
                prevItem = forItem;
            }
            if (CurrentDocLink == null)
            {
                var lastItem = Doc.DocLinks.LastOrDefault(t => SelectedGroup == null || SelectedGroup?.GroupNumber == t.GroupNumber);
                if (lastItem != null && (SelectedGroup == null || lastItem.GroupNumber == SelectedGroup.GroupNumber))
                    CurrentDocLink = lastItem;
            }
            // Scrolling runs even when the selection did not change.
            ScrollIntoView("DocLinks");
        }

        /// <summary>
        /// Text of the link entry box. CurrentDocLink's setter writes the backing field directly
        /// and announces it afterwards.
        /// </summary>
        public string DocLinkFull
        {
            get
            {
                return _docLinkFull;
            }
            set
            {
                _docLinkFull = value;
                RaisePropertyChanged(() => DocLinkFull);
            }
        }

        /// <summary>
        /// Reset to 0 by AddNewDocLink when typed text fails to resolve.
        /// </summary>
        public long DocLinkId { get; set; }

        public IndexDocLinkField CurrentDocLink
        {
            get
            {
                return _currentDocLink;
            }
            set
            {
                _currentDocLink = value;
                // A null selection empties the entry box; otherwise the box shows the selected
                // link's display text.
                _docLinkFull = _currentDocLink == null ? string.Empty : _currentDocLink.DisplayText;

                if (_currentDocLink != null && !_settingGroup)
                {
                    // The time stamp lets AddNewDocLink ignore calls arriving within one second of
                    // this focus change.
                    _FocusingConfDL = DateTime.Now;
                    FocusDocLinkBox(_currentDocLink.UserCanNotSeeConfidentialField);
                }
                RaisePropertyChanged(() => CurrentDocLink);
                RaisePropertyChanged(() => DocLinkFull);
                RaisePropertyChanged(() => ShowConfidentialDocLinkField);
            }
        }


        public Visibility ShowConfidentialDocLinkField
        {
            get
            {
                if (CurrentDocLink == null)
                    return Visibility.Collapsed;
                return CurrentDocLink.ConfidentialVisible;
            }
        }

        /// <summary>
        /// Calls with no arguments resolve to this overload rather than the one with the optional
        /// flag, and always target the plain box.
        /// </summary>
        private void FocusDocLinkBox()
        {
            FocusDocLinkBox(false);
        }
        /// <summary>
        /// Same lookup as FocusDirectNameBox, but for the DocLinks field and its plain or
        /// confidential text box.
        /// </summary>
        private void FocusDocLinkBox(bool confidential = false)
        {
            string DocLinksTextBox = "DocLinksTextBox";
            if (confidential)
                DocLinksTextBox = "DocLinksConfTextBox";

            if (IndexView != null)
            {
                var indexFieldDLs = DocumentTypeFieldView.Where(x => x.FieldName == "DocLinks").FirstOrDefault();
                if (indexFieldDLs != null)
                {
                    var presenter = IndexView.IndexFieldPresenter.ItemContainerGenerator.ContainerFromItem(indexFieldDLs) as ContentPresenter;
                    var txt = UIHelper.FindVisualChildByName<TextBox>(presenter, DocLinksTextBox);
                    if (txt != null)
                        UIHelper.SetTimeout(50, () => { txt.Focus(); });
                }
            }

        }


        /// <summary>
        /// Turns typed text into a link without adding it to Doc. Text starting with "*" is a
        /// document sequence reference checked against CurrentDocuments, and text starting with "-"
        /// is a comment. Anything else is looked up as book/page or CFN through ValidateDocLinks.
        /// Returns null on blank input, an invalid reference, a cancelled choice, or an unmatched
        /// lookup the user does not turn into a comment.
        /// </summary>
        public IndexDocLinkField AddDocLink(string parameter)
        {
            if (String.IsNullOrWhiteSpace(parameter))
                return null;
            // The untrimmed input is kept for the comment offered when the lookup finds nothing.
            string origparameter = parameter;
            List<IndexDocLinkField> doclinks = new List<IndexDocLinkField>();

            IndexDocLinkField newDocLink = new IndexDocLinkField(SelectedGroup);
            bool canceled = false;

            if (parameter.Length == 0)
                return null;
            if (parameter.Trim().StartsWith("*")) //DocSeq
            {
                int toDocNumber = 0;
                // A bare "*" means the previous sequence. Current sequence 7 gives "*6", and a
                // document without a sequence gives "*-2".
                if (parameter.Trim() == "*") //use deafult
                {
                    int prev = Doc.Document.DocumentSequence.GetValueOrDefault(-1) - 1; //if all else fails use the current doc - 1 sequence
                    parameter = "*" + prev.ToString();
                }

                // Every "*" is stripped and the rest trimmed before parsing, so "* 12" and "*12"
                // both look for sequence 12. Non-numeric text is reported as a missing document.
                if (int.TryParse(parameter.Trim().Replace("*", "").Trim(), out toDocNumber))
                {
                    var prevdoc = CurrentDocuments.Where(x => x.DocumentSequence == toDocNumber).FirstOrDefault();
                    // The referenced document must exist among CurrentDocuments and be recordable.
                    // Each failure shows its own message and returns null.
                    if (prevdoc != null && !prevdoc.IsRecordableDoc())
                    {
                        new MessageBoxService().Show("Linked document has to be recordable. Please enter the correct document link.",
                                "Landmark Error");
                        return null;
                    }

                    if (prevdoc == null)
                    {
                        new MessageBoxService().Show("Linked document sequence number not found. Please enter the correct document reference.",
                               "Landmark Error");
                        return null;
                    }
                }
                else
                {
                    new MessageBoxService().Show("Linked document does not exist. Please enter the correct document reference.",
                            "Landmark Error");
                    return null;

                }
                // The display text is the trimmed reference itself, such as "*6".
                newDocLink.DisplayText = parameter.Trim();
            }
            else if (parameter.Trim().StartsWith("-")) //comment
            {
                // Comments are kept as typed, trimmed, with the leading dash.
                newDocLink.DisplayText = parameter.Trim();
                Main.SetDocTypeDescriptionInDoclinks(newDocLink, false);
            }
            else
            {

                // With a slash, the part before the first slash is the book and the part after it
                // is the page. A space inside the book part splits off a leading book type. For
                // example, "DB 123/45" gives type "DB", book "123" and page "45", while "123/45"
                // leaves the type empty.
                if (parameter.Contains("/"))
                {
                    newDocLink.BookTypeKeyPunch = "";
                    newDocLink.BookKeyPunch = parameter.Split('/')[0].Trim();
                    if (newDocLink.BookKeyPunch.Contains(' ') && !newDocLink.BookKeyPunch.EndsWith(" "))
                    {
                        newDocLink.BookTypeKeyPunch = newDocLink.BookKeyPunch.Split(' ')[0].Trim();
                        newDocLink.BookKeyPunch = newDocLink.BookKeyPunch.Split(' ')[1].Trim();
                    }

                    newDocLink.PageKeyPunch = parameter.Split('/')[1].Trim();
                }
                else
                {
                    // Without a slash, a space splits a book type from a CFN, as in "DB 9876"
                    // giving type "DB" and CFN "9876". Otherwise the whole untrimmed text is the
                    // CFN. Only the second space-separated token is used, so any further words are
                    // dropped.
                    if (parameter.Contains(' ') && !parameter.EndsWith(" "))
                    {
                        newDocLink.BookTypeKeyPunch = parameter.Split(' ')[0].Trim();
                        newDocLink.CFNKeyPunch = parameter.Split(' ')[1].Trim();
                    }
                    else
                        newDocLink.CFNKeyPunch = parameter;
                }
                // ValidateDocLinks returns the candidate matches for the keyed values. The
                // key-punch object is then discarded, so the result below comes only from those
                // matches or from the user's choice.
                doclinks = Main.Instance().OrderService.ValidateDocLinks(newDocLink);
                newDocLink = null; // if we come up empty then we need to add a comment

                if (Main.Instance().GetSettingValue.ShowAddDocLinkPreviewImageWindow)
                {
                    #region version2
                    // With the preview window enabled, a single match is taken directly only when
                    // the window is limited to multiple matches. Otherwise any match count above
                    // zero opens the window.
                    if (doclinks != null && doclinks.Count == 1 && Main.Instance().GetSettingValue.ShowAddDocLinkPreviewImageWindowOnlyForMoreThanOneMatch)
                    {

                        newDocLink = doclinks[0];
                    }
                    else if (doclinks != null && doclinks.Count > 0)
                    {

                        var addDocLinkParms = new AddDocLinkParms();
                        addDocLinkParms.DocLinks = doclinks;

                        addDocLinkParms = NavigationController.ShowAddDocLinkWindow(addDocLinkParms);
                        // The window yields the chosen link, or a comment made from the chosen
                        // link's text with a "-" prefix. Anything else counts as a cancel.
                        if (addDocLinkParms.AddDocLink && addDocLinkParms.SelectedDocLink != null)
                            newDocLink = addDocLinkParms.SelectedDocLink;
                        else if (addDocLinkParms.AddComment && addDocLinkParms.SelectedDocLink != null)
                        {
                            newDocLink = new IndexDocLinkField(SelectedGroup);
                            newDocLink.DisplayText = "-" + addDocLinkParms.SelectedDocLink.DisplayText;
                        }
                        else
                            canceled = true;
                    }
                    #endregion
                }
                else
                {
                    //old method
                    if (doclinks != null && doclinks.Count == 1)
                    {
                        // Without the preview window, one match is used without asking.
                        newDocLink = doclinks[0];
                    }
                    else if (doclinks != null && doclinks.Count > 1)
                    {
                        // Several matches are wrapped as SelectDocLink items and shown in a modal
                        // single-choice list. Closing without a selection counts as a cancel.
                        var resultSelectWindow = new SelectItemsView();
                        var selectItemParameters = new SelectItemParmas();
                        List<SelectDocLink> docLinks = new List<SelectDocLink>();
                        foreach (var item in doclinks)
                            docLinks.Add(new SelectDocLink(item));
                        selectItemParameters.view = resultSelectWindow;
                        selectItemParameters.Items = docLinks.ToList<Publisher>();
                        selectItemParameters.DisplayMember = "DocLinks";
                        selectItemParameters.SelectOne = true;
                        ((ViewModelSelectItems)resultSelectWindow.DataContext).Parms = selectItemParameters;
                        resultSelectWindow.ShowDialog();
                        if (selectItemParameters.Selected && selectItemParameters.Items.Count > 0)
                        {
                            SelectDocLink _SelectDocLinks = selectItemParameters.SelectedItem as SelectDocLink;
                            newDocLink = _SelectDocLinks.Field;
                        }
                        else
                            canceled = true;

                    }

                }
            }

            if (newDocLink != null)
            {
                // Unless the bypass setting is on, text longer than 50 characters is trimmed and
                // cut to 50, and the user is told. A 60-character text keeps its first 50
                // characters after trimming. This also applies to sequence references and
                // comments.
                if ((newDocLink.DisplayText ?? "").Length > 50 && !Main.Instance().GetSettingValue.ByPassDoclink50characterlimit)
                {
                    newDocLink.DisplayText = newDocLink.DisplayText.NullSafeTrim().Left(50);
                    new MessageBoxService().Show("Document link cannot be more than 50 characters long. This link has been shorted to 50 characters.",
                    "Doclink Changed");
                    return newDocLink;
                }
            }
            else
            {
                // A cancelled choice returns null with no message, unlike an unmatched lookup.
                if (canceled)
                    return null;
                // With the prompt setting off, an unmatched lookup returns null silently. With it
                // on, Yes turns the original input into a comment such as "-123/45", and No shows
                // a not-found message and returns null.
                if (Main.Instance().GetSettingValue.PromptToChangeNotFoundDoclinktoComment)
                {
                    if (new MessageBoxService().Show("Selected document does not exist. Do you want to add this as a comment instead?",
                        "Doclink does not exist",
                       GenericMessageBoxButton.YesNo) == GenericMessageBoxResult.Yes)
                        newDocLink = new IndexDocLinkField(SelectedGroup) { DisplayText = "-" + origparameter };
                    else
                        new MessageBoxService().Show("Selected document does not exist. Please enter the correct document Book / Page or CFN.",
                        "Doclink does not exist");
                }

            }
            return newDocLink;
        }


        /// <summary>
        /// Adds an empty link to the selected group and selects it, which also focuses the link box
        /// for typing.
        /// </summary>
        public void AddDocLink()
        {
            var newDoclink = Doc.AddDocLink(SelectedGroup);
            ProcessNewDocLinkForVerifyIndex(newDoclink);
            CurrentDocLink = newDoclink;
            RaisePropertyChanged(() => Doc);
            ScrollIntoView("DocLinks");
        }
        /// <summary>
        /// Commits the entry box by resolving the typed text with AddDocLink(string). The result is
        /// then either written into Doc or, for a changed saved link in verifying mode, held for
        /// verification. The confirmation starts right away only when notLostFocus is a ListBox.
        /// </summary>
        public void AddNewDocLink(object notLostFocus)
        {
            // Calls within one second of the CurrentDocLink setter focusing the box are ignored,
            // as are blank entries.
            if (_FocusingConfDL.AddSeconds(1) > DateTime.Now)
                return;
            if (String.IsNullOrWhiteSpace(DocLinkFull))
                return;
            // hasmodifiedroot means verifying mode with Doc reporting DocLinks as modified. In
            // either mode, text equal to the selected link's trimmed text has nothing to commit,
            // while with no selection any non-blank text goes on.
            var hasmodifiedroot = VerifyingMode && Doc.VerifyHasBeenModified("DocLinks");
            if (!hasmodifiedroot && (CurrentDocLink?.DisplayText.NullSafeTrim() == DocLinkFull.NullSafeTrim()))
                return;
            if (hasmodifiedroot && CurrentDocLink != null && CurrentDocLink.DisplayText.NullSafeTrim() == DocLinkFull.NullSafeTrim())
                return;


            var newDocLink = AddDocLink(DocLinkFull);
            // Unresolved or cancelled text clears the entry box and the id.
            if (newDocLink == null)
            {
                DocLinkFull = "";
                DocLinkId = 0;
                return;
            }
            // A saved link (positive Id) in a modified verification goes to verification when no
            // user has verified it yet. It also goes there when its RealInfo differs from the new
            // result in case-insensitive text or in referenced document. The result then waits in
            // _verifyDocLink.
            if (hasmodifiedroot && CurrentDocLink != null && CurrentDocLink.Id != 0 && CurrentDocLink.Id > 0 && (CurrentDocLink.VerifiedByUserId == null || (CurrentDocLink.RealInfo.DisplayText.NullSafeTrimToLower() != newDocLink.DisplayText.NullSafeTrimToLower() || CurrentDocLink.RealInfo.RefDocId != newDocLink.RefDocId)))
            {
                _verifyDocLink = newDocLink;
                if (notLostFocus?.GetType() == typeof(ListBox))
                    VerifyConfirmationDocLinks(notLostFocus);
            }
            else
            {
                // Clearing Id makes the resolved link count as a new row before it is added or
                // copied.
                newDocLink.Id = 0;
                if (CurrentDocLink == null)
                {
                    // With nothing selected, the link is appended to the selected group and
                    // becomes the selection.
                    CurrentDocLink = Doc.AddDocLink(newDocLink, SelectedGroup);
                    DocLinkFull = CurrentDocLink.DisplayText;
                    ProcessNewDocLinkForVerifyIndex(CurrentDocLink);
                }
                else
                {
                    // Otherwise the resolved fields are copied onto the selected link. RealInfo is
                    // refreshed from a clone of the updated link, so later verification
                    // comparisons start from this text.
                    CurrentDocLink.DisplayText = newDocLink.DisplayText;
                    CurrentDocLink.DocumentTypeReferenced = newDocLink.DocumentTypeReferenced;
                    CurrentDocLink.RefDocId = newDocLink.RefDocId;
                    CurrentDocLink.RefCFN = newDocLink.RefCFN;
                    CurrentDocLink.BookTypeKeyPunch = newDocLink.BookTypeKeyPunch;
                    CurrentDocLink.BookKeyPunch = newDocLink.BookKeyPunch;
                    CurrentDocLink.PageKeyPunch = newDocLink.PageKeyPunch;
                    CurrentDocLink.ReceiptIdKeyPunch = newDocLink.ReceiptIdKeyPunch;
                    DocLinkFull = newDocLink.DisplayText;
                    CurrentDocLink.RealInfo = CurrentDocLink.Clone();
                }
                // In verifying mode the edited link stays selected and is marked verified.
                // Otherwise the selection is cleared, which also empties the entry box for the
                // next link.
                if (hasmodifiedroot)
                    MarkDocLinkVerified(CurrentDocLink);
                else
                    CurrentDocLink = null;
                ShowNamesAndLegalFromDoclink(newDocLink);
                FocusDocLinkBox();
                RaisePropertyChanged(() => CurrentDocLink);
                RaisePropertyChanged(() => Doc);
                if (CurrentDocLink == null)
                    DocLinkFull = string.Empty;
                ScrollIntoView("DocLinks");

                // In verifying mode SelectDocLinkDown follows. The bond amount prompt always
                // receives the referenced document id, or 0 when RefDocId is null.
                if (hasmodifiedroot)
                    SelectDocLinkDown();
                AskToPullInAmountForBondLocal(newDocLink.RefDocId.GetValueOrDefault(0));
            }
        }
    }
}
