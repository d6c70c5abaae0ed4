/*
 * Defines the row types that the queue grids display. Each class is a flat set of properties, one
 * per grid column, and the DisplayName attribute on each property supplies the header text. All of
 * them derive from ManageQueueColumn, whose Source property holds the object the row was built
 * from. ProcessDataProvider hides Source from the grid and uses it to map a row back to that
 * object. Every other public property must carry a DisplayName, because the provider's constructor
 * reads the first such attribute of each one and fails if there is none.
 */
using System;
using System.ComponentModel;

namespace Landmark.Wpf.Client.ViewModel.Process;

/// <summary>
/// Row for a back-post batch. The DisplayName on each property becomes the column header, so
/// renaming a header means editing the attribute, not the property.
/// </summary>
public class BackPostBatchColumn : ManageQueueColumn
{
    [DisplayName("Back Post Batch ID")]
    public long Id { get; set; }

    [DisplayName("Description")]
    public string Description {get;set;}

    [DisplayName("Status")]
    public string StatusDescription {get;set;}

    [DisplayName("Count")]
    public int Count {get;set;}

    [DisplayName("Created By")]
    public string CreatedBy {get;set;}

    /// <summary>
    /// The three batch dates are nullable and independent of each other, so a batch that was never
    /// modified or completed can still form a row.
    /// </summary>
    [DisplayName("Create Date")]
    public DateTime? CreateDate {get;set;}

    [DisplayName("Modify Date")]
    public DateTime? ModifyDate {get;set;}

    [DisplayName("Complete Date")]
    public DateTime? CompleteDate {get;set;}
}

/// <summary>
/// Row for a document inside a back-post batch. It has no ID column, so the underlying record can
/// be reached only through Source.
/// </summary>
public class BackPostDocumentColumn : ManageQueueColumn
{
    [DisplayName("Description")]
    public string Description {get;set;}

    [DisplayName("Instrument #")]
    public string InstrumentNumber {get;set;}

    [DisplayName("Filing Date")]
    public DateTime? FilingDate {get;set;}

    [DisplayName("Record Date")]
    public DateTime? RecordDate {get;set;}

    [DisplayName("Recorded By")]
    public string RecordedBy {get;set;}

    [DisplayName("Index Date")]
    public DateTime? IndexDate {get;set;}

    [DisplayName("Indexed By")]
    public string IndexedBy {get;set;}

    [DisplayName("Opened By")]
    public string OpenedBy {get;set;}

    [DisplayName("Hold By")]
    public string HoldBy {get;set;}

    [DisplayName("Hold Date")]
    public DateTime? HoldDate {get;set;}

    [DisplayName("Hold Reason")]
    public string HoldReason {get;set;}
}

/// <summary>
/// Base of every row type. Implementing IManageQueueColumn is what lets
/// ProcessDataProvider&lt;T&gt;.GetProvider accept these classes as its R type.
/// </summary>
public abstract class ManageQueueColumn : IManageQueueColumn
{
    /// <summary>
    /// Holds the object the row was projected from. It has no DisplayName, and the provider filters
    /// it out of the columns by name, so any property named Source is hidden and skipped when
    /// headers are read.
    /// </summary>
    public object Source { get; set; }
}

/// <summary>
/// Row for a redaction request. It has the same columns as DocumentColumns plus a Request Date.
/// </summary>
public class RedactionRequestColumn : ManageQueueColumn
{
    /// <summary>
    /// Trans # is nullable here, as in the other queue rows, so a row can be built before a
    /// transaction number exists.
    /// </summary>
    [DisplayName("Trans #")]
    public long? TransNumber { get; set; }

    [DisplayName("Instrument #")]
    public string InstrumentNumber { get; set; }

    [DisplayName("Request Date")]
    public DateTime? RequestDate { get; set; }

    [DisplayName("Filing Date")]
    public DateTime? FilingDate { get; set; }

    [DisplayName("Record Date")]
    public DateTime? RecordDate { get; set; }

    [DisplayName("Recorded By")]
    public string RecordedBy { get; set; }

    [DisplayName("Index Date")]
    public DateTime? IndexDate { get; set; }

    [DisplayName("Indexed By")]
    public string IndexedBy { get; set; }

    [DisplayName("Opened By")]
    public string OpenedBy { get; set; }

    [DisplayName("Hold By")]
    public string HoldBy { get; set; }

    [DisplayName("Hold Date")]
    public DateTime? HoldDate { get; set; }

    [DisplayName("Hold Reason")]
    public string HoldReason { get; set; }
}

/// <summary>
/// Row for the return queue. ReturnAfterCashierColumn adds the ImageQC date and user to these four
/// columns.
/// </summary>
public class ReturnColumn : ManageQueueColumn
{
    [DisplayName("Bin #")]
    public string Bin { get; set; }

