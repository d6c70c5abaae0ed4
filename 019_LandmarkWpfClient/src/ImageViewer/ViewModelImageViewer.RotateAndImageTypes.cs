using ImageGear.Core;
using ImageGear.Display;
// ReSharper disable once RedundantUsingDirective
using ImageGear.Formats;
using ImageGear.Processing;
using ImageGear.Windows.Controls;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.Events;
using Landmark.Wpf.Client.Properties;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.ViewModels;
using CommonServiceLocator;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Application = System.Windows.Application;
using MessageBox = System.Windows.Forms.MessageBox;
using System.Linq;

namespace Landmark.Wpf.Client.ImageViewer
{
    public partial class ViewModelImageViewer : INotifyPropertyChanged, IDisposable
    {
        public void DeskewImage(double manualAngle)
        {
            // A manual angle of 0 means detect the skew automatically. Only automatic deskew is
            // checked against the threshold settings.
            if (manualAngle == 0)
            {
                // validate the values passed from the label
                if (Main.Instance().GetSettingValue.DeSkewThresholdAngleCutoff > 0)
                {
                    double result = ImGearRasterProcessing.FindSkewAngle((ImGearRasterPage)imGearPage);
                    if (Math.Abs(result) > Main.Instance().GetSettingValue.DeSkewThresholdAngleCutoff)
                    {
                        // Negative angles are reported as a turn to the left and positive ones to
                        // the right, with the magnitude shown to one decimal place.
                        _messageBoxService.Show(string.Format("Deskewing will Rotate this image {0} degrees to the {1}.", Math.Abs(result).ToString("0.0"), result < 0 ? "left" : "right") + "\nCannot Deskew, Rotate Angle Exceeds " + Main.Instance().GetSettingValue.DeSkewThresholdAngleCutoff.ToString("0.0") + " degrees.", "Deskew Angle Exceeds Threshold");
                        return;
                    }
                }

                // A warning threshold of 0 or less turns this check off. Above it, the user must
                // confirm, and answering No cancels.
                if (Main.Instance().GetSettingValue.DeSkewThresholdAngleWarning > 0)
                {
                    double result = ImGearRasterProcessing.FindSkewAngle((ImGearRasterPage)imGearPage);
                    if (Math.Abs(result) > Main.Instance().GetSettingValue.DeSkewThresholdAngleWarning)
                    {
                        // throw up an ask
                        if (_messageBoxService.Show(string.Format("Deskewing will Rotate this image {0} degrees to the {1}, do you want to proceed?", Math.Abs(result).ToString("0.0"), result < 0 ? "left" : "right"), "Confirm Deskew", GenericMessageBoxButton.YesNo) == GenericMessageBoxResult.No)
                            return;
                    }
                }
            }

            // The permission check comes after the prompts, so a supervisor override is asked for
            // only when the deskew will actually go ahead.
            if (!HasPermission(
                    RightConstants.DeskewImageWithPrompt,
                    RightConstants.DeskewImage,
                    "Deskew Image"))
                return;

            // Annotations are captured before the page changes so they can be sent along with the
            // before and after images.
            _annotationBeforeDeskew = GetAnnotations();

            this.GetEvent<RemoveClerkStampWithAction>().Publish(new RemoveClerkStampWithActionEventArgs()
            {
                Guid = MyView.GUID,
                ActionToTake = delegate (Order x)
            {
                // GetPageBytes and the published events use 1-based page numbers, while
                // _pageNumber is 0-based.
                int pageNumber = _pageNumber + 1;
                // The bytes are read before rotating so AnnotateImage receives both the pre-deskew
                // and post-deskew image.
                var originalBytes = GetPageBytes(pageNumber);
                //if it is tif file : rotate the whole tiff.
                var docPage = (ImGearRasterPage)imGearPage;

                //Deskew by rotating the full size image
                if (SelectedSaveFormat == Landmark.Domain.MainModule.Entities.SaveFormat.Tiff)
                {
                    // For TIFF output the full-size page is rotated or deskewed in place, with the
                    // canvas expanded to fit.
                    if (manualAngle != 0)
                    {
                        ImGearProcessing.Rotate(docPage, manualAngle, ImGearRotationModes.EXPAND, null);
                    }
                    else
                    {
                        ImGearRasterProcessing.Deskew(docPage, 0, ImGearRotationModes.EXPAND, null);
                    }
                }
                else
                {
                    //Deskew by rotating a copy of the image
                    //if it is pdf file : rotate a clone image, calculate the related angle, and rotate the original image.
                    ImGearPage rotatePage = docPage.Clone();
                    // The bit depth is read from the document's first page, not the current one.
                    // When it is not 1, the clone is reduced to a 1-bit mono threshold image
                    // before the skew is measured.
                    if (!(docPage.Document.Pages[0].DIB.BitDepth == 1))
                    {
                        ImGearRasterProcessing.Reduce((ImGearRasterPage)rotatePage, new ImGearColorSpace(ImGearColorSpaceIDs.I), new int[] { 1 }, ImGearReductionMethods.MONO_THRESHOLD, new ImGearReductionOptions());
                    }

                    double angle = 0.0;
                    if (manualAngle != 0)
                        angle = manualAngle;
                    else
                        angle = ImGearRasterProcessing.FindSkewAngle((ImGearRasterPage)rotatePage);

                    ImGearProcessing.Rotate(docPage, angle, ImGearRotationModes.EXPAND, null);
                }

                this.GetEvent<AnnotateImage>().Publish(new AnnotateImageEventArgs(MyView.GUID, originalBytes,
                                                                         GetPageBytes(pageNumber), pageNumber,
                                                                         _annotationBeforeDeskew, ImageType));

                // The clerk stamp is applied again when there is no order or the order is posted;
                // otherwise it stays removed.
                if ((x == null) || (x.IsPosted()))
                {
                    this.GetEvent<ApplyClerkStamp>().Publish(MyView.GUID);
                }
            }
            });
        }

