/*
 * Declares the application's Prism event-aggregator events and the payload objects they carry, so
 * view models and views can exchange messages without referencing each other. Each event class is
 * an empty subclass of CompositePresentationEvent whose generic argument fixes the payload type;
 * Prism keys events by class, so a publisher and its subscribers must name the same class to meet.
 * Many payloads carry a viewer GUID that a subscriber can match against its own viewer. Some
 * payloads also carry callbacks or settable flags, which lets a subscriber hand a result or
 * follow-up step back to the publisher.
 */
using Landmark.Chat;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ImageViewer;
using Microsoft.Practices.Prism.Events;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using WinForms = System.Windows.Forms;

namespace Landmark.Wpf.Client.Events
{
    public class AnnotateImage : CompositePresentationEvent<AnnotateImageEventArgs>
    {
    }

    public class AnnotateImageNoReplace : CompositePresentationEvent<AnnotateImageNoReplaceEventArgs>
    {
    }
    public class ReloadImagesForAnnotationMode : CompositePresentationEvent<ReloadImagesForAnnotationModeEventArgs>
    {
    }
    public class ApplyClerkStamp : CompositePresentationEvent<string>
    {
    }

    public class BeforeDeletePage : CompositePresentationEvent<BeforeDeletePageEventArgs>
    {
    }

    public class BeforeDeletePageEventArgs : EventArgs
    {
        /// <summary>
        /// Callers that omit the last two arguments get a non-cover-page request with the delete
        /// option "Delete". ActionAfter is only carried here; whether and when it runs is decided
        /// by whoever handles the event.
        /// </summary>
        public BeforeDeletePageEventArgs(string viewerGUID, Action actionAfter, bool coverpage = false, string deleteOption = "Delete")
        {
            this.ViewerGUID = viewerGUID;
            this.ActionAfter = actionAfter;
            this.IsCoverPage = coverpage;
            this.DeleteOption = deleteOption;
        }
        /// <summary>
        /// Settable, so a handler can change the request before later subscribers read it.
        /// </summary>
        public string ViewerGUID { get; set; }
        public Action ActionAfter { get; set; }
        public bool IsCoverPage { get; set; }
        public string DeleteOption { get; set; }
    }

    public class ChangeRedactStatus : CompositePresentationEvent<ChangeRedactStatusEventArgs>
    { }

    public class ChangeRedactStatusEventArgs : EventArgs
    {
        /// <summary>
        /// ImageType and the GUID together say which image of which viewer the int Value applies
        /// to.
        /// </summary>
        public ChangeRedactStatusEventArgs(string viewerGUID, int value, ViewerImageType imageType)
        {
            this.ViewerGUID = viewerGUID;
            this.Value = value;
            this.ImageType = imageType;
        }

        public string ViewerGUID { get; set; }
        public int Value { get; set; }
        public ViewerImageType ImageType { get; set; }
    }

    public class ChatEvent : CompositePresentationEvent<ChatData> { }

    public class ClearGridSorts : CompositePresentationEvent<bool> { }

    /// <summary>
    /// ClosePopupImageViewer and OpenPopupImageViewer share this payload but are separate classes,
    /// so closing and opening reach different subscribers.
    /// </summary>
    public class ClosePopupImageViewer : CompositePresentationEvent<OpenClosePopOutWindowEventArgs> { }

    public class OpenClosePopOutWindowEventArgs
        : EventArgs
    {
        /// <summary>
        /// Neither value is checked; a null GUID is passed on as is.
        /// </summary>
        public OpenClosePopOutWindowEventArgs(bool isImageWindowOpen, string guid)
        {
            IsImageWindowOpen = isImageWindowOpen;
            ViewerGUID = guid;
        }

        public bool IsImageWindowOpen { get; set; }
        public string ViewerGUID { get; set; }
    }

    public class ClosingSave : CompositePresentationEvent<bool> { }

    public class ConnectionChange : CompositePresentationEvent<string> { }

    public class CoverPageChanged : CompositePresentationEvent<CoverPageEventArgs> { }

    public class CoverPageEventArgs : EventArgs
    {
        /// <summary>
        /// Fills all five properties in one call; for example Create("g", true, false, false,
        /// false) reports that the first page changed and is now false, while the last page is
        /// untouched.
        /// </summary>
        public static CoverPageEventArgs Create(string guid, bool firstPageChanged, bool firstPageValue, bool lastPageChanged, bool lastPageValue)
        {
            return new CoverPageEventArgs
            {
                Guid = guid,
                FirstPageChanged = firstPageChanged,
                FirstPageValue = firstPageValue,
                LastPageChanged = lastPageChanged,
                LastPageValue = lastPageValue
            };
        }
        /// <summary>
        /// Each page has a changed flag and a value flag, so a payload can tell "first page not
        /// touched" apart from "first page set to false".
        /// </summary>
        public bool FirstPageChanged { get; set; }
        public bool FirstPageValue { get; set; }

