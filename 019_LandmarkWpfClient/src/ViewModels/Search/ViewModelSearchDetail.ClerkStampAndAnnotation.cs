using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Landmark.Wpf.Client.Events;
using Landmark.Wpf.Client.ImageViewer;
using Landmark.Wpf.Client.ViewModels.Index;
using Microsoft.Practices.ObjectBuilder2;
using Microsoft.Practices.Prism.Commands;
using Landmark.Wpf.Client.ViewModel;

namespace Landmark.Wpf.Client.ViewModels.Search
{
	public partial class ViewModelSearchDetail : ViewModelBase
	{
		/// <summary>
		/// Applies the clerk's stamp to the current page.
		/// </summary>
		public void ApplyCerkStamp(string viewerGUID)
		{
			if (MyImageViewer == null || viewerGUID != MyImageViewer.GUID)
				return;

			if ((SearchResult == null || SearchResult.DocumentInfo == null) || !(SearchResult.DocumentInfo.Id > 0))
				return;

			//APPLYING A FLOATING STAMP TO AN IMAGE THAT HAS MAYBE ALREADY BEEN STAMPED WOULD DOUBLE STAMP
			//IN THIS CASE WE WILL JUST MAKE THE CURRENT FLOATING STAMP BURNED INTO THE IMAGE
			//SO WE NEVER DOUBLE STAMP, AND CREATE AN OFFSET IMAGE WITH BACKGROUND STAMP ONLY
			if (AddFloatingStampToCurrentIfNeeded())
				return;

			var doc = SearchResult.DocumentInfo;

			if (doc != null)
			{
				// Unsaved index field edits are copied into the document before stamping so the
				// stamp reflects the current values, not the last saved ones.
				IndexField indexField = ((ViewModelIndexFields)GetIndexFieldsView()?.DataContext)?.Doc;
				doc.UpdateFromIndexField(indexField, Main.Instance().GetSettingValue.UseBulkOperations, ((ViewModelIndexFields)GetIndexFieldsView()?.DataContext)?.DocumentTypeFieldView, false);
				doc.DocType = Main.GetDocumentTypeByID(doc.DocumentTypeId);

				// Stamping needs the order loaded with its documents and belmeTro participants,
				// which the lighter GetOrder lookup does not fetch; the result is cached per order
				// id.
				var parentOrder = GetOrderForStamp(doc.OrderId);

				if (parentOrder == null)
				{
					// A null order means the document has no OrderId that resolves to an order, so
					// there is nothing to stamp against.
					adr.Show("This document does not have an associated order and cannot be stamped.  The document was either Back Posted or is a historical document from another indexing system.", "Cannot Stamp");
					return;
				}

				//figure out what page we're on
				int page = MyImageViewer.PageNumber();
				// Image sequences are 1-based while the viewer page index is 0-based, so page 0
				// matches ImageSequence 1.
				var checkImage = doc.DocumentImages.OrderBy(t => t.ImageSequence).FirstOrDefault(t => t.ImageSequence == page + 1);

				if (checkImage != null && checkImage.ImageSequence == page + 1)
				{
					// A page already marked Endorsed has been stamped once; the user must confirm
					// before a second clerk stamp is added.
					if (checkImage.Endorsed == true)
					{
						GenericMessageBoxResult result =
						  adr.Show("Are you sure you want to ADD the clerk stamp to this document?", "Confirm Adding Clerk Stamp",
									GenericMessageBoxButton.YesNo);

						if (result == GenericMessageBoxResult.No)
							return;
					}
				}

				//we are stamping from the viewer and in this case we want to set the allowaddstamp flag for this image sequence
				foreach (var di in doc.DocumentImages.Where(t => t.ImageSequence == page + 1))
				{
					// StampDocumentImage reads this flag from the model, so it must be set before
					// the call and only on the page being stamped.
					di.AllowAddStamp = true;
				}

				//Ok this is the order service method that does the heavy lifting of inserting the 
				//stamp.  We modify the model, and let this method inject the stamp into the 
				//requested image and return the Document to us.
				doc = Main.Instance().OrderService.StampDocumentImage(parentOrder, doc, page + 1);

				//Let's make sure the images are no longer in this mode.
				foreach (var di in doc.DocumentImages.Where(t => t.ImageSequence == page + 1))
				{
					// The flag is cleared on the returned document, not the one sent, because doc
					// now refers to what the service handed back.
					di.AllowAddStamp = false;
				}

				parentOrder = null;

				//Ok, now we have the new true document information we must make sure the 
				//viewer is loaded back with the correct images and in the currect page
				//order.  that's about it.  
				LoadImagesIntoViewer(reloadForAnnotations: false);
				MyImageViewer.NavigateToPage(page);				
			}
		}


