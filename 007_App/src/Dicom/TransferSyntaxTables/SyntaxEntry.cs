/*
 * A value type that groups a transfer syntax enum value with its UID and name strings; GetByUid
 * reads only the enum value.
 */
using ImageGear.Formats.DICOM;

namespace Dicom.TransferSyntaxTables
{
  internal struct SyntaxEntry
  {
    public ImGearDICOMTransferSyntaxes TransferSyntax;
    public string Uid;
    public string Name;

    public SyntaxEntry(ImGearDICOMTransferSyntaxes transferSyntax, string uid, string name)
    {
      TransferSyntax = transferSyntax;
      Uid = uid;
      Name = name;
    }
  }
}