        public bool LastPageChanged { get; set; }
        public bool LastPageValue { get; set; }

        public string Guid { get; set; }
    }

    public class DocTypesChanged : CompositePresentationEvent<bool> { }

    public class FocusControl : CompositePresentationEvent<string> { }

    internal class JoinDocumentEvent : CompositePresentationEvent<JoinDocumentsEventArgs> { }

    internal class KeyPressedEvent : CompositePresentationEvent<KeyPressedEventArgs> { }
    /// <summary>
    /// Pairs WPF modifier keys with a Windows Forms key code, using the WinForms alias declared at
    /// the top of the file.
    /// </summary>
    internal class KeyPressedEventArgs : EventArgs
    {
        public KeyPressedEventArgs(ModifierKeys modKeys, WinForms.Keys keys)
        {
            _modifierKeys = modKeys;
            _keys = keys;
        }
        /// <summary>
        /// These are public fields, not properties, so subscribers read them directly.
        /// </summary>
        public ModifierKeys _modifierKeys;
        public WinForms.Keys _keys;
    }

    public class LegalPageChanged : CompositePresentationEvent<LegalPageChangedEventArgs>
    { }

    public class MainMenuChanged : CompositePresentationEvent<string> { }

    public class MultiSearchDocsSelected : CompositePresentationEvent<List<SearchResult>> { }

    public class MultiScan : CompositePresentationEvent<MultiScanEventArgs> { }
    
    public class NavigateAwaySave : CompositePresentationEvent<bool> { }

    // returns a class so that it can have more fields added if needed
    public class WinFormsHostOnTop : CompositePresentationEvent<WinFormsHostOnTopRequest> { }

    /// <summary>
    /// Both members default to false and null when the object is created with an object initializer
    /// that leaves them out.
    /// </summary>
    public class WinFormsHostOnTopRequest
    {
        public bool Hide { get; set; }
        public string Unique { get; set; }
    }

    public class PageSecurity : CompositePresentationEvent<PageSecurityEventArgs> { }

    public class PrintAllDocuments : CompositePresentationEvent<PrintAllDocumentsEventArgs> { }

    internal class PrintBulkMailLabelEvent : CompositePresentationEvent<string> { }

    public class PrintDocumentDetail : CompositePresentationEvent<string> { }

    internal class PrintLabelForDocumentEvent : CompositePresentationEvent<PrintLabelParam> { }

    public class PrintLabelParam
    {
        /// <summary>
        /// Only guid is required; CreateNew("g") yields TransferForm false, an empty postfix text,
        /// and both copy-label flags false.
        /// </summary>
        public static PrintLabelParam CreateNew(string guid, bool transferForm = false, string AnnotationPostfixText = "", bool copyLabel = false, bool copyLabelForAllDocuments = false)
        {
            var p = new PrintLabelParam();
            p.GUID = guid;
            p.TransferForm = transferForm;
            p.AnnotationPostfixText = AnnotationPostfixText;
            p.CopyLabel = copyLabel;
            p.PrintCopyLabelForAllDocuments = copyLabelForAllDocuments;
            return p;
        }
        public string GUID { get; set; }
        /// <summary>
        /// Shows the form entry pane when printed
        /// </summary>
        public bool TransferForm { get; set; }
        /// <summary>
        /// Defaults to an empty string, not null, when built through CreateNew.
        /// </summary>
        public string AnnotationPostfixText { get; set; }
        /// <summary>
        /// Marks that a copy label is being printed
        /// </summary>
        public bool CopyLabel { get; set; }
        /// <summary>
        /// If CopyLabel is true, and this is true, then print all copylabels for the case
        /// </summary>
        public bool PrintCopyLabelForAllDocuments { get; set; }
    }

    internal class PrintMailLabelForDocumentEvent : CompositePresentationEvent<string> { }

    internal class PrintEndorsementForDocumentEvent : CompositePresentationEvent<PrintEndorsementParam> { }

    public class PrintEndorsementParam
    {
        public string GUID { get; set; }
        /// <summary>
        /// The id defaults to 0 when only GUID is set.
        /// </summary>
        public long EndorsementId { get; set; }
    }

    public class ProcessFocus : CompositePresentationEvent<string> { }

    public class DeletePage : CompositePresentationEvent<DeletePageEventArgs>
    { }

    public class DocumentFieldsChangedEvent : CompositePresentationEvent<long>
    {

    }

    public class DocumentImageChanged : CompositePresentationEvent<DocumentImageChangedEventArgs>
    { }

    public class FillPages : CompositePresentationEvent<FillPagesEventArgs>
    {   }

    /// <summary>
    /// Uses the same payload type as HidePageFromWebChanged; the two classes keep document-level
    /// and page-level subscribers apart.
    /// </summary>
    public class HideDocumentFromWebChanged : CompositePresentationEvent<HidePageFromWebChangedEventArgs>
    {
    }

