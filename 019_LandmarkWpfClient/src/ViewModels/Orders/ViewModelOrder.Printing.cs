using System;
using System.Collections.Generic;
using System.Linq;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation;
using Landmark.Infrastructure.CrossCutting.Utility.Printing;
using Landmark.Wpf.Client.Models.Document;

namespace Landmark.Wpf.Client.ViewModels.Orders
{
    /// <summary>
    /// Printing of the order screen (labels, receipt, copies) and the label and stamp helpers the
    /// search and process screens share with it.
    /// </summary>
    public partial class ViewModelOrder
    {
        #region Buttons of the order screen
        public void PrintMailBackLabel() => MyImageViewerView?.PrintDocumentMailLabel();

        public void PrintLabelManual() => MyImageViewerView?.PrintDocumentLabel();

        public void PrintLabelCopyManual() => MyImageViewerView?.ViewModel?.PrintDocumentLabelCopy();

        /// <summary>
        /// Prints the documents when the order carries a copy fee.
        /// </summary>
        public void PrintCopyFeeDocuments()
        {
            Main.DomainServiceCalls.InitFeeCalculationClass(false);
            var copyFee = FeeCalculation.GetCopyFee();
            if (CurrentItem == null || copyFee == null) return;
            if (CurrentItem.Documents.Any(d => d.IsFeeAttachedByDescString(copyFee.Description)))
                MyImageViewerView?.PrintAllDocuments();
        }

        /// <summary>
        /// Opens the receipt reports (ProgramControl "receipt") for this order.
        /// </summary>
        public void PrintReceiptManual()
        {
            if (CurrentItem == null || CurrentItem.Id == 0) return;
            ShowReports("receipt", new Dictionary<string, string>
            {
                { "orderid", CurrentItem.Id.ToString() },
                { "receiptid", (CurrentReceipt?.Id ?? 0).ToString() }
            });
        }

        public void PrintAll()
        {
            PrintReceiptManual();
            PrintLabelManual();
            PrintMailBackLabel();
        }

        /// <summary>
        /// Opens in the Reports view every query of the given ProgramControl, its parameters filled
        /// from values (by parameter name, lower case).
        /// </summary>
        private static void ShowReports(string programControl, Dictionary<string, string> values)
        {
            var queries = Main.Instance().QueryService.GetAllQueries().Where(x => x.ProgramControl.NullSafeTrim().ToLower() == programControl).ToList();
            foreach (var query in queries)
                foreach (var parameter in query.QueryParameters)
                {
                    string value;
                    if (values.TryGetValue((parameter.Parameter ?? "").Trim().ToLower(), out value))
                        parameter.ParamValue = value;
                }
            NavigationController.NavigateToView(NavigationController.Workspace.Reports, "Landmark.Wpf.Client.Views.ReportsView",
                "SelectTheseReportsAndPresentInPreviewTab", queries);
        }
        #endregion

        #region Shared label and stamp helpers
        /// <summary>
        /// Prints the label endorsement (the transfer-form label when transferForm) of the document,
        /// or of every document of the order when allDocuments or copyLabelForAllDocuments, with the
        /// postfix text added; without quiet, a missing label endorsement is reported.
        /// </summary>
        public static void PrintDocumentLabel(Order order, Document doc, string printerName, IMessageBoxService messageBoxService,
            bool allDocuments = false, bool transferForm = false, string annotationPostfixText = "", bool copyLabel = false,
            bool copyLabelForAllDocuments = false, bool quiet = false)
        {
            var docs = allDocuments || copyLabelForAllDocuments ? order.Documents.ToList() : new List<Document> { doc };
            var type = transferForm ? EndorsementStampType.TransferFormLabel : EndorsementStampType.Label;
            foreach (var d in docs)
            {
                var stamp = Main.Instance().OrderService.GetClerkStamp(order, d, null, type, null, null);
                if (stamp == null)
                {
                    if (!quiet)
                        messageBoxService?.Show("No label endorsement is set up.", "No Label");
                    return;
                }
                stamp.CopyLabelFound = copyLabel;
                var text = stamp.AnnotationText + annotationPostfixText;
                List<string> lines = text.Split("||".ToCharArray(), StringSplitOptions.RemoveEmptyEntries).ToList();
                using (PrintItem item = new PrintItem(lines, GetStampPrinterName(printerName, stamp)))
                {
                    item.SetParameters(stamp.CreateStampSettings(SaveFormat.BlackAndWhite, Main.Instance().GetSettingValue, false, 0, 0, 0, 0, 1));
                    item.PrintToPrinter();
                }
            }
        }

