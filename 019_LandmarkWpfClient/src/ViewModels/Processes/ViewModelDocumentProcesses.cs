/*
 * Partial view model behind the document-processing queue screen. It derives visibilities, enabled
 * flags and button captions from the current queue item (`CurrentDocument`): its hold state, its
 * redaction requests, and whether its document has a back-post batch. Its commands open dialogs
 * that hold or unhold an item, edit the hold comment, accept or reject a redaction request with a
 * templated email, show supplemental images, and replace names and doc links from another document
 * found by book/page. Other commands reopen the queue filtered by indexer login or by the belmeTro
 * toggle. Those reopen paths unlock the current item, clear `_currentDocument` and set
 * `_doNotUpdateQueue` around `OpenQueueItem`. Edits are persisted through `Main<T>.Change`, and
 * the dependent properties are refreshed with `RaisePropertyChanged`.
 */
using System.Collections.Generic;
using System.Linq;
using Unity;
using System.Windows.Input;
using CefSharp;
using Landmark.Application.MainModule.OrderManagementService;
using Landmark.Chat;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Wpf.Client.Events;
using Landmark.Wpf.Client.ImageViewer;
using Landmark.Wpf.Client.Services.Container;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.ViewModels.Administration;
using Landmark.Wpf.Client.Views.Administration;
using Landmark.Wpf.Client.Views.Export;
using Landmark.Wpf.Client.Views.Index;
using Landmark.Wpf.Client.Views.Processes;
using Microsoft.Practices.Prism.Events;
using Order = Landmark.Domain.MainModule.Entities.Order;
using System;
using System.Windows;
using System.Windows.Controls;
using CefSharp.ModelBinding;
using FENRIZA.Domain.Core.Entities;
using Telerik.Windows.Controls;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Document = Landmark.Domain.MainModule.Entities.Document;
using DataGrid = System.Windows.Controls.DataGrid;
using Keys = System.Windows.Forms.Keys;
using MessageBox = System.Windows.MessageBox;
using MessageBoxButton = System.Windows.MessageBoxButton;
using MessageBoxImage = System.Windows.MessageBoxImage;
using MessageBoxResult = System.Windows.MessageBoxResult;
using IndexField = Landmark.Domain.MainModule.Entities.Business.IndexField;
using DelegateCommand = Landmark.Wpf.Client.ViewModel.DelegateCommand;
using ViewModelBase = Landmark.Wpf.Client.ViewModel.ViewModelBase;

namespace Landmark.Wpf.Client.ViewModels.Processes
{
	public partial class ViewModelDocumentProcesses : ViewModelBase
	{
		#region Fields

		/// <summary>
		/// Backing field for the current queue item; the reopen paths unlock it and null it
		/// directly rather than going through `CurrentDocument`.
		/// </summary>
		private Queue _currentDocument;
		private Visibility _notInPopOutMode;
		private QueueType _queueType;
		private List<QueueType> _queueTypes;
		private bool _isBusy;
		/// <summary>
		/// Static, so it is shared by every instance; it is set true only for the duration of
		/// `OpenQueueItem` in the reopen paths, then reset.
		/// </summary>
		public static bool _doNotUpdateQueue;
		private bool _hasErrors;
		private static bool _changingDocument;
		private DocumentProcessView _view;

		#endregion

		#region Visibilities

		public Visibility InstrumentNumberVisibility
		{
			get
			{
				// The hide setting wins; otherwise the value comes from
				// `_instrumentNumberVisibility`.
				if (Main.Instance().GetSettingValue.BackPostHideCFNAndRecordDate)
					return Visibility.Collapsed;
				else
					return _instrumentNumberVisibility.Value;
			}
		}

		public Visibility RecordDateVisibility
		{
			get
			{
				// This is the complement of `RecordDateTimeVisibility` unless the hide setting is
				// on, in which case both collapse. Example: with ShowRecordDateTime on and a
				// back-post batch of 5, this returns Collapsed and the date-time field shows
				// instead.
				return (Main.Instance().GetSettingValue.BackPostShowRecordDateTime && BackPostVisibility == Visibility.Visible) || Main.Instance().GetSettingValue.BackPostHideCFNAndRecordDate ? Visibility.Collapsed : Visibility.Visible;
			}
		}

