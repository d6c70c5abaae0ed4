/*
 * Drives the detail screen for one document picked from a list of search results, with commands to
 * step between documents, add, delete and split a document, and open its audit history. The
 * constructor builds the step commands and shows the edit button only when the user holds one of
 * two search permissions. SubscribeToEvents and UnSubscribeToEvents attach and detach the image
 * viewer and page events to the handlers on this class. Deleting and splitting act on the current
 * SearchResult and then change which entry of SearchResults is current.
 */
namespace Landmark.Wpf.Client.ViewModels.Search
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Threading;
	using System.Windows.Input;
	using System.Xml.Linq;

	using Landmark.Infrastructure.CrossCutting.Utility;
	using Landmark.Domain.MainModule.Entities;
	using Landmark.Domain.MainModule.Entities.Business;
	using Landmark.Wpf.Client.Events;
	using Landmark.Wpf.Client.ImageViewer;
	using Landmark.Wpf.Client.Models;
	using Landmark.Wpf.Client.ViewModels.Index;
	using Landmark.Wpf.Client.ViewModels.Orders;
	using Landmark.Wpf.Client.ViewModel;
	using Landmark.Wpf.Client.Views;
	using Landmark.Wpf.Client.Views.Orders;
	using Landmark.Wpf.Client.Views.Index;
	using Landmark.Wpf.Client.Views.Main;
	using Landmark.Wpf.Client.Views.Search;

	public partial class ViewModelSearchDetail : Landmark.Wpf.Client.ViewModel.ViewModelBase
	{
		#region Fields

		/// <summary>
		/// Lazy, so the HideClerkFileNumber setting is read on first use rather than at
		/// construction; Collapsed when that setting is true, otherwise Visible.
		/// </summary>
		private System.Lazy<Visibility> _instrumentNumberVisibility = new Lazy<Visibility>(() => Main.Instance().GetSettingValue.HideClerkFileNumber ? Visibility.Collapsed : Visibility.Visible);
		private ICommand _nextDoc;
		private ICommand _prevDoc;
		private DocumentReference _currentDocLink = null;
		private IndexDocLinkField _currentIndexDocLink = null;
		private DocumentImage _currentImage = null;
		private List<ComboItem> _documentSecurityItems = null;
		private bool _fromVerify = false;
		private bool _imageWindowOpen = false;
		private bool _imageSave = false;

		private ImageViewerView _myImageViewerView = null;
		private Order _parentOrder = null;
		private Order _stampOrder = null;
		private Visibility _editButtonVisible = Visibility.Collapsed;
		private Visibility _saveImageButtonVisible = Visibility.Collapsed;
		private Visibility _saveButtonVisible = Visibility.Collapsed;
		private ICommand _prevCFNCommand = null;
		private ICommand _nextCFNCommand = null;
		private List<SearchResult> _searchResults = null;

		private ICommand _enableSaveCommand;
		private bool _saved = false;
		private long? _backPostUserID;
		private SearchResult _searchResult;
		private bool _isBusy = false;
		private string _processingMessage = "Saving...";

		private ICommand _saveCommand;
		#endregion

		#region Properties

		public ICommand NextDocCommand
		{
			get
			{
				return _nextDoc;
			}
		}

		public ICommand PrevDocCommand
		{
			get
			{
				return _prevDoc;
			}
		}

		public SearchDetailView MyView { get; set; }

		#endregion

		/// <summary>
		/// Chains to the parameterless constructor, so commands and permission flags already exist
		/// before the view is stored.
		/// </summary>
		public ViewModelSearchDetail(SearchDetailView view)
			: this()
		{
			this.MyView = view;
		}

		/// <summary>
		/// Edit is shown when the user may either save images or maintain indexes in search. The
		/// focus on txtcfn of SearchDetailView.Getinstance() is handed to UIHelper.SetTimeout with
		/// 50 instead of being called inline.
		/// </summary>
		public ViewModelSearchDetail()
			: base(false)
		{
			_nextDoc = new DelegateCommand(() => NextDoc());
			_prevDoc = new DelegateCommand(() => PrevDoc());
			this.CanSaveImageInSearch = Main.DoesHavePermission(RightConstants.SaveImageInSearch);
			this.CanSaveInSearch = Main.DoesHavePermission(RightConstants.MaintainIndexesInSearch);
			this.EditButtonVisible = (this.CanSaveImageInSearch || this.CanSaveInSearch) ? Visibility.Visible : Visibility.Collapsed;
			UIHelper.SetTimeout(50, () => SearchDetailView.Getinstance().txtcfn.Focus());
			SetFocusToFieldGrid();
		}

		/// <summary>
		/// Pairs with UnSubscribeToEvents, which detaches the same handler from each event listed
		/// here; an event added to one list must be added to the other.
		/// </summary>
		public void SubscribeToEvents()
		{
			this.GetEvent<PageSecurity>().Subscribe(SetPageSecurity);
			this.GetEvent<ClosePopupImageViewer>().Subscribe(ImageWindowClosed);
			this.GetEvent<OpenPopupImageViewer>().Subscribe(ImageWindowOpend);
			this.GetEvent<ImageViewerViewChanged>().Subscribe(HandleViewerChanged);
			this.GetEvent<DocumentImageChanged>().Subscribe(DocumentImageChangedEventHandler);
			this.GetEvent<ReplaceAllCheck>().Subscribe(CheckReplaceAll);
			this.GetEvent<AnnotateImage>().Subscribe(AnnotateImage);
			this.GetEvent<AnnotateImageNoReplace>().Subscribe(AnnotateImageWithoutReloading);
			this.GetEvent<RestoreOriginalImage>().Subscribe(HandleRestoreOriginalImage);
			this.GetEvent<MovePage>().Subscribe(MovePageHandler);
			this.GetEvent<DeletePage>().Subscribe(DeletePageHandler);
			this.GetEvent<BeforeDeletePage>().Subscribe(BeforeDeletePageHandler);
			this.GetEvent<RemoveClerkStamp>().Subscribe(RemoveClerkStamp);
			this.GetEvent<ApplyClerkStamp>().Subscribe(ApplyCerkStamp);
			this.GetEvent<ImageTypeChanged>().Subscribe(ChangeImageType);
			this.GetEvent<FillPages>().Subscribe(FillPages);
			this.GetEvent<HideDocumentFromWebChanged>().Subscribe(UpdateHideDocumentFromWebEventListener);
			this.GetEvent<ChangeRedactStatus>().Subscribe(ChangeRedactStatusEventArgsListener);
			this.GetEvent<HidePageFromWebChanged>().Subscribe(UpdateHidePageFromWebEventListener);
			this.GetEvent<PageChanged>().Subscribe(PageHasChanged);
			this.GetEvent<SignaturePageChanged>().Subscribe(UpdateSignaturePage);
			this.GetEvent<LegalPageChanged>().Subscribe(UpdateLegalPage);
			this.GetEvent<PrintLabelForDocumentEvent>().Subscribe(PrintLabelForDocument);
			this.GetEvent<RemoveClerkStampWithAction>().Subscribe(RemoveClerkStampWithActionEvent);
			this.GetEvent<PrintDocumentDetail>().Subscribe(PrintDocumentDetails);
			this.GetEvent<CoverPageChanged>().Subscribe(CoverPage);
			this.GetEvent<KeyPressedEvent>().Subscribe(KeyPressedHandler);
			this.GetEvent<SplitDocumentEvent>().Subscribe(SplitDocument);
			this.GetEvent<JoinDocumentEvent>().Subscribe(JoinDocument);
			this.GetEvent<ReloadImagesForAnnotationMode>().Subscribe(ReloadImagesForAnnotationMode);
		    this.GetEvent<UpdateStampImage>().Subscribe(UpdateStampImage);
		}

		public void UnSubscribeToEvents()
		{
			this.GetEvent<PageSecurity>().Unsubscribe(SetPageSecurity);
			this.GetEvent<ClosePopupImageViewer>().Unsubscribe(ImageWindowClosed);
			this.GetEvent<OpenPopupImageViewer>().Unsubscribe(ImageWindowOpend);
			this.GetEvent<ImageViewerViewChanged>().Unsubscribe(HandleViewerChanged);
			this.GetEvent<DocumentImageChanged>().Unsubscribe(DocumentImageChangedEventHandler);
			this.GetEvent<ReplaceAllCheck>().Unsubscribe(CheckReplaceAll);
			this.GetEvent<AnnotateImage>().Unsubscribe(AnnotateImage);
			this.GetEvent<AnnotateImageNoReplace>().Unsubscribe(AnnotateImageWithoutReloading);
			this.GetEvent<RestoreOriginalImage>().Unsubscribe(HandleRestoreOriginalImage);
			this.GetEvent<MovePage>().Unsubscribe(MovePageHandler);
			this.GetEvent<DeletePage>().Unsubscribe(DeletePageHandler);
			this.GetEvent<BeforeDeletePage>().Unsubscribe(BeforeDeletePageHandler);
			this.GetEvent<RemoveClerkStamp>().Unsubscribe(RemoveClerkStamp);
			this.GetEvent<ApplyClerkStamp>().Unsubscribe(ApplyCerkStamp);
			this.GetEvent<ImageTypeChanged>().Unsubscribe(ChangeImageType);
			this.GetEvent<FillPages>().Unsubscribe(FillPages);
			this.GetEvent<HideDocumentFromWebChanged>().Unsubscribe(UpdateHideDocumentFromWebEventListener);
			this.GetEvent<ChangeRedactStatus>().Unsubscribe(ChangeRedactStatusEventArgsListener);
			this.GetEvent<HidePageFromWebChanged>().Unsubscribe(UpdateHidePageFromWebEventListener);
			this.GetEvent<SignaturePageChanged>().Unsubscribe(UpdateSignaturePage);
			this.GetEvent<LegalPageChanged>().Unsubscribe(UpdateLegalPage);
			this.GetEvent<PageChanged>().Unsubscribe(PageHasChanged);
			this.GetEvent<PrintLabelForDocumentEvent>().Unsubscribe(PrintLabelForDocument);
			this.GetEvent<RemoveClerkStampWithAction>().Unsubscribe(RemoveClerkStampWithActionEvent);
			this.GetEvent<PrintDocumentDetail>().Unsubscribe(PrintDocumentDetails);
			this.GetEvent<CoverPageChanged>().Unsubscribe(CoverPage);
			this.GetEvent<KeyPressedEvent>().Unsubscribe(KeyPressedHandler);
			this.GetEvent<SplitDocumentEvent>().Unsubscribe(SplitDocument);
			this.GetEvent<JoinDocumentEvent>().Unsubscribe(JoinDocument);
			this.GetEvent<ReloadImagesForAnnotationMode>().Unsubscribe(ReloadImagesForAnnotationMode);
            this.GetEvent<UpdateStampImage>().Unsubscribe(UpdateStampImage);
		}

		public ICommand ShowAuditCommand
		{
			get
			{
				// A new DelegateCommand is built on every read of this property.
				return new DelegateCommand(ShowAudit);
			}
		}

		/// <summary>
		/// Runs only for a document with a positive Id. Maps each entity name to the ids to audit;
		/// for example, document 42 with names 7 and 9 gives "Document" → [42] and "DocumentName" →
		/// [7, 9]. The legal, name, fee and image collections must be non-null, or Select throws.
		/// </summary>
		private void ShowAudit()
		{
			if (SearchResult != null && SearchResult.DocumentInfo != null && SearchResult.DocumentInfo.Id > 0)
			{
				var instanceIds = new Dictionary<string, List<long>>
				{
					{"Document",                new List<long> { SearchResult.DocumentInfo.Id }},
					{"DocumentLegal",           SearchResult.DocumentInfo.DocumentLegals.Select(x => x.Id).ToList()},
					{"DocumentName",            SearchResult.DocumentInfo.DocumentNames.Select(x => x.Id).ToList()},
					{"DocumentFee",            SearchResult.DocumentInfo.DocumentFees.Select(x => x.Id).ToList()},
					{"DocumentImage",           SearchResult.DocumentInfo.DocumentImages.Select(x => x.Id).ToList()}
				};
                NavigationController.ShowAuditWindow(instanceIds, "Audits");
			}
		}

		public void SetPageSecurity(PageSecurityEventArgs e)
		{
			// Passes order id 0 when there is no result or document, and hands over a callback
			// that saves the current item with true.
			ViewModelOrder.SetPageSecurity(e, ImageViewerGUID, CurrentImage, SearchResult?.DocumentInfo?.OrderId ?? 0, 
				() => SaveCurrentItem(true), SearchResult?.DocumentInfo, MyImageViewer, false);
		}

		/// <summary>
		/// True when the search screen runs a chronicle-type search or Main is in chronicle mode;
		/// any exception while reading these yields false.
		/// </summary>
		public bool ChronicleMode
		{
			get
			{
				try
				{
					return (ViewModelSearch.GetInstance()?.IsChronicleTypeSearch ?? false) || Main.InChronicleMode;
				}
				catch
				{
					return false;
				}
			}
		}

		public bool NotChronicleMode
		{
			get
			{
				return !ChronicleMode;
			}
		}

		public ICommand AddDocumentCommand
		{
			get
			{
				return new DelegateCommand(AddDocument, CanAddDocument);
			}
		}

		/// <summary>
		/// Adding a document needs the same edit visibility that the constructor derives from the
		/// two search permissions.
		/// </summary>
		private bool CanAddDocument()
		{
			return this.EditButtonVisible == Visibility.Visible;
		}

		/// <summary>
		/// Uses the document type selected on the search screen, so that selection must not be
		/// null. The document is saved first so that doc.Id is set before jumping to it.
		/// </summary>
		private void AddDocument()
		{
			var doc = Document.CreateNew();
			ViewModelSearch viewModelSearch = ViewModelSearch.GetInstance();
			doc.DocumentTypeId = viewModelSearch.SelectedDocumentType.Id;
			Main.Instance().OrderService.SaveDocument(doc);
			JumpToDocument(null, doc.Id, "");
			EnableSave();
		}

		public ICommand DeleteDocumentCommand
		{
			get
			{
				return new DelegateCommand(DeleteDocument, CanDeleteDocument);
			}
		}

		/// <summary>
		/// Deleting needs the same edit visibility as adding.
		/// </summary>
		private bool CanDeleteDocument()
		{
			return this.EditButtonVisible == Visibility.Visible;
		}

		/// <summary>
		/// Asks for confirmation, removes the document's images and names, then the document
		/// itself, and moves the selection to a neighbouring result.
		/// </summary>
		private void DeleteDocument()
		{
			if (SearchResult == null)
				return;

			if (GenericMessageBox.Show("Are you sure you want to delete this document?", "Confirm Delete", GenericMessageBoxButton.YesNo) == GenericMessageBoxResult.No)
				return;

			// Always deletes item 0 until the list is empty, so each Delete call must take the
			// item out of this collection or the loop never ends.
			while (SearchResult.DocumentInfo.DocumentImages.Count > 0)
			{
				Main<DocumentImage>.Delete(SearchResult.DocumentInfo.DocumentImages[0]);
			}

			while (SearchResult.DocumentInfo.DocumentNames.Count > 0)
			{
				Main<DocumentName>.Delete(SearchResult.DocumentInfo.DocumentNames[0]);
			}

			Main<Document>.Delete(SearchResult.DocumentInfo);

			// pos ends as the 1-based position of the first selected result, or the list count if
			// none is selected. With A, B, C and B selected, pos is 2.
			int c = 0;
			int pos = 0;
			foreach (SearchResult sr in this.SearchResults)
			{
				pos++;
				if (sr.Selected)
				{
					break;
				}
			}

			this.SearchResults.Remove(this.SearchResult);
			
			// Keeps pos inside the shortened list. Deleting B from A, B, C leaves 2 items, so pos
			// drops to 1 and A is selected; deleting A keeps pos 1 and selects B.
			if (this.SearchResults.Count <= pos)
				pos--;

			// When the only result was deleted, pos falls to 0, no entry matches, and nothing is
			// selected.
			c = 0;
			UnSelectAll();

			foreach (SearchResult sr in this.SearchResults)
			{
				c++;
				if (c == pos)
				{
					UnSelectAll();
					sr.Selected = true;
					SearchResult = sr;
					break;
				}
			}

			// With no results left there is nothing to show, so the screen goes back.
			if (this.SearchResults.Count == 0)
			{
				this.BackPreviousView();
			}
		}

		/// <summary>
		/// Splits the current document at the viewer's current page into two documents and shows
		/// the second one.
		/// </summary>
		private void SplitDocument(SplitDocumentsEventArgs e)
		{
			// Events from other image viewers are ignored by comparing the viewer GUID.
			if (e == null || MyImageViewer == null || e.ViewerGUID != MyImageViewer.GUID)
				return;

			IndexField doc = (GetIndexFieldsView()?.DataContext as ViewModelIndexFields)?.Doc;

			// Index field edits are copied into the document first, so the document type check
			// below sees an unsaved type choice.
			SearchResult.DocumentInfo.UpdateFromIndexField(doc, Main.Instance().GetSettingValue.UseBulkOperations, (GetIndexFieldsView()?.DataContext as ViewModelIndexFields)?.DocumentTypeFieldView, false);

			if (SearchResult.DocumentInfo.DocumentTypeId == 0)
			{
				GenericMessageBox.Show("Please select a document type", "Missing DocType");
				return;
			}

			// IsBusy covers the save and the service call, and the finally block clears it even
			// when either throws.
			try
			{
				IsBusy = true;
				SaveCurrentItem(true);
				SplitJoinDocParams param = new SplitJoinDocParams();
				param.Doc1 = SearchResult.DocumentInfo;
				param.PageToSplitOn = MyImageViewer.PageNumber();
				param.SplitJoinAction = SplitJoinDocAction.SplitOnPage;
				// The service's result replaces param, and its Doc2 and OrderLocation are read
				// from that result.
				param = Main.Instance().OrderService.SplitorJoinDoc(param);

				// Reloads the first document by id so the current result shows its pages after the
				// split.
				Document doc1 = Main.Instance().OrderService.GetDocumentById(param.Doc1.Id);
				SearchResult.DocumentInfo = doc1;
				JumpToDocument(null, param.Doc2.Id, param.OrderLocation);
				ViewModelSearch search = SearchView.Getinstance().DataContext as ViewModelSearch;
				// Puts the current SearchResult into the search screen's list one place after
				// SearchScreenCurrentPos().
				search.SearchResult.Insert(SearchScreenCurrentPos() + 1, SearchResult);
			}
			finally
			{
				IsBusy = false;
			}
		}
	}
}