        /// <summary>
        /// The printer saved for the stamp's own printer type, when the stamp names one and a printer
        /// is chosen for it; else the given printer.
        /// </summary>
        public static string GetStampPrinterName(string printerName, EndorsementStamp stamp)
        {
            if (stamp?.PrinterType == null) return printerName;
            var own = ViewModelSelectPrinter.GetPrinterName(stamp.PrinterType.Value);
            return own.IsEmpty() ? printerName : own;
        }

        /// <summary>
        /// The custom stamps of a type: the endorsements whose code starts with the type code, kept
        /// to those of the document's book (endorsements tied to no book count for every book).
        /// A document without a book gets them only when showForNonBooked; null when none.
        /// </summary>
        public static List<CustomStamp> GetByTypeCustomStamp(Document doc, string typeCode, bool customWidth = false,
            bool showForNonBooked = true, Receipt receipt = null)
        {
            if (doc == null || typeCode.IsEmpty()) return null;
            var bookId = doc.DocType?.BookId ?? 0;
            if (bookId == 0 && !showForNonBooked) return null;
            var stamps = Main.Endorsements
                .Where(e => e.Code.NullSafeTrimToLower().StartsWith(typeCode.NullSafeTrimToLower())
                    && (e.Books.Count == 0 || e.Books.Any(b => b.Id == bookId)))
                .Select(e => new CustomStamp
                {
                    Endorsement = e,
                    Code = e.Code,
                    Description = e.Description,
                    CustomWidth = customWidth,
                    SetImage = () => GetCustomStampImage(doc, e, receipt)
                }).ToList();
            return stamps.Count == 0 ? null : stamps;
        }

        private static CustomStampImage GetCustomStampImage(Document doc, Endorsement endorsement, Receipt receipt)
        {
            var stamp = Main.Instance().OrderService.GetClerkStamp(doc.Order, doc, null, EndorsementStampType.Null, receipt, null, true, endorsement.Code);
            var image = AnnotateStamp.GetStampImage(null, stamp.CreateStampSettings(SaveFormat.BlackAndWhite, Main.Instance().GetSettingValue, false, 0, 0, 0, 0, 1));
            return new CustomStampImage { Image = image.Image, Width = image.Width, Height = image.Height, X = stamp.XLoc, Y = stamp.YLoc };
        }

        /// <summary>
        /// Empty when the steps before the process are done for the order; else what is missing. The
        /// image QC step is due where the QC position places it, unless QC is off at full service.
        /// </summary>
        public static string PreviousProcessCompleted(Order order, ProcessQueue process, QCProcessPositionType qcPosition, QCFullServiceType qcFullService)
        {
            var qcRequired = qcFullService != QCFullServiceType.NOTVisibleAtFullServiceDoNothing;
            var missing = new List<string>();
            switch (process)
            {
                case ProcessQueue.DocPrep:
                    if (!order.IsScanProcessComplete()) missing.Add("Scan");
                    if (qcRequired && qcPosition == QCProcessPositionType.AfterScan && !order.IsImageQCProcessComplete()) missing.Add("Image QC");
                    break;
                case ProcessQueue.Cashier:
                    if (!order.IsDocPrepProcessComplete()) missing.Add("Doc Prep");
                    if (qcRequired && qcPosition != QCProcessPositionType.AfterCashier && !order.IsImageQCProcessComplete()) missing.Add("Image QC");
                    break;
                case ProcessQueue.QC:
                    if (qcPosition == QCProcessPositionType.AfterScan && !order.IsScanProcessComplete()) missing.Add("Scan");
                    if (qcPosition == QCProcessPositionType.AfterDocPrep && !order.IsDocPrepProcessComplete()) missing.Add("Doc Prep");
                    if (qcPosition == QCProcessPositionType.AfterCashier && !order.IsPosted()) missing.Add("Cashier");
                    break;
                case ProcessQueue.Return:
                    if (!order.IsPosted()) missing.Add("Cashier");
                    if (qcRequired && qcPosition == QCProcessPositionType.AfterCashier && !order.IsImageQCProcessComplete()) missing.Add("Image QC");
                    break;
            }
            return missing.Count == 0 ? "" : "These steps are not complete for this transaction: " + string.Join(", ", missing) + ".";
        }
        #endregion
    }
}
