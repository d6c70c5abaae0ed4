using System;

namespace ImageGear.Formats.DICOM
{
	#region ImGearDICOMPlanarConfigurations

	/// <summary>
	/// An enumeration type listing the available planar configurations</summary>
	/// <remarks>
	/// While pixel	data is typically described as an array	of bytes, depending upon the number of
	/// <i>#ImageGear.Formats.DICOM.ImGearDICOMPixelDataInformation.SamplesPerPixel</i> and the
	/// number of <i>#ImageGear.Formats.DICOM.ImGearDICOMPixelDataInformation.BitsAllocated</i>, it may be
	/// interpreted as a multiplexed array of bytes (words or long words).</p>
	/// <p><b>Returns:</b></p>
	/// <ul>
	///		<li><b>PIXEL_BY_PIXEL</b>: Pixel are stored pixel by pixel; eg, for a color image, a pixel
	///		consists of a red, green, and blue sample; and the image consists of a sequence of pixels.</li>
	///		<li><b>PLANE_BY_PLANE</b>: Pixel are stored plane by plane; eg, for a color image, the red
	///		samples consist of all the red pixels in the image, the green samples consists of all the
	///		gree pixels in the image, and the image consists a sequence of the red, green, and blue planes.</li>
	/// </ul></remarks>
	/// <seealso cref="ImGearDICOMPixelDataInformation">DICOM Declarations</seealso>
	public enum ImGearDICOMPlanarConfigurations
	{
		/// <summary>Pixel	by pixel.</summary>
		PIXEL_BY_PIXEL = 0,
		/// <summary>Plane	by	plane.</summary>
		PLANE_BY_PLANE = 1
	}

	#endregion

	#region ImGearDICOMPhotoInterpretations

	/// <summary>
	/// An enumeration type listing the available image encodings</summary>
	/// <remarks>This type of value indicates how the pixel should be displayed.</remarks>
	/// <seealso cref="ImGearDICOMPixelDataInformation">DICOM Declarations</seealso>
	public enum ImGearDICOMPhotoInterpretations
	{
		/// <summary>
		/// Zero is kept for a colour interpretation that is absent or not recognised, so an unset
		/// value never reads as a real encoding such as MONOCHROME1.
		/// </summary>
		UNKNOWN = 0,
		/// <summary>The pixel data represent a single	monochrome image	plane.
		/// <i>The minimum sample value should	be	displayed	as	full	bright	and	the
		/// maximum	value as	full dark.</i></summary>
		MONOCHROME1 = 1,
		/// <summary>The pixel data represent a single	monochrome image	plane.
		/// <i>The minimum sample value should	be	displayed	as	full	dark	and	the
		/// maximum	value as	full bright.</i></summary>
		MONOCHROME2 = 2,
		/// <summary>The pixel data constitutes a single	image	plane	which	represents
		/// the	index of a lookup	table (LUT) of RGB	color values.</summary>
		PALETTE_COLOR = 3,
		/// <summary>The pixel data represent a	color image described by 1 red, 1 green,	and 1
		/// blue image	plane	(or	sets of these	three), unless a planar	configuration voxel indicates
		/// otherwise.</summary>
		RGB = 4,
		/// <summary>
		/// Listed with the other colour spaces; like RGB it describes colour samples rather than a
		/// single monochrome plane or a palette index.
		/// </summary>
		HSV = 5,
		/// <summary>
		/// The numeric values run in sequence from UNKNOWN; inserting a member in the middle would
		/// shift every later value and change the meaning of values already stored.
		/// </summary>
		ARGB = 6,
		/// <summary>
		/// Four colour samples per pixel instead of the three used by RGB, so any code that derives
		/// the sample count from this value must allow for four.
		/// </summary>
		CMYK = 7,
		/// <summary>The pixel model is YBR (full range). Note: this is in contrast to the YBR_FULL_422
		/// Photometric Interpretation, which includes subsampling.</summary>
		YBR_FULL = 8,
		/// <summary>The pixel data constitutes a color image with pixels in a YBR_FULL color space,
		/// but subsampled.
		/// Sampling should be 4:2:2 as defined in ISO 10918, where each row of Cb and Cr components
		/// is half the number of Y components.
		/// The resulting 2 right most columns or pixels need to be handled specially.</summary>
		YBR_FULL_422 = 9,
		/// <summary>The pixel data constitutes a color image with pixels in a YBR_FULL color space,
		/// but subsampled using a specified 4:2:2.</summary>
		YBR_PARTIAL_422 = 10,
		/// <summary>The pixel model is YBR_ICT. For use with the lossy JPEG 2000 Image Compression
		/// transfer syntax.</summary>
		YBR_ICT = 11,
		/// <summary>The pixel model is YBR_RCT. For use with the lossless JPEG 2000 Image Compression
		/// transfer syntax.</summary>
		YBR_RCT = 12
	}