        /// <summary>
        /// Deskews every page of the given document.
        /// </summary>
        /// <param name="doc"></param>
        public void DeskewImage(ImGearDocument doc)
        {
            // Same rules as the single-page deskew, but with no threshold prompts or permission
            // checks, and nothing is published.
            for (int pageIndex = 0; pageIndex < doc.Pages.Count; pageIndex++)
            {
                //if tif : rotate the whole tiff.
                if (SelectedSaveFormat == Landmark.Domain.MainModule.Entities.SaveFormat.Tiff)
                {
                    //Deskew by rotating the full size image
                    ImGearRasterProcessing.Deskew((ImGearRasterPage)doc.Pages[pageIndex], 0, ImGearRotationModes.EXPAND, null);
                }
                else
                {
                    ImGearPage rotatePage = doc.Pages[pageIndex].Clone();
                    ImGearReductionOptions reductionOptions = new ImGearReductionOptions();

                    // As above, the bit depth of the first page decides whether each clone is
                    // reduced before measuring.
                    if (!(doc.Pages[pageIndex].Document.Pages[0].DIB.BitDepth == 1))
                    {
                        ImGearRasterProcessing.Reduce((ImGearRasterPage)rotatePage, new ImGearColorSpace(ImGearColorSpaceIDs.I), new int[] { 1 }, ImGearReductionMethods.MONO_THRESHOLD, reductionOptions);
                    }

                    double angle = ImGearRasterProcessing.FindSkewAngle((ImGearRasterPage)rotatePage);
                    ImGearProcessing.Rotate(doc.Pages[pageIndex], angle, ImGearRotationModes.EXPAND, null);
                }
            }
        }


        ///<summary>
        ///  Method to change the brightness and reflect the result in the image viewer.
        ///</summary>
        public void ChangeBrightness()
        {
            ImageBrightnessControl dbc = new ImageBrightnessControl();
            dbc.Owner = MainWindow.GetInstance();


            // The brightness is reset before the dialog opens, and the dialog's result is rounded
            // to a whole number afterwards.
            _currentBrightness = 0;
            dbc.ShowDialog();
            _currentBrightness = Math.Round(dbc.Brightness, 0);
            FocusBack();
        }

        #region Reorder


        /// <summary>
        /// A command that Toggles whether the image list is in edit mode
        /// </summary>
        public ICommand ReOrderModeCommand
        {
            get
            {
                if (_changeReorder == null)
                {
                    _changeReorder = new DelegateCommand(ChangeReorderMode,
                                                            ReOrderCanExecute);
                }
                return _changeReorder;
            }
        }
        public bool ReOrderCanExecute()
        {
            // Reordering needs at least two pages.
            return ImageLoaded() && PageCount > 1;
        }

        /// <summary>
        /// Toggles the ReOrderMode bool, updates the UI bindings
        /// </summary>
        public void ChangeReorderMode()
        {
            // Only entering reorder mode on a recorded document needs rights or an override.
            // Leaving reorder mode is always allowed.
            if (!_reorderMode && DocRecorded)
            {


                if (ViewModelOverride.CurrentUserHasRightsOrCompletedOverride(
                        "Reorder Image",
                        RightConstants.ModifyImageInSearch.ToString(),
                        Main.Instance().LastOrderOpenedId
                        ))
                {
                    _reorderMode = !_reorderMode;
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("You don't have permission to do this.");
                }
            }
            else
            {
                _reorderMode = !_reorderMode;
            }
            // The binding reads the ReOrderMode string, so the change is raised even when
            // permission was denied.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs("ReOrderMode"));
        }