		public Visibility RecordDateTimeVisibility
		{
			get
			{
				return Main.Instance().GetSettingValue.BackPostShowRecordDateTime && BackPostVisibility == Visibility.Visible && !Main.Instance().GetSettingValue.BackPostHideCFNAndRecordDate ? Visibility.Visible : Visibility.Collapsed;
			}
		}

		public Visibility AnyRecordDateVisibility
		{
			get
			{
				return Main.Instance().GetSettingValue.BackPostHideCFNAndRecordDate ? Visibility.Collapsed : Visibility.Visible;
			}
		}

		public Visibility RedactionActionVisibility
		{
			get
			{
				// Only the first redaction request is considered, and the accept/reject buttons
				// show only while it has neither an accepted date nor a rejected date.
				var redactionRequest = CurrentDocument?.RedactionRequests?.FirstOrDefault();

				if (redactionRequest != null)
				{
					return (redactionRequest.AcceptedDate == null && redactionRequest.RejectedDate == null) ? Visibility.Visible : Visibility.Collapsed;
				}

				return Visibility.Collapsed;
			}
		}

		protected IEventAggregator EventAggregator
		{
			get
			{
				// Resolved from the service container on every access, not cached.
				return GetService<IEventAggregator>();
			}
		}

		protected T GetEvent<T>() where T : EventBase, new()
		{
			return EventAggregator.GetEvent<T>();
		}

		protected T GetService<T>() where T : class
		{
			return ServiceContainer.Instance.GetService<T>();
		}

		public bool IsBusy
		{
			get
			{
				return _isBusy;
			}
			set
			{
				_isBusy = value;
				RaisePropertyChanged<bool>(() => IsBusy);
			}
		}

		public bool HasErrors
		{
			get
			{
				// Errors are suppressed while the item is on hold, so `NotHasErrors` can be true
				// for a held item even when `_hasErrors` is set.
				return _hasErrors && (CurrentDocument == null || !CurrentDocument.Hold.GetValueOrDefault());
			}
			set
			{
				_hasErrors = value;
				RaisePropertyChanged<bool>(() => HasErrors);
				// `NotHasErrors` is derived from `HasErrors`, so it must be raised too or bindings
				// to it go stale.
				RaisePropertyChanged<bool>(() => NotHasErrors);
			}
		}

		public bool NotHasErrors
		{
			get
			{
				// Also false while `_gettingNext` is set.
				return !HasErrors && !_gettingNext;
			}
		}

		public string NextText
		{
			get
			{
				var text = "Next";
				// A held item's Next button reads "Skip"; a null `Hold` counts as not held.
				if (CurrentDocument != null && CurrentDocument.Hold.GetValueOrDefault())
				{
					text = "Skip";
				}
				return text;
			}
		}

		public string HoldText
		{
			get
			{
				var text = "Hold";
				if (CurrentDocument != null && CurrentDocument.Hold.GetValueOrDefault())
				{
					text = "Unhold";
				}
				return text;
			}
		}

		public bool RedactionRequest
		{
			get
			{
				// With no current item, `null > 0` evaluates to false, so the result is false
				// rather than an exception.
				return CurrentDocument?.RedactionRequests.Count > 0;
			}
		}

		public Visibility HoldVisibility
		{
			get
			{
				return CurrentDocument == null ?
					Visibility.Collapsed : Visibility.Visible;
			}
		}

		public Visibility PullFromBookAndPageVisibility
		{
			get
			{
				return (CurrentDocument != null && CurrentDocument.QueueItemType == QueueItemType.Record) ?
					Visibility.Visible : Visibility.Collapsed;
			}
		}