	#endregion

	#region ImGearDICOMPixelRepresenations

	/// <summary>
	/// An enumeration type listing the available pixel representations</summary>
	/// <seealso cref="ImGearDICOMPixelDataInformation">DICOM Declarations</seealso>
	public enum ImGearDICOMPixelRepresenations
	{
		/// <summary>The	pixel samples are to be interpreted as	unsigned	integer binary	data.</summary>
		UNSIGNED = 0,
		/// <summary>The	pixel samples are to be interpreted as	2's	complement binary	data.</summary>
		COMPLEMENT_2S = 1,
		/// <summary>
		/// Kept well clear of 0 and 1, the only two standard values, so an unread or invalid pixel
		/// representation never passes for unsigned or two's complement data.
		/// </summary>
		UNKNOWN = 99
	}

	#endregion

	#region ImGearDICOMServiceObjectPairs

	/// <summary>
	/// An enumeration type listing the Service and Object pairs supported</summary>
	/// <remarks>Applications that support a DIMSE-based protocol use Service/Object Pair (SOP)
	/// classes in order to be able to perform unambiguous actions on data sets. SOP classes define
	/// a service and an information object.</remarks>
	/// <seealso cref="ImGearDICOMApplication">DICOM Declarations</seealso>
	public enum ImGearDICOMServiceObjectPairs
	{
		/// <summary>
		/// Zero means no service/object pair is selected; every member after it takes the next
		/// value in order, so the list order itself defines each member's number.
		/// </summary>
		NULL = 0,
		/// <summary>
		/// Numbered 1 because it follows NULL directly; each later member is one more than the
		/// member before it.
		/// </summary>
		VERIFICATION,
		MEDIA_STORAGE_DIR_STORAGE,
		BASIC_STUDY_CONTENT_NOTIFICATION,
		STORAGE_COMMITMENT_PUSH_CLASS,
		STORAGE_COMMITMENT_PUSH_INSTANCE,
		STORAGE_COMMITMENT_PULL_CLASS,
		STORAGE_COMMITMENT_PULL_INSTANCE,
		PROCEDURAL_EVENT_LOGGING,
		PROCEDURAL_EVENT_LOGGING_INSTANCE,
		SUBSTANCE_ADMINISTRATION_LOGGING,
		SUBSTANCE_ADMINISTRATION_LOGGING_INSTANCE,
		DICOM_UID_REGISTRY,
		DICOM_CONTROLLED_TERMINOLOGY,
		DICOM_APP_CONTEXT,
		PAT_MGMT_DET,
		PAT_MGMT_META,
		VISIT_MGMT_DET,
		STUDY_MGMT_DET,
		STUDY_MGMT_COMP,
		MOD_PERF_PROC_STEP,
		MOD_PERF_PROC_STEP_RETRIEVE,
		MOD_PERF_PROC_STEP_NOTIFY,
		RESULT_MGMT_DET,
		RESULT_MGMT_META,
		STUDY_MGMT_META,
		INTERP_MGMT_DET,
		STORAGE_SERVICE_CLASS,
		BASIC_FILM_SESSION,
		BASIC_FILM_BOX,
		BASIC_GRAY_IMG_BOX,
		BASIC_COLOR_IMG_BOX,
		REF_IMG_BOX,
		BASIC_GRAY_PRINT_MGMT_META,
		REF_GRAY_PRINT_MGMT_META,
		PRINT_JOB,
		BASIC_ANNOTATION_BOX,
		PRINTER,
		PRINTER_CONFIGURATION_RETRIEVAL,
		PRINTER_INSTANCE,
		PRINTER_CONFIGURATION_RETRIEVAL_INSTANCE,
		BASIC_COLOR_PRINT_MGMT_META,
		REF_COLOR_PRINT_MGMT_META,
		VOI_LUT_BOX,
		PRESENTATION_LUT,
		IMG_OVLY_BOX,
		BASIC_PRINT_IMAGE_OVERLAY_BOX,
		PRINT_QUEUE_INSTANCE,
		PRINT_QUEUE_MGMT,
		STORED_PRINT_STORAGE,
		HARDCOPY_GRAYSCALE_STORAGE,
		HARDCOPY_COLOR_STORAGE,
		PULL_PRINT_REQUEST,
		PULL_STORED_PRINT_MGMT_META,
		MEDIA_CREATION_MANAGEMENT_UID,
		CR_STORAGE,
		DIGI_XRAY_PRES_IMG_STORAGE,
		DIGI_XRAY_PROC_IMG_STORAGE,
		DIGI_MAMMO_PRES_IMG_STORAGE,
		DIGI_MAMMO_PROC_IMG_STORAGE,
		DIGI_INTRA_ORAL_PRES_IMG_STORAGE,
		DIGI_INTRA_ORAL_PROC_IMG_STORAGE,
		CT_STORAGE,
		CT_ENHANCED_STORAGE,
		/// <summary>
		/// The __RET suffix marks the older class of the pair; the unsuffixed member that follows
		/// keeps its own separate value, so the two must not be merged.
		/// </summary>
		USMF_STORAGE__RET,
		USMF_STORAGE,
		MR_STORAGE,
		MR_ENHANCED_IMAGE_STORAGE,
		MR_SPECTROSCOPY_STORAGE,
		/// <summary>
		/// Declared here, well before NM_STORAGE further down, so the old and current classes have
		/// unrelated numbers and cannot be found from one another by offset.
		/// </summary>
		NM_STORAGE__RET,
		US_STORAGE__RET,
		US_STORAGE,
		SC_STORAGE,
		SC_MF_SINGLE_BIT_IMAGE_STORAGE,
		SC_MF_GRAYSCALE_BYTE_IMAGE_STORAGE,
		SC_MF_GRAYSCALE_WORD_IMAGE_STORAGE,
		SC_MF_TRUE_COLOR_IMAGE_STORAGE,
		OVERLAY_STORAGE,
		CURVE_STORAGE,
		WAVEFORM_STORAGE,
		WAVEFORM_12_LEAD_ECG_STORAGE,
		WAVEFORM_ECG_STORAGE,
		WAVEFORM_GEN_ECG_STORAGE,
		WAVEFORM_AUDIO_STORAGE,
		AMBULATORY_ECG_WAVEFORM_STORAGE,
		WAVEFORM_HEMO_STORAGE,
		CARDIAC_ELECTROPHYSIOLOGY_WAVEFORM_STORAGE,
		BASIC_VOICE_AUDIO_WAVEFORM_STORAGE,
		MOD_LUT_STORAGE,
		VOI_LUT_STORAGE,
		GRAY_SOFTCOPY_PRES_STATE_STORAGE,
		COLOR_SOFTCOPY_PRES_STATE_STORAGE,
		PSEUDO_COLOR_SOFTCOPY_PRES_STATE_STORAGE,
		BLENDING_SOFTCOPY_PRES_STATE_STORAGE,
		XRAY_ANGIO_STORAGE,
		XRAY_ENHANCED_XA_IMAGE_STORAGE,
		XRAY_RF_STORAGE,
		ENHANCED_XRF_IMAGE_STORAGE,
		XRAY_ANGIO_BI_PLANE_STORAGE,
		XRAY_3D_ANGIOGRAPHIC_STORAGE,
		XRAY_3D_CRANIOFACIAL_STORAGE,
		NM_STORAGE,
		RAW_DATA_STORAGE,
		SPATIAL_REGISTRATION_STORAGE,
		SPATIAL_FIDUCIALS_STORAGE,
		DEFORMABLE_SPATIAL_REGISTRATION_STORAGE,
		SEGMENTATION_STORAGE,
		REAL_WORLD_VALUE_MAPPING_STORAGE,
		VL_IMG_STORAGE,
		VL_MULTIFRAME_IMG_STORAGE,
		VL_ENDO_IMG_STORAGE,
		VIDEO_ENDOSCOPIC_IMAGE_STORAGE,
		VL_MICRO_IMG_STORAGE,
		VIDEO_MICROSCOPIC_IMAGE_STORAGE,
		VL_SLIDE_MICRO_IMG_STORAGE,
		VL_PHOTO_IMG_STORAGE,
		VIDEO_PHOTOGRAPHIC_IMAGE_STORAGE,
		OPHTHALMIC_PHOTOGRAPHY_8_BIT_IMAGE_STORAGE,
		OPHTHALMIC_PHOTOGRAPHY_16_BIT_IMAGE_STORAGE,
		STEREOMETRIC_RELATIONSHIP_STORAGE,
		OPHTHALMIC_TOMOGRAPHY_IMAGE_STORAGE,
		SR_TEXT_STORAGE,
		SR_AUDIO_STORAGE,
		SR_DETAIL_STORAGE,
		SR_COMPREHENSIVE_STORAGE,
		SR_BASIC_TEXT,
		SR_ENHANCED,
		SR_COMPREHENSIVE,
		PROCEDURE_LOG,
		SR_MAMMO_CAD,
		KEY_OBJECT_SELECTION_DOCUMENT,
		SR_CHEST_CAD,
		XRAY_RADIATION_DOSE_SR_STORAGE,
		ENCAPSULATED_PDF_STORAGE,
		ENCAPSULATED_CDA_STORAGE,
		PET_STORAGE,
		PET_CURVE_STORAGE,
		RT_IMG_STORAGE,
		RT_DOSE_STORAGE,
		RT_STRUCTURE_SET_STORAGE,
		RT_BEAMS_TREATMENT_RECORD_STORAGE,
		RT_TREATMENT_RECORD_STORAGE,
		RT_PLAN_STORAGE,
		RT_BRACHY_TREATMENT_RECORD_STORAGE,
		RT_TREATMENT_SUMMARY_RECORD_STORAGE,
		RT_ION_PLAN_STORAGE,
		RT_ION_BEAMS_TREATMENT_RECORD_STORAGE,
		/// <summary>
		/// The query and retrieve classes come in groups of three, find then move then get, for
		/// each root; code that steps through a group by offset depends on this order.
		/// </summary>
		PAT_ROOT_QR_FIND,
		PAT_ROOT_QR_MOVE,
		PAT_ROOT_QR_GET,
		STUDY_ROOT_QR_FIND,
		STUDY_ROOT_QR_MOVE,
		STUDY_ROOT_QR_GET,
		PAT_STUDY_ROOT_QR_FIND,
		PAT_STUDY_ROOT_QR_MOVE,
		PAT_STUDY_ROOT_QR_GET,
		MODALITY_WORKLIST_FIND,
		GEN_WORKLIST_MANAGEMENT_META,
		GEN_WORKLIST_FIND,
		GEN_SCHEDULED_PROC_STEP,
		GEN_PERFORMED_PROC_STEP,
		INSTANCE_AVAILABILITY_NOTIFICATION,
		RT_BEAMS_DELIVERY_INSTRUCTION_STORAGE,
		RT_CONVENTIONAL_MACHINE_VERIFICATION,
		RT_ION_MACHINE_VERIFICATION,
		UNIFIED_WORKLIST_PROC_STEP_SERVICE_CLASS,
		UNIFIED_PROC_STEP_PUSH,
		UNIFIED_PROC_STEP_WATCH,
		UNIFIED_PROC_STEP_PULL,
		UNIFIED_PROC_STEP_EVENT,
		UNIFIED_WORKLIST_PROC_STEP_INSTANCE,
		GENERAL_RELEVANT_PATIENT_INFORMATION_QUERY,
		BREAST_IMAGING_RELEVANT_PATIENT_INFORMATION_QUERY,
		CARDIAC_RELEVANT_PATIENT_INFORMATION_QUERY,
		HANGING_PROTOCOL_STORAGE,
		HANGING_PROTOCOL_INFORMATION_MODEL_FIND,
		HANGING_PROTOCOL_INFORMATION_MODEL_MOVE,
		PRODUCT_CHARACTERISTICS,
		SUBSTANCE_APPROVAL_QUERY,
		/// <summary>
		/// From here on, the private classes and colour palettes are numbered after all the
		/// standard classes; any new member must be added at the end so these numbers stay
		/// unchanged.
		/// </summary>
		GE_PLAN_STORAGE,
		GE_MACHINE_STORAGE,
		MSICOM3_LZW_STORAGE,
		HOT_IRON_COLOR_PALETTE_INSTANCE,
		PET_COLOR_PALETTE_INSTANCE,
		HOT_METAL_BLUE_COLOR_PALETTE_INSTANCE,
		PET_20_STEP_COLOR_PALETTE_INSTANCE,
		ENHANCED_MR_COLOR_IMAGE_STORAGE,
		ENHANCED_US_VOLUME_STORAGE,
		GENERAL_AUDIO_WAVEFORM_STORAGE,
		ARTERIAL_PULSE_WAVEFORM_STORAGE,
		RESPIRATORY_WAVEFORM_STORAGE,
		XA_XRF_GRAYSCALE_SOFTCOPY_PRES_STATE_STORAGE,
		BREAST_TOMOSYNTHESIS_IMAGE_STORAGE,
		SURFACE_SEGMENTATION_STORAGE,
		LENSOMETRY_MEASUREMENTS_STORAGE,
		AUTOREFRACTION_MEASUREMENTS_STORAGE,
		KERATOMETRY_MEASUREMENTS_STORAGE,
		SUBJECTIVE_REFRACTION_MEASUREMENTS_STORAGE,
		VISUAL_ACUITY_MEASUREMENTS_STORAGE,
		SPECTACLE_PRESCRIPTION_REPORTS_STORAGE,
		MACULAR_GRID_THICKNESS_AND_VOLUME_REPORT_STORAGE,
		COLON_CAD_SR_STORAGE,
		ENHANCED_PET_IMAGE_STORAGE,
		BASIC_STRUCTURED_DISPLAY_STORAGE,
		/// <summary>
		/// The retrieve classes added here stand apart from the grouped query and retrieve classes
		/// above, so offsets from that block do not reach them.
		/// </summary>
		COMPOSITE_INSTANCE_ROOT_RETRIEVE_MOVE,
		COMPOSITE_INSTANCE_ROOT_RETRIEVE_GET,
		COMPOSITE_INSTANCE_RETRIEVE_WITHOUT_BULK_DATA_GET,
		HANGING_PROTOCOL_INFORMATION_MODEL_GET,
		COLOR_PALETTE_STORAGE,
		COLOR_PALETTE_INFORMATION_MODEL_FIND,
		COLOR_PALETTE_INFORMATION_MODEL_MOVE,
		/// <summary>
		/// This is the last and highest value; code that sizes a table or checks a range by the
		/// final member moves with it when members are added.
		/// </summary>
		COLOR_PALETTE_INFORMATION_MODEL_GET
	}

	#endregion
}
