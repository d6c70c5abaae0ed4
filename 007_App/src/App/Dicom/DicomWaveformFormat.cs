/*
 * Renders the waveform held in a DICOM metadata tree, such as an ECG, as one vector page. Each
 * channel becomes a black polyline scaled to a fixed band height, and the bands are stacked
 * downwards under a patient header, with range labels, an optional zero baseline and a time axis
 * with ticks. The caller must pass a page carrying the metadata to SetSourcePage before LoadPage,
 * because LoadPage and BuildWaveformPage both read that shared field. LoadPage builds the page and
 * then attaches the source's trimmed metadata tree to it. Saving does nothing, raster and document
 * loading return null, and DetectFormat only probes the DICOM header.
 */
using System;
using ImageGear.Vector;
using ImageGear.Formats;
using ImageGear.Formats.DICOM;
using ImageGear.Core;

namespace App.Dicom
{
	/// <summary>
	/// Vector-page codec filter whose drawing path runs through LoadPage; it keeps the source page
	/// and the most recently built page as instance fields.
	/// </summary>
	class DicomWaveformFormat : CodecFilter
	{
		/// <summary>
		/// Together with the prefix size, DetectFormat needs 128 + 4 = 132 readable bytes before it
		/// probes the stream.
		/// </summary>
		protected const int MED_DCM_PREAMBLE_SIZE = 128;   //размер DICOM preamble
		protected const int MED_DCM_PREFIX_SIZE = 4;   //размер DICOM префикса

		/// <summary>
		/// Source page given through SetSourcePage; its metadata tree supplies the waveform
		/// sequence, the patient fields and the metadata attached to the result, so it must be set
		/// before LoadPage runs.
		/// </summary>
		ImGearPage Metadata;
		/// <summary>
		/// Holds the page most recently built by LoadPage.
		/// </summary>
		ImGearPage m_Page;

		//конструктор класса vector page plugin
		internal DicomWaveformFormat()
			: base()
		{		
			//регистрируем параметры
			m_Parameters.Add(new ImGearControlParameter(MEDParameters.IDS_WIDTH, (Object)512));
			// Each parameter is read back under the same name and cast in CreateOptions, so a name
			// or default type changed here must be matched there.
			m_Parameters.Add(new ImGearControlParameter(MEDParameters.IDS_SHOWHIDDENINFO, MEDParameters.IDS_VALUENO));
			m_Parameters.Add(new ImGearControlParameter(MEDParameters.IDS_FONTPATH, (Object)false));
			m_Parameters.Add(new ImGearControlParameter(MEDParameters.IDS_BKCOLOR, (Object)0));
			m_Parameters.Add(new ImGearControlParameter(MEDParameters.IDS_PASSWORD, MEDParameters.IDS_INPUTPASSWORD));
		}
		/// <summary>
		/// Only stores the page; its metadata is read later, during each LoadPage call.
		/// </summary>
		public void SetSourcePage(ImGearPage Metadata)
		{
			this.Metadata = Metadata;
		}

		/// <summary>
		/// Builds a DisplayOptions from the current parameter values, looked up by name. Width and
		/// background colour are cast to int, the hidden-info flag to bool and the password to
		/// string. The font path uses as, so a value that is not a string yields null instead of
		/// throwing.
		/// </summary>
		public override EncodedImage CreateOptions()
		{
			DisplayOptions caps = new DisplayOptions();
			caps.m_Width = (int)this.m_Parameters.GetByName(MEDParameters.IDS_WIDTH).Value;
			caps.m_ShowHidden = (bool)this.m_Parameters.GetByName(MEDParameters.IDS_SHOWHIDDENINFO).Value;
			caps.m_FontPath = this.m_Parameters.GetByName(MEDParameters.IDS_FONTPATH).Value as String;
			caps.m_BkColor = (int)this.m_Parameters.GetByName(MEDParameters.IDS_BKCOLOR).Value;
			caps.m_Password = (String)this.m_Parameters.GetByName(MEDParameters.IDS_PASSWORD).Value;
			
			return caps;
		}

		/// <summary>
		/// Reports one page without reading the stream, although BuildWaveformPage can address any
		/// item of the waveform sequence by index.
		/// </summary>
		public override int GetPageCount(DicomStream stream, EncodedImage options)
		{
			return 1;
		}


		/// <summary>
		/// pageIndex is passed on as the index of the waveform sequence item to draw.
		/// </summary>
		public override ImGearPage LoadPage(DicomStream stream, int pageIndex, PageRegion region, EncodedImage options)
		{
			try
			{
				// The vector page is built first; metadata is attached only after drawing has
				// finished without an exception.
				m_Page = BuildWaveformPage(stream, pageIndex, region, options);

				//load page DICOM metadata
				ImGearMetadataTree meta = (ImGearMetadataTree)Metadata.Metadata.Child;
				meta.Trim();

				m_Page.Metadata.Child = meta;

				return m_Page;
			}
			catch (ImGearException MEDError)
			{
				// ImGearException is passed on to the caller here; exceptions of other types
				// propagate without entering this handler.
				throw MEDError;
			}			
		}
		/// <summary>
		/// Raster loading is not offered; callers receive null and must use LoadPage.
		/// </summary>
		public override ImGearRasterPage LoadRasterPage(DicomStream stream, int pageIndex, PageRegion region, EncodedImage options)
		{
			return null;
		}

		/// <summary>
		/// Document loading is not offered and returns null.
		/// </summary>
		public override ImGearDocument LoadDocument(DicomStream stream, int firstPage, int pageCount, PageRegion region, EncodedImage options)
		{
			return null;
		}

		/// <summary>
		/// Reports false for every page, compression and setting; SavePage and SaveDocument below
		/// write nothing.
		/// </summary>
		public override bool CanSavePage(ImGearPage page, ImGearCompressions compression, ImGearSaveOptions saveOptions)
		{
			bool res = false;
			return res;
		}

		public override void SavePage(ImGearPage page, DicomStream stream, int pageIndex, ImGearCompressions compression, ImGearSavingModes savingMode, ImGearSaveOptions saveOptions, EncodedImage options)
		{
		}

		public override void SaveDocument(ImGearDocument document, DicomStream stream, int pageIndex, ImGearCompressions compression, ImGearSavingModes savingMode, ImGearSaveOptions saveOptions, EncodedImage options)
		{
		}