    public class HidePageFromWebChanged : CompositePresentationEvent<HidePageFromWebChangedEventArgs>
    {
    }

    public class ImageTypeChanged : CompositePresentationEvent<ImageTypeChangedEventArgs>
    { }
    public class ImageViewerViewChanged : CompositePresentationEvent<ViewerChangedEventArgs>
    { }

    /// <summary>
    /// Dispose clears both values, so after it runs NewView returns null and ViewerGUID returns an
    /// empty string; a subscriber that keeps the args must read them before disposal.
    /// </summary>
    public class ViewerChangedEventArgs : EventArgs, IDisposable
    {
        private ImageViewerView _newView = null;

        /// <summary>
        /// The ViewerGUID property reads this same field, so a direct write here changes what the
        /// property returns.
        /// </summary>
        public string _viewerGUID = string.Empty;

        public ViewerChangedEventArgs(ImageViewerView newView, string viewerGUID)
        {
            _newView = newView;
            _viewerGUID = viewerGUID;
        }

        public ImageViewerView NewView
        {
            get
            {
                return _newView;
            }
        }

        public string ViewerGUID
        {
            get
            {
                return _viewerGUID;
            }
        }
        public void Dispose()
        {
            // Clearing the reference to the view lets the args object stop holding that view
            // alive.
            _viewerGUID = string.Empty;
            _newView = null;
        }
    }

    public class IndexValidationChangedEvent : CompositePresentationEvent<bool>
    { }

    public class MainWindowBusyEvent : CompositePresentationEvent<bool>
    {
    }

    public class MovePage : CompositePresentationEvent<MovePageEventArgs>
    {
    }

    public class OCRSelection : CompositePresentationEvent<OCREventArgs>
    {
    }

    public class OpenPopupImageViewer : CompositePresentationEvent<OpenClosePopOutWindowEventArgs>
    {
    }

    internal class PageChanged : CompositePresentationEvent<PageChangedEventArgs>
    { }

    public class RefreshCaseListEvent : CompositePresentationEvent<bool>
    {
    }

    public class RefreshReports : CompositePresentationEvent<bool>
    {

    }

    internal class RemoveClerkStamp : CompositePresentationEvent<string>
    {

    }

    internal class RemoveClerkStampWithAction : CompositePresentationEvent<RemoveClerkStampWithActionEventArgs> { }

    /// <summary>
    /// ActionToTake receives an Order; the handler of RemoveClerkStampWithAction decides whether to
    /// invoke it.
    /// </summary>
    public class RemoveClerkStampWithActionEventArgs
    {
        public string Guid { get; set; }
        public Action<Order> ActionToTake { get; set; }
    }

    public class ReplaceAllCheck : CompositePresentationEvent<ReplaceAllCheckEventArgs>
    {
    }

    /// <summary>
    /// Works as a question sent to subscribers: the publisher creates it with Proceed false, and a
    /// subscriber may set Proceed to true. The publisher sees that answer only from subscribers
    /// that have already run when it reads the field.
    /// </summary>
    public class ReplaceAllCheckEventArgs
    {
        public int ReplacePageCount { get; set; }
        public bool Proceed { get; set; }
        public string ViewerGUID { get; set; }
        /// <summary>
        /// A public field whose false initializer is always overwritten by the constructor
        /// argument.
        /// </summary>
        public bool MultiScan = false;

        public ReplaceAllCheckEventArgs(string viewerGUID, int replacePageCount, bool multiScan = false)
        {
            this.ViewerGUID = viewerGUID;
            this.ReplacePageCount = replacePageCount;
            this.MultiScan = multiScan;
            // Starts false so that, with no subscriber answering, the default answer is not to
            // proceed.
            this.Proceed = false;
        }
    }

    internal class RestoreOriginalImage : CompositePresentationEvent<RestoreOriginalImageEventArgs>
    {
    }

    internal class SaveAllDocumentsEvent : CompositePresentationEvent<SaveAllDocumentsEventArgs>
    {
    }

    public class SearchDocSelected : CompositePresentationEvent<SearchResult> { }

    public class SearchRowSelected : CompositePresentationEvent<RowResult>
    {
    }

    public class RowResult
    {
        /// <summary>
        /// Wraps a single document id, so the payload can gain more members later without changing
        /// the event type.
        /// </summary>
        public RowResult(long documentId)
        {
            this.DocumentID = documentId;
        }

        public long DocumentID { get; set; }
    }

    public class ShowHide : CompositePresentationEvent<bool>
    { }

    public class SignaturePageChanged : CompositePresentationEvent<SignatureChangedEventArgs>
    { }

    internal class SplitDocumentEvent : CompositePresentationEvent<SplitDocumentsEventArgs> { }

    /// <summary>
    /// The int payload is passed through with no range check here.
    /// </summary>
    internal class ToggleBestCopyPossible : CompositePresentationEvent<int> { }

    public class UpdateStampImage : CompositePresentationEvent<UpdateStampImageEventArgs> { }

}
