/*
 * Declares internal enums for value-length rules, VR encoding kind and byte order, numbered from
 * zero in order; ByteOrder's default is Unknown.
 */
namespace Dicom.TransferSyntaxTables
{
    internal enum ValueLengthRule
    {
        UpToThisMaximum,
        FixedLength,
        DependsOnTrasSyntax,
        NotApplicable,
        NoMaxLength,
    }

    internal enum VrEncodingKind
    {
        Explicit,
        Implicut,
        Unknown,
    }

    internal enum ByteOrder
    {
        Unknown,
        Little,
        Big,
    }
}