		/// <summary>
		/// Thin wrapper over LookUp. The path lists tag IDs from the outer level inward, for
		/// example DataSet then WaveformSequence, and callers cast the result to a tree or a leaf
		/// themselves.
		/// </summary>
		public static ImGearMetadataNode FindMetadataNode(ImGearMetadataNodeList nodes, Enum[] path)
		{
			return nodes.LookUp(path);
		}

		/// <summary>
		/// Creates an easy-line entity from (x1, y1) to (x2, y2) with coordinates narrowed to
		/// float. It sets the colour, zero thickness and linetype and filltype index 0, then adds
		/// the line to the container. It returns the line so the caller can still scale or move it,
		/// as the zero baseline does.
		/// </summary>
		private ImGearVectorEntityEasyline DrawLine(ImGearVectPage vectPage, ImGearVectorEntityCont entityCont,
			double x1, double y1, double x2, double y2, ImGearVectorColorEx rgbColour)
		{
			ImGearVectorEntityEasyline line = (ImGearVectorEntityEasyline)vectPage.VectorData.CreateEntity(ImGearVectEntities.IMG_VECTENT_EASYLINE);
			ImGearVectorPoint3D p = new ImGearVectorPoint3D();
			p.m_x = (float)x1;
			p.m_y = (float)y1;
			line.SetStartPoint(p);
			p.m_x = (float)x2;
			p.m_y = (float)y2;
			line.SetEndPoint(p);
			line.SetDrawColor(rgbColour);
			line.SetLineThickness(0);
			line.SetLinetypeIndex(0);
			line.SetFilltypeIndex(0);
			entityCont.AddEntity(line);

			return line;

		}

		/// <summary>
		/// Creates a text entity and fills its first text object with the label, colour and font
		/// size. It then moves the entity to (x, y) and adds it to the container; this file uses
		/// height 40 for the header and 20 for range and axis labels.
		/// </summary>
		private void AddLabel(ImGearVectPage vectPage, ImGearVectorEntityCont entityCont,
			float x, float y, String label, ImGearVectorColorEx rgbColour, int fontWidth, int fontHeight)
		{
			ImGearVectorEntityText text = (ImGearVectorEntityText)vectPage.VectorData.CreateEntity(ImGearVectEntities.IMG_VECTENT_TEXT);
			ImGearVectorTextObject txtObject = text.GetTextObject(0);
			txtObject.SetTextColor(rgbColour);
			txtObject.Text = label;
			txtObject.FontWidth = fontWidth;
			txtObject.FontHeight = fontHeight;

			((ImGearVectorEntity)text).Move(x, y, 0, true);
			entityCont.AddEntity(text);
		}

		/// <summary>
		/// One row of the range table. FindRange compares name with a channel's code value, comment
		/// is stored but never read, and min and max are the fixed range used for that channel's
		/// scale and labels.
		/// </summary>
		private struct RangeEntry
		{
			public String name;
			public String comment;
			public double min;
			public double max;

			public RangeEntry(String name, String comment, double min, double max)
			{
				this.name = name; this.comment = comment; this.min = min; this.max = max;
			}
		}

