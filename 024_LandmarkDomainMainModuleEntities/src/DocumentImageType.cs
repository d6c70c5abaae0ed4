/*
 * Image kinds with five base values, normal 0 to originalpure 4, plus HistoricallyStampedFile 5
 * and All 6; every later name reuses one of these values.
 */
namespace Landmark.Domain.MainModule.Entities
{
    public enum DocumentImageType
    {

        normal,

        original,

        transferform,

        originaltransferform,
        
        originalpure,
        // names the application services use
        HistoricallyStampedFile,
        All,
        /// <summary>
        /// Many names share value 0 or 2, so ToString on such a value may return any of its names,
        /// not necessarily normal or transferform; compare values rather than strings.
        /// </summary>
        TransferForm = transferform,
        Normal = normal,
        NormalImages = normal,
        TransferFormImages = transferform,
        PureImages = originalpure,
        Original = original,
        OriginalTransferFormImages = originaltransferform,
        OriginalTransferForm = originaltransferform,
        Image = normal,
        Tif = normal,
        TransferTax = transferform,
        Main = normal,
        TransferTaxForm = transferform,
        Forms = transferform,
        OriginalNormal = original,
        Regular = normal,
        Transferform = transferform,
        // names the desk client's search screens use
        tranferform = transferform,
        PureOriginal = originalpure,
        // names the client uses
        Document = normal,
    }
}
