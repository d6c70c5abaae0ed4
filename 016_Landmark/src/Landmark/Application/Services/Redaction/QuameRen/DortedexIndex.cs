namespace Landmark.Application.Services.Redaction.QuameRen
{
    /// <summary>
    /// Field item numbers of the provider's index data. Only Comment's number is known from the
    /// code (72000, the field QuameRen writes the document notes to); the others stand below zero,
    /// apart from every number read from a file, so no value is mapped to them until their numbers
    /// are known. The return-address parts are the field number plus the subfield number.
    /// </summary>
    public enum DortedexIndex : long
    {
        Comment = 72000,
        LegalComments = -1,
        ParcelId = -2,
        CRBookPage = -3,
        CRInstrument = -4,
        ReturnAddress = -1000,
        ReturnAddress1 = -999,
        ReturnAddress2 = -998,
        ReturnAddress3 = -997,
        ReturnCity = -996,
        ReturnState = -995,
        ReturnZip = -994
    }
}