        /// <summary>
        /// A string vale bound to the visability of the move buttons
        /// </summary>
        public string ReOrderMode
        {
            get
            {
                return _reorderMode ? "Visible" : "Collapsed";
            }
        }

        /// <summary>
        /// A command to move the current page up in pagination order
        /// </summary>
        public ICommand ReOrderUp
        {
            get
            {
                // It reuses the previous-page CanExecute, so the first page cannot be moved up.
                if (_reorderUp == null) _reorderUp = new DelegateCommand(() => ReOrderPageUp(), PrevPageCmdCanExecute);
                return _reorderUp;
            }
        }

        /// <summary>
        /// Event fired after the process reorder up button has been clicked
        /// </summary>
        public void ReOrderPageUp()
        {
            // Arguments are 1-based: the page being moved, then its target. Example: at index 2,
            // up sends (3, 2) and down sends (3, 4).
            int addOne = _pageNumber + 1;
            int pageRemove = _pageNumber;
            MovePage(new MovePageEventArgs(MyView.GUID, addOne, pageRemove, (int)ImageType));
        }

        /// <summary>
        /// A command to mve the current page down in pagination order
        /// </summary>
        public ICommand ReOrderDown
        {
            get
            {
                // It reuses the next-page CanExecute, so the last page cannot be moved down.
                if (_reOrderDown == null) _reOrderDown = new DelegateCommand(() => ReOrderPagedown(), NextPageCmdCanExecute);
                return _reOrderDown;
            }
        }

        /// <summary>
        /// Event fired when the process reorder down button has been clicked
        /// </summary>
        public void ReOrderPagedown()
        {
            int addOne = _pageNumber + 1;
            int pageAdd = _pageNumber + 2;
            MovePage(new MovePageEventArgs(MyView.GUID, addOne, pageAdd, (int) ImageType));
        }

        #endregion

        /// <summary>
        /// A command to rotate the alternating pages 180 deg
        /// </summary>
        public ICommand RotateEveryOtherPageCommand
        {
            get
            {
                // A new command is built on every read, so its CanExecute is tied to whichever
                // instance the binding last fetched.
                return new DelegateCommand(RotateEveryOtherPage, ImageLoaded);
            }
        }

        private void RotateEveryOtherPage()
        {
            // Rotates and saves the current page, then steps two pages forward, so pages 1, 3, 5
            // and so on are turned. Stops at the last page or when _igWordDocument is null.
            while (true)
            {
                RotateImage180();
                int pageNumber = _pageNumber;
                SaveRotate();
                // SaveRotate may change _pageNumber, so the position is restored before the loop
                // decides where to go next.
                _pageNumber = pageNumber;
                if ((_pageNumber + 1) >= PageCount)
                    return;

                if (_igWordDocument == null)
                    return;

                NextDocumentPage();
                // If one step lands on the last page, or the document is gone, it steps back and
                // stops, so the page after a rotated one is never rotated.
                if ((_pageNumber + 1) >= PageCount || _igWordDocument == null)
                {
                    PreviousDocumentPage();
                    break;
                }
                NextDocumentPage();
            }
        }
        /// <summary>
        /// An event for the user to rotate the current page 180 degrees
        /// </summary>
        public ICommand Rotate180
        {
            get
            {
                if (_rotate180 == null) _rotate180 = new DelegateCommand(() => RotateImage180(), ImageLoaded);
                return _rotate180;
            }
        }

        /// <summary>
        /// A method that rotates the current image 180 degrees
        /// </summary>
        public void RotateImage180()
        {
            RotateImage(ImGearRotationValues.VALUE_180);
        }

        /// <summary>
        /// An integer value, the number of degrees that the current image has been rotated.
        /// </summary>
        public int Rotated
        {
            get
            {
                return _rotated;
            }
            set
            {
                _rotated = value;
                PropertyChanged?.Invoke(this,
                                new PropertyChangedEventArgs("SaveRotateVisibility"));
            }
        }


