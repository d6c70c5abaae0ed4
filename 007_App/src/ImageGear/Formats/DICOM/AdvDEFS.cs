/*
 * Declares public DICOM enums for transfer syntaxes, value representations and pseudocolor
 * schemes, plus a struct of presentation-state option flags, all as plain data with no logic.
 * Warning 1591, about missing XML documentation on public members, is turned off so these
 * undocumented members build quietly.
 */
using System;
#pragma warning disable 1591

namespace ImageGear.Formats.DICOM
{
    /// <summary>
    /// No member has an explicit value, so each takes its position from zero: IMPLICIT_VR_LE is 0
    /// and the default, and inserting or reordering members shifts every later number.
    /// </summary>
    public enum ImGearDICOMTransferSyntaxes
    {
        IMPLICIT_VR_LE,
        EXPLICIT_VR_LE,
        EXPLICIT_VR_BE,
        DEFLATED_EXPLICIT_VR_LE,
        JPEG_BASELINE_PR_1,
        JPEG_EXTENDED_PR_2_4,
        JPEG_EXTENDED_PR_3_5,
        JPEG_SPECTRAL_NONH_PR_6_8,
        JPEG_SPECTRAL_NONH_PR_7_9,
        JPEG_FULL_PROG_NONH_PR_10_12,
        JPEG_FULL_PROG_NONH_PR_11_13,
        JPEG_LOSSLESS_NONH_PR_14,
        JPEG_LOSSLESS_NONH_PR_15,
        JPEG_EXTENDED_HIER_PR_16_18,
        JPEG_EXTENDED_HIER_PR_17_19,
        JPEG_SPECTRAL_HIER_PR_20_22,
        JPEG_SPECTRAL_HIER_PR_21_23,
        JPEG_FULL_PROG_HIER_PR_24_26,
        JPEG_FULL_PROG_HIER_PR_25_27,
        JPEG_LOSSLESS_HIER_PR_28,
        JPEG_LOSSLESS_HIER_PR_29,
        JPEG_LOSSLESS_NONH_FIRSTORDER_PR_14,
        JPEG_LS_LOSSLESS,
        JPEG_LS_LOSSY,
        JPEG_2K_LOSSLESS_ONLY,
        JPEG_2K,
        JPEG_2000_PART_2_MULTI_COMPONENT_IMAGE_COMPRESSION_Lossless_Only,
        JPEG_2000_PART_2_MULTI_COMPONENT_IMAGE_COMPRESSION,
        JPIP_REFERENCED,
        JPIP_REFERENCED_DEFLATE,
        MPEG2_MAIN_PROFILE,
        RLE,
        RFC_2557_MIME_ENCAPSULATION,
        XML,
        DEFAULT,
        UNKNOWN,
        PART_10,
        AUTODETECT,
        JPEG_LOSSY,
        JPEG_LOSSLESS,
        MPEG2_MAIN_PROFILE_HIGH_LEVEL
    }

    public enum ImGearDICOMValueRepresentations
    {
        /// <summary>
        /// None is pinned to 999 and ApplicationEntity restarts at 0, so the default value is
        /// ApplicationEntity, not None; the rest count up from there, ending with Unknown at 25 and
        /// UnlimitedText at 26.
        /// </summary>
        None = 999,
        ApplicationEntity = 0,
        AgeString,
        AttributeTag,	        
        CodeString,	           
        Date,		            
        DecimalString,             
        DateTime,                   
        FloatingPointSingle,		
        FloatingPointDouble,     
        IntegerString,	            
        LongString,	            
        LongText,		           
        OtherByteString,               
        OtherFloatString,              
        OtherWordString,
        PersonName,
        ShortString,                
        SignedLong,
        SequenceOfItems,
        SignedShort,
        ShortText,	           
        Time,
        UniqueIdentifier,	            
        UnsignedLong,	            
        UnsignedShort,		            	             
        Unknown,
        UnlimitedText
    }

	/// <summary>
	/// A default-constructed value has every flag false.
	/// </summary>
	public struct ImGearPresStateOptions
	{
		public bool UsePresentationLUT; 
		public bool UseModalityLUT;
		public bool UseVOILUT;
		public bool UseDisplayedArea;
		public bool UseOrientation;
		public bool UseAnnotations;
	}

    public enum ImGearPseudocolorSchemes
    {
        /// <summary>
        /// Explicit values 0 to 6 follow declaration order, so Default is also the zero value.
        /// </summary>
        Default = 0,
        OilFilm = 1,
        DarkBlueToBightRed = 2,
        GreenToRed = 3,
        RedGreenBlue = 4,
        Thermal = 5,
        BrightRainbow = 6
    }
}