		public Visibility BackPostVisibility
		{
			get
			{
				Visibility visibility;
				// Visible only when a document exists and its `BackPostBatchId` is positive; a
				// null id is treated as 0.
				if (CurrentDocument == null || CurrentDocument.Document == null || CurrentDocument.Document.BackPostBatchId.GetValueOrDefault(0) <= 0
					)
				{
					visibility = Visibility.Collapsed;
				}
				else
				{
					visibility = Visibility.Visible;
				}
				return visibility;
			}
		}

		public Visibility IndexFieldsVisibility
		{
			get
			{
				// With no current item the comparison is `null == 0`, which is false, so index
				// fields show only for a loaded item that has no redaction requests.
				return CurrentDocument?.RedactionRequests.Count == 0 ?
					Visibility.Visible : Visibility.Collapsed;
			}
		}

		public Visibility SupplementalDocumentationVisibility
		{
			get
			{
				// Visible when any document attached to any redaction request has at least one
				// image.
				var hasImages = CurrentDocument != null && CurrentDocument.RedactionRequests
					.Any(x => x.RedactionRequestDocuments.Any(y => y.Document.DocumentImages.Count > 0));
				return hasImages ? Visibility.Visible : Visibility.Collapsed;
			}
		}

		public Visibility RedactionRequestVisibility
		{
			get
			{
				return RedactionRequest ? Visibility.Visible : Visibility.Collapsed;
			}
		}

		public Visibility HoldCommentVisibility
		{
			get
			{
				// `Hold != true` treats null and false the same, so the comment button appears
				// only for an explicitly held item.
				return CurrentDocument == null || CurrentDocument.Hold != true ?
					Visibility.Collapsed : Visibility.Visible;
			}
		}

		#endregion

		#region Commands

		/// <summary>
		/// Each command getter builds a new `DelegateCommand` on every access.
		/// </summary>
		public ICommand AcceptRedactionRequestCommand
		{
			get { return new DelegateCommand(AcceptRedactionRequest); }
		}

		public ICommand RejectRedactionRequestCommand
		{
			get { return new DelegateCommand(RejectRedactionRequest); }
		}

		public DelegateCommand<Document> ShowSupplementalDocumentationCommand
		{
			get { return new DelegateCommand<Document>(ShowSupplementalDocumentation); }
		}

		public ICommand OpenIndexerItemsCommand
		{
			get { return new DelegateCommand(OpenIndexer); }
		}

		public ICommand ShowHoldCommentCommand
		{
			get { return new DelegateCommand(ShowHoldComment); }
		}

		public ICommand PutItemOnHoldCommand
		{
			get { return new DelegateCommand(PutItemOnHold); }
		}

		public ICommand PullFromBookAndPageCommand
		{
			get { return new DelegateCommand(PullFromBookAndPage); }
		}

		private void ShowHoldComment()
		{
			var view = new HoldWindow();
			// The dialog is prefilled with the existing comment; the edit is stored and persisted
			// only when the dialog is confirmed.
			view.CommentText.Text = CurrentDocument.Comment;
			view.Owner = MainWindow.GetInstance();

			view.ShowDialog();
			if (view.DialogResult == true)
			{
				CurrentDocument.Comment = view.CommentText.Text;
				Main<Queue>.Change(CurrentDocument);
			}
		}