        /// <summary>
        ///  returns "Visible" if the imagae has been rotated and can be saved. needs to call different
        /// calls depending on whether the image is recorded or not.
        /// </summary>
        public Visibility SaveRotateVisibility
        {
            get
            {
                // Save is offered only while the net rotation is non-zero. Four quarter turns
                // bring Rotated back to 0 and hide it again.
                return ((NotReadOnly == "Visible" || AllowSaveRotate) && _rotated > 0)
                               ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public Visibility OCRVisible
        {
            get
            {
                return AllowOCR ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        
        /// <summary>
        /// A command to roate the page along its left edge
        /// </summary>
        public ICommand RotateLeft
        {
            get
            {
                if (_rotateleft == null) _rotateleft = new DelegateCommand(() => RotateImageLeft(), ImageLoaded);
                return _rotateleft;
            }
        }

        /// <summary>
        /// A command, when executed rotates the current page image left 90 degrees
        /// </summary>
        public void RotateImageLeft()
        {
            RotateImage(ImGearRotationValues.VALUE_270);
        }

        /// <summary>
        /// A command to roate the page along its right edge
        /// </summary>
        public ICommand RotateRight
        {
            get
            {
                if (_rotateright == null) _rotateright = new DelegateCommand(() => RotateImageRight(), ImageLoaded);
                return _rotateright;
            }
        }

        /// <summary>
        /// A command when executed rotates the current page image by 90 degress right
        /// </summary>
        public void RotateImageRight()
        {
            RotateImage(ImGearRotationValues.VALUE_90);
        }

        private void RotateImage(ImGearRotationValues value)
        {
            if (!HasPermission(
                    RightConstants.RotateImageWithPrompt,
                    RightConstants.RotateImage,
                    "Rotate Image"))
                return;

            ImGearProcessing.Rotate(imGearPage, value);
            // A negative Rotated is counted as 0, so the new total stays within 0 to 270.
            var rot = Rotated < 0 ? 0 : Rotated;
            // Redisplays the page after the in-memory rotation and before Rotated is updated. The
            // Rotated setter then refreshes SaveRotateVisibility.
            NavigateToPage(_pageNumber, false, false, false);

            // The code treats the rotation enum's value as a number of quarter turns, and
            // SaveRotate casts rot / 90 back the same way. Example: Rotated 270 plus a 180° turn
            // (value 2) gives (270 + 180) % 360 = 90.
            Rotated = (rot + (int)value * 90) % 360;
            //make small adjustments in margins
            UpdateMargins();
        }

        /// <summary>
        /// A command to save the rotate of the current image
        /// </summary>
        public ICommand SaveRotateCommand
        {
            get
            {
                if (_saveRotate == null) _saveRotate = new DelegateCommand(() => SaveRotate(), ImageLoaded);
                return _saveRotate;
            }
        }

        /// <summary>
        /// A method that saves the rotate if the document is recorded
        /// </summary>
        public void SaveRotate()
        {
            // Kept in a field so the completion callback can navigate back even if _pageNumber
            // moves in the meantime.
            _pageBeforeRotate = _pageNumber;
            // Captures the rotation now. The check below compares it with Rotated when the action
            // actually runs, and if they differ it applies the captured quarter turns to
            // imGearPage.
            var rot = Rotated;

            // Page index 0 skips the clerk-stamp removal round trip and publishes the replacement
            // directly, with no navigation afterwards.
            if (_pageNumber == 0) // if user is viewing page 1, then it is the index page (so do not remove existing annotations)
            {
                if ((rot != Rotated))
                {
                    ImGearProcessing.Rotate(imGearPage, (ImGearRotationValues)(rot / 90));
                }

                DocumentImageChangeEvent(null);
            }
            else
            {
                this.GetEvent<RemoveClerkStampWithAction>().Publish(new RemoveClerkStampWithActionEventArgs()
                {
                    Guid = MyView.GUID,
                    ActionToTake = delegate (Order x)
                {
                    if ((rot != Rotated))
                    {
                        ImGearProcessing.Rotate(imGearPage, (ImGearRotationValues)(rot / 90));
                    }

                    // After the replaced image is published, the viewer returns to the page that
                    // was showing when the save started.
                    DocumentImageChangeEvent(() => { NavigateToPage(_pageBeforeRotate, false); });
                }
                });
            }
        }

        #region Helper Methods


        /// <summary>
        /// Returns true for an unrecorded or missing document, or when the user holds the right
        /// outright. Otherwise it falls back to the supervisor override prompt for that document's
        /// order.
        /// </summary>
        private bool HasPermission(RightConstants rightWithPrompt, RightConstants rightWithoutPrompt, string overrideCaption)
        {
            bool hasPermission = true;
            if (CurrentDocument != null && CurrentDocument.IsRecorded())
                if (Main.DoesHavePermission(rightWithoutPrompt))
                    hasPermission = true;
                else
                {
                    hasPermission = ViewModelOverride.GetOverride(
                        overrideCaption,
                        rightWithPrompt.ToString(),
                        CurrentDocument.OrderId);
                }

            return hasPermission;
        }


        private void DocumentImageChangeEvent(Action onComplete)
        {
            this.GetEvent<DocumentImageChanged>().Publish(new DocumentImageChangedEventArgs(MyView.GUID, (int)ImageType,
                                                                                            _pageNumber + 1,
                                                                                            SelectImageAction.Replace,
                                                                                            GetPageBytes(_pageNumber + 1),
                                                                                            true, false, false, SelectedSaveFormat, false)
                                                              {
                                                                  ActionToTake = onComplete
                                                              });
        }
        #endregion

        /// <summary>
        /// The current fit mode.
        /// </summary>
        public ImGearFitModes FitMode
        {
            get
            {
                return _fitMode;
            }
        }

        /// <summary>
        /// A command to set the fit mode for this document to fit to height
        /// </summary>
        public ICommand FitHeight
        {
            get
            {
                if (_fitheight == null) _fitheight = new DelegateCommand(() => FitImageHeight(), ImageLoaded);
                return _fitheight;
            }
        }

        public ICommand SelectStamp
        {
            get
            {
                return new DelegateCommand(SelectImageStamp, ImageLoaded);
            }
        }
        public void SelectImageStamp()
        {
            // Switches the mouse to stamping. The fit commands reset it to the default tool.
            if (GetImageHandle() != null) GetImageHandle().MouseTool = ImGearMouseTool.Stamper;
        }

        /// <summary>
        /// Method to toggle the current page to filt to height of the display canvas.
        /// </summary>
        public void FitImageHeight(bool saveSetting = true)
        {
            // Does nothing when no page is loaded.
            if (_page == null || _pageNumber < 0) return;
            double scale = 1;

            // The zoom is set back to 1:1 and unfixed on both axes so the fit-to-height layout can
            // set the scale.
            ImGearZoomInfo zoomInfo = _page.GetZoomInfo(GetImageHandle());
            zoomInfo.Vertical.Value = scale;
            zoomInfo.Horizontal.Value = scale;
            zoomInfo.Vertical.Fixed = zoomInfo.Horizontal.Fixed = false;
            _page.UpdateZoomFrom(zoomInfo);
            _page.Layout.FitMode = ImGearFitModes.FIT_TO_HEIGHT;
            _fitMode = ImGearFitModes.FIT_TO_HEIGHT;
            // Pass false to apply the fit without changing the user's saved default.
            if (saveSetting)
            {
                Settings.Default.ImageFitTo = (int)_fitMode;
                Settings.Default.Save();
            }
            RefreshImageDisplay();
            if (GetImageHandle() != null) GetImageHandle().MouseTool = _defaultMouseTool;
        }

        ///<summary>
        ///  Method to set the image present to the fit mode default
        ///</summary>
        public void FitImageToDefault()
        {
            // Does nothing if the saved mode is already active. A stored value of 1 selects fit to
            // width; any other value selects fit to height.
            if (Settings.Default.ImageFitTo == (int)_fitMode) return;

            if (Settings.Default.ImageFitTo == 1) FitImageWidth(); else FitImageHeight();
        }

        ///<summary>
        ///  A command to set the fit mode for this document to fit to width
        ///</summary>
        public ICommand FitWidth
        {
            get
            {
                if (_fitwidth == null) _fitwidth = new DelegateCommand(FitImageWidth, ImageLoaded);
                return _fitwidth;
            }
        }

        ///<summary>
        ///  A value suitable to binding to whether the original image is available or not to the image viewer.
        ///  to apply this the doucment selector must have the values been set.
        ///</summary>
        public Visibility CanRestoreOriginalImage
        {
            get
            {
                // Hidden for search documents and for any view other than the normal image, even
                // when an original exists.
                if ((HasOriginalImage || HasPureOriginalImage) && ImageType == ViewerImageType.normal && !IsSearchDoc)
                    return Visibility.Visible;
                return Visibility.Collapsed;
            }
        }

        public Visibility CurrentImageHasOriginalImage
        {
            get
            {
                if (HasOriginalImage && ImageType == ViewerImageType.normal)
                    return Visibility.Visible;
                return Visibility.Collapsed;
            }
        }

        public Visibility CurrentImageHasOriginalTransferImage
        {
            get
            {
                if (HasOriginalTransferFormImage && ImageType == ViewerImageType.transferform)
                    return Visibility.Visible;
                return Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Flag that indicates whether an original transfer form image is available
        /// </summary>
        public bool HasOriginalTransferFormImage
        {
            get
            {
                return _hasOriginalTransferFormImage;
            }
            set
            {
                _hasOriginalTransferFormImage = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(@"CurrentImageHasOriginalTransferImage"));
                    PropertyChanged(this, new PropertyChangedEventArgs(@"ShowOriginalTransferFormImageTypeVisible"));
                }
            }
        }
        ///<summary>
        ///  A flag that indicates whether an original image is available
        ///</summary>
        public bool HasOriginalImage
        {
            get
            {
                return _hasOriginalImage;
            }
            set
            {
                _hasOriginalImage = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(@"CurrentImageHasOriginalImage"));
                    PropertyChanged(this, new PropertyChangedEventArgs(@"ShowOriginalImageTypeVisible"));
                    PropertyChanged(this, new PropertyChangedEventArgs(@"CanRestoreOriginalImage"));
                }
            }
        }
        /// <summary>
        /// Flag that indicates whether a pure original image is available
        /// </summary>
        public bool HasPureOriginalImage
        {
            get
            {
                return _haspureOriginalImage;
            }
            set
            {
                _haspureOriginalImage = value;
                if (PropertyChanged != null)
                {
                    // A pure original alone makes restore possible, but
                    // ShowOriginalImageTypeVisible still reads only HasOriginalImage.
                    PropertyChanged(this, new PropertyChangedEventArgs(@"CurrentImageHasOriginalImage"));
                    PropertyChanged(this, new PropertyChangedEventArgs(@"ShowOriginalImageTypeVisible"));
                    PropertyChanged(this, new PropertyChangedEventArgs(@"CanRestoreOriginalImage"));
                }
            }
        }

        /// <summary>
        /// Flag that indicates whether the document is a search doc from remote viewing
        /// </summary>
        public bool IsSearchDoc
        {
            get
            {
                return _isSearchDoc;
            }
            set
            {
                _isSearchDoc = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(@"IsSearchDoc"));
                    PropertyChanged(this, new PropertyChangedEventArgs(@"CurrentImageHasOriginalImage"));
                    PropertyChanged(this, new PropertyChangedEventArgs(@"ShowOriginalImageTypeVisible"));
                    PropertyChanged(this, new PropertyChangedEventArgs(@"CanRestoreOriginalImage"));
                }
            }
        }