    [DisplayName("Trans #")]
    public long? TransNumber { get; set; }

    [DisplayName("Record Date")]
    public DateTime? RecordDate { get; set; }

    [DisplayName("Record By")]
    public string RecordBy { get; set; }
}

public class ReturnAfterCashierColumn : ManageQueueColumn
{
    [DisplayName("Bin #")]
    public string Bin { get; set; }

    [DisplayName("Trans #")]
    public long? TransNumber { get; set; }

    [DisplayName("ImageQC Date")]
    public DateTime? ImageQCDate { get; set; }

    [DisplayName("ImageQC By")]
    public string ImageQCBy { get; set; }

    [DisplayName("Record Date")]
    public DateTime? RecordDate { get; set; }

    [DisplayName("Record By")]
    public string RecordBy { get; set; }
}

/// <summary>
/// Row for the cashier queue with DocPrep date and user. CashierAfterDocPrepColumn has the same bin
/// and transaction columns but shows ImageQC date and user instead.
/// </summary>
public class CashierColumn : ManageQueueColumn
{
    [DisplayName("Bin #")]
    public string Bin { get; set; }

    [DisplayName("Trans #")]
    public long? TransNumber { get; set; }

    [DisplayName("DocPrep Date")]
    public DateTime? DocPrepDate { get; set; }

    [DisplayName("DocPrep By")]
    public string DocPrepBy { get; set; }
}

public class CashierAfterDocPrepColumn :  ManageQueueColumn
{
    [DisplayName("Bin #")]
    public string Bin { get; set; }

    [DisplayName("Trans #")]
    public long? TransNumber { get; set; }

    [DisplayName("ImageQC Date")]
    public DateTime? ImageQCDate { get; set; }

    [DisplayName("ImageQC By")]
    public string ImageQCBy { get; set; }
}

/// <summary>
/// Document row. Int64? is the same type as long?, so TransNumber matches the other row classes.
/// </summary>
public class DocumentColumns : ManageQueueColumn
{
    [DisplayName("Trans #")]
    public Int64? TransNumber {get;set;}

    [DisplayName("Instrument #")]
    public string InstrumentNumber {get;set;}

    [DisplayName("Filing Date")]
    public DateTime? FilingDate { get; set; }

    [DisplayName("Record Date")]
    public DateTime? RecordDate { get; set; }

    [DisplayName("Recorded By")]
    public string RecordedBy {get;set;}

    [DisplayName("Index Date")]
    public DateTime? IndexDate { get; set; }

    [DisplayName("Indexed By")]
    public string IndexedBy {get;set;}

    [DisplayName("Opened By")]
    public string OpenedBy {get;set;}

    [DisplayName("Hold By")]
    public string HoldBy {get;set;}

    [DisplayName("Hold Date")]
    public DateTime? HoldDate {get;set;}

    [DisplayName("Hold Reason")]
    public string HoldReason {get;set;}
}

/// <summary>
/// Order row led by a bin number. It has only the hold and opener columns, with none of the date,
/// agent or filing columns that OrderColumn has.
/// </summary>
public class OrderColumnWithBin : ManageQueueColumn
{
    [DisplayName("Bin #")]
    public string Bin {get;set;}

    [DisplayName("Trans #")]
    public Int64? TransNumber {get;set;}

    [DisplayName("Opened By")]
    public string OpenedBy {get;set;}

    [DisplayName("Hold By")]
    public string HoldBy {get;set;}

    [DisplayName("Hold Date")]
    public DateTime? HoldDate { get; set; }

    [DisplayName("Hold Reason")]
    public string HoldReason {get;set;}
}

/// <summary>
/// Widest order row. It adds submit and filing dates, agent, cross-reference, filing ID and
/// suspense columns to the hold columns.
/// </summary>
public class OrderColumn : ManageQueueColumn
{
    [DisplayName("Trans #")]
    public Int64? TransNumber {get;set;}

    [DisplayName("Opened By")]
    public string OpenedBy {get;set;}

    [DisplayName("Hold By")]
    public string HoldBy {get;set;}

    [DisplayName("Hold Date")]
    public DateTime? HoldDate { get; set; }

    [DisplayName("Hold Reason")]
    public string HoldReason {get;set;}

    [DisplayName("Submit Date")]
    public DateTime? SubmitDate { get; set; }

    [DisplayName("Filing Date")]
    public DateTime? FilingDate { get; set; }

    [DisplayName("Agent Name")]
    public string AgentName {get;set;}

    [DisplayName("Cross Ref Num")]
    public string CrossRefNum { get; set; }

    [DisplayName("Filing ID")]
    public string FilingId { get; set; }

    [DisplayName("Suspense Info")]
    public string SuspenseInfo { get; set; }
}
