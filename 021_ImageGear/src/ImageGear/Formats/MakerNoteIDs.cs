/*
 * Lists maker note identifiers by camera maker as small integers; the Obsolete attribute makes
 * each use raise a compiler warning, and UNCNOWN (0) is the enum's default value.
 */
using System;

namespace ImageGear.Formats
{
	using System;
	
	/// <summary>
	/// Maker note identifiers enum
	/// </summary>
    [Obsolete("MakerNoteIDs is an internal enumeration which will be removed from the public API in a future release.")]
    public enum MakerNoteIDs
	{
		UNCNOWN 		    = 0,
		OLYMPUS 		    = 1, 
		FUJI 			    = 2,
		NIKONType1 		    = 3,
		NIKONType2 		    = 4,
		EPSON 			    = 5, 
		RICOH 			    = 6, 
	    SANYO 			    = 7, 
		SIGMA 			    = 8, 
		PANASONIC 		    = 9, 
		LEICA 			    = 10, 
		PENTAX 			    = 11, 
		FOVEON 			    = 12, 
		OLYMPUS_Ver3        = 13
	}
}