        /// <summary>
        /// The visibility of the restore page menu option.  Do not show when read only.
        /// </summary>
        public Visibility RestorePageVisibility
        {
            get
            {
                return CanRestoreCurrentPage ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// If current page can be deleted from the order.
        /// </summary>
        public bool CanDeleteCurrentPage
        {
            get
            {
                // Deleting needs a writable viewer, a non-original image and a page not already
                // deleted.
                return !_isReadOnly && ImageTypeNotOriginal && !CurrentImageDeleted;
            }
        }

        /// <summary>
        /// If current page can be restored to the order.
        /// </summary>
        public bool CanRestoreCurrentPage
        {
            get
            {
                return !_isReadOnly && CurrentImageDeleted;
            }
        }

        /// <summary>
        /// Gets whether the current image has been deleted from the document in the search results tree.
        /// </summary>
        public bool CurrentImageDeleted
        {
            get
            {
                return _currentImageDeleted;
            }
            set
            {
                // Delete and restore availability both depend on this flag, so all four bindings
                // are refreshed together.
                _currentImageDeleted = value;

                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(@"DeletePageOptionText"));
                    PropertyChanged(this, new PropertyChangedEventArgs(@"CanRestoreCurrentPage"));
                    PropertyChanged(this, new PropertyChangedEventArgs(@"CanDeleteCurrentPage"));
                    PropertyChanged(this, new PropertyChangedEventArgs(@"RestorePageVisibility"));
                }
            }
        }