		private void PullFromBookAndPage()
		{
			// All the work happens in the `Closed` callback once the prompt is answered;
			// cancelling does nothing.
			DialogParameters dialogParameters = new DialogParameters
			{
				Content = "Input Book/Page for Document to import" +
						Environment.NewLine + "names and document links." +
						Environment.NewLine + "NOTICE ALL current names and" +
						Environment.NewLine + "document links will be removed.",
				Owner = System.Windows.Application.Current.MainWindow,
				Theme = new Expression_DarkTheme(),
				Closed = (sender, e) =>
				{
					if (e.DialogResult == true)
					{
						// Input must contain a slash: text before the first slash is the book and
						// text after it is the page. Example "OR 1234 / 56" gives book "OR 1234",
						// which contains an inner space, so book type becomes "OR", book "1234",
						// page "56".
						if (!e.PromptResult.Contains('/'))
						{
							_messageBoxService.Show("Book and Page must contain '/'.",
								"Pull From Book And Page");
							return;
						}

						var keyPunch = new IndexDocLinkField(MyIndexFieldView?.ViewModel?.SelectedGroup);
						keyPunch.BookTypeKeyPunch = "";
						keyPunch.BookKeyPunch = e.PromptResult.Split('/')[0].Trim();
						if (keyPunch.BookKeyPunch.Contains(' ') && !keyPunch.BookKeyPunch.EndsWith(" "))
						{
							keyPunch.BookTypeKeyPunch = keyPunch.BookKeyPunch.Split(' ')[0].Trim();
							keyPunch.BookKeyPunch = keyPunch.BookKeyPunch.Split(' ')[1].Trim();
						}
						keyPunch.PageKeyPunch = e.PromptResult.Split('/')[1].Trim();

						// Zero matches shows a message, one match is used directly, and several
						// open a single-select list.
						var matchedDocLinks = Main.Instance().OrderService.ValidateDocLinks(keyPunch);
						if (matchedDocLinks == null || matchedDocLinks.Count == 0)
						{
							_messageBoxService.Show("Book and Page not found.",
								"Pull From Book And Page");
							return;
						}
						else if (matchedDocLinks.Count == 1)
						{
							keyPunch = matchedDocLinks[0];
						}
						else if (matchedDocLinks.Count > 1)
						{
							// Matches are wrapped as `SelectDocLink` items; closing the list
							// without a selection returns with nothing changed.
							var dialog = new SelectItemsView();
							dialog.Owner = System.Windows.Application.Current.MainWindow;
							var parms = new SelectItemParmas();
							var docLinks = new List<SelectDocLink>();
							foreach (var foundDocLink in matchedDocLinks)
							{
								docLinks.Add(new SelectDocLink(foundDocLink));
							}
							parms.view = dialog;
							parms.Items = docLinks.ToList<Publisher>();
							parms.DisplayMember = "Book/Page";
							parms.SelectOne = true;
							((ViewModelSelectItems)dialog.DataContext).Parms = parms;
							dialog.ShowDialog();
							if (parms.Selected && parms.Items.Count > 0)
							{
								var selectDocLink = parms.SelectedItem as SelectDocLink;
								keyPunch = selectDocLink.Field;
							}
							else
							{
								return;
							}
						}


						// Linking a document to itself is refused before any names are touched.
						if (keyPunch.RefDocId == CurrentDocument.DocumentId)
						{
							_messageBoxService.Show("Book and Page is the same as the current document, this is not valid.",
								"Pull From Book And Page");
							return;
						}

						// A null `RefDocId` becomes 0. Names and links are copied from the
						// document's `Source()` when it has one, otherwise from the document
						// itself.
						var document = Main.Instance().OrderService.GetDocumentById(keyPunch.RefDocId.GetValueOrDefault());
						IndexField copyIndexField = document.Source() != null ? document.Source().GetIndexField() : document.GetIndexField();
						// Replaces direct names (0), then reverse names (1), then doc links on the
						// open index view, and finally `TriggerUpdateDoc` pushes the changes.
						MyIndexFieldView.ViewModel.DeleteAndAddNames(0, copyIndexField.DirectNames,
							MyIndexFieldView.ViewModel.Doc.DirectNames, MyIndexFieldView.ViewModel.UpdateCurrentDirectName);
						MyIndexFieldView.ViewModel.DeleteAndAddNames(1, copyIndexField.ReverseNames,
							MyIndexFieldView.ViewModel.Doc.ReverseNames, MyIndexFieldView.ViewModel.UpdateCurrentReverseName);
						MyIndexFieldView.ViewModel.DeleteAndAddDocLinks(copyIndexField.DocLinks,
							MyIndexFieldView.ViewModel.Doc.DocLinks, MyIndexFieldView.ViewModel.UpdateCurrentDocLink);
						MyIndexFieldView.ViewModel.TriggerUpdateDoc();
					}
				}
			};

			RadWindow.Prompt(dialogParameters);
		}