		/// <summary>
		/// Builds a fresh 102-row table on each call. Rows 0 to 82 use the range -1 to 2, row 96
		/// uses 0 to 40 and every other row from 83 on uses 0 to 200. Several names occur more than
		/// once, and FindRange keeps the last match.
		/// </summary>
		private RangeEntry[] GetWaveformInfoTags()
		{
			RangeEntry[] WF_INFO_TAGS = new RangeEntry[102];
			WF_INFO_TAGS[0] = new RangeEntry(MEDStrings.IDS_REFVALUE_COMMENT, MEDStrings.IDS_REFVALUE, -1, 2);
			WF_INFO_TAGS[1] = new RangeEntry(MEDStrings.IDS_VECTOR_GRIDSPEED_COMMENT, MEDStrings.IDS_VECTOR_GRIDSPEED, -1, 2);
			WF_INFO_TAGS[2] = new RangeEntry(MEDStrings.IDS_FILTREFFREQUENCY_COMMENT, MEDStrings.IDS_FILTREFFREQUENCY, -1, 2);
			WF_INFO_TAGS[3] = new RangeEntry(MEDStrings.IDS_CHANNELSAMPLESKEW_COMMENT, MEDStrings.IDS_CHANNELSAMPLESKEW, -1, 2);
			WF_INFO_TAGS[4] = new RangeEntry(MEDStrings.IDS_CHANNELSAMPLESKEW_COMMENT, MEDStrings.IDS_CHANNELSAMPLESKEW, -1, 2);
			WF_INFO_TAGS[5] = new RangeEntry(MEDStrings.IDS_TIMEOFFSET_COMMENT, MEDStrings.IDS_TIMEOFFSET, -1, 2);
			WF_INFO_TAGS[6] = new RangeEntry(MEDStrings.IDS_TIMEOFFSET_COMMENT, MEDStrings.IDS_TIMEOFFSET, -1, 2);
			WF_INFO_TAGS[7] = new RangeEntry(MEDStrings.IDS_AMPLIFICATIONTHRESHOLD_COMMENT, MEDStrings.IDS_AMPLIFICATIONTHRESHOLD, -1, 2);
			WF_INFO_TAGS[8] = new RangeEntry(MEDStrings.IDS_AMPLTHRESHOLD_COMMENT, MEDStrings.IDS_AMPLTHRESHOLD, -1, 2);
			WF_INFO_TAGS[9] = new RangeEntry(MEDStrings.IDS_HIGHFILTERFREQUENCY_COMMENT, MEDStrings.IDS_HIGHFILTERFREQUENCY, -1, 2);
			WF_INFO_TAGS[10] = new RangeEntry(MEDStrings.IDS_LOWFILTERFREQUENCY_COMMENT, MEDStrings.IDS_LOWFILTERFREQUENCY, -1, 2);
			WF_INFO_TAGS[11] = new RangeEntry(MEDStrings.IDS_NOTCHFILT_FREQENCY_COMMENT, MEDStrings.IDS_NOTCHFILT_FREQENCY, -1, 2);
			WF_INFO_TAGS[12] = new RangeEntry(MEDStrings.IDS_COENTHRESHOLD_COMMENT, MEDStrings.IDS_COENTHRESHOLD, -1, 2);
			WF_INFO_TAGS[13] = new RangeEntry(MEDStrings.IDS_HIGHFILTERFREQUENCY_COMMENT, MEDStrings.IDS_HIGHFILTERFREQUENCY, -1, 2);
			WF_INFO_TAGS[14] = new RangeEntry(MEDStrings.IDS_LOWFILTERFREQUENCY_COMMENT, MEDStrings.IDS_LOWFILTERFREQUENCY, -1, 2);
			WF_INFO_TAGS[15] = new RangeEntry(MEDStrings.IDS_COENTHRESHOLD_COMMENT, MEDStrings.IDS_COENTHRESHOLD, -1, 2);
			WF_INFO_TAGS[16] = new RangeEntry(MEDStrings.IDS_LOWFILTERFREQUENCY_COMMENT, MEDStrings.IDS_LOWFILTERFREQUENCY, -1, 2);
			WF_INFO_TAGS[17] = new RangeEntry(MEDStrings.IDS_TFA, MEDStrings.IDS_TOFSAMPLE, -1, 2);
			WF_INFO_TAGS[18] = new RangeEntry(MEDStrings.IDS_TFA, MEDStrings.IDS_TOFSAMPLINGFREQ, -1, 2);
			WF_INFO_TAGS[19] = new RangeEntry(MEDStrings.IDS_FILTREFFREQUENCY_COMMENT, MEDStrings.IDS_FILTREFFREQUENCY, -1, 2);
			WF_INFO_TAGS[20] = new RangeEntry(MEDStrings.IDS_AMPLIFICATION_COMMENT, MEDStrings.IDS_AMPLIFICATION, -1, 2);
			WF_INFO_TAGS[21] = new RangeEntry(MEDStrings.IDS_NOFSAMPLSTESTRANGE_COMMENT, MEDStrings.IDS_NOFSAMPLSTESTRANGE, -1, 2);
			WF_INFO_TAGS[22] = new RangeEntry(MEDStrings.IDS_MAXNOFUNFITSAMPLS_COMMENT, MEDStrings.IDS_MAXNOFUNFITSAMPLS, -1, 2);
			WF_INFO_TAGS[23] = new RangeEntry(MEDStrings.IDS_SAMPLSTOACCEPTUNF_COMMENT, MEDStrings.IDS_SAMPLSTOACCEPTUNF, -1, 2);
			WF_INFO_TAGS[24] = new RangeEntry(MEDStrings.IDS_GOODWAVETHRESHOLD_COMMENT, MEDStrings.IDS_GOODWAVETHRESHOLD, -1, 2);
			WF_INFO_TAGS[25] = new RangeEntry(MEDStrings.IDS_SAMPLTHRESHOLDPERCENT_COMMENT, MEDStrings.IDS_SAMPLTHRESHOLDPERCENT, -1, 2);
			WF_INFO_TAGS[26] = new RangeEntry(MEDStrings.IDS_INITIALTRAJECTORYTOP_COMMENT, MEDStrings.IDS_INITIALTRAJECTORYTOP, -1, 2);
			WF_INFO_TAGS[27] = new RangeEntry(MEDStrings.IDS_INITIALTRAJECTORYBOTTOM_COMMENT, MEDStrings.IDS_INITIALTRAJECTORYBOTTOM, -1, 2);
			WF_INFO_TAGS[28] = new RangeEntry(MEDStrings.IDS_SLOPETHRESHOLD_COMMENT, MEDStrings.IDS_SLOPETHRESHOLD, -1, 2);
			WF_INFO_TAGS[29] = new RangeEntry(MEDStrings.IDS_HIGHFILTERFREQUENCY_COMMENT, MEDStrings.IDS_HIGHFILTERFREQUENCY, -1, 2);
			WF_INFO_TAGS[30] = new RangeEntry(MEDStrings.IDS_LOWFILTERFREQUENCY_COMMENT, MEDStrings.IDS_LOWFILTERFREQUENCY, -1, 2);
			WF_INFO_TAGS[31] = new RangeEntry(MEDStrings.IDS_COENTHRESHOLD_COMMENT, MEDStrings.IDS_COENTHRESHOLD, -1, 2);
			WF_INFO_TAGS[32] = new RangeEntry(MEDStrings.IDS_WAVEBASELINE_COMMENT, MEDStrings.IDS_WAVEBASELINE, -1, 2);
			WF_INFO_TAGS[33] = new RangeEntry(MEDStrings.IDS_SAMPLCOUNTTH_COMMENT, MEDStrings.IDS_SAMPLCOUNTTH, -1, 2);
			WF_INFO_TAGS[34] = new RangeEntry(MEDStrings.IDS_SLOPESPERWAVE_COMMENT, MEDStrings.IDS_SLOPESPERWAVE, -1, 2);
			WF_INFO_TAGS[35] = new RangeEntry(MEDStrings.IDS_SINGLESLOPESUM_COMMENT, MEDStrings.IDS_SINGLESLOPESUM, -1, 2);
			WF_INFO_TAGS[36] = new RangeEntry(MEDStrings.IDS_INTEGRATEDSLOPESUM_COMMENT, MEDStrings.IDS_INTEGRATEDSLOPESUM, -1, 2);
			WF_INFO_TAGS[37] = new RangeEntry(MEDStrings.IDS_NOESIMALTHRESHOLD_COMMENT, MEDStrings.IDS_NOESIMALTHRESHOLD, -1, 2);
			WF_INFO_TAGS[38] = new RangeEntry(MEDStrings.IDS_ENERGYTH_COMMENT, MEDStrings.IDS_ENERGYTH, -1, 2);
			WF_INFO_TAGS[39] = new RangeEntry(MEDStrings.IDS_TFA, MEDStrings.IDS_TOFSAMPLE, -1, 2);
			WF_INFO_TAGS[40] = new RangeEntry(MEDStrings.IDS_REFERENCEDRELATIVEOFFSET_COMMENT, MEDStrings.IDS_REFERENCEDRELATIVEOFFSET, -1, 2);
			WF_INFO_TAGS[41] = new RangeEntry(MEDStrings.IDS_REFERENCEDRELATIVEOFFSET_COMMENT, MEDStrings.IDS_REFERENCEDRELATIVEOFFSET, -1, 2);
			WF_INFO_TAGS[42] = new RangeEntry(MEDStrings.IDS_QRSEARCHINTERVAL_COMMENT, MEDStrings.IDS_QRSEARCHINTERVAL, -1, 2);
			WF_INFO_TAGS[43] = new RangeEntry(MEDStrings.IDS_QTESTARTOFFSET_COMMENT, MEDStrings.IDS_QTESTARTOFFSET, -1, 2);
			WF_INFO_TAGS[44] = new RangeEntry(MEDStrings.IDS_QTEENDOFFSET_COMMENT, MEDStrings.IDS_QTEENDOFFSET, -1, 2);
			WF_INFO_TAGS[45] = new RangeEntry(MEDStrings.IDS_QTMEAN_COMMENT, MEDStrings.IDS_QTMEAN, -1, 2);
			WF_INFO_TAGS[46] = new RangeEntry(MEDStrings.IDS_QTSD_COMMENT, MEDStrings.IDS_QTSD, -1, 2);
			WF_INFO_TAGS[47] = new RangeEntry(MEDStrings.IDS_RESTRACTIMINCREMENT_COMMENT, MEDStrings.IDS_RESTRACTIMINCREMENT, -1, 2);
			WF_INFO_TAGS[48] = new RangeEntry(MEDStrings.IDS_RESTRACTIMINCREMENT_COMMENT, MEDStrings.IDS_RESTRACTIMINCREMENT, -1, 2);
			WF_INFO_TAGS[49] = new RangeEntry(MEDStrings.IDS_QWAVEDETECTIONTHRESHOLD_COMMENT, MEDStrings.IDS_QWAVEDETECTIONTHRESHOLD, -1, 2);
			WF_INFO_TAGS[50] = new RangeEntry(MEDStrings.IDS_REFTHRESHOLDVALUE_COMMENT, MEDStrings.IDS_REFTHRESHOLDVALUE, -1, 2);
			WF_INFO_TAGS[51] = new RangeEntry(MEDStrings.IDS_FRAMEINCREMENTPOINTER_COMMENT, MEDStrings.IDS_FRAMEINCREMENTPOINTER, -1, 2);
			WF_INFO_TAGS[52] = new RangeEntry(MEDStrings.IDS_SCALINGFACTOR_COMMENT, MEDStrings.IDS_SCALINGFACTOR, -1, 2);
			WF_INFO_TAGS[53] = new RangeEntry(MEDStrings.IDS_NUMOFDYNAMICSTATES_COMMENT, MEDStrings.IDS_NUMOFDYNAMICSTATES, -1, 2);
			WF_INFO_TAGS[54] = new RangeEntry(MEDStrings.IDS_REFVALUE_COMMENT, MEDStrings.IDS_REFVALUE, -1, 2);
			WF_INFO_TAGS[55] = new RangeEntry(MEDStrings.IDS_VECTOR_GRIDSPEED_COMMENT, MEDStrings.IDS_VECTOR_GRIDSPEED, -1, 2);
			WF_INFO_TAGS[56] = new RangeEntry(MEDStrings.IDS_MAXIMUMVALUE_COMMENT, MEDStrings.IDS_MAXIMUMVALUE, -1, 2);
			WF_INFO_TAGS[57] = new RangeEntry(MEDStrings.IDS_MINIMUMVALUE_COMMENT, MEDStrings.IDS_MINIMUMVALUE, -1, 2);
			WF_INFO_TAGS[58] = new RangeEntry(MEDStrings.IDS_TOFINCREMENT_COMMENT, MEDStrings.IDS_TOFINCREMENT, -1, 2);
			WF_INFO_TAGS[59] = new RangeEntry(MEDStrings.IDS_SCALINGFACTOR_COMMENT, MEDStrings.IDS_SCALINGFACTOR, -1, 2);
			WF_INFO_TAGS[60] = new RangeEntry(MEDStrings.IDS_SVDRESIDUALFRACTION_COMMENT, MEDStrings.IDS_SVDRESIDUALFRACTION, -1, 2);
			WF_INFO_TAGS[61] = new RangeEntry(MEDStrings.IDS_PATIENTAGE_COMMENT, MEDStrings.IDS_PATIENTAGE, -1, 2);
			WF_INFO_TAGS[62] = new RangeEntry(MEDStrings.IDS_INTERVALTIME_COMMENT, MEDStrings.IDS_INTERVALTIME, -1, 2);
			WF_INFO_TAGS[63] = new RangeEntry(MEDStrings.IDS_PATIENTAGE_COMMENT, MEDStrings.IDS_PATIENTAGE, -1, 2);
			WF_INFO_TAGS[64] = new RangeEntry(MEDStrings.IDS_INTERVALTIME_COMMENT, MEDStrings.IDS_INTERVALTIME, -1, 2);
			WF_INFO_TAGS[65] = new RangeEntry(MEDStrings.IDS_PATIENTWEIGHT_COMMENT, MEDStrings.IDS_PATIENTWEIGHT, -1, 2);
			WF_INFO_TAGS[66] = new RangeEntry(MEDStrings.IDS_PATIENTHEIGHT_COMMENT, MEDStrings.IDS_PATIENTHEIGHT, -1, 2);
			WF_INFO_TAGS[67] = new RangeEntry(MEDStrings.IDS_PATIENTBLOODPRESSURE_COMMENT, MEDStrings.IDS_PATIENTBLOODPRESSURE, -1, 2);
			WF_INFO_TAGS[68] = new RangeEntry(MEDStrings.IDS_PATIENTPULSE_COMMENT, MEDStrings.IDS_PATIENTPULSE, -1, 2);
			WF_INFO_TAGS[69] = new RangeEntry(MEDStrings.IDS_ECGDURATION_COMMENT, MEDStrings.IDS_ECGDURATION, -1, 2);
			WF_INFO_TAGS[70] = new RangeEntry(MEDStrings.IDS_AVERAGEHEARTRATE_COMMENT, MEDStrings.IDS_AVERAGEHEARTRATE, -1, 2);
			WF_INFO_TAGS[71] = new RangeEntry(MEDStrings.IDS_QTCCORRECTEDINTERVAL_COMMENT, MEDStrings.IDS_QTCCORRECTEDINTERVAL, -1, 2);
			WF_INFO_TAGS[72] = new RangeEntry(MEDStrings.IDS_QTINTERVAL_COMMENT, MEDStrings.IDS_QTINTERVAL, -1, 2);
			WF_INFO_TAGS[73] = new RangeEntry(MEDStrings.IDS_TPEAKINTERVAL_COMMENT, MEDStrings.IDS_TPEAKINTERVAL, -1, 2);
			WF_INFO_TAGS[74] = new RangeEntry(MEDStrings.IDS_ATRIALRATE_COMMENT, MEDStrings.IDS_ATRIALRATE, -1, 2);
			WF_INFO_TAGS[75] = new RangeEntry(MEDStrings.IDS_VENTRICULARRATE_COMMENT, MEDStrings.IDS_VENTRICULARRATE, -1, 2);
			WF_INFO_TAGS[76] = new RangeEntry(MEDStrings.IDS_VENTRICULARCOUNT_COMMENT, MEDStrings.IDS_VENTRICULARCOUNT, -1, 2);
			WF_INFO_TAGS[77] = new RangeEntry(MEDStrings.IDS_QRSAXIS_COMMENT, MEDStrings.IDS_QRSAXIS, -1, 2);
			WF_INFO_TAGS[78] = new RangeEntry(MEDStrings.IDS_RRINTERVALS_COMMENT, MEDStrings.IDS_RRINTERVALS, -1, 2);
			WF_INFO_TAGS[79] = new RangeEntry(MEDStrings.IDS_PPINTERVALS_COMMENT, MEDStrings.IDS_PPINTERVALS, -1, 2);
			WF_INFO_TAGS[80] = new RangeEntry(MEDStrings.IDS_PRINTERVAL_COMMENT, MEDStrings.IDS_PRINTERVAL, -1, 2);
			WF_INFO_TAGS[81] = new RangeEntry(MEDStrings.IDS_QRSDURATION_COMMENT, MEDStrings.IDS_QRSDURATION, -1, 2);
			WF_INFO_TAGS[82] = new RangeEntry(MEDStrings.IDS_POINTQRSONSET_COMMENT, MEDStrings.IDS_POINTQRSONSET, -1, 2);
			WF_INFO_TAGS[83] = new RangeEntry(MEDStrings.IDS_POINTQRSOFFSET_COMMENT, MEDStrings.IDS_POINTQRSOFFSET, 0, 200);
			WF_INFO_TAGS[84] = new RangeEntry(MEDStrings.IDS_POINTQONSET_COMMENT, MEDStrings.IDS_POINTQONSET, 0, 200);
			WF_INFO_TAGS[85] = new RangeEntry(MEDStrings.IDS_POINTQOFFSET_COMMENT, MEDStrings.IDS_POINTQOFFSET, 0, 200);
			WF_INFO_TAGS[86] = new RangeEntry(MEDStrings.IDS_POINTTONSET_COMMENT, MEDStrings.IDS_POINTTONSET, 0, 200);
			WF_INFO_TAGS[87] = new RangeEntry(MEDStrings.IDS_POINTTOFFSET_COMMENT, MEDStrings.IDS_POINTTOFFSET, 0, 200);
			WF_INFO_TAGS[88] = new RangeEntry(MEDStrings.IDS_POINTTPEAK_COMMENT, MEDStrings.IDS_POINTTPEAK, 0, 200);
			WF_INFO_TAGS[89] = new RangeEntry(MEDStrings.IDS_POINTPONSET_COMMENT, MEDStrings.IDS_POINTPONSET, 0, 200);
			WF_INFO_TAGS[90] = new RangeEntry(MEDStrings.IDS_POINTPOFFSET_COMMENT, MEDStrings.IDS_POINTPOFFSET, 0, 200);
			WF_INFO_TAGS[91] = new RangeEntry(MEDStrings.IDS_POINTPPEAK_COMMENT, MEDStrings.IDS_POINTPPEAK, 0, 200);
			WF_INFO_TAGS[92] = new RangeEntry(MEDStrings.IDS_QRSONSET_COMMENT, MEDStrings.IDS_QRSONSET, 0, 200);
			WF_INFO_TAGS[93] = new RangeEntry(MEDStrings.IDS_QRSOFFSET_COMMENT, MEDStrings.IDS_QRSOFFSET, 0, 200);
			WF_INFO_TAGS[94] = new RangeEntry(MEDStrings.IDS_QONSET_COMMENT, MEDStrings.IDS_QONSET, 0, 200);
			WF_INFO_TAGS[95] = new RangeEntry(MEDStrings.IDS_QOFFSET_COMMENT, MEDStrings.IDS_QOFFSET, 0, 200);
			WF_INFO_TAGS[96] = new RangeEntry(MEDStrings.IDS_TONSET_COMMENT, MEDStrings.IDS_TONSET, 0, 40);
			WF_INFO_TAGS[97] = new RangeEntry(MEDStrings.IDS_TOFFSET_COMMENT, MEDStrings.IDS_TOFFSET, 0, 200);
			WF_INFO_TAGS[98] = new RangeEntry(MEDStrings.IDS_TPEAK_COMMENT, MEDStrings.IDS_TPEAK, 0, 200);
			WF_INFO_TAGS[99] = new RangeEntry(MEDStrings.IDS_PONSET_COMMENT, MEDStrings.IDS_PONSET, 0, 200);
			WF_INFO_TAGS[100] = new RangeEntry(MEDStrings.IDS_POFFSET_COMMENT, MEDStrings.IDS_POFFSET, 0, 200);
			WF_INFO_TAGS[101] = new RangeEntry(MEDStrings.IDS_PPEAK_COMMENT, MEDStrings.IDS_PPEAK, 0, 200);

			return WF_INFO_TAGS;
		}

