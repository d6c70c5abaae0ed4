/*
 * Wraps one scanned page of an order document for QC review and reads and writes its QC state
 * directly on the DocumentImage it was given. Setting passedQC or BestImagePossible also changes
 * the other flag and BadQCReason, then raises change notifications for the PageGood, PageBad and
 * PageBest visibilities derived from them. Setting passedQC also copies the page's QC value to the
 * pages with the same image sequence in child documents that point at this document through
 * CopyCfnDocumentId. The caller sets documentNo and pageNo, and pageNo feeds the label.
 */
using Landmark.Domain.MainModule.Entities;
using Microsoft.Practices.Prism.ViewModel;
using System.Linq;
using System.Windows;

namespace Landmark.Wpf.Client.ViewModels.Orders
{
    public class ImagePageQCEntry : NotificationObject
    {
        public bool NotQCAll { get; set; }

        public int documentNo;
        /// <summary>
        /// Set by the caller after construction and used only by ToString; if it is left unset the
        /// label reads "Page 0".
        /// </summary>
        public int pageNo;

        private Order _order;
        public Document _document;
        public DocumentImage _docImage;
        /// <summary>
        /// Keeps the given objects rather than copies, so every setter below writes straight into
        /// the entities the caller holds.
        /// </summary>
        public ImagePageQCEntry(Order order, Document doc, DocumentImage docImage)
        {
            _order = order;
            _document = doc;
            _docImage = docImage;
        }

        public void SaveAnnotations(string annotations)
        {
            _docImage.UpdateFloatingStampAnnotation(annotations);
        }

        public string BadQCReason
        {
            get
            {
                return _docImage.BadQCReason;
            }
            // Also raises BadQCReasonSmall, because that value is cut from the same field.
            set
            {
                _docImage.BadQCReason = value;
                RaisePropertyChanged(() => BadQCReason);
                RaisePropertyChanged(() => BadQCReasonSmall);
            }
        }

        public bool? BestImagePossible
        {
            get
            {
                return _docImage.BestCopyPossible;
            }
            // True marks the page as passed and clears the reason through the BadQCReason
            // property, which raises its own notifications. False or null leaves PageQC as it is.
            // Unlike passedQC, this setter does not update child documents.
            set
            {
                _docImage.BestCopyPossible = value;
                if (value == true)
                    _docImage.PageQC = value;

                if (value == true)
                {
                    BadQCReason = null;
                }

                RaisePropertyChanged(() => PageBest);
                RaisePropertyChanged(() => PageGood);
                RaisePropertyChanged(() => PageBad);
            }
        }

        public Visibility PageBad
        {
            get
            {
                // Visible when the page failed or when any reason is stored, even with passedQC
                // null; for example, passedQC null with reason "blurry" gives Visible.
                if (passedQC == false || BadQCReason != null)
                    return Visibility.Visible;
                else
                    return Visibility.Collapsed;
            }
        }

        public Visibility PageBest
        {
            get
            {
                if (BestImagePossible == true)
                    return Visibility.Visible;
                else
                    return Visibility.Collapsed;
            }
        }

        public Visibility PageGood
        {
            get
            {
                // Visible for a passed page only when it is not also marked best copy possible.
                if (passedQC == true && BestImagePossible != true)
                    return Visibility.Visible;
                else
                    return Visibility.Collapsed;
            }
        }

        public string pageLabel
        {
            get { return this.ToString(); }
        }

        public bool? passedQC
        {
            get
            {
                return _docImage.PageQC;
            }
            set
            {
                // A null value clears the QC decision but keeps BestCopyPossible. True or false
                // always resets BestCopyPossible, and only true clears the reason.
                _docImage.PageQC = value;
                if (value != null)
                    _docImage.BestCopyPossible = false; // if we mark good or bad, it cant be best copy possible

                if (value == true)
                    BadQCReason = null;

                RaisePropertyChanged(() => PageGood);
                RaisePropertyChanged(() => PageBad);
                RaisePropertyChanged(() => PageBest);
                UpdateMultiTitleDocs();
            }
        }

        private void UpdateMultiTitleDocs()
        {
            // Skips documents not yet given an Id (0), because 0 would match child documents whose
            // CopyCfnDocumentId is 0.
            if (_document != null && _order != null && _document.Id != 0)
            {
                // If we are a main doc, look for any child docs on the order
                if (_order.Documents.Any(t => t.CopyCfnDocumentId == _document.Id))
                {
                    // Look for matching Image Page Sequence on child
                    foreach (Document docChild in _order.Documents.Where(t => t.CopyCfnDocumentId == _document.Id))
                    {
                        foreach (DocumentImage img in docChild.DocumentImages)
                        {
                            // A null sequence counts as 0 on both sides, so two null sequences
                            // match. For example, if main page 3 is set to false, every child page
                            // with sequence 3 gets PageQC false.
                            if (img.ImageSequence.GetValueOrDefault() == _docImage.ImageSequence.GetValueOrDefault())
                            {
                                // Children take the same QC value the main page was given.
                                img.PageQC = _docImage.PageQC;
                                img.BestCopyPossible = false;
                            }
                        }
                    }
                }
            }
        }

        public string BadQCReasonSmall
        {
            get
            {
                // Cuts long reasons to 50 characters: an 80-character reason gives its first 50,
                // and one of exactly 50 comes back whole. Null, empty and whitespace-only text is
                // returned unchanged.
                return (!string.IsNullOrWhiteSpace(_docImage.BadQCReason) && _docImage.BadQCReason.Length >= 50)
                    ? _docImage.BadQCReason.Substring(0, 50)
                    : _docImage.BadQCReason;
            }
        }

        public bool IsMultiTitleChildDoc
        {
            get
            {
                // A positive CopyCfnDocumentId marks this document as a child of another document
                // on the order.
                if ((_document != null) && _document.CopyCfnDocumentId > 0)
                {
                    return true;
                }
                return false;
            }
        }

        public bool IsTransferForm
        {
            get
            {
                if ((_docImage != null) && _docImage.IsTransferForm)
                {
                    return true;
                }
                return false;
            }
        }

        public DocumentImageType ImageType
        {
            get
            {
                // With no image, the page counts as an ordinary document page.
                if (_docImage == null)
                    return DocumentImageType.Document;
                else
                    return _docImage.IsTransferForm ? DocumentImageType.TransferForm : DocumentImageType.Document;
            }
        }

        public override string ToString()
        {
            if (_docImage != null && _docImage.IsTransferForm)
                return "Page " + pageNo.ToString() + " (Transfer Form)";
            else
                return "Page " + pageNo.ToString();
        }
    }
}
