/*
 * Names EXIF LightSource tag values; the numbering has gaps at 5 to 8 and 16, and 255 means Other.
 */
namespace ImageGear.Formats.EXIF
{
	/// <summary>
	/// EXIF light source enum
	/// </summary>
	public enum ImGearEXIFLightSource
	{
		/// <summary>
		/// A raw value outside the list, such as 5, still casts to this enum but matches no named
		/// member.
		/// </summary>
		Unknown              = 0,
		Daylight             = 1,
		Fluorescent          = 2,
		Tungsten             = 3,
		Flash                = 4,
		FineWeather          = 9,
		CloudyWeather        = 10,
		Shade                = 11,
		DaylightFluorescent  = 12,
		DayWhiteFluorescent  = 13,
		CoolWhiteFluorescent = 14,
		WhiteFluorescent     = 15,
		StandardLightA       = 17,
		StandardLightB       = 18,
		StandardLightC       = 19,
		D55                  = 20,
		D65                  = 21,
		D75                  = 22,
		D50                  = 23,
		ISOStudioTungsten    = 24,
		Other                = 255
	}
}
