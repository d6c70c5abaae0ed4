namespace Landmark.Domain.MainModule.Entities
{
    #region Namespaces

    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;

    #endregion Namespaces

    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface IExportFile
    {
        [DataMember]
        long Id { get; set; }

        [DataMember]
        string ExportFormat { get; set; }

        [DataMember]
        string ExportFormatDesc { get; set; }

        [DataMember]
        string AcceptanceCode { get; set; }

        [DataMember]
        string ExportFileName { get; set; }

        [DataMember]
        bool? ExportPending { get; set; }

        [DataMember]
        long? ExportFileNumber { get; set; }

        [DataMember]
        DateTime? LastExportDate { get; set; }

        [DataMember]
        DateTime? BackDate { get; set; }

        [DataMember]
        string BookTypes { get; set; }

        [DataMember]
        string LastExportCFN { get; set; }

        [DataMember]
        string LastReleasedClerkFileNumber { get; set; }

        [DataMember]
        DateTime? ReleasedThroughDate { get; set; }

        [DataMember]
        string ReleasedThroughCFN { get; set; }

        [DataMember]
        string ReleasedThroughBook { get; set; }

        [DataMember]
        string ReleasedThroughPage { get; set; }

        [DataMember]
        long CreateByUserId { get; set; }

        [DataMember]
        DateTime CreateDate { get; set; }

        [DataMember]
        long? ModifyByUserId { get; set; }

        [DataMember]
        DateTime? ModifyDate { get; set; }

        [DataMember]
        DateTime? LastExportDatePrev { get; set; }

        [DataMember]
        string LastExportCFNPrev { get; set; }

        [DataMember]
        bool? NONGaHistoricExport { get; set; }

        [DataMember]
        DateTime? HistoricFromDate { get; set; }

        [DataMember]
        DateTime? HistoricToDate { get; set; }
    }
}
