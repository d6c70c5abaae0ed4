/*
 * Lets an index-entry screen edit the document `Doc` that belongs to an order view, through three
 * kinds of work. It pulls the consideration and names of a linked document into the bond amount
 * for release and reduction orders. It drives a verifier's accept or reject choice on doc links
 * through a context menu. It fills return address, jurisdiction, tax district and city or state
 * from services or modal lookup dialogs. The members share `Doc`, `CurrentDocLink`,
 * `_verifyDocLink`, `VerifyingMode` and `SelectedGroup`, and most edits to `Doc` end with
 * `RaisePropertyChanged(() => Doc)` so bindings refresh. Accepting or rejecting a link ends by
 * calling `SelectDocLinkDown`, which moves to the next link in the selected group.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Wpf.Client.Services;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.ViewModels.Orders;
using Landmark.Wpf.Client.Views.Index;
using Landmark.Wpf.Client.Views.Orders;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.Windows.Controls;
using DelegateCommand = Landmark.Wpf.Client.ViewModel.DelegateCommand;

namespace Landmark.Wpf.Client.ViewModels.Index
{
    using Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro;
    public partial class ViewModelIndexFields : Landmark.Wpf.Client.ViewModel.ViewModelBase, IDataErrorInfo
    {
        /// <summary>
        /// Runs a chain of guards before anything changes: the view's DataContext must be the order
        /// view model and the order type Release or Reduction. The doc id must be non-zero, the
        /// current document must have no clerk file number, and the linked document must exist with
        /// a positive consideration. The user must also answer Yes, and only then is the amount
        /// added and the names copied.
        /// </summary>
        public void AskToPullInAmountForBondLocal(long docID)
        {
            if (MyView == null || MyView.DataContext == null) return;
            ViewModelOrder VM = (ViewModelOrder)MyView.DataContext;
            if (VM == null) return;
            if (VM.CurrentItem.OrderType != OrderTransactionType.Release && VM.CurrentItem.OrderType != OrderTransactionType.Reduction) return;
            if (docID == 0) return;
            // A non-empty clerk file number on the current document stops the pull here, before
            // any service call.
            if (!VM.CurrentDocument.ClerkFileNumber.IsEmpty()) return;
            var mdoc = Main.Instance().OrderService.GetDocumentById(docID);
            if (mdoc == null) return;
            // A null consideration reads as 0 and stops the pull, as does a negative one, so the
            // prompt shows only a positive amount formatted as currency for the current culture.
            if (mdoc.Consideration1.GetValueOrDefault() <= 0) return;
            if (adr.Show("Do you want to pull in names and take the consideration of this doclink: " + mdoc.Consideration1.GetValueOrDefault().ToString("c") + " and Add it to the Bond amount?", "Update Bond Amount", GenericMessageBoxButton.YesNo) == GenericMessageBoxResult.No) return;
            // The amount is added, not replaced: a bond of 10,000 plus a linked consideration of
            // 2,500 gives 12,500, and each accepted run adds again.
            Doc.Consideration1 += mdoc.Consideration1.GetValueOrDefault();
            
            // Read once before the loop so every copied name gets the same date, verified flag and
            // user id; a null service time falls back to today's date at midnight.
            DateTime currentDate = Main.Instance().GlobalService.GetCurrentDateTime() ?? DateTime.Today;
            bool markVerified = Main.Instance().GetSettingValue.MarkDocLinkNamesVerified;
            long currentuserid = Main.Instance().CurrentLoggedInUserID();
            // Names flagged DeletedAfterVerify are skipped. A NameType of 0 or null goes to the
            // reverse names and any other value to the direct names. A name is added only when no
            // existing name matches after trimming and lower-casing, so "SMITH JOHN " matches
            // "smith john".
            foreach (var name in mdoc.DocumentNames.Where(t => !t.DeletedAfterVerify))
            {
                if (name.NameType.GetValueOrDefault() == 0)
                {
                    if (!Doc.ReverseNames.Any(t => t.FullName.NullSafeTrimToLower() == name.FullName.NullSafeTrimToLower()))
                    {
                        AddSetLegalName(name, false, markVerified, currentDate, currentuserid);
                    }
                }
                else
                {
                    if (!Doc.DirectNames.Any(t => t.FullName.NullSafeTrimToLower() == name.FullName.NullSafeTrimToLower()))
                    {
                        AddSetLegalName(name, true, markVerified, currentDate, currentuserid);
                    }
                }
            }
        }
        #region "Verify Confirm Doc Links"
        /// <summary>
        /// Expects the ListBox that owns the context menu. It places the menu to the right with a
        /// -28 vertical offset, set both on the menu and through ContextMenuService, then opens it.
        /// Raising change on VerifyConfirmationDocLinksList makes the menu rebuild its items from
        /// the current link.
        /// </summary>
        public void VerifyConfirmationDocLinks(object param)
        {
            if (param != null)
            {
                var istCtrl = param as ListBox;
                istCtrl.ContextMenu.PlacementTarget = istCtrl;
                istCtrl.ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Right;
                istCtrl.ContextMenu.VerticalOffset = -28;
                ContextMenuService.SetPlacementTarget(istCtrl, istCtrl);
                ContextMenuService.SetPlacement(istCtrl, System.Windows.Controls.Primitives.PlacementMode.Right);
                ContextMenuService.SetVerticalOffset(istCtrl, -28);

                _isVerifyConfirmationDocLinksOpen = true;
                istCtrl.ContextMenu.IsOpen = _isVerifyConfirmationDocLinksOpen;
                if (_isVerifyConfirmationDocLinksOpen)
                    RaisePropertyChanged(() => VerifyConfirmationDocLinksList);
                else
                    RaisePropertyChanged(() => IsVerifyConfirmationDocLinksOpen);
            }
        }

        /// <summary>
        /// Setting true notifies, then checks the item list; when the list is empty the flag is
        /// reset to false and notified again, so a menu with nothing to offer closes at once.
        /// Setting false stores the value without a notification.
        /// </summary>
        public bool IsVerifyConfirmationDocLinksOpen
        {
            get
            {
                return _isVerifyConfirmationDocLinksOpen;
            }
            set
            {
                _isVerifyConfirmationDocLinksOpen = value;
                if (_isVerifyConfirmationDocLinksOpen)
                {
                    RaisePropertyChanged(() => IsVerifyConfirmationDocLinksOpen);
                    if (VerifyConfirmationDocLinksList.Count == 0)
                    {
                        _isVerifyConfirmationDocLinksOpen = false;
                        RaisePropertyChanged(() => IsVerifyConfirmationDocLinksOpen);
                    }
                }
            }
        }

        /// <summary>
        /// Built fresh on each read and also stored in _verifyConfirmationDocLinksList. Items
        /// appear only in verifying mode when the current link has RealInfo: an accept item from
        /// the original text and a reject item from the verifier's `_verifyDocLink`. The underscore
        /// marks the access key and InputGestureText shows A or R. The list is emptied unless both
        /// items exist and the two links differ in display text or RefDocId; for example both "BK
        /// 12 PG 34" with RefDocId 900 gives an empty list.
        /// </summary>
        public List<AutoWordMenuItem> VerifyConfirmationDocLinksList
        {
            get
            {
                List<AutoWordMenuItem> items = new List<AutoWordMenuItem>();
                if (VerifyingMode && CurrentDocLink != null && CurrentDocLink.RealInfo != null)
                {
                    if (CurrentDocLink != null && CurrentDocLink.RealInfo.DisplayText != null) items.Add(new AutoWordMenuItem(CurrentDocLink.RealInfo.DisplayText + " - _Accept original") { Command = AcceptDocLinkCommand, InputGestureText = "A" });
                    if (_verifyDocLink != null) items.Add(new AutoWordMenuItem(_verifyDocLink.DisplayText + " - _Reject original") { Command = RejectDocLinkCommand, InputGestureText = "R" });
                    if (items.Count < 2 || (_verifyDocLink != null && CurrentDocLink.RealInfo.DisplayText == _verifyDocLink.DisplayText && CurrentDocLink.RealInfo.RefDocId == _verifyDocLink.RefDocId)) items.Clear();
                }
                _verifyConfirmationDocLinksList = items;
                return items;
            }
        }

        /// <summary>
        /// Each read returns a new command instance wrapping the handler.
        /// </summary>
        public ICommand AcceptDocLinkCommand
        {
            get
            {
                return new SimpleDelegateCommand(AcceptDocLink);
            }
        }
        public ICommand RejectDocLinkCommand
        {
            get
            {
                return new SimpleDelegateCommand(RejectDocLink);
            }

        }
        /// <summary>
        /// Takes the verifier's keyed values from `_verifyDocLink` onto the current link and marks
        /// the action "R". Cloning the updated link into RealInfo makes the original and the verify
        /// values equal, so the accept/reject list comes back empty for this link.
        /// SelectDocLinkDown runs even when not verifying.
        /// </summary>
        private void RejectDocLink()
        {
            if (VerifyingMode && _verifyDocLink != null)
            {
                var linkInQuesition = _verifyDocLink;
                CurrentDocLink.VerifyDisplayText = linkInQuesition.DisplayText;
                CurrentDocLink.DocumentTypeReferenced = linkInQuesition.DocumentTypeReferenced;
                CurrentDocLink.DisplayText = linkInQuesition.DisplayText;
                CurrentDocLink.RefDocId = linkInQuesition.RefDocId;
                CurrentDocLink.RefCFN = linkInQuesition.RefCFN;
                CurrentDocLink.BookTypeKeyPunch = linkInQuesition.BookTypeKeyPunch;
                CurrentDocLink.BookKeyPunch = linkInQuesition.BookKeyPunch;
                CurrentDocLink.PageKeyPunch = linkInQuesition.PageKeyPunch;
                CurrentDocLink.ReceiptIdKeyPunch = linkInQuesition.ReceiptIdKeyPunch;
                CurrentDocLink.VerifierAction = "R";
                DocLinkFull = CurrentDocLink.DisplayText;
                CurrentDocLink.RealInfo = CurrentDocLink.Clone();
                MarkDocLinkVerified(CurrentDocLink);
                RaisePropertyChanged(() => CurrentDocLink);
                RaisePropertyChanged(() => Doc);
            }
            SelectDocLinkDown();
        }
        /// <summary>
        /// Restores the originally keyed values from RealInfo onto the current link and copies them
        /// into the verify fields, marking the action "A". A null RefDocId is stored as 0 in
        /// VerifyRefDocId. Like reject, it always moves on to the next link.
        /// </summary>
        private void AcceptDocLink()
        {

            if (VerifyingMode)
            {
                CurrentDocLink.DisplayText = CurrentDocLink.RealInfo.DisplayText;
                CurrentDocLink.RefDocId = CurrentDocLink.RealInfo.RefDocId;
                CurrentDocLink.RefCFN = CurrentDocLink.RealInfo.RefCFN;
                CurrentDocLink.BookTypeKeyPunch = CurrentDocLink.RealInfo.BookTypeKeyPunch;
                CurrentDocLink.BookKeyPunch = CurrentDocLink.RealInfo.BookKeyPunch;
                CurrentDocLink.PageKeyPunch = CurrentDocLink.RealInfo.PageKeyPunch;
                CurrentDocLink.ReceiptIdKeyPunch = CurrentDocLink.RealInfo.ReceiptIdKeyPunch;
                CurrentDocLink.VerifyDisplayText = CurrentDocLink.DisplayText;
                CurrentDocLink.VerifyRefDocId = CurrentDocLink.RefDocId.GetValueOrDefault();
                DocLinkFull = CurrentDocLink.DisplayText;
                CurrentDocLink.VerifierAction = "A";
                MarkDocLinkVerified(CurrentDocLink);
                RaisePropertyChanged(() => CurrentDocLink);
                RaisePropertyChanged(() => Doc);
            }
            SelectDocLinkDown();
        }
        /// <summary>
        /// Only the first verification is stamped: a link that already has a verifier user id keeps
        /// its original user and date on later accepts or rejects.
        /// </summary>
        private void MarkDocLinkVerified(IndexDocLinkField field)
        {
            if (!field.VerifiedByUserId.HasValue)
            {
                field.VerifiedByUserId = Main.Instance().CurrentLoggedInUserID();
                field.VerifiedDate = Main.Instance().GlobalService.GetCurrentDateTime();
            }
        }
        /// <summary>
        /// Walks Doc.DocLinks in order, ignoring links outside the selected group, and moves
        /// CurrentDocLink to the link after the current one. With group links A, B, C and B
        /// current, C becomes current; with C current, nothing follows and C stays. When no link is
        /// current, the first link of the selected group is chosen, or the first of all links when
        /// no group is selected. The list is then scrolled to it.
        /// </summary>
        public void SelectDocLinkDown()
        {
            bool isNext = false;
            foreach (var fieldLink in Doc.DocLinks)
            {
                if (!ItemInSelectedGroup(fieldLink.GroupNumber))
                {
                    continue;
                }
                if (isNext)
                {
                    CurrentDocLink = fieldLink;
                    break;
                }
                if (fieldLink == CurrentDocLink) isNext = true;
            }
            if (CurrentDocLink == null)
            {
                // With no selected group the predicate is true for every link, so the first link
                // overall is returned.
                var fieldLink = Doc.DocLinks.FirstOrDefault(t => SelectedGroup != null ? t.GroupNumber == SelectedGroup?.GroupNumber : true);
                if (fieldLink != null && (SelectedGroup == null || fieldLink.GroupNumber == SelectedGroup.GroupNumber))
                {
                    CurrentDocLink = fieldLink;
                }
            }
            ScrollIntoView("DocLinks");
        }


        #endregion

        /// <summary>
        /// Finds the item whose FieldName is "DocumentLegal.Group" among the field presenter's
        /// items and takes its generated container. It searches that container's visual tree for a
        /// RadGridView named LegalGrid and focuses it after a 50 ms delay through
        /// UIHelper.SetTimeout. Nothing happens when the view, the item, its container or the grid
        /// is missing.
        /// </summary>
        private void FocusLegalGrid()
        {
            if (IndexView != null)
            {
                // Items that are not a DocumentTypeField become null in the inner query, and the
                // null-conditional access keeps them out of the match.
                var groupField = (from x in (from x in IndexView.IndexFieldPresenter.ItemContainerGenerator.Items select x as DocumentTypeField)
                           where x?.FieldName == "DocumentLegal.Group"
                           select x).FirstOrDefault();
                if (groupField != null)
                {
                    var presenter = IndexView.IndexFieldPresenter.ItemContainerGenerator.ContainerFromItem(groupField) as System.Windows.Controls.ContentPresenter;
                    var legalGrid = UIHelper.FindVisualChildByName<RadGridView>(presenter, "LegalGrid");
                    if (legalGrid != null)
                        UIHelper.SetTimeout(50, () => legalGrid.Focus());
                }
            }
        }

        #region "Reverse Probate Names"
        public ICommand AddNewReverseNameCommand
        {
            get
            {
                return new SimpleDelegateCommand(AddNewReverseName);
            }
        }
        #endregion
        /// <summary>
        /// CanExecute is true only when MyView exists, its DataContext's exact runtime type is
        /// ViewModelOrder (a subclass fails the GetType comparison) and that order allows payment
        /// edits.
        /// </summary>
        public ICommand GetAgentCodeForIndexFieldsCommand
        {
            get
            {
                return new DelegateCommand(GetAgentCodeForIndexFields, () => { return MyView == null || !MyView.DataContext.GetType().Equals(typeof(ViewModelOrder)) ? false : ((ViewModelOrder)MyView.DataContext).CanEditPayments(); });
            }
        }
        /// <summary>
        /// Opens the agent lookup dialog. The view model's RequestClose sets DialogResult to true
        /// and closes the window, and the callback copies the chosen agent's name and address into
        /// the return fields. A cancelled dialog or a null result leaves Doc unchanged.
        /// </summary>
        public void GetAgentCodeForIndexFields()
        {
            IModalWindow view = SimpleServiceLocator.Instance.Get<IModalWindow>(DialogConstants.LookupAgentDialog);
            ViewModelLookupAgent viewModel = new ViewModelLookupAgent();

            viewModel.RequestClose += () =>
            {
                view.DialogResult = true;
                view.Close();
            };

            _modalDialogService.ShowDialog(view, viewModel, p =>
            {

                if (view.DialogResult != null && view.DialogResult.Value)
                {

                    var i = p.Result;
                    if (i != null)
                    {
                        if (Doc != null)
                        {
                            Doc.ReturnName = i.AgentName;
                            Doc.ReturnAddress1 = i.Address1;
                            Doc.ReturnAddress2 = i.Address2;
                            Doc.ReturnCity = i.City;
                            Doc.ReturnState = i.State;
                            Doc.ReturnZip = i.Zip;
                        }
                        RaisePropertyChanged(() => Doc);
                    }
                }
            });
        }
        /// <summary>
        /// The setting is read on each get: when parcel-based tax district lookup is on, this
        /// command runs the tax district lookup with no CanExecute condition; otherwise it runs the
        /// jurisdiction lookup under the same order and payment-edit check used above.
        /// </summary>
        public ICommand LookupJurisdictionCommand
        { get
            {
                if (Main.Instance().GetSettingValue.LookupTaxDistrictByParcelId)
                {
                    return new SimpleDelegateCommand(LookupTaxDistrict);
                }
                return new DelegateCommand(LookupJurisdiction, () => { return MyView == null || !MyView.DataContext.GetType().Equals(typeof(ViewModelOrder)) ? false : ((ViewModelOrder)MyView.DataContext).CanEditPayments(); });
            }
        }
        /// <summary>
        /// Fills the jurisdiction only when it is empty, the jurisdiction list is loaded and the
        /// document has parcel ids. The first returned NewJurisdiction is taken even when several
        /// parcels return different ones.
        /// </summary>
        private void LookupJurisdiction()
        {
            if (!Doc.Jurisdiction.IsEmpty()) return;
            if (Main.Jurisdictions.Count == 0) return;
            var parcelid = Doc.AllParcelIds;
            if (parcelid.IsEmpty()) return;
            var juris = Main.Instance().OrderService.GetParcelJurisdictions(new ParcelJurisdictionFilter { ParcelID = parcelid, Document = Doc.Document });
            if (juris == null || juris.Count == 0) return;
            Doc.Jurisdiction = juris[0].NewJurisdiction;
            RaisePropertyChanged(() => Doc);
        }


        public ICommand LookupTaxDistrictCommand
        {
            get
            {
                return new DelegateCommand(LookupTaxDistrict);
            }
        }
        /// <summary>
        /// Fills TextField73 only while it is empty, taking the first tax district the service
        /// returns for all parcel ids. The setting is checked again here, so the separate
        /// LookupTaxDistrictCommand does nothing while it is off.
        /// </summary>
        private void LookupTaxDistrict()
        {
            if (!Doc.TextField73.IsEmpty()) return;
            if (!Main.Instance().GetSettingValue.LookupTaxDistrictByParcelId) return;
            var parcelid = Doc.AllParcelIds;
            if (parcelid.IsEmpty()) return;
            var jurisIn = Main.Instance().OrderService.GetParcelTaxDistricts(parcelid);
            if (jurisIn == null || jurisIn.Count == 0) return;
            Doc.TextField73 = jurisIn[0].TaxDistrict;
            RaisePropertyChanged(() => Doc);
        }



        public ICommand LookupZipCommand
        {
            get
            {
                return new DelegateCommand(LookupZip, () => { return MyView == null || !MyView.DataContext.GetType().Equals(typeof(ViewModelOrder)) ? false : ((ViewModelOrder)MyView.DataContext).CanEditPayments(); });
            }
        }
        public ICommand LookupCityZipCommand
        {
            get
            {
                return new DelegateCommand(LookupCityZip, () => { return MyView == null || !MyView.DataContext.GetType().Equals(typeof(ViewModelOrder)) ? false : ((ViewModelOrder)MyView.DataContext).CanEditPayments(); });
            }
        }
        private void LookupCityZip()
        {
            LookupZip(true);
        }
        private void LookupZip()
        {
            LookupZip(false);
        }
        /// <summary>
        /// Uses the first five characters of the trimmed return zip. When that is empty or the
        /// lookup comes from the city field, the first five characters of the return city are used
        /// instead and must all be digits; city "33101" becomes the zip. A zip-driven lookup only
        /// runs while both city and state are empty, so typed values are not overwritten. One match
        /// fills city and state directly, and several matches open the picker dialog.
        /// </summary>
        private void LookupZip(bool fromcity = false)
        {
            if (Doc == null) return;
            var zip = Doc.ReturnZip.NullSafeTrim().Left(5);
            if (zip.IsEmpty() || fromcity)
            {
                zip = Doc.ReturnCity.NullSafeTrim().Left(5);
                int num = 0;
                foreach (char s in zip)
                {
                    // Any non-digit character ends the lookup, so a city of "Miami" is left alone;
                    // each character is parsed on its own.
                    if (!int.TryParse(s.ToString(), out num)) return;
                }
                // An empty city passes the digit loop without iterating, so this check is what
                // stops the lookup in that case.
                if (zip.IsEmpty()) return;
                // From here on the digits taken from the city field are treated as a zip, and a
                // single match moves them into ReturnZip.
                fromcity = true;
            }

            if (!fromcity)
                if (!Doc.ReturnCity.IsEmpty() || !Doc.ReturnState.IsEmpty()) return;
            var zips = Main.Instance().OrderService.GetZipCodes(zip);
            if (zips == null || zips.Count == 0) return;
            if (zips.Count == 1)
            {
                Doc.ReturnCity = zips[0].City;
                Doc.ReturnState = zips[0].State;
                if (fromcity) Doc.ReturnZip = zip;
                RaisePropertyChanged(() => Doc);
            }
            else
            {
                ZipSearch(zip, fromcity);
            }
        }


        /// <summary>
        /// Opens the zip picker pre-filled with the searched zip. On an OK close with a chosen
        /// entry, it sets city and state, and when the digits came from the city field it also
        /// writes them to ReturnZip.
        /// </summary>
        private void ZipSearch(string zip, bool city)
        {
            IModalWindow view = SimpleServiceLocator.Instance.Get<IModalWindow>(DialogConstants.LookupZipDialog);
            ViewModelLookupZip viewModel = new ViewModelLookupZip();
            viewModel.SearchZip = zip;
            viewModel.RequestClose += () =>
            {
                view.DialogResult = true;
                view.Close();
            };

            _modalDialogService.ShowDialog(view, viewModel, p =>
            {

                if (view.DialogResult != null && view.DialogResult.Value)
                {
                    var i = p.Result;
                    if (i != null)
                    {
                        Doc.ReturnCity = i.City;
                        Doc.ReturnState = i.State;
                        if (city) Doc.ReturnZip = zip;
                        RaisePropertyChanged(() => Doc);
                    }
                }
            });
        }









        /// <summary>
        /// When a code is entered manually, repopulate the code with the corresponding values.
        /// </summary>
        #region "Codes Searches"
        public ICommand AgentSearchCommand
        {
            get
            {
                return new DelegateCommand(AgentSearch);
            }
        }
        /// <summary>
        /// Treats the text typed in ReturnName as an agent code and matches it against Main.Agents
        /// after trimming and lower-casing. An agent with Id 0 counts as no match. On a match, the
        /// code is replaced by the agent's name and full return address.
        /// </summary>
        private void AgentSearch()
        {
            if (Doc == null) return;
            if (Doc.ReturnName.IsEmpty()) return;
            var i = Main.Agents.FirstOrDefault(t => t.Code.NullSafeTrimToLower() == Doc.ReturnName.NullSafeTrimToLower());
            if (i == null || i.Id == 0) return;
            Doc.ReturnName = i.AgentName;
            Doc.ReturnAddress1 = i.Address1;
            Doc.ReturnAddress2 = i.Address2;
            Doc.ReturnCity = i.City;
            Doc.ReturnState = i.State;
            Doc.ReturnZip = i.Zip;
            RaisePropertyChanged(() => Doc);
        }
        #endregion

        /// <summary>
        /// Expands a name that starts with a comma and is not already an exact direct name by
        /// prefixing the last name of an earlier direct name. With "SMITH, JOHN" listed and the
        /// comma setting on, ", MARY" becomes "SMITH, MARY". With the setting off, the first word
        /// of "SMITH JOHN" is used and the commas are then replaced, giving "SMITH MARY". Any
        /// exception is swallowed, and the input comes back unchanged.
        /// </summary>
        private string SetAsPreviousDirectLastName(string name)
        {
            if (name.NullSafeTrim().TrimStart().StartsWith(","))
            {
                try
                {
                    IEnumerable<IndexNameField> query = from x in Doc.DirectNames
                                                        where x.FullName == name
                                                        select x;

                    if (query == null || query.Count() == 0)
                    {

                        if (Doc.DirectNames.Count > 0)
                        {
                            var bc = Doc.DirectNames.Count;
                            // Steps back from the last entry past names that are blank apart from
                            // commas or that equal the typed name with or without its leading
                            // comma. When the walk runs past the first entry, ElementAt throws and
                            // the catch returns the original name.
                            var previousNameField = Doc.DirectNames.ElementAt(Doc.DirectNames.Count - 1);
                            while ((previousNameField.FullName.Replace(",", "").Trim().Length == 0 || name == "," + previousNameField.FullName || previousNameField.FullName.Substring(1) == name) && !(bc < 0)) previousNameField = Doc.DirectNames.ElementAt(--bc - 1);
                            if (previousNameField.FullName.Length > 0)
                            {
                                var prvName = string.Empty;
                                if (Main.Instance().GetSettingValue.GetCommaInNames())
                                {
                                    prvName = previousNameField.FullName.Split(',')[0];
                                }
                                else
                                {
                                    // With the comma setting off, the last name is the text before
                                    // the first space; a name with no space gives an empty prefix,
                                    // so ", MARY" becomes " MARY".
                                    var indexOf = previousNameField.FullName.IndexOf(" ");
                                    if (indexOf > -1)
                                    {
                                        prvName = previousNameField.FullName.Substring(0, indexOf);
                                    }
                                }
                                name = prvName + name;
                            }
                        }
                        // In this direct-name variant, commas are replaced whenever the name was
                        // not already present, even if there was no previous name to copy from.
                        if (!Main.Instance().GetSettingValue.GetCommaInNames())
                        {
                            name = name.Replace(", ", " ").Replace(",", " ");
                        }
                    }
                }
                catch 
                {
                
                }
            }

            return name;
        }

        /// <summary>
        /// Mirrors the direct-name expansion over the reverse names. The comma replacement runs
        /// only when a previous name was found and prefixed, unlike the direct-name variant.
        /// </summary>
        private string SetAsPreviousReverseLastName(string name)
        {
            if (name.NullSafeTrim().TrimStart().StartsWith(","))
            {
                try
                {
                    IEnumerable<IndexNameField> query = from x in Doc.ReverseNames
                                                        where x.FullName == name
                                                        select x;

                    if (query == null || query.Count() == 0)
                    {

                        if (Doc.ReverseNames.Count > 0)
                        {
                            var bc = Doc.ReverseNames.Count;
                            var previousNameField = Doc.ReverseNames.ElementAt(Doc.ReverseNames.Count - 1);
                            while ((previousNameField.FullName.Replace(",", "").Trim().Length == 0 || name == "," + previousNameField.FullName || previousNameField.FullName.Substring(1) == name) && !(bc < 0)) previousNameField = Doc.ReverseNames.ElementAt(--bc - 1);
                            if (previousNameField.FullName.Length > 0)
                            {
                                var prvName = string.Empty;
                                if (Main.Instance().GetSettingValue.GetCommaInNames())
                                {
                                    prvName = previousNameField.FullName.Split(',')[0];
                                }
                                else
                                {
                                    var indexOf = previousNameField.FullName.IndexOf(" ");
                                    if (indexOf > -1)
                                    {
                                        prvName = previousNameField.FullName.Substring(0, indexOf);
                                    }
                                }
                                name = prvName + name;
                                if (!Main.Instance().GetSettingValue.GetCommaInNames())
                                {
                                    name = name.Replace(", ", " ").Replace(",", " ");
                                }
                            }
                        }
                    }
                }
                catch  { }
            }

            return name;
        }
    }
}