		/// <summary>
		/// Result of FindRange: res tells whether a row matched, and min and max are filled only
		/// when it is true.
		/// </summary>
		private struct RangeResult
		{
			public double min, max;
			public bool res;
		}

		/// <summary>
		/// Compares every row's name with the code value after trimming whitespace from the code,
		/// and does not stop at the first hit. With duplicate names, the last matching row's min
		/// and max win; with no match, res stays false.
		/// </summary>
		private RangeResult FindRange(RangeEntry[] tags, string code)
		{
			RangeResult res = new RangeResult();
			res.res = false;

			for (int i = 0; i < tags.Length; i++)
			{
				if (tags[i].name.Equals(code.Trim()))
				{
					res.res = true;
					res.min = tags[i].min;
					res.max = tags[i].max;
				}
			}

			return res;
		}

		/// <summary>
		/// Main drawing routine: reads the frameIndex item of the waveform sequence, sizes the page
		/// from the sample and channel counts, places the camera, then draws each channel and
		/// finally the time axis. Channels start at x 50, each is scaled to 100 units high, and
		/// bands lie 150 units apart going downward.
		/// </summary>
		private ImGearPage BuildWaveformPage(DicomStream stream, int frameIndex, PageRegion region, EncodedImage options)
		{
			DiagnosticTrace.Enter(DiagnosticTrace.Default);

			// Load page DICOM metadata
			ImGearMetadataNode tree = this.Metadata.Metadata.Child;

			// Get the waveform sequence
			ImGearMetadataNode nodeWaveformSequence = FindMetadataNode(((ImGearMetadataTree)tree).Children,
				new Enum[] { ImGearDICOMTagsIDs.DataSet, ImGearDICOMTagsIDs.WaveformSequence });

			// Rejects an index past the end of the waveform sequence; with two items, index 2
			// raises the frame error carrying the item count and the requested index.
			if (((ImGearMetadataTree)nodeWaveformSequence).Children.Count <= frameIndex)
				ImGearException.ThrowError(ImGearErrorCodes.IMG_ERR_FRAMENOINPAGE,
					MEDStrings.IDS_NUMBEROFFRAMES, ((ImGearMetadataTree)nodeWaveformSequence).Children.Count, frameIndex);

			ImGearMetadataTree waveformSequence = ((ImGearMetadataTree)nodeWaveformSequence).Children[frameIndex] as ImGearMetadataTree;

			// Get the waveform data
			ImGearMetadataLeaf waveformData = (ImGearMetadataLeaf)FindMetadataNode(waveformSequence.Children,
				new Enum[] { ImGearDICOMTagsIDs.WaveformData });

			// Get the channel data
			ImGearMetadataNode channelDefinitionSequence = FindMetadataNode(waveformSequence.Children,
				new Enum[] { ImGearDICOMTagsIDs.ChannelDefinitionSequence });
			// Channel count, sample count and sampling frequency use direct casts, so their leaves
			// must hold UInt16, UInt32 and double values respectively.
			UInt16 numberOfWaveformChannels = (UInt16)(FindMetadataNode(waveformSequence.Children,
				new Enum[] { ImGearDICOMTagsIDs.NumberOfWaveformChannels }) as ImGearMetadataLeaf).Data;
			UInt32 numberOfWaveformSamples = (UInt32)(FindMetadataNode(waveformSequence.Children,
				new Enum[] { ImGearDICOMTagsIDs.NumberOfWaveformSamples }) as ImGearMetadataLeaf).Data;
			double samplingFrequency = (double)(FindMetadataNode(waveformSequence.Children,
				new Enum[] { ImGearDICOMTagsIDs.SamplingFrequency }) as ImGearMetadataLeaf).Data;

			// Get the patient's ID
			string patientID = (string)(FindMetadataNode(((ImGearMetadataTree)tree).Children,
				new Enum[] { ImGearDICOMTagsIDs.DataSet, ImGearDICOMTagsIDs.PatientID }) as ImGearMetadataLeaf).Data;
			// Get the patient's name
			string patientName = (string)(FindMetadataNode(((ImGearMetadataTree)tree).Children,
				new Enum[] { ImGearDICOMTagsIDs.DataSet, ImGearDICOMTagsIDs.PatientName }) as ImGearMetadataLeaf).Data;

			// Drawing extent handed to the view and used below to place the camera.
			ImGearVectorMinMax MinMax = new ImGearVectorMinMax();
			int CHANNEL_X_COORD = 50;
			int CHANNEL_HEIGHT = 100;
			int CHANNEL_Z_COORD = 150;

			// Init the vector page. The page width is waveformSampleCount + 100
			// The page height is (numberOfWaveformChannels + 1) * CHANNEL_Z_COORD + 140
			int[] vectorPlanes = new int[3];				
			// All three colour planes get 8 bits each, giving a 24-bit RGB page.
			for (int i = 0; i < vectorPlanes.Length; i++ )
			{
				vectorPlanes[i] = 8;
			}
			// With 5000 samples and 12 channels, the page is 5100 wide and 13 * 150 + 140 = 2090
			// high.
			ImGearVectPage vectPage = new ImGearVectPage((int)numberOfWaveformSamples + 100, 
				(numberOfWaveformChannels + 1) * CHANNEL_Z_COORD + 140, new ImGearColorSpace(ImGearColorSpaceIDs.RGB), vectorPlanes);

			// Init the vector document
			vectPage.VectorData.Init();

			//Init the content view (CreateView and then CreateEntity and finally set the view to the page) 
			ImGearVectorView vectorView = vectPage.VectorData.CreateView();
			// Index 0 makes the new view the active one; its content is a block entity whose
			// container receives every line, label and polyline drawn below.
			vectPage.VectorData.ActiveViewIndex = 0;
			vectorView.Content = vectPage.VectorData.CreateEntity(ImGearVectEntities.IMG_VECTENT_BLOCK);

			// Background is opaque white, with all four components at 255.
			ImGearVectorColor viewColour = new ImGearVectorColor();
			viewColour.m_a=255;
			viewColour.m_r=255;
			viewColour.m_b=255;
			viewColour.m_g=255;

			vectorView.SetBkGnd(viewColour);

			ImGearVectorEntityCont entityCont = ((ImGearVectorEntityBlock)vectorView.Content).GetEntityCont();
			ImGearVectorColorEx rgbColour = new ImGearVectorColorEx();
			// Drawing colour is opaque black, and this one colour object is passed to every entity
			// drawn here.
			rgbColour.m_color.m_r = rgbColour.m_color.m_g = rgbColour.m_color.m_b = 0;
			rgbColour.m_color.m_a = 255;
			rgbColour.m_flags = -1;

			// Get the line type index
			vectPage.VectorData.GetLinetypeIndex(0, 0f);
			// Get the fill type index
			vectPage.VectorData.GetFilltypeIndex(ImGearVectFillPattern.IMG_VECT_FILL_SOLID);

			// With 12 channels and 5000 samples, x runs from 0 to 5100 and y from -13 * 150 + 100
			// = -1850 up to 40, with z flat at 0. y runs negative because the channels are stacked
			// downward from the header at 0.
			MinMax.m_xmin = 0;
			MinMax.m_xmax = numberOfWaveformSamples + 100u;
			MinMax.m_ymin = -(numberOfWaveformChannels + 1) * CHANNEL_Z_COORD + 100;
			MinMax.m_ymax = 40;
			MinMax.m_zmin = MinMax.m_zmax = 0;

			vectorView.SetMinMax(MinMax);

			// Place the camera so that the whole drawing is visible
			float sizeX = MinMax.m_xmax - MinMax.m_xmin;
			float sizeY = MinMax.m_ymax - MinMax.m_ymin;
			float sizeZ = MinMax.m_zmax - MinMax.m_zmin;
			float centerX = (MinMax.m_xmax + MinMax.m_xmin) / 2f;
			float centerY = (MinMax.m_ymax + MinMax.m_ymin) / 2f;
			float centerZ = (MinMax.m_zmax + MinMax.m_zmin) / 2f;
			// maxSize takes the largest extent; with the numbers above, sizeX 5100 exceeds sizeY
			// 1890.
			float maxSize = sizeX;
			if (sizeY > maxSize)
				maxSize = sizeY;
			if (sizeZ > maxSize)
				maxSize = sizeZ;

			// Focus is 50 times the largest extent, and the camera sits over the centre at twice
			// the focus along z: an extent of 5100 gives focus 255000 and camera z 510000.
			vectorView.Focus = maxSize * 50f;
			vectorView.Move(centerX, centerY, centerZ + 2f * vectorView.Focus);

			// Header text is placed at the origin, above the first channel band.
			this.AddLabel(vectPage, entityCont, 0, 0, patientName + MEDStrings.IDS_TITLE_PATIENTNAME + patientID, rgbColour, 20, 40);

			// The table is built once per page and then shared by every channel.
			RangeEntry[] infoTags = GetWaveformInfoTags();

			// Draws no more channels than the smaller of the declared channel count and the number
			// of channel definition items.
			for (int waveformChannel = 0; waveformChannel < numberOfWaveformChannels
				&& waveformChannel < ((ImGearMetadataTree)channelDefinitionSequence).Children.Count; waveformChannel++)
			{
				UInt16[] samples = (UInt16[])waveformData.Data;
				ImGearVectorEntityPolyline channel = (ImGearVectorEntityPolyline)vectPage.VectorData.CreateEntity(ImGearVectEntities.IMG_VECTENT_POLYLINE);
				ImGearVectorVertexCont vectorVertexCont = channel.GetVertexCont();

				// From each channel item, the source code value drives the range lookup and the
				// sensitivity-units code decides the 1000 multiplier.
				ImGearMetadataTree channelItem = ((ImGearMetadataTree)channelDefinitionSequence).Children[waveformChannel] as ImGearMetadataTree;
				string codeValue = (string)(FindMetadataNode(channelItem.Children,
					new Enum[] { ImGearDICOMTagsIDs.ChannelSourceSequence, ImGearDICOMTagsIDs.Item, ImGearDICOMTagsIDs.CodeValue }) as ImGearMetadataLeaf).Data;
				string unitFunction = (string)(FindMetadataNode(channelItem.Children,
					new Enum[] { ImGearDICOMTagsIDs.ChannelSensitivityUnitsSequence, ImGearDICOMTagsIDs.Item, ImGearDICOMTagsIDs.CodeValue }) as ImGearMetadataLeaf).Data;
				RangeResult range = FindRange(infoTags, codeValue);
				double channelSensitivity = (double)(FindMetadataNode(channelItem.Children,
					new Enum[] { ImGearDICOMTagsIDs.ChannelSensitivity }) as ImGearMetadataLeaf).Data;
				// Starting bounds; the sample loop replaces them with any sample that lies beyond
				// them.
				double minChannelValue = 10000d;
				double maxChannelValue = -10000d;
				float multiplyFactor = 1f;

				// When the unit code equals IDS_CHANNELSENSITIVITYUNITS, both bounds are
				// multiplied by 1000 once the range is settled; the plotted samples are not
				// multiplied.
				if (unitFunction.Equals(MEDStrings.IDS_CHANNELSENSITIVITYUNITS))
					multiplyFactor = 1000f;

				// Samples are interleaved by channel: with 12 channels, channel 2's sample 3 sits
				// at index 2 + 12 * 3 = 38. The loop stops early if the data array is shorter than
				// the declared counts imply.
				for (int sample = 0; sample < numberOfWaveformSamples; sample++)
				{
					long sampleIndex = waveformChannel + (long)numberOfWaveformChannels * sample;
					if (sampleIndex >= samples.Length)
						break;

					ImGearVectorVertex vertex = new ImGearVectorVertex();
					// x is the sample number offset by 50, so each sample advances one unit along
					// the page.
					vertex.m_point.m_x = CHANNEL_X_COORD + sample;
					// Each stored 16-bit word is read as a signed value, so 65535 plots as -1.
					vertex.m_point.m_y = (Int16)samples[sampleIndex];
					vertex.m_point.m_z = 0f;

					vectorVertexCont.SetVertex(vectorVertexCont.CreateVertex(), vertex);

					if (vertex.m_point.m_y > maxChannelValue)
						maxChannelValue = vertex.m_point.m_y;
					if (vertex.m_point.m_y < minChannelValue)
						minChannelValue = vertex.m_point.m_y;
				}

				// A table match overrides the observed bounds: a table range of 0 to 200 with
				// sensitivity 2 gives bounds 0 to 100. Without a match, the observed bounds are
				// copied into range so the labels still show numbers.
				if (range.res)
				{
					minChannelValue = range.min / channelSensitivity;
					maxChannelValue = range.max / channelSensitivity;
				}
				else
				{
					range.min = minChannelValue;
					range.max = maxChannelValue;
				}

				// Both bounds are scaled by the unit factor; with a factor of 1000, the table
				// example above becomes 0 to 100000.
				minChannelValue *= multiplyFactor;
				maxChannelValue *= multiplyFactor;

				// Transform the polyline
				channel.SetDrawColor(rgbColour);
				channel.SetLineThickness(0f);
				channel.SetLinetypeIndex(0);

				// Get the scale factors
				ImGearVectorPoint3D scaleFactor = new ImGearVectorPoint3D();
				ImGearVectorPoint3D translateFactor = new ImGearVectorPoint3D();

				scaleFactor.m_x = 1f;
				// The scale fits the bounds into a 100-unit band, so bounds -500 to 1500 give 100
				// / 2000 = 0.05. Equal bounds keep a scale of 1, which avoids dividing by zero.
				scaleFactor.m_y = (maxChannelValue - minChannelValue) != 0 ? (float)(CHANNEL_HEIGHT / (maxChannelValue - minChannelValue)) : 1f;
				scaleFactor.m_z = 1f;
				// Do transformation
				channel.Scale(scaleFactor.m_x, scaleFactor.m_y, scaleFactor.m_z, true);

				// Get the translation factors
				translateFactor.m_x = 0f;
				translateFactor.m_z = 0f;
				// The band offset (channel + 1) * 150 is divided by the y scale, which puts it in
				// the same unscaled units as -minChannelValue. With scale 0.05 and min -500,
				// channel 0 gets 500 - 3000 = -2500.
				translateFactor.m_y = (float)(-minChannelValue - (waveformChannel + 1) / scaleFactor.m_y * CHANNEL_Z_COORD);
				// Do the translation
				channel.Move(translateFactor.m_x, translateFactor.m_y, translateFactor.m_z, true);

				// Add the channel range labels
				this.AddLabel(vectPage, entityCont, 0f, (float)(-(waveformChannel + 1) * CHANNEL_Z_COORD + 10), range.min.ToString(), rgbColour, 10, 20);
				// Labels sit at the left edge of each band, with the lower bound 10 units and the
				// upper bound 80 units above the band base at -(channel + 1) * 150. They show
				// range values from before the unit factor was applied.
				this.AddLabel(vectPage, entityCont, 0f, (float)(-(waveformChannel + 1) * CHANNEL_Z_COORD + 80), range.max.ToString(), rgbColour, 10, 20);
				// Add the channel polyline to the vector page entities container
				entityCont.AddEntity(channel);

				// A zero baseline is drawn when the bounds straddle zero, or when both are
				// positive and the spread exceeds three times the lower bound. For example, bounds
				// 100 to 500 give 400 / 100 = 4, so the line is drawn.
				bool maxMinRange = false;
				if (minChannelValue > 0 && (maxChannelValue - minChannelValue) != 0)
				{
					if ((maxChannelValue - minChannelValue) * 1d / minChannelValue > 3d)
						maxMinRange = true;
				}
				if (maxChannelValue < 0 && (maxChannelValue - minChannelValue) != 0)
				{
					if ((maxChannelValue - minChannelValue) * 1d / maxChannelValue > 3d)
						maxMinRange = true;
				}
				if (minChannelValue <= 0 && maxChannelValue >= 0)
					maxMinRange = true;

				if (maxMinRange)
				{
					// The baseline spans the channel's full x range at y 0 and gets the same scale
					// and move as the polyline, so it lands on that channel's zero level.
					ImGearVectorEntityEasyline line = this.DrawLine(vectPage, entityCont, CHANNEL_X_COORD, 0d, CHANNEL_X_COORD + numberOfWaveformSamples, 0d, rgbColour);
					// Restore the scale factors
					line.Scale(scaleFactor.m_x, scaleFactor.m_y, scaleFactor.m_z, true);
					// Restore corresponding translation factors
					line.Move(translateFactor.m_x, translateFactor.m_y, translateFactor.m_z, true);
				}
			}

			// Draw the scale bars on the x axis
			this.DrawLine(vectPage, entityCont, CHANNEL_X_COORD, -numberOfWaveformChannels * CHANNEL_Z_COORD - 25, CHANNEL_X_COORD + numberOfWaveformSamples, -numberOfWaveformChannels * CHANNEL_Z_COORD - 25, rgbColour);
			// The axis line lies 25 units below the last band. With frequency 500, a long tick
			// from 35 to 15 units below that band and a label counting whole frequency periods
			// appear every 500 samples, and a short tick appears every 100 samples.
			for (int i = 0; i < numberOfWaveformSamples; i++)
			{
				// The frequency is truncated to an integer, so below 1 no ticks are drawn and
				// below 5 only long ticks are drawn.
				int samplingFrequencyAsInt = (int)samplingFrequency;
				if (samplingFrequencyAsInt != 0 && i % samplingFrequencyAsInt == 0)
				{
					this.DrawLine(vectPage, entityCont, CHANNEL_X_COORD + i, -numberOfWaveformChannels * CHANNEL_Z_COORD - 35, CHANNEL_X_COORD + i, -numberOfWaveformChannels * CHANNEL_Z_COORD - 15, rgbColour);
					// Add the scale number on the x axis
					this.AddLabel(vectPage, entityCont, CHANNEL_X_COORD + 1 + i, -numberOfWaveformChannels * CHANNEL_Z_COORD - 40, (i / samplingFrequencyAsInt).ToString(), rgbColour, 10, 20);
					// Skipping ahead keeps a short tick from being drawn over a long one at the
					// same sample.
					continue;
				}

				if (samplingFrequencyAsInt / 5 != 0 && i % (samplingFrequencyAsInt / 5) == 0)
				{
					this.DrawLine(vectPage, entityCont, CHANNEL_X_COORD + i, -numberOfWaveformChannels * CHANNEL_Z_COORD - 30, CHANNEL_X_COORD + i, -numberOfWaveformChannels * CHANNEL_Z_COORD - 20, rgbColour);
				}
			}

			// Return the vector document
			return vectPage;
		}

