/*
 * Names maker note layouts, from a bare IFD to prefixed forms; it is marked Obsolete in favour of
 * ImGearEXIFMakerNoteType, and UNKNOWN (0) is the default.
 */
using System;

namespace ImageGear.Formats
{
	using System;

	
	/// <summary>
	/// Maker note type enum
	/// </summary>
    [Obsolete("MakerNoteType is an internal enumeration which will be removed from the public API in a future release. Use ImGearEXIFMakerNoteType instead.")]
    public enum MakerNoteType
	{
		UNKNOWN						= 0,
		IFD							= 1,
		IFD_PREFIXED				= 2, 	  
		TIF_HEADER_PREFIXED			= 3,
		IFD_PREFIXED_OFFSET_II		= 4
	}
}