		/// <summary>
		/// Saves the annotated image into the document model, then reloads the viewer
		/// and navigates back to the annotated page.
		/// </summary>
		/// <param name="e"></param>
		public void AnnotateImage(AnnotateImageEventArgs e)
		{
			if (MyImageViewer == null || e.ViewerGUID != MyImageViewer.GUID)
				return;

			if ((SearchResult == null || SearchResult.DocumentInfo == null) || !(SearchResult.DocumentInfo.Id > 0))
				return;

			var doc = SearchResult.DocumentInfo;

			if (doc != null)
			{
				if (doc != null)
				{
					if (MyImageViewer != null && MyImageViewer.ImageType != ViewerImageType.transferform)
					{
						DocumentImageSaveProps dsp = new DocumentImageSaveProps(Main.Instance().GetSettingValue.Prefs);
						// Only the normal image at this sequence is touched here; transfer-form
						// images are kept in the same list and are told apart by ImageType.
						DocumentImage doci = doc.DocumentImages.Where(x => x.ImageType == DocumentImageType.normal.ToString() && x.ImageSequence == e.ImageSequence).FirstOrDefault();
						if(doci != null)
						{
							if(doci.TempImageBytes == null)
							{
								// The current bytes are fetched before the original is recorded,
								// so the pre-annotation image stays available when only the
								// reference was loaded.
								doci.TempImageBytes = Main.Instance().OrderService.GetImage(doci);
							}
							if(e.ImageSaveFormat.HasValue)
								doci.SaveFormat = e.ImageSaveFormat;
						}

						doc.AddOriginalImageIfNecassry(e.OriginalBytes, e.AnnotatedBytes, e.ImageSequence, dsp);
					}
					else
					{
						DocumentImageSaveProps dsp = new DocumentImageSaveProps(Main.Instance().GetSettingValue.Prefs);
						DocumentImage doci =
						doc.DocumentImages.Where(x => x.ImageType == DocumentImageType.tranferform.ToString() && x.ImageSequence == e.ImageSequence).FirstOrDefault();
						// For transfer forms the annotated bytes are written onto the image here,
						// whereas the normal branch leaves that to AddOriginalImageIfNecassry.
						doci?.SetImageBytes(e.AnnotatedBytes, dsp);
						if(doci != null)
						{
							if(doci.TempImageBytes == null)
							{
								doci.TempImageBytes = Main.Instance().OrderService.GetImage(doci);
							}
							if(e.ImageSaveFormat.HasValue)
								doci.SaveFormat = e.ImageSaveFormat;
						}
						doc.AddOriginalTransferFormImageIfNecassry(e.OriginalBytes, e.AnnotatedBytes, e.ImageSequence, dsp);
					}

					LoadImagesIntoViewer(reloadForAnnotations: false);
					// ImageSequence is 1-based and NavigateToPage takes a 0-based index, so
					// sequence 3 goes to page 2.
					MyImageViewer.NavigateToPage(e.ImageSequence - 1);
				}
			}
		}

