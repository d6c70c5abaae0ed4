/*
 * Maps EXIF ExposureProgram tag values 0 to 8 to names, where 0 means no program was recorded.
 */
namespace ImageGear.Formats.EXIF
{
	/// <summary>
	/// EXIF exposure program enum
	/// </summary>
	public enum ImGearEXIFExposureProgram
	{
		Undefined        = 0,
		Manual           = 1,
		NormalProgram    = 2,
		AperturePriority = 3,
		ShutterPriority  = 4,
		CreativeProgram  = 5,
		ActionProgram    = 6,
		PortraitMode     = 7,
		LandscapeMode    = 8
	}
}
