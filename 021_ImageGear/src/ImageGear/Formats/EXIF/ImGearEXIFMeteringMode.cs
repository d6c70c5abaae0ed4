/*
 * Names EXIF MeteringMode tag values 0 to 6, with 0 for unknown and 255 for any other mode.
 */
namespace ImageGear.Formats.EXIF
{
	/// <summary>
	/// EXIF metering mode enum
	/// </summary>
	public enum ImGearEXIFMeteringMode
	{
		Unknown               = 0,
		Average               = 1,
		CenterWeightedAverage = 2,
		Spot                  = 3,
		MultiSpot             = 4,
		Pattern               = 5,
		Partial               = 6,
		Other                 = 255
	}
}
