/*
 * A mutable value type with six public fields: the string VR_str, the int Length, a
 * ValueLengthRule Restrict, the flags Check_form and Is_string, and an ImageGear value
 * representation. Its constructor assigns each argument to its field without validation.
 */
namespace Dicom.TransferSyntaxTables
{
    internal struct ValueRepresentationInfo
    {
        public string VR_str;
        public int Length;
        public ValueLengthRule Restrict;
        public bool Check_form;
        public bool Is_string;
        public ImageGear.Formats.DICOM.ImGearDICOMValueRepresentations VR_mode;

        public ValueRepresentationInfo(string vrString, int length, ValueLengthRule restrict, bool checkForm, bool isString, ImageGear.Formats.DICOM.ImGearDICOMValueRepresentations vrMode)
        {
            VR_str = vrString;
            Length = length;
            Restrict = restrict;
            Check_form = checkForm;
            Is_string = isString;
            VR_mode = vrMode;
        }
    }
}