        /// <summary>
        /// Command to restore the current image to the original quality
        /// </summary>
        public ICommand RestoreOriginalCommand
        {
            get
            {
                if (_restoreOriginalCommand == null) _restoreOriginalCommand = new DelegateCommand(() => RestoreOriginalImage());
                return _restoreOriginalCommand;
            }
        }

        private void RestoreOriginalImage()
        {
            if (ViewModelOverride.CurrentUserHasRightsOrCompletedOverride(
                        "Restore Original Image",
                        RightConstants.RestoreOriginalImage.ToString(),
                        Main.Instance().LastOrderOpenedId
                        ))
            {
                // The false flag restores only the current 1-based page; the call below passes
                // true to restore every page.
                this.GetEvent<RestoreOriginalImage>().Publish(new RestoreOriginalImageEventArgs(MyView.GUID, _pageNumber + 1, false));
            }
        }

        /// <summary>
        /// Command to restore all images to the original quality
        /// </summary>
        public ICommand RestoreAllOriginalImagesCommand
        {
            get
            {
                if (_restoreAllOriginalImagesCommand == null) _restoreAllOriginalImagesCommand = new DelegateCommand(() => RestoreAllOriginalImages());
                return _restoreAllOriginalImagesCommand;
            }
        }

        private void RestoreAllOriginalImages()
        {
            if (ViewModelOverride.CurrentUserHasRightsOrCompletedOverride(
                        "Restore Original Image",
                        RightConstants.RestoreOriginalImage.ToString(),
                        Main.Instance().LastOrderOpenedId
                        ))
            {
                this.GetEvent<RestoreOriginalImage>().Publish(new RestoreOriginalImageEventArgs(MyView.GUID, _pageNumber + 1, true));
            }
        }

