/*
 * Printer kinds numbered by position from report at zero.
 */
namespace Landmark.Domain.MainModule.Entities
{

    public enum PrinterTypes
    {
        report,
        image,
        label,
        checkendorsement,
        plats,
        largeCopies,
        Receipt,
        slip,
        Workstation,
        // printers the client names
        Index,
        /// <summary>
        /// Index is 9; Maillabel through ImageStream follow as 10 to 13.
        /// </summary>
        Maillabel,
        Document,
        LegalDocument,
        ImageStream,
    }
}
