/*
 * Builds floating clerk stamps and handles image viewer events for the document-processing view
 * model. AddFloatingStamp finds a page image, gets a clerk stamp from OrderService and renders it
 * with AnnotateStamp over the page bytes. It then hands the result to the viewer's view model as a
 * movable "floatingStamp" annotation. ApplyClerkStamp tries that floating path first and otherwise
 * stamps the shown page through the service. The event handlers check the viewer GUID, change the
 * document, then reload the viewer with GetDocumentImage and NavigateToPage; the other members
 * pass focus, zoom and pop-out window state to the bound views.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.ViewModels.Index;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows;
using Landmark.Domain.MainModule.Entities;
using System.ServiceModel;
using System.Printing;
using Landmark.Domain.MainModule.Entities.Business.Imaging;
using Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation;
using Landmark.Wpf.Client.Events;
using System.Windows;
using Landmark.Wpf.Client.ImageViewer;
using Landmark.Wpf.Client.Views.Processes;
using Landmark.Wpf.Client.Views.Index;
using Landmark.Wpf.Client.Views;
using System.Windows.Controls.Primitives;
using Newtonsoft.Json.Linq;
using Telerik.Windows.Controls.Data.PropertyGrid;
using Landmark.Domain.MainModule;
using Newtonsoft.Json;
using System.Drawing;
using System.Windows.Threading;
using Landmark.Infrastructure.CrossCutting;
using Landmark.Wpf.Client.Services;
using System.Windows.Controls;
using Landmark.Wpf.Client.ViewModels.Orders;
using System.Data;

namespace Landmark.Wpf.Client.ViewModels.Processes
{
	public partial class ViewModelDocumentProcesses : ViewModelBase
	{
		/// <summary>
		/// Returns true only when a rendered stamp was passed to the viewer. posting lets a page
		/// already marked PageQC through, stampOriginal reads OriginalImages instead of
		/// NormalImages, and removeOldStamp re-renders a floating stamp already on the viewer
		/// instead of deciding whether to add one.
		/// </summary>
		private bool AddFloatingStamp(Document doc, int pageNo, bool posting = false, bool stampOriginal = false, bool removeOldStamp = false)
		{
			// Page numbers are 1-based image sequences, so zero or negative input is treated as
			// page 1.
			if (pageNo <= 0) pageNo = 1;

			var image = doc.NormalImages.FirstOrDefault(x => x.ImageSequence == pageNo);
			if (stampOriginal)
			{
				image = doc.OriginalImages.FirstOrDefault(x => x.ImageSequence == pageNo);
			}

			// posting overrides only the PageQC check; a missing image still ends in false because
			// the inner block needs a non-null image.
			if ((image != null && image.PageQC != true) || posting)
			{
				if (image != null)
				{
					// Page bytes are fetched once and cached on the image, since every render
					// below draws onto TempImageBytes.
					if (image.TempImageBytes == null)
					{
						image.TempImageBytes = Main.Instance().OrderService.GetImage(image);
					}
					// maxImages is the highest sequence number, not the image count, so it only
					// equals the last page when sequences run without gaps.
					var maxImages = doc.NormalImages.Max(x => x.ImageSequence.GetValueOrDefault());
					var stampType = Document.GetStampType(doc.NormalImages.Count, image.ImageSequence.GetValueOrDefault());
					if (stampOriginal)
					{
						maxImages = doc.OriginalImages.Max(x => x.ImageSequence.GetValueOrDefault());
						stampType = Document.GetStampType(doc.OriginalImages.Count, image.ImageSequence.GetValueOrDefault());
					}
					// The stamp applies only when the page position matches the stamp type; &&
					// binds tighter than ||. With sequences 1..3, page 1 needs First, page 2 needs
					// Second and page 3 needs Last. In a one-page document page 1 equals
					// maxImages, so either First or Last qualifies.
					bool applyStamp = pageNo == 1 && stampType == EndorsementStampType.First ||
									  pageNo > 1 && pageNo < maxImages && stampType == EndorsementStampType.Second ||
									  pageNo == maxImages && stampType == EndorsementStampType.Last;

					var removeStamp = false;
					var hasFloatingStamp = false;
					// Scans the viewer's annotations on this page; the first one whose UserData
					// contains "floatingStamp" supplies the position, size, orientation and, after
					// a '|', an optional custom type code.
					var page = ImageViewerView.ViewModel.GetArtPage(pageNo);
					byte[] finalStamp = null;
					var posX = 0;
					var posY = 0;
					var posWidth = 0;
					var posHeight = 0;
					var posOrientation = 1;
					string customTypeCodePassThru = null;
					if (page != null)
					{
						foreach (var art in page)
						{
							if (Convert.ToString(art.UserData).Contains("floatingStamp"))
							{
								hasFloatingStamp = true;
								// The cast assumes that any art tagged floatingStamp is an
								// ImGearARTImage.
								var stampImage = (ImageGear.ART.ImGearARTImage)art;
								posWidth = stampImage.Width;
								posHeight = stampImage.Height;
								posX = stampImage.X;
								posY = stampImage.Y;
								posOrientation = (int)stampImage.Orientation;
								var customTypeCode = "";
								if (stampImage.UserData != null)
								{
									// UserData of the form "a|b" yields "b" as the custom type
									// code; without a '|' the code stays empty and nothing is
									// passed through.
									var values = stampImage.UserData.ToString().NullSafeTrim().Split('|');
									if (values != null && values.Length >= 2)
									{
										customTypeCode = values[1];
										customTypeCodePassThru = customTypeCode;
									}
								}
								// Renders a fresh stamp at the existing art's geometry so a later
								// re-add keeps the user's placement; break limits this to the
								// first matching art.
								var order = GetOrderForStamp(doc.OrderId);
								var newStamp = (EndorsementStamp)Main.Instance().OrderService.GetClerkStamp(order, doc, image, stampType, null, null, true, customTypeCode);
								var settings = newStamp.CreateStampSettings((SaveFormat)(image.SaveFormat ?? 0), Main.Instance().GetSettingValue, true, posX, posY, posHeight, posWidth, posOrientation, true);
								var stamp = AnnotateStamp.GetStampImage(image.TempImageBytes, settings);
								finalStamp = stamp.Image;
								break;
							}
						}
					}

					// Outside removeOldStamp, a floating stamp is built when the configured clerk
					// stamp is FLOATING, the page position fits and the viewer has none yet, or
					// when the page's saved annotation XML mentions CustomTypeCode.
					if (!removeOldStamp)
					{
						// Annotations are a per-page list read with index pageNo - 1.
						var annotations = doc.GetAnnotations();
						//Before we change the annotations, get the original stamp
						var ord = GetOrderForStamp(this.CurrentDocument.Document.OrderId);
						var orgStamp = (EndorsementStamp)Main.Instance().OrderService.GetClerkStamp(ord, doc, image, stampType, null, null, true);
						if (((orgStamp != null && orgStamp.PageSideToApplyAnnotation == "FLOATING") && applyStamp && !hasFloatingStamp) ||
							(annotations?.ElementAtOrDefault(pageNo - 1)?.Contains("CustomTypeCode") ?? false))
						{
							// A saved floatingStamp annotation for this page supplies the geometry
							// that is restored before the stamp is re-rendered.
							if (annotations != null && annotations.Count >= pageNo && annotations[pageNo - 1] != null && annotations[pageNo - 1].Contains("floatingStamp"))
							{
								var s = AnnotationStamps.LoadXML(annotations[pageNo - 1]);
								var mystamp = s.Items.FirstOrDefault(x => x.Type == "floatingStamp");
								posWidth = mystamp.Width;
								posHeight = mystamp.Height;
								posX = mystamp.Left;
								posY = mystamp.Top;
								posOrientation = mystamp.Orientation;

								// With no clerk stamp and no custom type code there is nothing to
								// render, so the method gives up.
								if (orgStamp == null && string.IsNullOrWhiteSpace(mystamp.CustomTypeCode)) return false;
								if (string.IsNullOrWhiteSpace(mystamp.CustomTypeCode))
								{
									var settings = orgStamp.CreateStampSettings((SaveFormat)(image.SaveFormat ?? 0), Main.Instance().GetSettingValue);
									// Only stampOriginal renders at the saved geometry; otherwise
									// the stamp's own default settings place it.
									if (stampOriginal)
									{
										settings = orgStamp.CreateStampSettings((SaveFormat)(image.SaveFormat ?? 0), Main.Instance().GetSettingValue,
											true, posX, posY, posHeight, posWidth, posOrientation, true);
									}
									var stamp = AnnotateStamp.GetStampImage(image.TempImageBytes, settings);
									finalStamp = stamp.Image;
								}
								else
								{
									// The saved custom type code is resolved to a custom stamp;
									// the first match's Code is passed on, and it is null when
									// nothing matches.
									var matchCSs = ViewModelOrder.GetByTypeCustomStamp(doc, mystamp.CustomTypeCode);
									var matchCS = matchCSs?.FirstOrDefault();
									customTypeCodePassThru = matchCS?.Code;
									var customStamp = (EndorsementStamp)Main.Instance().OrderService.GetClerkStamp(ord, doc, image, stampType, null, null, true, customTypeCodePassThru);
									var settings = customStamp.CreateStampSettings((SaveFormat)(image.SaveFormat ?? 0), Main.Instance().GetSettingValue,
										true, posX, posY, posHeight, posWidth, posOrientation, true);
									var stamp = AnnotateStamp.GetStampImage(image.TempImageBytes, settings);
									finalStamp = stamp.Image;
								}
							}
							else
							{
								// With no saved annotation, the stamp goes to its configured
								// XLoc/YLoc and takes its size from the rendered image.
								var settings = orgStamp.CreateStampSettings((SaveFormat)(image.SaveFormat ?? 0), Main.Instance().GetSettingValue);
								var stamp = AnnotateStamp.GetStampImage(image.TempImageBytes, settings);
								finalStamp = stamp.Image;
								posWidth = stamp.Width;
								posHeight = stamp.Height;
								posX = orgStamp.XLoc;
								posY = orgStamp.YLoc;
							}
						}
						else
						{
							return false;
						}
					}
					else if (hasFloatingStamp)
					{
						ImageViewerView.RemoveFloatingMarks("floatingStamp");
					}
					else
					{
						return false;
					}
					// This is the one place a stamp reaches the viewer; removeOldStamp and the
					// custom code are forwarded along with the geometry.
					ImageViewerView.ViewModel.AddFloatingStamp(finalStamp, posWidth, posHeight, posX, posY, posOrientation, pageNo, "floatingStamp", customTypeCodePassThru, removeOldStamp);

					return true;
				}

			}

			return false;
		}

		/// <summary>
		/// Accepts events from this viewer or from the fixed id "8675309" that
		/// AddFloatingStampToCurrentIfNeeded sends. It calls with posting and removeOldStamp both
		/// true, so it only refreshes a floating stamp already shown.
		/// </summary>
		private void UpdateStampImage(UpdateStampImageEventArgs e)
		{
			if (e != null && (e.ViewerGUID == ImageViewerGUID || e.ViewerGUID == "8675309"))
			{
				if (CurrentDocument != null && CurrentDocument.Document != null && CurrentImage != null)
				{
					AddFloatingStamp(CurrentDocument.Document, CurrentImage.ImageSequence.GetValueOrDefault(), true, false, true);
				}
			}
		}

		#region Clerk Stamp

		/// <summary>
		/// Adds the no-tax-collected floating endorsement first, ignoring its outcome, then the
		/// floating clerk stamp. On success it calls UpdateStampImage directly so the new stamp is
		/// rendered again from the art now on the viewer.
		/// </summary>
		private bool AddFloatingStampToCurrentIfNeeded()
		{
			var result = false;
			if (CurrentDocument != null && CurrentDocument.Document != null && CurrentImage != null)
			{
				AddNoTaxCollectedFloatingEndorsement(CurrentDocument.Document, CurrentImage.ImageSequence.GetValueOrDefault(), true);
				result = AddFloatingStamp(CurrentDocument.Document, CurrentImage.ImageSequence.GetValueOrDefault(), true);
				if (result)	UpdateStampImage(new UpdateStampImageEventArgs("8675309"));
			}
			return result;
		}

		/// <summary>
		/// Ignores requests from other viewers. When a floating stamp was placed, the fixed stamp
		/// is skipped; otherwise the page shown in the viewer is stamped by OrderService.
		/// </summary>
		public void ApplyClerkStamp(string viewerGUID)
		{
			if (ImageViewerView == null || viewerGUID != ImageViewerView.GUID) return;
			if (CurrentDocument == null || CurrentDocument.Document == null) return;
			if (AddFloatingStampToCurrentIfNeeded()) return;

			var document = CurrentDocument.Document;
			if(CurrentDocument != null)
			{
				//NOTE: stamping is applied to the page displayed in the viewer rather than to the CurrentDocument state.
				Order order = GetOrderForStamp(document.OrderId);

				// The viewer's page number is zero-based while sequences are 1-based, so viewer
				// page 0 matches ImageSequence 1 here and below.
				int pageIndex = ImageViewerView.PageNumber();

				//Force Overwrite warning if needed
				var clickedPageImage = CurrentDocument.Document.DocumentImages.OrderBy(t => t.ImageSequence).FirstOrDefault(t => t.ImageSequence == (pageIndex + 1));
				// Stamping a page already marked Endorsed asks for confirmation, and answering No
				// leaves the document untouched.
				if (clickedPageImage != null && clickedPageImage.ImageSequence == (pageIndex + 1) && clickedPageImage.Endorsed == true)
				{
					if (_messageBoxService.Show("Are you sure you want to ADD the clerk stamp to this document?",
											"Confirm Adding Clerk Stamp",
											GenericMessageBoxButton.YesNo) == GenericMessageBoxResult.No)
					{
						return;
					}
				}

				// AllowAddStamp is set on the page's images just for the service call and cleared
				// afterwards, so it does not stay set on the local images.
				foreach (var item in CurrentDocument.Document.DocumentImages.Where(t => t.ImageSequence == (pageIndex + 1)))
				{
					item.AllowAddStamp = true;
				}
				document = Main.Instance().OrderService.StampDocumentImage(order, document, pageIndex + 1);

				foreach (var item in CurrentDocument.Document.DocumentImages.Where(t => t.ImageSequence == (pageIndex + 1)))
				{
					item.AllowAddStamp = false;
				}

				order = null;
				// The viewer reloads from the document the service returned, then goes back to the
				// same zero-based page.
				GetDocumentImage(document, false);
				ImageViewerView.NavigateToPage(pageIndex);
			}

		}
		#endregion Clerk Stamp

		/// <summary>
		/// Reloads the viewer with the pages of the newly chosen image type. A negative page is
		/// clamped to 0, and both transfer-form types always open on the first page.
		/// </summary>
		public void ChangeImageType(ImageTypeChangedEventArgs e)
		{
			if (!(e != null && ImageViewerView != null) || e.ViewerGUID != ImageViewerView.GUID) return;

			if (CurrentDocument == null || CurrentDocument.Document == null) return;
			var document = CurrentDocument.Document;
			if (document != null)
			{
				int selPage = ImageViewerView.PageNumber();
				if (selPage < 0) selPage = 0;
				if (e.NewImageType == ViewerImageType.transferform || e.NewImageType == ViewerImageType.originaltransferform) selPage = 0;
				ImageViewerView.LoadDocument(Main.Instance().OrderService.GetDocumentImagePages(document, (int)e.NewImageType), document.ImagesSaveFormat);
				ImageViewerView.DocRecorded = document.IsRecorded();
				// The redaction request is copied onto the document before the viewer receives it
				// as CurrentDocument.
				document.RedactionRequest = RedactionRequest;
				ImageViewerView.CurrentDocument = document;
				ImageViewerView.AllowTransferForm = document.AllowTransferForm;
				ImageViewerView.NavigateToPage(selPage);
			}
		}

		public void HandleRestoreOriginalImage(RestoreOriginalImageEventArgs e)
		{
			if (!(e != null && ImageViewerView != null) || e.ViewerGUID != ImageViewerView.GUID) return;

			if (CurrentDocument == null || CurrentDocument.Document == null) return;
			Document document = CurrentDocument.Document;
			if (document != null)
			{
				// Restoring all pages collects each distinct sequence from OriginalImages and
				// OriginalPureImages and loads any missing bytes. It restores e.ImageSequence
				// first and then every collected sequence.
				if (e.RestoreAllPages)
				{
					var ilist = new List<int>();
					foreach(var image in document.OriginalImages)
					{
						if(image!=null)
						{
							if (image.TempImageBytes == null) image.TempImageBytes = Main.Instance().OrderService.GetImage(image);
						}

						ilist.Add(image.ImageSequence.GetValueOrDefault());
					}

					foreach(var image in document.OriginalPureImages)
					{
						if (image != null)
						{
							if (image.TempImageBytes == null) image.TempImageBytes = Main.Instance().OrderService.GetImage(image);
						}
						if (!ilist.Contains(image.ImageSequence.GetValueOrDefault()))
							ilist.Add(image.ImageSequence.GetValueOrDefault());
					}
					TraceLogging.LogInfo("RestoreOriginalImages - Process", null);
					document.RestoreOriginalImage(e.ImageSequence, new DocumentImageSaveProps(Main.Instance().GetSettingValue.Prefs));
					foreach(var li in ilist)
					{
						document.RestoreOriginalImage(li, new DocumentImageSaveProps(Main.Instance().GetSettingValue.Prefs));
					}
				}
				else
				{
					// For a single page, the Normal and OriginalNormal images of that sequence get
					// their bytes loaded before RestoreOriginalImage runs.
					var normalImage = document.DocumentImages.Where(x => x.ImageSequence == e.ImageSequence && x.ImageType == Document.ImageTypeName(DocumentImageType.Normal)).FirstOrDefault();
					if (normalImage != null )
					{
						if (normalImage.TempImageBytes == null)
						{
							normalImage.TempImageBytes = Main.Instance().OrderService.GetImage(normalImage);
						}
					}

					var originalNormalImage = document.DocumentImages.Where(x => x.ImageSequence == e.ImageSequence && x.ImageType == Document.ImageTypeName(DocumentImageType.OriginalNormal)).FirstOrDefault();
					if (originalNormalImage != null)
					{
						if (originalNormalImage.TempImageBytes == null)
						{
							originalNormalImage.TempImageBytes = Main.Instance().OrderService.GetImage(originalNormalImage);
						}
					}
					TraceLogging.LogInfo("RestoreOriginalImage - Process", null, document, null);

					document.RestoreOriginalImage(e.ImageSequence, new DocumentImageSaveProps(Main.Instance().GetSettingValue.Prefs));
				}

			}
			// After either path the viewer reloads and shows the restored page, at e.ImageSequence
			// - 1 because viewer pages are zero-based.
			GetDocumentImage(document, false);
			ImageViewerView.NavigateToPage(e.ImageSequence - 1);
		}

		/// <summary>
		/// Refreshes the index and verify field lists for the chosen document type, except while
		/// _changingDocument is set. When CurrentDocument.Document has a Source, that document is
		/// used instead of the index view's.
		/// </summary>
		public void DocumentTypeChanged()
		{
			if (MyIndexFieldView != null && MyIndexFieldView.ViewModel.Doc != null && !_changingDocument)
			{
				var currentDoc = MyIndexFieldView.ViewModel.Doc.Document;
				if (CurrentDocument.Document.Source() != null)
				{
					currentDoc = CurrentDocument.Document.Source();
				}

				List<string> verifyfields = null;
				List<string> indexfields = null;
				// Index-style queues get index fields only and verify queues get both lists; any
				// other queue type leaves both null.
				switch (QueueType)
				{
					case QueueType.Index:
					case QueueType.BackPostIndex:
					case QueueType.CashieringIndex:
					case QueueType.CashieringVerify:
					case QueueType.OldIndex:
						// A null result from GetIndexFields becomes an empty list, so callers can
						// tell "no fields" apart from the null of an unhandled queue type.
						indexfields = Main.GetIndexFields(currentDoc) == null ? new List<string>() : Main.GetIndexFields(currentDoc).ToList();
						break;

					case QueueType.Verify:
					case QueueType.BackPostVerify:
					case QueueType.OldVerify:

						indexfields = Main.GetIndexFields(currentDoc) == null ? new List<string>() : Main.GetIndexFields(currentDoc).ToList();
						verifyfields = Main.GetVerifyFields(currentDoc) == null ? new List<string>() : Main.GetVerifyFields(currentDoc).ToList();

						break;
				}
				MyIndexFieldView.ViewModel.Doc.IndexFields = indexfields;
				MyIndexFieldView.ViewModel.Doc.VerifyFields = verifyfields;

			}
		}

		/// <summary>
		/// The BackPostIndex queue starts on the file number box; every other queue starts on the
		/// document type control.
		/// </summary>
		public void FocusRightControl()
		{
			if (this.QueueType == QueueType.BackPostIndex)
			{
				FocusCFN();
			}
			else
			{
				FocusDocType();
			}
		}

		public void FocusCFN()
		{
			// Schedules one focus attempt per delay from WaitTime.GetWaitTimes on the dispatcher,
			// so focus is set again at each of those delays after the view loads.
			DispatcherInvoke(new Action(() =>
				{
					// set different delay to set focus on file number field
					foreach (var delay in WaitTime.GetWaitTimes())
					{
						UIHelper.SetTimeout(delay.Miliseconds, () =>
							DocumentProcessView.GetInstance().txtcfn.Focus());
					}
				}));
		}

		public void FocusDocType()
		{
			// Uses the same repeated delayed focus as FocusCFN, aimed at the index field view's
			// chosen control.
			DispatcherInvoke(new Action(() =>
				{
					// set different delay to set focus on doc type combo
					foreach (var delay in WaitTime.GetWaitTimes())
					{
						UIHelper.SetTimeout(delay.Miliseconds, () =>
							MyIndexFieldView.SetProperFocus());
					}
				}));
		}

		/// <summary>
		/// Applies a viewer image change to the document model, then stamps the affected page. The
		/// action is converted by enum member name, so DocSelectImageAction needs a member named
		/// like each viewer action.
		/// </summary>
		private void DocumentImageChangedEventHandler(DocumentImageChangedEventArgs e)
		{
			if (!(e != null && ImageViewerView != null) || e.ViewerGUID != ImageViewerView.GUID) return;
			if (CurrentDocument == null || CurrentDocument.Document == null) return;
			var document = CurrentDocument.Document;
			var replacingWithSameDocumentType = true;
			using (var args = new DocDocumentImageChangedEventArgs(e.ImageType, e.PageSequence, (DocSelectImageAction)Enum.Parse(typeof(DocSelectImageAction), e.Action.ToString()), e.ImageBytes, new DocumentImageSaveProps(Main.Instance().GetSettingValue.Prefs), replacingWithSameDocumentType, document))
			{
				// Endorsement info is attached only when the document type is found; the book is
				// looked up only when the type has a BookId.
				var dt = Main.GetDocumentTypeByID(document.DocumentTypeId);
				if (dt != null)
				{
					var bk = dt.BookId != null ? Main.GetBookByID((int)dt.BookId) : null;
					args.CreateEndorsementIfo(Main.Endorsements.ToList(), bk, dt);
				}

				document.DocumentImageChanged(args);
				// Removals skip both stamping and the reload.
				if (args.Action != DocSelectImageAction.Remove)
				{
					//When the image is Rotated in viewer we don't want to lose the stamps so we check this flag to do so
					if (!e.Rotation)
					{
						var order = GetOrder(document.OrderId);
						// For each image at the changed sequence, an unendorsed image is stamped.
						// An endorsed image marked ReStampImage is unstamped and stamped again,
						// and any other endorsed image is left alone.
						foreach (var item in document.DocumentImages.Where(x => x.ImageSequence == e.PageSequence).ToList())
						{
							item.ImageWasReplacedSoDoNotTryToRemoveStamp = e.ImageWasReplacedSoDoNotTryToRemoveStamp;

							if (item.Endorsed != true)
							{
								document = Main.Instance().OrderService.StampDocumentImage(order, document, e.PageSequence);
							}
							else if (item.Endorsed == true && item.ReStampImage)
							{
								document = Main.Instance().OrderService.RemoveStamp(order, document, e.PageSequence);
								document = Main.Instance().OrderService.StampDocumentImage(order, document, e.PageSequence);
							}
						}
						order = null;
					}//end if !e.Rotation

					// The viewer reloads only when the last page changed, passing -1 to
					// GetDocumentImage.
					if (e.LastPageChanged)
					{
						GetDocumentImage(document, false, -1);
					}
				}
			}
			// The viewer's event args are disposed after the model args are disposed by the using
			// block, then the page count is refreshed.
			e.Dispose();
			UpdatePageCount();
				}

		/// <summary>
		/// The page count is refreshed only when the AutoPopulatePageCount setting is on and the
		/// index field view's DataContext is a ViewModelIndexFields.
		/// </summary>
		private void UpdatePageCount()
		{
			if (Main.Instance().GetSettingValue.AutoPopulatePageCount)
			{
				var context = (ViewModelIndexFields)MyIndexFieldView?.DataContext;
				if (context != null) context.UpdatePageCounts();
			}
		}

		/// <summary>
		/// Each get returns a new command instance bound to FitHeight.
		/// </summary>
		public ICommand FitHeightCommand
		{
			get
			{
				return new SimpleDelegateCommand(this.FitHeight);
			}
		}

		public void FitHeight()
		{
			if (ImageViewerView != null)
			{
				// Fitting is skipped until the viewer reports a loaded image.
				if (((ViewModelImageViewer)ImageViewerView.DataContext).ImageLoaded())
				{
					((ViewModelImageViewer)ImageViewerView.DataContext).FitImageHeight(true);
				}
			}

		}

		/// <summary>
		/// Each get returns a new command instance bound to FitWidth.
		/// </summary>
		public ICommand FitWidthCommand
		{
			get
			{
				return new SimpleDelegateCommand(this.FitWidth);
			}
		}

		public void FitWidth()
		{
			if (ImageViewerView != null)
			{
				// Like FitHeight, this does nothing before an image is loaded.
				if (((ViewModelImageViewer)ImageViewerView.DataContext).ImageLoaded())
				{
					((ViewModelImageViewer)ImageViewerView.DataContext).FitImageWidth();
				}
			}
		}

		/// <summary>
		/// Swaps in the new viewer view when the event names this model's ImageViewerGUID, so later
		/// GUID checks compare against the new view.
		/// </summary>
		public void HandleViewerChanged(ViewerChangedEventArgs e)
		{
			if (e != null && e.ViewerGUID == ImageViewerGUID)
			{
				ImageViewerView = e.NewView;
			}
		}

		/// <summary>
		/// Close events from this viewer or from "navigationcontroller" clear IsImageWindowOpen.
		/// </summary>
		public void ImageWindowClosed(OpenClosePopOutWindowEventArgs e)
		{
			if (e != null && ImageViewerView != null && (e.ViewerGUID == ImageViewerView.GUID || e.ViewerGUID == "navigationcontroller")) IsImageWindowOpen = false;
		}

		/// <summary>
		/// Open events from the same sources set IsImageWindowOpen.
		/// </summary>
		public void ImageWindowOpend(OpenClosePopOutWindowEventArgs e)
		{
			if (e != null && ImageViewerView != null && (e.ViewerGUID == ImageViewerView.GUID || e.ViewerGUID == "navigationcontroller")) IsImageWindowOpen = true;
		}

		public bool IsImageWindowOpen
		{
			get { return _imageWindowOpen; }
			// The setter also raises change notifications for both grid width properties, because
			// they are computed from _imageWindowOpen.
			set
			{
				_imageWindowOpen = value;
				RaisePropertyChanged(() => IsImageWindowOpen);
				RaisePropertyChanged(() => ImageControlGridWidth);
				RaisePropertyChanged(() => OtherControlGridWidth);
			}
		}

		/// <summary>
		/// Returns "Auto" while the pop-out window is open and "*" otherwise, as WPF grid length
		/// strings for binding.
		/// </summary>
		public string ImageControlGridWidth
		{
			get { return _imageWindowOpen ? "Auto" : "*"; }
		}
	}
}