		/// <summary>
		/// Reports the not-implemented error through ThrowError instead of examining the stream.
		/// </summary>
		public override bool VerifyFormat(DicomStream stream)
		{
			ImGearException.ThrowError(ImGearErrorCodes.IMG_ERR_NOTIMPLEMENTED);

			return false;
		}

		/// <summary>
		/// Probes the transfer syntax only when the 132 bytes of preamble and prefix can be read;
		/// otherwise it returns false.
		/// </summary>
		public override bool DetectFormat(DicomStream stream, ref IGDetectData detectData, EncodedImage options, ImGearLoadOptions loadOptions)
		{
			bool res = false;

			// Read the DICOM preamble and prefix and check them
			if (stream.CanRead(MED_DCM_PREAMBLE_SIZE + MED_DCM_PREFIX_SIZE))
			{
				// The position is saved before the probe and restored after it, so detection
				// leaves the read position where the caller had it.
				ByteOrder mark = stream.SavePosition();
				DicomCodec.DetectResult detectResult = new DicomCodec.DetectResult();
				// options is passed with as, so anything that is not DicomOptions reaches the
				// probe as null.
				res = DicomCodec.DetectTransferSyntax(stream, detectResult, options as DicomFormat.DicomOptions);
				stream.RestorePosition(mark);
			}

			return res;
		}
	}
}
