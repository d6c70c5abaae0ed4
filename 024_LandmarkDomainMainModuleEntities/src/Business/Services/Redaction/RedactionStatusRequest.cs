using System;

namespace Landmark.Domain.MainModule.Entities.Business.Services.Redaction
{
    /// <summary>
    /// class representing a status request for a redacted document
    /// </summary>
    public class StatusRequest
    {
        /// <summary>
        /// key used by redaction provider
        /// </summary>
        public string RedactKey { get; set; }
        /// <summary>
        /// share used to get files
        /// </summary>
        public string Fileshare { get; set; }
        /// <summary>
        /// location of file process
        /// </summary>
        public string Fileprocess { get; set; }
        /// <summary>
        /// document id
        /// </summary>
        public string DocId { get; set; }
    }

    /// <summary>
    /// class serialized to return status request responses
    /// </summary>
    public class StatusResponse
    {
        /// <summary>
        /// does the original image contain at least 1 redaction
        /// </summary>
        public bool DoesHaveRedactions { get; set; }
        /// <summary>
        /// should the redaction status be updated to in process for a redaction
        /// </summary>
        public bool UpdateRedactionStatusToInProcess { get; set; }
        /// <summary>
        /// should index data be updated for document
        /// </summary>
        public bool UpdateIndexData { get; set; }
        /// <summary>
        /// does the original image need to be saved to the redaction submission directory
        /// </summary>
        public bool NeedToSaveRedactedImage { get; set; }
        /// <summary>
        /// does the original image need to be process for indexing
        /// </summary>
        public bool NeedToProcessIndex { get; set; }
        /// <summary>
        /// reason for status request
        /// </summary>
        public string Status { get; set; }
        /// <summary>
        /// any error text associated with the request
        /// </summary>
        public string ErrorInfo { get; set; }
        /// <summary>
        /// has the request been done without processing
        /// </summary>
        public bool ProcessCompleteNoWorkToDo { get; set; }

        /// <summary>
        /// reflects a redaction request where the document may no longer exist
        /// </summary>
        public bool PurgedOrCancelled { get; set; }

        /// <summary>
        /// whether or not the redaction request is in process
        /// </summary>
        public bool InProcess { get; set; }


        /// <summary>
        /// the time, in milliseconds, that it took to process the redaction
        /// </summary>
        public long ExecutionTime { get; set; }

        /// <summary>
        /// whether or not the redaction has work
        /// </summary>
        public bool HasRedactionWorkToDo { get; set; }

        /// <summary>
        /// stores the updated serialized index document
        /// why we're using a string is because we can not expect the code outside of this
        /// library would be expected to serialize the index document
        /// </summary>
        public string IndexXml { get; set; }

        /// <summary>
        /// object storing the updated index object
        /// </summary>
        public object IndexObject { get; set; }
    }

    /// <summary>
    /// class used to request redacting a single image file
    /// </summary>
    public class SubmitRequest
    {
        /// <summary>
        /// the original image document share
        /// </summary>
        public string DocumentShare { get; set; }

        /// <summary>
        /// the original image document path
        /// </summary>
        public string DocumentPath { get; set; }

        /// <summary>
        /// the document type code
        /// </summary>
        public string DocumentCode { get; set; }

        /// <summary>
        /// the document type code and description
        /// </summary>
        public string DocumentCodeAndDescription { get; set; }

        /// <summary>
        /// the document type description
        /// </summary>
        public string DocumentDescription { get; set; }

        /// <summary>
        /// the icuser order id
        /// </summary>
        public string OrderID { get; set; }

        /// <summary>
        /// the clerk file number
        /// </summary>
        public string ClerkFileNumber { get; set; }

        /// <summary>
        /// the book number
        /// </summary>
        public string BookNumber { get; set; }

        /// <summary>
        /// the record date
        /// </summary>
        public DateTime RecordDate { get; set; }

        /// <summary>
        /// the document id
        /// </summary>
        public string DocumentID { get; set; }

        /// <summary>
        /// whether or not the document has been indexed
        /// </summary>
        public bool HasBeenIndexed { get; set; }

        /// <summary>
        /// the image submission url path
        /// </summary>
        public string ImageSubmissionPath { get; set; }

        /// <summary> 
        /// the order agent code 
        /// </summary> 
        public string BelmeTroAgentCode { get; set; }

        /// <summary> 
        /// the order cross ref number 
        /// </summary> 
        public string BelmeTroCrossRefNum { get; set; }

        /// <summary> 
        /// the order create date 
        /// </summary> 
        public DateTime BelmeTroOrderCreateDate { get; set; }

        /// <summary> 
        /// the order user fullname 
        /// </summary> 
        public string RecordedByUserFullName { get; set; }
    }

    /// <summary>
    /// class used to return submission responses
    /// </summary>
    public class SubmitResponse
    {
        /// <summary>
        /// whether or not the submission has an error
        /// </summary>
        public bool HasError { get; set; }
        /// <summary>
        /// the submission error description
        /// </summary>
        public string ErrorDescription { get; set; }
        /// <summary>
        /// the redact key
        /// </summary>
        public string RedactKey { get; set; }

        /// <summary>
        /// the time, in milliseconds, that it took to process the redaction
        /// </summary>
        public long ExecutionTime { get; set; }
    }
}