		/// <summary>
		/// No image replacement happens, but the annotations are persisted back to
		/// the image into the model.
		/// </summary>
		/// <param name="e"></param>
		public void AnnotateImageWithoutReloading(AnnotateImageNoReplaceEventArgs e)
		{
			if (MyImageViewer == null || e.ViewerGUID != MyImageViewer.GUID)
				return;

			if ((SearchResult == null || SearchResult.DocumentInfo == null) || !(SearchResult.DocumentInfo.Id > 0))
				return;

			var doc = SearchResult.DocumentInfo;

			if (doc != null)
			{
				DocumentImageSaveProps dsp = new DocumentImageSaveProps(Main.Instance().GetSettingValue.Prefs);
				if (e.ImageType == ViewerImageType.originalpure || e.ImageType == ViewerImageType.original)
				{
					doc.AddOriginalFloatingBurninImageIfNecassry(e.OriginalBytes, e.AnnotatedBytes, e.ImageSequence, dsp, false);
				}
				else if (e.ImageType == ViewerImageType.transferform || e.ImageType == ViewerImageType.originaltransferform)
				{
					var doci =
						doc.DocumentImages.Where(x => x.ImageType == DocumentImageType.tranferform.ToString() && x.ImageSequence == e.ImageSequence).FirstOrDefault();
					if (doci != null)
					{
						if (Main.Instance().GetSettingValue.StoreAllAnnotations)
						{
							// With StoreAllAnnotations on, images holding legacy annotations keep
							// them and new annotations are not written over them.
							if (!doci.HasLegacyAnnotation)
								doci.Annotations = e.Annotations;
						}
						else
						{
							doci.Annotations = e.Annotations;
						}

						if(doci.TempImageBytes == null)
						{
							doci.TempImageBytes = Main.Instance().OrderService.GetImage(doci);
						}
					}

					doc.AddOriginalTransferFormImageIfNecassry(e.OriginalBytes, e.AnnotatedBytes, e.ImageSequence, dsp);
				}
				else
				{
					var doci =
						doc.DocumentImages.Where(x => x.ImageType == DocumentImageType.normal.ToString() && x.ImageSequence == e.ImageSequence).FirstOrDefault();
					if (doci != null)
					{
						if (Main.Instance().GetSettingValue.StoreAllAnnotations)
						{
							if (!doci.HasLegacyAnnotation)
								doci.Annotations = e.Annotations;
						}
						else
						{
							doci.Annotations = e.Annotations;
						}

						if(doci.TempImageBytes == null)
						{
							doci.TempImageBytes = Main.Instance().OrderService.GetImage(doci);
						}
					}

					doc.AddOriginalImageIfNecassry(e.OriginalBytes, e.AnnotatedBytes, e.ImageSequence, dsp);
					// Called after the original is recorded so any floating stamp on the page
					// being left is burned into the original before the user moves on.
					CreateOrUpdateOriginalFloatingStampBackup(e.ImageSequence - 1);
				}
			}
		}

		private void CreateOrUpdateOriginalFloatingStampBackup(int page)
		{
			if ((SearchResult == null || SearchResult.DocumentInfo == null))
				return;

			var doc = SearchResult.DocumentInfo;

			List<string> annotations = doc.GetAnnotations();
			// Annotation strings are indexed by page, so entry i belongs to page i; a floating
			// stamp is found by text search for "floatingStamp".
			if (annotations != null && annotations.Count > 0 &&
				annotations.Any(t => t
					.NullSafeTrim()
					.Contains("floatingStamp")))
			{
				// looks like there are some, lets backup those floaters to the orig image so that we dont lose it as we work thru images in next step
				// first lets switch to the orig image
				bool burnAnyFloatingStampAnnotations = false;
				var currentImageType = MyImageViewer.ImageType;
				bool usePureImage = false;
				// The pure original is preferred, but if that page's pure image failed to load the
				// ordinary original is used instead.
				if(doc.OriginalPureImages != null && doc.OriginalPureImages.Count > 0)
				{
					usePureImage = true;
					var compareImage = doc.OriginalPureImages.FirstOrDefault(t => t.ImageSequence.GetValueOrDefault() == page + 1);
					if(compareImage != null && compareImage.ImageSequence.GetValueOrDefault() == page + 1)
					{
						if(compareImage.ImageRetrievalError)
							usePureImage = false;
					}
				}
				
				if(usePureImage)
					MyImageViewer.ImageType = ViewerImageType.originalpure;
				else
					MyImageViewer.ImageType = ViewerImageType.original;

				// Only entry page is used; the loop just keeps the bounds check, so a page past
				// the end of the list does nothing.
				for (int i = 0; i < annotations.Count; i++)
				{
					// just the page we are moving off
					if (i != page)
						continue;

					string annot = annotations[i];
					if (String.IsNullOrWhiteSpace(annot))
						continue;

					if (annot.Contains("floatingStamp"))
					{
						// its got a floater on it
						this.AddFloatingStamp(doc, i + 1, true, true, false);
						burnAnyFloatingStampAnnotations = true;
					}
				}

				if (burnAnyFloatingStampAnnotations)
					MyImageViewer.BurnInAllPagesOnPost(page);

				// The viewer's image type was switched to the original only for the backup and
				// must be set back, or later saves would target the wrong image.
				MyImageViewer.ImageType = currentImageType;
			}
		}