        ///<summary>
        ///  A Command to show the normal image
        ///</summary>
        public ICommand ShowNormalImageTypeCommand
        {
            get
            {
                return new DelegateCommand(ShowNormalImageType);
            }
        }

        ///<summary>
        ///  A method to show the normal image
        ///</summary>
        public void ShowNormalImageType()
        {
            ImageType = ViewerImageType.normal;
        }

        /// <summary>
        /// A bool that indicates the normal image type is not visible
        /// </summary>
        public bool ShowNormalImageTypeVisible
        {
            get
            {
                return ImageType != ViewerImageType.normal;
            }
        }

        /// <summary>
        /// A command to show the original image type
        /// </summary>
        public ICommand ShowOriginalImageTypeCommand
        {
            get
            {
                return new DelegateCommand(ShowOriginalImageType);
            }
        }

        /// <summary>
        /// A command to show the original transfer form image type
        /// </summary>
        public ICommand ShowOriginalTransferFormImageTypeCommand
        {
            get
            {
                return new DelegateCommand(ShowOriginalTransferFormImageType);
            }
        }

        ///<summary>
        ///  Method to Display the original image type
        ///</summary>
        private void ShowOriginalImageType()
        {
            // Blocked when the user lacks ViewImages and the override is refused. Because of
            // short-circuiting, the override prompt appears only when the right is missing.
            bool blockedByViewImages = !Main.DoesHavePermission(RightConstants.ViewImages) &&
                    !ViewModelOverride.GetOverride(CurrentDocument.DocSecurityRight,
                        RightConstants.ViewImages.ToString());

            // Also blocked when the document has a non-blank security right that the user lacks
            // and is not overridden. A null document counts as having no security right here.
            bool blockedByDocSecurity = (!(CurrentDocument?.DocSecurityRight ?? "").Trim().IsEmpty() &&
                          (!Main.DoesHavePermission(CurrentDocument?.DocSecurityRight ?? "") &&
                           !ViewModelOverride.GetOverride(CurrentDocument?.DocSecurityRight ?? "",
                                                          CurrentDocument?.DocSecurityRight ?? "")));

            if (blockedByViewImages || blockedByDocSecurity) return;
            ImageType = ViewerImageType.original;
        }
        /// <summary>
        /// Method to Display the original transferform image type
        /// </summary>
        private void ShowOriginalTransferFormImageType()
        {
            // Only the document security right applies here. A null document or an empty right
            // lets the view switch.
            if ((CurrentDocument != null && (!CurrentDocument.DocSecurityRight.IsEmpty()) &&
                 (!Main.DoesHavePermission(CurrentDocument.DocSecurityRight) &&
                  !ViewModelOverride.GetOverride(CurrentDocument.DocSecurityRight,
                                                 CurrentDocument.DocSecurityRight))))
            {
                return;
            }

            ImageType = ViewerImageType.originaltransferform;
        }

        /// <summary>
        /// A boolean that indicates the original image type is not visible.
        /// </summary>
        public bool ShowOriginalImageTypeVisible
        {
            get
            {
                return (ImageType != ViewerImageType.original) && HasOriginalImage;
            }
        }

        /// <summary>
        /// A command to show the transfer form image type
        /// </summary>
        public ICommand ShowTransferFormImageTypeCommand
        {
            get
            {
                return new DelegateCommand(ShowTransferFormImageType);
            }
        }
        ///<summary>
        ///  Method to show the transfer form image type
        ///</summary>
        public void ShowTransferFormImageType()
        {
            ImageType = ViewerImageType.transferform;
        }

