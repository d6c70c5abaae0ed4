/*
 * Holds the batch fields shared by the status, create and retrieve results, together with the
 * per-document records, status enums and the classification, validation, engine and error types
 * they nest. A response carries lists of BatchError and BatchDocument, and each BatchDocument
 * holds its classification, validation state and engine details as child objects.
 */
using System;
using System.Collections.Generic;

namespace Landmark.Application.Services.Redaction.CSIRedaction.Models
{
    internal class BaseResponse
    {
        public int BatchId { get; set; }
        public string Name { get; set; }
        public string ClassName { get; set; }
        public int WorkflowId { get; set; }
        public string RunId { get; set; }
        public int DocumentCount { get; set; }
        public int PageCount { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateModified { get; set; }
        public BatchStatus Status { get; set; }
        public string CancelReason { get; set; }
        public string Process { get; set; }
        public List<BatchError> Errors { get; set; }
        public List<BatchDocument> Documents { get; set; }
    }

    /// <summary>
    /// Members take implicit values 0 through 5 in declaration order, so an unset Status reads as
    /// InFlight and reordering shifts the value of each later member.
    /// </summary>
    internal enum BatchStatus
    {
        InFlight,
        Completed,
        Archived,
        Error,
        Canceled,
        Purged
    }


    /// <summary>
    /// Through BaseBatchDocument it also has IntellidactId and a DocumentType kept apart from
    /// Classification.DocumentType.
    /// </summary>
    internal class BatchDocument : BaseBatchDocument
    {
        public string Name { get; set; }
        public int PageCount { get; set; }
        public DocumentClassification Classification { get; set; }
        public DocumentValidation ValidationStatus { get; set; }
        public DocumentEngine Engine { get; set; }
    }

    internal enum DocumentQueue
    {
        Red,
        Yellow,
        Green,
        Gray
    }

    internal class DocumentClassification
    {
        public string DocumentType { get; set; }
        public decimal Confidence { get; set; }
        public string Classifiers { get; set; }
    }

    /// <summary>
    /// Indexing and redaction review states are separate enums with the same members, so one cannot
    /// be assigned to the other without a cast.
    /// </summary>
    internal enum DocumentValidationIndexing
    {
        NotReviewed,
        InProgress,
        Suspended,
        Reviewed
    }

    internal enum DocumentValidationRedaction
    {
        NotReviewed,
        InProgress,
        Suspended,
        Reviewed
    }

    internal class DocumentEngine
    {
        public string Ocr { get; set; }
        public string Extraction { get; set; }
        public string Classification { get; set; }
    }

    internal class DocumentValidation
    {
        public DocumentValidationIndexing Indexing { get; set; }
        public DocumentValidationRedaction Redaction { get; set; }
    }

    internal class BatchError
    {
        public string Message { get; set; }
        public string StackTrace { get; set; }
    }
}