		/// <summary>
		/// Is image save valid
		/// </summary>
		public bool IsImageSave
		{
			get { return _imageSave; }
			set { _imageSave = value; }
		}

		/// <summary>
		/// Image view change window
		/// </summary>
		public void ImageWindowClosed(OpenClosePopOutWindowEventArgs e)
		{
			if (e != null && MyImageViewer != null)
			{
				// "navigationcontroller" closes the pop-out for every detail view, so it is
				// handled like a close from this viewer.
				if(e.ViewerGUID == MyImageViewer.GUID || e.ViewerGUID == "navigationcontroller")
				{
					// We assume this was the only one open.
					this.GetEvent<ClosePopupImageViewer>().Unsubscribe(ImageWindowClosed);
					this.GetEvent<OpenPopupImageViewer>().Unsubscribe(ImageWindowOpend);
					this.GetEvent<ImageViewerViewChanged>().Unsubscribe(HandleViewerChanged);
					IsImageWindowOpen = false;
				}
			}
		}

		/// <summary>
		/// Image view change window
		/// </summary>
		public void ImageWindowOpend(OpenClosePopOutWindowEventArgs e)
		{
			if (e != null && MyImageViewer != null && e.ViewerGUID == MyImageViewer.GUID)
				IsImageWindowOpen = true;
		}
		/// <summary>
		/// Image View window
		/// </summary>
		public bool IsImageWindowOpen
		{
			get { return _imageWindowOpen; }
			set
			{
				// The grid widths depend on this flag, so their change notices are raised with it;
				// an open pop-out gives the other controls the star width.
				_imageWindowOpen = value;
				RaisePropertyChanged(() => IsImageWindowOpen);
				RaisePropertyChanged(() => ImageControlGridWidth);
				RaisePropertyChanged(() => OtherControlGridWidth);
			}
		}

		/// <summary>
		/// Image view model 
		/// </summary>
		public ImageViewerView MyImageViewer
		{
			get { return _myImageViewerView; }
			set
			{
				_myImageViewerView = value;
				if (_myImageViewerView != null)
					((ViewModelImageViewer)_myImageViewerView.DataContext).CanAddPage = () => CanAddPage();
			}
		}

		public string ImageViewerGUID
		{
			get
			{
				if (MyImageViewer == null)
					return String.Empty;
				return MyImageViewer.GUID;
			}
		}

		public string ImageControlGridWidth
		{
			get { return _imageWindowOpen == false ? "*" : "Auto"; }
		}

		public string OtherControlGridWidth
		{
			get { return _imageWindowOpen == true ? "*" : "Auto"; }
		}