        public Visibility BulkMailLabelVisibility
        {
            get
            {
                // Shown only when the order is in bulk scan mode, has return code "ML" and is
                // posted. A missing document or order hides it.
                return CurrentDocument?.Order?.BulkScanMode == true && CurrentDocument?.Order?.ReturnCode == "ML" && CurrentDocument?.Order?.IsPosted() == true ? Visibility.Visible : System.Windows.Visibility.Collapsed;
            }
        }
        ///<summary>
        ///  Boolean if transferform is not the current image type.
        ///</summary>
        public bool ShowTransferFormImageTypeVisible
        {
            get
            {
                return ImageType != ViewerImageType.transferform && AllowTransferForm;
            }
        }

        public bool ShowOriginalTransferFormImageTypeVisible
        {
            get
            {
                return ImageType != ViewerImageType.originaltransferform && AllowTransferForm && HasOriginalTransferFormImage;
            }
        }

        ///<summary>
        ///  Sets whether the transfer form should be allowed (Qualified by document type)
        ///</summary>
        public bool AllowTransferForm
        {
            get
            {
                return _allowTransferForm;
            }
            set
            {
                _allowTransferForm = value;
                // Turning transfer forms off while one is displayed falls back to the normal
                // image.
                if (!_allowTransferForm && _imageType == ViewerImageType.transferform)
                {
                    ImageType = ViewerImageType.normal;
                }

                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("AllowTransferForm"));
                    PropertyChanged(this, new PropertyChangedEventArgs("ShowTransferFormImageTypeVisible"));
                }
            }
        }

        ///<summary>
        ///  The property that says the current image type.
        ///</summary>
        public ViewerImageType ImageType
        {
            get
            {
                return _imageType;
            }
            set
            {
                var changed = _imageType != value;
                _imageType = value;
                // ImageTypeChanged is published only for an actual change with a view attached.
                // The dependent bindings are refreshed on every set.
                if (MyView != null & changed)
                    this.GetEvent<ImageTypeChanged>().Publish(new ImageTypeChangedEventArgs(MyView.GUID, _imageType));
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("ImageTypeText"));
                    PropertyChanged(this, new PropertyChangedEventArgs("ImageTypeNotOriginal"));
                    PropertyChanged(this, new PropertyChangedEventArgs("ImageTypeNormal"));
                    PropertyChanged(this, new PropertyChangedEventArgs("ImageTypeTransferForm"));
                    PropertyChanged(this, new PropertyChangedEventArgs("ImageTypeOriginal"));
                    PropertyChanged(this, new PropertyChangedEventArgs("ImageTypeNormalorTransferForm"));
                    PropertyChanged(this, new PropertyChangedEventArgs("ShowNormalImageTypeVisible"));
                    PropertyChanged(this, new PropertyChangedEventArgs("ShowOriginalImageTypeVisible"));
                    PropertyChanged(this, new PropertyChangedEventArgs("ShowTransferFormImageTypeVisible"));
                    PropertyChanged(this, new PropertyChangedEventArgs("ShowOriginalTransferFormImageTypeVisible"));
                    PropertyChanged(this, new PropertyChangedEventArgs("TransferFormImage"));
                    PropertyChanged(this, new PropertyChangedEventArgs("OriginalTransferFormImage"));
                    PropertyChanged(this, new PropertyChangedEventArgs("OriginalImage"));
                }
            }
        }

        /// <summary>
        /// Whether the copy option is displayed; always collapsed in the image viewer.
        /// </summary>
        public Visibility CopyVisible
        {
            get
            {
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Bool, true if the image type is not original
        /// </summary>
        public bool ImageTypeNotOriginal
        {
            get
            {
                return ImageType != ViewerImageType.original;
            }
        }

        /// <summary>
        /// Bool indicates the normal image type or transfer form image type is selected
        /// </summary>
        public bool ImageTypeNormalorTransferForm
        {
            get
            {
                // A document type that disallows fill page forces this to false whatever the image
                // type.
                if (CurrentDocument?.DocType?.DisallowFillPage ?? false) return false;
                return ImageTypeNormal || ImageTypeTransferForm;
            }
        }

        ///<summary>
        ///  Bool true when the image type selected is the normal image
        ///</summary>
        public bool ImageTypeNormal
        {
            get
            {
                return ImageType == ViewerImageType.normal;
            }
        }

        ///<summary>
        ///  Bool, true when the current image type is the transferform
        ///</summary>
        public bool ImageTypeTransferForm
        {
            get
            {
                return ImageType == ViewerImageType.transferform;
            }
        }

        ///<summary>
        ///  Bool, true when the image  type is the original image
        ///</summary>
        public bool ImageTypeOriginal
        {
            get
            {
                return ImageType == ViewerImageType.original;
            }
        }
    }
}