		private void PutItemOnHold()
		{
			// Toggles the hold. Holding requires a confirmed dialog and records the comment, the
			// time from `GlobalService` and the logged-in user. Unholding sets the three hold
			// fields to null but keeps the comment.
			if (CurrentDocument.Hold != true)
			{
				var view = new HoldWindow();
				view.Owner = MainWindow.GetInstance();

				view.ShowDialog();
				if (view.DialogResult == true)
				{
					CurrentDocument.Comment = view.CommentText.Text;
					CurrentDocument.Hold = true;
					CurrentDocument.HoldDate = Main.Instance().GlobalService.GetCurrentDateTime();
					CurrentDocument.HoldId = Main.Instance().CurrentLoggedInUserID();
				}
			}
			else
			{
				CurrentDocument.Hold = null;
				CurrentDocument.HoldDate = null;
				CurrentDocument.HoldId = null;
			}
			// Persisted in both branches, even when the hold dialog was cancelled.
			Main<Queue>.Change(CurrentDocument);


			// These captions and flags all read `CurrentDocument.Hold`, so each is refreshed after
			// the toggle.
			RaisePropertyChanged<string>(() => NextText);
			RaisePropertyChanged<string>(() => HoldText);
			RaisePropertyChanged<Visibility>(() => HoldCommentVisibility);
			RaisePropertyChanged<bool>(() => NotHasErrors);
		}

		public void OpenIndexerItems()
		{
			// An indexer id of 0 means no filter; the current item is cleared and nothing is
			// reopened.
			if (_indexerId == 0)
			{
				CurrentDocument = null;
				return;
			}

			_openingQueueItem = null;
			// If an item is found, the previous item is unlocked and cleared, and `OpenQueueItem`
			// runs with `_openingItem` and `_doNotUpdateQueue` raised, both reset afterwards.
			_openingQueueItem = GetNextDocumentInQueueByIndexUser(_queueType, _indexerId);
			if (_openingQueueItem != null)
			{
				_openingItem = true;
				if (_currentDocument != null)
					Main.Instance().OrderService.UnLockQueue(_currentDocument);
				_currentDocument = null;
				_doNotUpdateQueue = true;
				OpenQueueItem(_openingQueueItem);

				_doNotUpdateQueue = false;
				_openingItem = false;
			}
			else
			{
				_messageBoxService.Show("Cannot find item in queue for indexer selected.",
					"Indexer Items Not In Queue");
			}
		}

		public void UpdateText()
		{
			RaisePropertyChanged<string>(() => CurrentDocumentText);
		}

		private void AcceptRedactionRequest()
		{
			// Email template looked up by code. If none is found, subject and body are null and
			// `RedactionRequestAction` sends no email, though the request is still stamped.
			var redactionRequestEmail = Main.Instance().EmailTypes.FirstOrDefault(x => x.Code == "RedactionRequestAccept");

			Action<RedactionRequest> action = (RedactionRequest request) => request.AcceptedDate = DateTime.Now;


			RedactionRequestAction(action, redactionRequestEmail?.Subject, redactionRequestEmail?.Body);
		}

		private void RedactionRequestAction(Action<RedactionRequest> action, string subject, string body)
		{
			// Acts only on the first redaction request; with none, nothing is changed or saved.
			var redactionRequest = CurrentDocument?.RedactionRequests?.FirstOrDefault();
			if (redactionRequest == null) return;
			action?.Invoke(redactionRequest);

			// The stamped request is persisted before any email is attempted.
			Main<RedactionRequest>.Change(redactionRequest);


			// send email to result
			if (!string.IsNullOrWhiteSpace(redactionRequest.Email) && !string.IsNullOrWhiteSpace(subject) && !string.IsNullOrWhiteSpace(body))
			{
				// Placeholders are filled in two passes: queue fields first, then stamp variables
				// resolved against the document's order.
				subject = Stamps.ReplaceQueueFields(subject, CurrentDocument);
				body = Stamps.ReplaceQueueFields(body, CurrentDocument);

				var order = GetOrder(CurrentDocument.Document.OrderId);

				subject = Stamps.ReplaceStampVariables(subject, order, CurrentDocument.Document, null, null,
					Main.Instance().GetSettingValue.Prefs, Main.Users, Main.LookupRetriever, null, null, Main.UserImagePreferences);
				body = Stamps.ReplaceStampVariables(body, order, CurrentDocument.Document, null, null,
					Main.Instance().GetSettingValue.Prefs, Main.Users, Main.LookupRetriever, null, null, Main.UserImagePreferences);

				Main.SendEMail(redactionRequest.Email, redactionRequest.Name, subject, body);
			}

			// The request now has a date, so the accept/reject buttons must be re-evaluated.
			RaisePropertyChanged<Visibility>(() => RedactionActionVisibility);
		}