		private bool CanAddPage()
		{
			if (SearchResult.DocumentInfo != null)
			{
				bool isEdocType = false;
				if (SearchResult.DocumentInfo.DocType != null && !string.IsNullOrEmpty(SearchResult.DocumentInfo.DocType.Code))
				{
					string docTypesNames = Main.Instance().GetSettingValue.GetDocTypesThatDoNotRequireAddPageOverride();
					string[] docTypeArray = null;
					if (!string.IsNullOrEmpty(docTypesNames))
					{
						// The setting is a comma-separated list of document type codes, compared
						// trimmed and case-insensitively; for example " DEED , Lien" matches code
						// "lien".
						docTypeArray = docTypesNames.Split(new char[] { ',' });

						foreach (string docCode in docTypeArray)
						{
							if (docCode.NullSafeTrimToLower() == SearchResult.DocumentInfo.DocType.Code.NullSafeTrimToLower())
							{
								isEdocType = true;
								break;
							}
						}
					}
				}

				var order = GetOrder(SearchResult.DocumentInfo.OrderId);
				// Adding pages is allowed while the order is unposted or missing, for listed
				// document types, or when the user supplies an "AddPageAfterRecording" override.
				return (order == null || !order.IsPosted()) || isEdocType || ViewModelOverride.GetOverride("Edit Reason", "AddPageAfterRecording", SearchResult.DocumentInfo.OrderId, 0);
			}
			else
				return false;
		}

		private Order GetOrder(Int64 orderId)
		{
			// The order is cached by id, so repeated checks for the same document do not call the
			// service again.
			if (_parentOrder == null || _parentOrder.Id != orderId)
				_parentOrder = Main.Instance().OrderService.GetOrder(orderId, false);
			return _parentOrder;
		}

		private Order GetOrderForStamp(Int64 orderId)
		{
			if (_stampOrder == null || _stampOrder.Id != orderId)
				_stampOrder = Main.Instance().OrderService.ByIdWithDocsAndbelmeTroParticipants(orderId);
			return _stampOrder;
		}

		/// <summary>
		/// Re-load necassry image when a save is done during annotation mode.
		/// </summary>
		/// <param name="e">
		/// GUID of viewer which indicate who fired the event.
		/// Image type of the image to reload.
		/// Image sequence of the image to reload.
		/// </param>
		public void ReloadImagesForAnnotationMode(ReloadImagesForAnnotationModeEventArgs e)
		{
			if (e != null && e.ViewerGUID == ImageViewerGUID &&
				(SearchResult != null && SearchResult.DocumentInfo != null))
			{
				// Is this a new Document which has Annotation to save?
				if (SearchResult.DocumentInfo.DocumentImages.Any(x => x.Id == 0))
					SaveCurrentItem(true);

				string sImageType = (e.ImageType == ViewerImageType.transferform || e.ImageType == ViewerImageType.originaltransferform) ? DocumentImageType.tranferform.ToString() : DocumentImageType.normal.ToString();

				// Getting appropriate image which has annotation to save
				var annotatedImage = SearchResult.DocumentInfo.DocumentImages.FirstOrDefault(x => x.ImageType == sImageType && x.ImageSequence == e.ImageSequence);
				if (annotatedImage == null)
					return;

				/// Save current image in memory to DB before reloading.
				/// When save operation is performing annotated image's
				/// 'TempImageBytes' should be null. So that image will be
				/// replaced with annotated image to save. And while reloading
				/// the 'TempImageBytes' will set to image which has annotation
				/// loaded from database.
				if (annotatedImage.IsImageDirty)
					Main.Instance().OrderService.SaveDocumentImage(SearchResult.DocumentInfo, null);

				// Clearing TempImageBytes makes the reload take the annotated image from the
				// database rather than the copy held in memory.
				if (annotatedImage.HasAnnotations)
					annotatedImage.TempImageBytes = null;

				LoadImagesIntoViewer(reloadForAnnotations: e.AnnotationMode, pageNumber: e.ImageSequence);

				// Annotation overlays only apply to the normal image type; other types are loaded
				// with none.
				if(MyImageViewer.ImageType == ViewerImageType.normal)
					MyImageViewer.LoadAnnotations(SearchResult.DocumentInfo.GetAnnotations());
				else
					MyImageViewer.LoadAnnotations(null);
			}
		}
	}
}
