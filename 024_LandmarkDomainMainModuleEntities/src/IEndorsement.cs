namespace Landmark.Domain.MainModule.Entities
{
    #region Namespaces

    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;
    using FENRIZA.Domain.Core.Entities;

    #endregion Namespaces

    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface IEndorsement
    {
        [DataMember]
        long Id { get; set; }

        [DataMember]
        string Code { get; set; }

        [DataMember]
        string EndorsementText { get; set; }

        [DataMember]
        long CreateByUserId { get; set; }

        [DataMember]
        DateTime CreateDate { get; set; }

        [DataMember]
        long? ModifyByUserId { get; set; }

        [DataMember]
        DateTime? ModifyDate { get; set; }

        [DataMember]
        int? XLoc { get; set; }

        [DataMember]
        int? YLoc { get; set; }

        [DataMember]
        int? FontSize { get; set; }

        [DataMember]
        string FontName { get; set; }

        [DataMember]
        string TextColor { get; set; }

        [DataMember]
        string AnnotationTextDirection { get; set; }

        [DataMember]
        bool? AddWhiteSpace { get; set; }

        [DataMember]
        bool? PreserveOriginalImageDimensions { get; set; }

        [DataMember]
        string PageSideToApplyAnnotation { get; set; }

        [DataMember]
        int SequenceNumber { get; set; }

        [DataMember]
        string ImageFile { get; set; }

        [DataMember]
        int? HorzTextOffset { get; set; }

        [DataMember]
        bool? IsHtml { get; set; }

        [DataMember]
        bool? IsBarcode { get; set; }

        [DataMember]
        string PrinterType { get; set; }

        [DataMember]
        string Description { get; set; }

        [DataMember]
        TrackableCollection<Book> Books { get; set; }

        [DataMember]
        TrackableCollection<PaymentType> PaymentTypes { get; set; }

        [DataMember]
        TrackableCollection<Book> Books1 { get; set; }

        [DataMember]
        TrackableCollection<Book> Books11 { get; set; }

        [DataMember]
        TrackableCollection<DocumentType> DocumentTypes { get; set; }
    }

    public interface IEndorsementRelation
    {
        [DataMember]
        long? EndorsementMiddlePageId { get; set; }

        [DataMember]
        long? EndorsementLastPageId { get; set; }

        [DataMember]
        long? EndorsementId { get; set; }
    }
}