		private void RejectRedactionRequest()
		{
			string templateName = "Redaction Request";
			string rejectionReason = "REJECTED";

			var view = new InputDialog("Reject " + templateName, templateName + " Rejection Reason:");
			view.Owner = MainWindow.GetInstance();
			view.ShowDialog();
			if (view.DialogResult != true) return;

			// A blank reason falls back to "REJECTED"; a cancelled dialog returns before anything
			// changes.
			rejectionReason = string.IsNullOrWhiteSpace(view.Input) ? rejectionReason : view.Input;

			// The reason is written to the queue item's comment before the request is stamped as
			// rejected.
			CurrentDocument.Comment = rejectionReason;
			
			var redactionRequestEmail = Main.Instance().EmailTypes.FirstOrDefault(x => x.Code == "RedactionRequestReject");

			Action<RedactionRequest> action = (RedactionRequest request) => request.RejectedDate = DateTime.Now;

			RedactionRequestAction(action, redactionRequestEmail?.Subject, redactionRequestEmail?.Body);
		}

		private void ShowSupplementalDocumentation(Document document)
		{
			// A sticky, resizable, read-only viewer is titled with the item's `ClerkFileNumber`
			// and book/page, trimmed so empty parts leave no stray spaces.
			var view = new PopOutImage
			{
				IsSticky = true,
				Title = string.Format("Supplemental Documentation for {0} {1}", CurrentDocument.Document.ClerkFileNumber, CurrentDocument.Document.BookPage).Trim(),
				WindowStyle = WindowStyle.SingleBorderWindow,
				ResizeMode = ResizeMode.CanResize
			};
			// Pages are fetched from the server starting at index 0, loaded as TIFF, and shown
			// from page 1.
			view.ImageControl.LoadDocument(Main.Instance().OrderService.GetDocumentImagePages(document, 0, ImageRequestLocation.Server), SaveFormat.Tiff); ;
			view.ImageControl.NavigateToPage(1);
			view.ImageControl.ReadOnly = true;
			view.Show();
			view.InitSize();
			view.ImageControl.ScrollToTop();
			// Following method is needed to close the sticky window when the Document needs to be saved before loading the next queue item.
			GetEvent<ClosingSave>().Subscribe(view.CloseStickyWindow);
		}

		 

		private void OpenIndexer()
		{
			DialogParameters dialogParameters = new DialogParameters
			{
				Content = "Open by Indexer Login",
				Closed = OnPromptClosedIndexer,
				Owner = System.Windows.Application.Current.MainWindow,
				Theme = new Expression_DarkTheme()
			};

			if (!_indexer.IsEmpty())
			{
				// While a filter is active, the prompt shows the current indexer and how to clear
				// it.
				dialogParameters.Content = dialogParameters.Content + "\n\n(Currently filtering Indexer=" + _indexer + ")\n\n(Enter:  ALL  to remove filter)";
			}

			RadWindow.Prompt(dialogParameters);
		}

