/*
 * Names EXIF SensingMethod tag values; numbering starts at 1 and skips 6, so 0 and 6 have no name.
 */
namespace ImageGear.Formats.EXIF
{
	/// <summary>
	/// EXIF sensing method enum
	/// </summary>
	public enum ImGearEXIFSensingMethod
	{
		Undefined                   = 1,
		OneChipColorAreaSensor      = 2,
		TwoChipColorAreaSensor      = 3,
		ThreeChipColorAreaSensor    = 4,
		ColorSequentialAreaSensor   = 5,
		TrilinearSensor             = 7,
		ColorSequentialLinearSensor = 8
	}
}