		private void OnPromptClosedIndexer(object sender, WindowClosedEventArgs e)
		{
			// A null or empty answer, as from cancelling, is ignored.
			if (e.PromptResult != null && e.PromptResult != string.Empty)
			{
				//Find user
				var login = e.PromptResult.NullSafeTrim();

				// "all" in any case clears the filter and sets `_resettingIndexFilter`; because
				// `_indexerId` is then 0, `OpenIndexerItems` just clears the current item.
				if (login.ToLower() == "all")
				{
					_indexerId = 0;
					_indexer = "";
					_resettingIndexFilter = true;
					OpenIndexerItems();
					return;
				}

				// The user is matched by trimmed, case-insensitive user name; the first match
				// wins.
				var user = Main.Users.FirstOrDefault(t => t.UserName.NullSafeTrim().ToLower() == login.NullSafeTrim().ToLower());
				if (user == null)
				{
					_messageBoxService.Show("Cannot find user with Login=" + login, "User Not Found");
					return;
				}
				_indexerId = user.Id;
				_indexer = user.UserName;
				OpenIndexerItems();
			}
		}
		#endregion

		#region ToggleBelmeTro

		public ICommand ToggleBelmeTroOnlyCommand
		{
			get { return new DelegateCommand(ToggleBelmeTroOnly); }
		}

		private void ToggleBelmeTroOnly()
		{
			// Switching the belmeTro filter clears the indexer filter and reloads from the queue.
			_belmeTroQueueOnly = !_belmeTroQueueOnly;
			// The caption names what the next click will do, so it shows the opposite of the new
			// state.
			if (_belmeTroQueueOnly)
				ToggleBelmeTroText = "Pull All items";
			else
				ToggleBelmeTroText = "Pull belmeTro items Only";

			// Resets the indexer id so the reload below is not filtered by indexer.
			_indexerId = 0;

			OpenToggleBelmeTroIndexerItems();
		}

		public void OpenToggleBelmeTroIndexerItems()
		{

			_openingQueueItem = null;
			// Unlike the indexer path, this looks up the next item by queue type and document
			// location only, then follows the same unlock, clear and open sequence.
			_openingQueueItem = GetNextDocumentInQueue(_queueType, GetDocumentLocation(_queueType, ""));
			if (_openingQueueItem != null)
			{
				_openingItem = true;
				if (_currentDocument != null)
					Main.Instance().OrderService.UnLockQueue(_currentDocument);
				_currentDocument = null;
				_doNotUpdateQueue = true;
				OpenQueueItem(_openingQueueItem);

				_doNotUpdateQueue = false;
				_openingItem = false;
			}
			else
			{
				_messageBoxService.Show("Cannot find item in queue for belmeTros.",
					"BelmeTros Not In Queue");
			}
		}

		public bool ToggleBelmeTroVisible
		{ get { return _queueType == QueueType.Verify || _queueType == QueueType.OldVerify; } }

		public string ToggleBelmeTroText
		{
			get { return _toggleText; }
			set
			{
				_toggleText = value;
				RaisePropertyChanged<string>(() => ToggleBelmeTroText);
			}
		}

		#endregion

		#region OpenCFN

		/// <summary>
		/// Used as the command's can-execute test, so Open by CFN is enabled only when a queue item
		/// with a document is loaded.
		/// </summary>
		public bool CanOpenCFN() { return CurrentDocument != null && CurrentDocument.Document != null; }

		public ICommand OpenCFNCommand
		{
			get { return new DelegateCommand(OpenCFN, CanOpenCFN); }
		}

		private void OpenCFN()
		{
			DialogParameters dialogParameters = new DialogParameters
			{
				Content = "Open by CFN",
				Closed = OnPromptClosedCFN,
				Owner = System.Windows.Application.Current.MainWindow,
				Theme = new Expression_DarkTheme()
			};
			RadWindow.Prompt(dialogParameters);
		}

		private void OpenCFNAgain()
		{
			// Same prompt as `OpenCFN`, but prefilled with the last `_cfn`; both are answered by
			// `OnPromptClosedCFN`.
			DialogParameters dialogParameters = new DialogParameters
			{
				Content = "Open by CFN",
				DefaultPromptResultValue = _cfn,
				Closed = OnPromptClosedCFN,
				Owner = System.Windows.Application.Current.MainWindow,
				Theme = new Expression_DarkTheme()
			};
			RadWindow.Prompt(dialogParameters);
		}

		#endregion
	}
}
