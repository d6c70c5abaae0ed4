using System;
using System.Text;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using ImageGear.Core;
using ImageGear.Processing;
using App.Dicom;
using App.Text;

namespace ImageGear.Formats.DICOM
{	
	/// <summary>
	/// This class contains the set of DICOM display transforms assigned to a specific raster page.
	/// </summary>
	public class ImGearDICOMDisplaySettings : IImGearDICOMDisplaySettings, INotifyPropertyChanged
	{
		#region Fields

		private bool _inverted = false;

		/// <summary>The VOI transformation carried by the image.</summary>
		public ImGearVOITransform VOI = null;

		/// <summary>A modality transformation's settings carried by the raster page.</summary>
		public ImGearModalityTransform Modality = null;

		/// <summary>The presentation LUT.</summary>
		public ImGearFullLUT PresentationLUT = null;

		/// <summary>The standard display LUT.</summary>
		public ImGearFullLUT StandardDisplayLUT = null;

		/// <summary>This is where the /summary/ display LUT is stored.</summary>
		private ImGearLUT _displaySummaryLUT = null;

		/// <summary>Output depth used when building the display summary LUT.</summary>
		private static int _displayDepth = 8;

		/// <summary>Tag of the tree holding the rendering settings within the data set.</summary>
		private const int BitmapTreeTag = 7;

		/// <summary>Bits Stored (0028,0101).</summary>
		private const int BitsStoredTag = 0x00280101;

		/// <summary>Pixel Representation (0028,0103).</summary>
		private const int PixelRepresentationTag = 0x00280103;

		/// <summary>Softcopy VOI LUT Sequence (0028,3110).</summary>
		private const int SoftcopyVOILUTSequenceTag = 0x00283110;

		/// <summary>Presentation LUT Sequence (2050,0010).</summary>
		private const int PresentationLUTSequenceTag = 0x20500010;

		#endregion

		#region Events

		public event EventHandler DisplaySummaryLUTUpdated = null;

		/// <summary>
		/// Raises the DisplaySummaryLUTUpdated event.
		/// </summary>
		/// <param name="e">Object carrying the event's arguments, if any.</param>
		protected void OnDisplaySummaryLUTUpdated(System.EventArgs e)
		{
			if (DisplaySummaryLUTUpdated != null)
            {
                DisplaySummaryLUTUpdated(this, e);
            }
		}

		#endregion

		#region Infrastructure

		/// <summary>Holds the strings used by the display settings.</summary>
		private class DisplayStrings
		{
			public string Identity = ResMan.GetLocalizedString(ImGearFormatsLocKeys.Dcom_Identity);
			public string Inverse = ResMan.GetLocalizedString(ImGearFormatsLocKeys.Dcom_Inverse);
			public string LinOD = ResMan.GetLocalizedString(ImGearFormatsLocKeys.Dcom_LinOD);
		}
		/// <summary>
		/// The localized strings are read once for the whole type.
		/// </summary>
		private static DisplayStrings _convert = new DisplayStrings();

		/// <summary>The three values of a DICOM LUT descriptor.</summary>
		private struct LutDescriptor
		{
			public int EntryCount;
			public int FirstValue;
			public int OutputDepth;

			public LutDescriptor(ushort[] descriptor)
			{
				if (descriptor.Length < 3)
					ImGearException.ThrowError(ImGearErrorCodes.InvalidRasterPage, DelimiterTable.GetString(148706000), descriptor.Length, 3);
				// An entry count of 0 stands for 65536 entries, the full 16-bit input range.
				// ToDescriptor turns 65536 back into 0, so {0, 0, 12} survives a round trip.
				EntryCount = descriptor[0] != 0 ? descriptor[0] : 65536;
				FirstValue = descriptor[1];
				OutputDepth = descriptor[2];
			}

			/// <summary>Number of bits needed to address all entries.</summary>
			public int BitDepth
			{
				get
				{
					int depth = 0;
					while (1 << depth < EntryCount) depth++;
					return depth;
				}
			}

			/// <summary>Returns the descriptor in its DICOM form.</summary>
			public ushort[] ToDescriptor()
			{
				ushort[] descriptor = new ushort[3];
				// A count of 65536 does not fit in a ushort, so it is written as 0, the DICOM form
				// for 2^16 entries.
				descriptor[0] = (ushort)(EntryCount < 65536 ? EntryCount : 0);
				descriptor[1] = (ushort)FirstValue;
				descriptor[2] = (ushort)OutputDepth;
				return descriptor;
			}
		}

		#endregion

		#region Construction

		static ImGearDICOMDisplaySettings()
		{
			// This makes sure the DICOM format exists before any instance uses DICOM tags.
			ImGearDICOM.CreateDICOMFormat();
		}
		public ImGearDICOMDisplaySettings() { }

		#endregion
	
		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged = null;
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        
        #endregion

		#region IImGearDICOMDisplaySettings Members
	
		public bool Inverted
		{
			get { return _inverted; }
			set { _inverted = value; }
		}

		/// <summary>The display summary LUT built by this object.</summary>
		public ImGearLUT DisplaySummaryLUT
		{
			get { return _displaySummaryLUT; }
			set
			{
				if (_displaySummaryLUT != value)
				{
					_displaySummaryLUT = value;
					OnPropertyChanged("DisplaySummaryLUT");
				}
			}
		}

		public ImGearDICOMDisplaySettings Clone()
		{
			ImGearDICOMDisplaySettings newSettings = new ImGearDICOMDisplaySettings();

			// VOI and modality
			if (VOI != null) newSettings.VOI = VOI.Clone();
			if (Modality != null) newSettings.Modality = Modality.Clone();

			// Inversion flag
			newSettings.Inverted = Inverted;

			// Presentation and standard display tables
			newSettings.PresentationLUT = CloneFullLUT(PresentationLUT);
			newSettings.StandardDisplayLUT = CloneFullLUT(StandardDisplayLUT);

			return newSettings;
		}

		/// <summary>Returns a copy of a full LUT, or null.</summary>
		private static ImGearFullLUT CloneFullLUT(ImGearFullLUT lut)
		{
			if (lut == null) return null;
			ImGearFullLUT copy = new ImGearFullLUT(lut.InputDepth, lut.InputIsSigned, lut.OutputDepth, lut.OutputIsSigned);
			Array.Copy(lut.Table, copy.Table, lut.Table.Length);
			return copy;
		}

		/// <inheritdoc/>
		IImGearDICOMDisplaySettings IImGearDICOMDisplaySettings.Clone()
		{
			return Clone(); //return another instance of the same derived class
		}
		
		#endregion
		
		#region Private Methods

		/// <summary>Checks whether the pipeline is linear, i.e. neither the modality nor the VOI carries a LUT.</summary>
		/// <returns>TRUE only if neither Modality.LUT nor VOI.LUT is present.</returns>
		private bool IsVOILinearOrPresLinear()
		{
			// This returns true only when the pipeline can be expressed as one linear transform.
			return (Modality == null || Modality.LUT == null) && (VOI == null || VOI.LUT == null);
		}

		/// <summary>Fetches the rescale transformation combined with the VOI window and the inversion.</summary>
		/// <param name="OutputDepth">Output depth for the most significant part of the pipeline.</param>
		/// <returns>An instance of the rescale linear transformation.</returns>
		private ImGearLinearTransform GetRescaleTransform(int OutputDepth)
		{
			ImGearLinearTransform result;
			ImGearVOIWindow w;

			// The rescale...
			if (Modality != null) result = Modality.Rescale;
			else result = ImGearLinearTransform.CreateIdentity();

			// The VOI's window.
			if (VOI == null)
			{
				if (OutputDepth <= 16) w = ImGearVOIWindow.CreateFromMinMax(0, (int)StaticHelpers.MaxValue(OutputDepth));
				else w = ImGearVOIWindow.CreateFromMinMax64(0, StaticHelpers.MaxValue(OutputDepth));
			}
			else w = VOI.Window;

			// Combine, take output inversion into account
			ImGearLinearTransform windowTransform = w.CreateLinearTransform(OutputDepth);
			// The window is applied after the rescale, so the slopes multiply: slope = windowSlope
			// * rescaleSlope.
			result.Slope *= windowTransform.Slope;
			// The rescale intercept passes through the window slope: intercept = windowSlope *
			// rescaleIntercept + windowIntercept. For example, a rescale of 1 and -1024 with a
			// window of 0.5 and 128 gives a slope of 0.5 and an intercept of -384.
			result.Intercept = windowTransform.Slope * result.Intercept + windowTransform.Intercept;
			if (Inverted)
			{
				uint maxValue = StaticHelpers.MaxValue(OutputDepth);
				// Inversion maps y to max - y, which needs both a negated slope and an intercept
				// of max - intercept. At 8 bits, 0 maps to 255 and 255 maps to 0.
				result.Slope = -result.Slope;
				result.Intercept = maxValue - result.Intercept;
			}

			return result;
		}

		/// <summary>Updates the /summary/ display LUT.</summary>
		/// <param name="dib">The main DIB.</param>
		public void UpdateDisplaySummaryLUT(ImGearDIB dib)
		{
			// The display summary is always built at the class display depth with unsigned output,
			// whatever the raster depth.
			SetDisplaySummaryDimensions(dib.ChannelDepths[0], dib.Signed, _displayDepth, false);
			// The LUT is null after the call when neither modality nor VOI is set. In that case
			// nothing is built and no event is raised.
			if (DisplaySummaryLUT != null)
			{
				BuildSummaryLUTPrivate(DisplaySummaryLUT);
				OnDisplaySummaryLUTUpdated(System.EventArgs.Empty);
			}
		}

		/// <summary>Creates a LUT matching the DIB's depth and fills it with the display transforms.</summary>
		/// <param name="dib">The main DIB.</param>
		/// <param name="outputDepth">Output depth of the LUT.</param>
		/// <param name="outputSigned">Tells whether the LUT's output is signed.</param>
		internal ImGearLUT CreateLut(ImGearDIB dib, int outputDepth, bool outputSigned)
		{
			ImGearLUT lut = null;
			if (dib.ChannelDepths[0] <= 16) lut = new ImGearFullLUT(dib.ChannelDepths[0], dib.Signed, outputDepth, outputSigned);
			else lut = new ImGearLinearLUT(dib.ChannelDepths[0], dib.Signed, outputDepth, outputSigned);
			BuildSummaryLUTPrivate(lut);
			return lut;
		}

		/// <summary>Builds the display summary LUT for the DIB.</summary>
		/// <param name="dib">The main DIB.</param>
		public ImGearLUT BuildSummaryLUT(ImGearDIB dib)
		{
			return CreateLut(dib, dib.ChannelDepths[0], false);
		}

		/// <summary>Applies the page's display settings to its pixels and removes them from the page.</summary>
		/// <param name="page">Page to process.</param>
		internal static void BakeDisplaySettings(ImGearRasterPage page)
		{
			if (page.DICOMDisplaySettings == null) return;

			// The LUT maps to the page's own depth with unsigned output. Pixels are therefore
			// unsigned afterwards, and the settings are removed so they are not applied a second
			// time.
			ImGearLUT lut = (page.DICOMDisplaySettings as ImGearDICOMDisplaySettings).CreateLut(page.DIB, page.DIB.ChannelDepths[0], false);
			ImGearMultichannelLUT multichannelLUT = new ImGearMultichannelLUT(1);
			multichannelLUT[0] = lut;
			ImGearRasterProcessing.TransformWithLUT(page, multichannelLUT);
			page.DIB.Signed = false;
			page.DICOMDisplaySettings = null;
		}

		/// <summary>Reads a LUT table entry as an unsigned value.</summary>
		private static int ConvertFromUShort(object value)
		{
			int result = 0;
			// Byte and short entries are read as unsigned, so a short of -1 becomes 65535. Any
			// other type yields 0.
			if (value is byte) result = (byte)value & 0xFF;
			else if (value is short) result = (short)value & 0xFFFF;
			else if (value is int) result = (int)value;
			return result;
		}

		/// <summary>Fills a LUT with the combined modality, VOI, inversion, presentation and standard display transforms.</summary>
		/// <param name="lut">The LUT to fill.</param>
		private void BuildSummaryLUTPrivate(ImGearLUT lut)
		{
			if (lut is ImGearFullLUT)
			{
				ImGearFullLUT fullLUT = lut as ImGearFullLUT;
				int storageBits = StaticHelpers.StorageBits(fullLUT.OutputDepth);

				// Depth of the VOI output, which is the input of the next stage.
				int voiDepth;
				if (PresentationLUT != null) voiDepth = PresentationLUT.InputDepth;
				else if (StandardDisplayLUT != null) voiDepth = StandardDisplayLUT.InputDepth;
				else voiDepth = fullLUT.OutputDepth;

				ImGearLinearTransform voiTransform = ImGearLinearTransform.CreateIdentity();
				ImGearLinearTransform linearTransform;
				// When neither stage has a table, rescale, window and inversion collapse into one
				// transform computed at the VOI output depth. Otherwise each stage runs separately
				// in the loop.
				if (IsVOILinearOrPresLinear()) linearTransform = GetRescaleTransform(voiDepth);
				else linearTransform = ImGearLinearTransform.CreateIdentity();

				// Range of the values entering the inversion and presentation stages
				int range = 1 << fullLUT.InputDepth;

				int modalityMin = 0, modalityMax = 0;
				ImGearFullLUT modalityLUT = Modality != null ? Modality.LUT as ImGearFullLUT : null;
				int voiMin = 0, voiMax = 0;
				ImGearFullLUT voiLUT = VOI != null ? VOI.LUT as ImGearFullLUT : null;

				if (Modality != null && Modality.LUT != null)
				{
					// Flags holds the modality table's entry count, capped at 65535 by
					// FetchModality. For signed input the accepted range is centred on zero, so
					// 4096 entries accept -2048..2047.
					modalityMin = fullLUT.InputIsSigned ? -(Modality.Flags / 2) : 0;
					modalityMax = modalityMin + Modality.Flags - 1;
					range = 1 << Modality.LUT.OutputDepth;
				}

				if (VOI != null && VOI.LUT != null)
				{
					// Options holds the VOI table's entry count, capped at 65535 by FetchVOI, and
					// is centred on zero the same way for signed input.
					voiMin = fullLUT.InputIsSigned ? -(VOI.Options / 2) : 0;
					voiMax = voiMin + VOI.Options - 1;
					range = 1 << VOI.LUT.OutputDepth;
				}
				else if (VOI != null)
				{
					voiTransform = VOI.Window.CreateLinearTransform(voiDepth);
					// A window without a table produces values at the VOI depth, so the later
					// stages see 2^voiDepth levels.
					range = 1 << voiDepth;
				}

				// Inversion works inside the range left by the modality and VOI stages. For 4096
				// levels the mask is 0xFFF.
				int invertMin = 0, invertMax = range - 1, invertMask = range - 1;

				int presentationMin = 0, presentationMax = 0;
				double presentationScale = 0;
				if (PresentationLUT != null)
				{
					presentationMin = (int)StaticHelpers.MinValue(PresentationLUT.InputDepth);
					presentationMax = (int)StaticHelpers.MaxValue(PresentationLUT.InputDepth);
					int presentationOutputDepth = StandardDisplayLUT != null ? StandardDisplayLUT.InputDepth : fullLUT.OutputDepth;
					// This scales the presentation table output to the input depth of the next
					// stage. For example, a 12-bit output feeding an 8-bit stage gives 255/4095.
					presentationScale = (double)StaticHelpers.MaxValue(presentationOutputDepth) / (double)StaticHelpers.MaxValue(PresentationLUT.OutputDepth);
					range = 1 << PresentationLUT.OutputDepth;
				}

				int displayMin = 0, displayMax = 0;
				double displayScale = 0;
				if (StandardDisplayLUT != null)
				{
					displayMin = (int)StaticHelpers.MinValue(StandardDisplayLUT.InputDepth);
					displayMax = (int)StaticHelpers.MaxValue(StandardDisplayLUT.InputDepth);
					// This scales the standard display table output to the output depth of the LUT
					// being filled.
					displayScale = (double)StaticHelpers.MaxValue(fullLUT.OutputDepth) / (double)StaticHelpers.MaxValue(StandardDisplayLUT.OutputDepth);
				}

				int outputMin = (int)StaticHelpers.MinValue(fullLUT.OutputDepth);
				int outputMax = (int)StaticHelpers.MaxValue(fullLUT.OutputDepth);
				int lutStart = fullLUT.InputIsSigned ? (int)StaticHelpers.SignedMinValue(fullLUT.InputDepth) : (int)StaticHelpers.MinValue(fullLUT.InputDepth);
				int lutEnd = lutStart + fullLUT.Table.Length;
				// This maps the last stage's range onto the output depth. For example, a range of
				// 4096 into 8 bits gives 255/4095, so 4095 becomes 255.
				double outputScale = (double)((1 << fullLUT.OutputDepth) - 1) / (double)(range - 1);
				bool linear = IsVOILinearOrPresLinear();

				for (int i = lutStart; i < lutEnd; i++)
				{
					int value = i;
					if (linear)
					{
						// Rescale, window and inversion in one step
						double linearValue = value * linearTransform.Slope + linearTransform.Intercept;
						// This rounds half away from zero, so 2.5 becomes 3 and -2.5 becomes -3.
						value = (int)(linearValue > 0 ? linearValue + 0.5 : linearValue - 0.5);
					}
					else
					{
						// Modality
						if (modalityLUT != null)
						{
							// Inputs outside the table's span are clamped first, so the lookup
							// index always stays inside the table.
							value = CompressionKinds.MathHelper.Clamp(modalityMin, value, modalityMax);
							value = ConvertFromUShort(modalityLUT.Table.GetValue((int)modalityLUT.GetTableIndex(value)));
						}
						else if (Modality != null)
						{
							double rescaled = Modality.Rescale.Slope * value + Modality.Rescale.Intercept;
							value = (int)(rescaled > 0 ? rescaled + 0.5 : rescaled - 0.5);
						}

						// VOI
						if (voiLUT != null)
						{
							value = CompressionKinds.MathHelper.Clamp(voiMin, value, voiMax);
							value = ConvertFromUShort(voiLUT.Table.GetValue((int)voiLUT.GetTableIndex(value)));
						}
						else
						{
							double windowed = value * voiTransform.Slope + voiTransform.Intercept;
							value = (int)(windowed > 0 ? windowed + 0.5 : windowed - 0.5);
						}

						// Inversion
						if (Inverted)
						{
							value = CompressionKinds.MathHelper.Clamp(invertMin, value, invertMax);
							// For a clamped value, ~value & mask equals mask - value. At 12 bits,
							// 100 becomes 3995.
							value = ~value & invertMask;
						}
					}

					// Presentation LUT
					if (PresentationLUT != null)
					{
						// The value is clamped to the presentation table's input range before it
						// is used as an index.
						value = CompressionKinds.MathHelper.Clamp(presentationMin, value, presentationMax);
						value = PresentationLUT[value];
						value = (int)(value * presentationScale + 0.5);
					}

					// Standard display LUT
					if (StandardDisplayLUT != null)
					{
						value = CompressionKinds.MathHelper.Clamp(displayMin, value, displayMax);
						value = StandardDisplayLUT[value];
						value = (int)(value * displayScale + 0.5);
					}

					value = (int)(value * outputScale + 0.5);
					// This final clamp keeps rounding overshoot inside the output depth before the
					// value is stored.
					value = CompressionKinds.MathHelper.Clamp(outputMin, value, outputMax);

					// The table is indexed by i, the raw input value, not by the transformed
					// value. GetTableIndex turns a signed input into an array position.
					int index = (int)fullLUT.GetTableIndex(i);
					// The table's element type follows the storage width of the output depth.
					// Values are masked to that width before storing, and any other width writes
					// nothing.
					switch (storageBits)
					{
						case 8:
							((byte[])fullLUT.Table)[index] = (byte)(value & 0xFF);
							break;
						case 16:
							((short[])fullLUT.Table)[index] = (short)(value & 0xFFFF);
							break;
						case 32:
							((int[])fullLUT.Table)[index] = value;
							break;
					}
				}
			}
			else if (lut is ImGearLinearLUT)
			{
				ImGearLinearLUT linearLUT = (ImGearLinearLUT)lut;
				ImGearLinearTransform transform;
				// A linear LUT can only hold a slope and an intercept. When a modality or VOI
				// table is present it receives the identity instead.
				if (IsVOILinearOrPresLinear()) transform = GetRescaleTransform(linearLUT.OutputDepth);
				else transform = ImGearLinearTransform.CreateIdentity();
				linearLUT.Slope = transform.Slope;
				linearLUT.Intercept = transform.Intercept;
			}
		}

		/// <summary>Makes sure the display summary LUT matches the given dimensions, allocating a new one
		/// if needed. Without modality and VOI there is no display summary LUT.</summary>
		/// <param name="Depth">Raster's bit depth. NOT the VOI LUT's depth.</param>
		/// <param name="Sign">Tells whether the raster is signed.</param>
		/// <param name="OutputDepth">Output depth of the LUT.</param>
		/// <param name="Inverse">Tells whether the LUT's output is signed.</param>
		private void SetDisplaySummaryDimensions(int Depth, bool Sign, int OutputDepth, bool Inverse)
		{
			// With neither modality nor VOI there is nothing to display through a summary LUT, so
			// the LUT is dropped.
			if (VOI == null && Modality == null)
			{
				DisplaySummaryLUT = null;
				return;
			}
			// An existing LUT with matching dimensions is kept, so no change notification is
			// raised and no table is reallocated.
			if (DisplaySummaryLUT != null && DisplaySummaryLUT.InputDepth == Depth &&
				DisplaySummaryLUT.InputIsSigned == Sign && DisplaySummaryLUT.OutputDepth == OutputDepth &&
				DisplaySummaryLUT.OutputIsSigned == Inverse) return;

			// Inputs deeper than 16 bits get a linear LUT, the same split that CreateLut uses.
			if (Depth <= 16) DisplaySummaryLUT = new ImGearFullLUT(Depth, Sign, OutputDepth, Inverse);
			else DisplaySummaryLUT = new ImGearLinearLUT(Depth, Sign, OutputDepth, Inverse);
		}

		/// <summary>Drops the modality and VOI transforms.</summary>
		private void SetNonPresenting()
		{
			Modality = null;
			VOI = null;
		}
	
		/// <summary>Reads the modality rescale and the modality LUT from the tree.</summary>
		private void FetchModality(ImGearMetadataTree tree)
		{
			// Setup the rescale.
			ImGearLinearTransform rescale = ImGearLinearTransform.CreateIdentity();
			bool hasRescale = true;
			ImGearMetadataLeaf leafChild = tree.Children.LookUpLeaf((int)ImGearDICOMTagsIDs.RescaleSlope);
			if (leafChild != null && leafChild.Data is double)
			{
				rescale.Slope = (double) leafChild.Data;
			}
			else hasRescale = false;
			leafChild = tree.Children.LookUpLeaf((int)ImGearDICOMTagsIDs.RescaleIntercept);
			if (leafChild != null && leafChild.Data is double)
			{
				rescale.Intercept = (double) leafChild.Data;
			}
			else hasRescale = false;
			// A slope of zero would map every pixel to the intercept, so it is treated as if no
			// rescale were present.
			if (rescale.Slope == 0) hasRescale = false;
			if (hasRescale)
			{
				Modality = new ImGearModalityTransform();
				Modality.Rescale = rescale;
			}

			ImGearFullLUT newLUT = FetchLUT(tree, ImGearDICOMTagsIDs.ModalityLUTSequence);
			if (newLUT != null)
			{
				if (Modality == null) Modality = new ImGearModalityTransform();
				Modality.LUT = newLUT;
				// Flags records the table length. 65536 entries are stored as 65535 because Flags
				// holds a ushort.
				Modality.Flags = newLUT.Table.Length > ushort.MaxValue ? ushort.MaxValue : (ushort)newLUT.Table.Length;
			}
		}

		/// <summary>Fills the modality settings in the tree.</summary>
		private void SetModality(ImGearMetadataTree tree)
		{
			if (Modality != null)
			{
				if (Modality.LUT == null)
				{
					DicomCodec.AddLeafWithDictionaryVR(tree, ImGearDICOMTagsIDs.RescaleSlope, Modality.Rescale.Slope);
					DicomCodec.AddLeafWithDictionaryVR(tree, ImGearDICOMTagsIDs.RescaleIntercept, Modality.Rescale.Intercept);
				}
				else
				{
					DicomCodec.RemoveLeaf(tree, ImGearDICOMTagsIDs.RescaleSlope);
					DicomCodec.RemoveLeaf(tree, ImGearDICOMTagsIDs.RescaleIntercept);
					ImGearMetadataTree arrayTree = tree.Children.LookUp((int)ImGearDICOMTagsIDs.ModalityLUTSequence) as ImGearMetadataTree;
					if (arrayTree != null)
					{
						ImGearMetadataTree itemTree = arrayTree.Children.LookUp((int)ImGearDICOMTagsIDs.Item) as ImGearMetadataTree;
						if (itemTree != null) WriteLUT(itemTree, Modality.LUT);
					}
					else
					{
						arrayTree = new ImGearMetadataTree(ImGearMetadataFormats.dicom, ((int)ImGearDICOMTagsIDs.ModalityLUTSequence));
						ImGearMetadataTree itemTree = new ImGearMetadataTree(ImGearMetadataFormats.dicom, ((int)ImGearDICOMTagsIDs.Item));
						ImGearDICOMDisplaySettings.WriteLUT(itemTree, Modality.LUT);
						arrayTree.Children.Add(itemTree);
						tree.Children.AddOrdered(arrayTree);
					}
				}

			}
		}

		/// <summary>Static helper function used to fetch a LUT from a tree.</summary>
		/// <returns>A new LUT or null.</returns>
		private static ImGearFullLUT FetchLUT(ImGearMetadataTree tree, ImGearDICOMTagsIDs tag)
		{
			// Defaults.
			int Depth = 8;
			bool Signed = false;

			ImGearMetadataLeaf leafChild = tree.Children.LookUpLeaf(BitsStoredTag);
			if (leafChild != null)
			{
				// Bit depth can be stored as an Array.
				if (leafChild.Data is Array)
				{
					Array descArray = (Array)leafChild.Data;
					if (descArray.Length > 0) Depth = Convert.ToInt32(descArray.GetValue(0));
				}
				else Depth = (ushort) leafChild.Data;
			}

			leafChild = tree.Children.LookUpLeaf(PixelRepresentationTag);
			// A Pixel Representation of 1 means signed input.
			if (leafChild != null && 1 == (ushort)leafChild.Data) Signed = true;

			// A full LUT covers at most 16 bits of input.
			if (Depth < 1 || Depth > 16) return null;

			// Get the main LUT sequence and its first item, which holds the descriptor and the LUT data.
			ImGearMetadataTree arrayTree = tree.Children.GetMetadataTree((int)tag);
			if (arrayTree != null)
			{
				arrayTree = arrayTree.Children.GetMetadataTree((int)ImGearDICOMTagsIDs.Item);
				if (arrayTree != null)
				{
					ImGearMetadataLeaf descriptorLeaf = null;
                    System.Collections.ArrayList applicableLeaves = new System.Collections.ArrayList(); // of type ImGearMetadataLeaf
                    int totalLUTLength = 0;
                    foreach (ImGearMetadataNode childNode in arrayTree.Children)
                    {
                        if (childNode is ImGearMetadataLeaf)
                        {
                            leafChild = childNode as ImGearMetadataLeaf;
                            if ((int)ImGearDICOMTagsIDs.LUTDescriptor == leafChild.Tag)
                            {
                                descriptorLeaf = leafChild;
                            }
                            else if ((int)ImGearDICOMTagsIDs.LUTData == leafChild.Tag && leafChild.Data is Array && applicableLeaves.Count == 0)
                            {
                                // since there could be multiple of these leaves and we only handle the first, we don't want to actually add the length of all leaves
                                applicableLeaves.Add(leafChild);
                                // Only the first LUT Data leaf is copied, so the total length
                                // counts that leaf alone.
                                totalLUTLength += (leafChild.Data as Array).Length;
                            }
                        }
                    }

                    // see the DICOM Standard part 3 Tag 0028,3002 for a full description
                    ushort[] descArray = descriptorLeaf != null ? descriptorLeaf.Data as ushort[] : null;
                    // Without both a descriptor and data no table is built, and the method returns
                    // null.
                    if (descArray != null && totalLUTLength > 0)
                    {
                        ushort LUTEntryCount = descArray[0];
                        ushort firstValueInLUT = descArray[1];
                        ushort bitsPerEntry = descArray[2];
                        // Actual values range from 0 to 2^bitsPerEntry - 1
                        
                        ushort[] applicableLUTEntries = new ushort[totalLUTLength];

                        int applicableLUTEntriesIndex = 0;
                        foreach (ImGearMetadataLeaf applicableLeaf in applicableLeaves)
                        {
                            int arrayLength = (applicableLeaf.Data as Array).Length;
                            Array.Copy((applicableLeaf.Data as Array), 0, applicableLUTEntries, applicableLUTEntriesIndex, arrayLength);
                            applicableLUTEntriesIndex += arrayLength;
                        }

                        // If the bits per entry value does not fit the actual entries, the value
                        // was likely written in the wrong form, therefore we should re-determine
                        // the bits per entry value from the first and the last entries.
                        // When checking the 8 bits per entry, verify that last
                        // value in the table is equal or less than 1024
                        if ((16 == bitsPerEntry && System.Convert.ToInt32(applicableLUTEntries[0]) < 0x1000 &&
                            System.Convert.ToInt32(applicableLUTEntries[applicableLUTEntries.Length - 1]) < 0x1000) ||
                            (8 == bitsPerEntry && (System.Convert.ToInt32(applicableLUTEntries[applicableLUTEntries.Length - 1]) > 0x400)))
                        {
                            // Only the first and last entries are examined, which assumes a
                            // monotonic table. The new depth is the smallest n with 2^n >= max, so
                            // 4095 gives 12 and 1023 gives 10.
                            int maxValue = Math.Max(System.Convert.ToInt32(applicableLUTEntries[0]), System.Convert.ToInt32(applicableLUTEntries[applicableLUTEntries.Length - 1]));
                            ushort newBitsPerEntry = 0;

                            // the max value is most likely going to be 1023 or 4095,
                            // so this loop runs only a few times
                            if (maxValue > 0)
                            {
                                for (; 1 << newBitsPerEntry < maxValue; newBitsPerEntry++)
                                {
                                    // do nothing, i.e. let loop continue until we reach the value we want
                                }
                            }
                            // If both examined entries are zero, the depth becomes 0.
                            bitsPerEntry = newBitsPerEntry;
                        }

                        ImGearFullLUT newLUT = new ImGearFullLUT(Depth, Signed, bitsPerEntry, false);
						int lutLength = newLUT.Table.Length;

                        // DICOM Standard: "Note that the value of Number of LUT entries of 0 is interpreted as take the whole range of 2^16"
                        int actualLUTEntryCount = LUTEntryCount == 0 ? 1 << 17 : LUTEntryCount;
                        // The count is limited to the entries actually present, so reads never go
                        // past the copied data.
                        if (actualLUTEntryCount > applicableLUTEntries.Length) actualLUTEntryCount = applicableLUTEntries.Length;
                        int negativeSafeFirstValueInLUT, lutStartIndex;
                        if (Signed)
                        {
                            // The first mapped value is reinterpreted as a 16-bit two's complement
                            // number, so 0xF800 becomes -2048.
                            negativeSafeFirstValueInLUT = firstValueInLUT > 0x7FFF ? -(0xFFFF - firstValueInLUT + 1) : firstValueInLUT;
                            // A signed table starts at -2^(Depth-1). At 12 bits this is -2048.
                            lutStartIndex = -(1 << Depth) / 2;
                        }
                        else
                        {
                            negativeSafeFirstValueInLUT = firstValueInLUT;
                            lutStartIndex = 0;
                        }
                        
						// This is one past the last input value covered by the data. The end index
						// is one past the last valid table input.
						int firstValueInLUTIndex = negativeSafeFirstValueInLUT + actualLUTEntryCount, lutEndIndex = lutStartIndex + lutLength; // biggest valid value
						int i;
                        // Inputs below the first mapped value get the first entry, and inputs
                        // above the mapped range get the last, so every table slot is filled.
                        for (i = lutStartIndex; i < negativeSafeFirstValueInLUT && i < lutEndIndex; i++)
                        {
                            // Below the first mapped value, the first entry is used.
                            newLUT[i] = (int) applicableLUTEntries[0];
                        }
						for (; i < firstValueInLUTIndex && i < lutEndIndex; i++) 
						{
							// copy where the LUT entries tell me to
							newLUT[i] = (int) applicableLUTEntries[i - negativeSafeFirstValueInLUT];
						}
						for (; i < lutEndIndex; i++)
						{
							// Above the mapped range, the last entry is used.
							newLUT[i] = (int) applicableLUTEntries[actualLUTEntryCount - 1];
						}
						return newLUT;
					}
				}
			}
			return null;
		}

		/// <summary>Fetch the VOI window and the VOI LUT from a tree.</summary>
		/// <param name="tree">Where to fetch from.</param>
		private void FetchVOI(ImGearMetadataTree tree)
		{
			ImGearMetadataLeaf leafChild;

			// The window is used only if both its center and its width are present.
			ImGearVOIWindow window = ImGearVOIWindow.CreateDefault();
			bool hasWindow = true;
			leafChild = tree.Children.LookUpLeaf((int)ImGearDICOMTagsIDs.WindowCenter);
			if (leafChild != null)
			{
				double[] darray = leafChild.Data as double[];
				if (darray != null)
				{
					// The center is rounded by adding 0.5 and truncating, so 39.5 becomes 40. Only
					// the first of several values is used.
					if (darray.Length > 0) window.Center64 = (long) (darray[0] + 0.5);
					else hasWindow = false;
				}
				else if (leafChild.Data is double)
				{
					window.Center64 = (long) ((double)leafChild.Data + 0.5);
				}
				else hasWindow = false;
			}
			else hasWindow = false;

			leafChild = tree.Children.LookUpLeaf((int)ImGearDICOMTagsIDs.WindowWidth);
			if (leafChild != null)
			{
				double[] darray = leafChild.Data as double[];
				if (darray != null)
				{
					// The width is rounded the same way and again only the first value is used.
					if (darray.Length > 0) window.Width64 = (long) (darray[0] + 0.5);
					else hasWindow = false;
				}
				else if (leafChild.Data is double)
				{
					window.Width64 = (long) ((double)leafChild.Data + 0.5);
				}
				else hasWindow = false;
			}
			else hasWindow = false;

			// A partial window is ignored. A VOI may still be created below from a table alone.
			if (hasWindow)
			{
				VOI = new ImGearVOITransform();
				VOI.Window = window;
			}

			ImGearFullLUT newLUT = FetchLUT(tree, ImGearDICOMTagsIDs.VOILUTSequence);
			if (null != newLUT)
			{
				if (VOI == null) VOI = new ImGearVOITransform();
				VOI.LUT = newLUT;
				// Options records the table length, capped at 65535 so it fits a ushort.
				VOI.Options = newLUT.Table.Length > ushort.MaxValue ? ushort.MaxValue : (ushort)newLUT.Table.Length;
			}
		}

		/// <summary>Put the values of the VOI into the tree. The VOI LUT is written to every item
		/// of an existing VOI LUT sequence, or to a new sequence with a single item.</summary>
		/// <param name="tree">Where to write to.</param>
		private void SetVOI(ImGearMetadataTree tree)
		{
			if (VOI != null)
			{
				if (VOI.LUT != null)
				{
					ImGearMetadataTree itemTree;
					ImGearMetadataTree arrayTree = tree.Children.LookUp((int)ImGearDICOMTagsIDs.VOILUTSequence) as ImGearMetadataTree;
					if (arrayTree != null)
					{
						foreach (ImGearMetadataNode childNode in arrayTree.Children)
						{
							if (childNode.Tag == (int)ImGearDICOMTagsIDs.Item)
							{
								itemTree = childNode as ImGearMetadataTree;
								// Every Item of an existing sequence receives the same table.
								if (itemTree != null) WriteLUT(itemTree, VOI.LUT);
							}
						}
					}
					else
					{
						arrayTree = new ImGearMetadataTree(ImGearMetadataFormats.dicom, ((int)ImGearDICOMTagsIDs.VOILUTSequence));
						itemTree = new ImGearMetadataTree(ImGearMetadataFormats.dicom, ((int)ImGearDICOMTagsIDs.Item));
						WriteLUT(itemTree, VOI.LUT);
						arrayTree.Children.Add(itemTree);
						tree.Children.AddOrdered(arrayTree);
					}
				}
				// The window is written even when a VOI table is present.
				DicomCodec.AddLeafWithDictionaryVR(tree, ImGearDICOMTagsIDs.WindowCenter, VOI.Window.Center64);
				DicomCodec.AddLeafWithDictionaryVR(tree, ImGearDICOMTagsIDs.WindowWidth, VOI.Window.Width64);
			}
		}

		/// <summary>Fetch the inversion state of the image.</summary>
		/// <param name="tree"></param>
		private void FetchInversion(ImGearMetadataTree tree)
		{
			ImGearMetadataLeaf leafChild = tree.Children.LookUpLeaf((int)ImGearDICOMTagsIDs.PhotometricInterpretation);
			// The loop body runs at most once, and break serves as an early exit.
			while (leafChild != null)
			{
				if (leafChild.Data is string)
				{
					string strData = (string)leafChild.Data;
					// This is a prefix match, so any value starting with MONOCHROME1 counts. Any
					// other value clears the flag.
					this.Inverted = false;
					if (strData.IndexOf(ImGearDICOMPhotoInterpretations.MONOCHROME1.ToString()) == 0) 
					{
						this.Inverted = true;
						break;
					}
				}
				break;
			}
		}

		/// <summary>Store the inversion state of the image.</summary>
		/// <param name="tree"></param>
		private void SetInversion(ImGearMetadataTree tree)
		{
			string strData;
			if (Inverted)
				strData = ImGearDICOMPhotoInterpretations.MONOCHROME1.ToString();
			else
				strData = ImGearDICOMPhotoInterpretations.MONOCHROME2.ToString();
			// Only MONOCHROME1 or MONOCHROME2 is written, so any other photometric value is
			// replaced.
			DicomCodec.AddLeafWithDictionaryVR(tree, ImGearDICOMTagsIDs.PhotometricInterpretation, strData);
		}

		/// <summary>Helper function that writes a LUT out to the tree.</summary>
		private static void WriteLUT(ImGearMetadataTree tree, ImGearLUT lut)
		{
			LutDescriptor lutDescriptor = new LutDescriptor();
			// The whole input range is always written starting at 0. For example, 12 bits gives
			// 4096 entries, and 16 bits gives a descriptor count of 0.
			lutDescriptor.EntryCount = 1 << lut.InputDepth;
			lutDescriptor.FirstValue = 0;
			lutDescriptor.OutputDepth = lut.OutputDepth;

			ushort[] descriptor = lutDescriptor.ToDescriptor();
			DicomCodec.AddOrderedLeafWithDictionaryVR(tree, ImGearDICOMTagsIDs.LUTDescriptor, descriptor);

			ushort[] entries = new ushort[lutDescriptor.EntryCount];
			for (int i = 0; i < entries.Length; i++)
				entries[i] = (ushort)lut[i];
			DicomCodec.AddOrderedLeafWithDictionaryVR(tree, ImGearDICOMTagsIDs.LUTData, entries);
		}

		private void FetchPresentationLUT(ImGearMetadataTree tree)
		{
			ImGearMetadataLeaf leafChild = tree.Children.LookUpLeaf( (int)ImGearDICOMTagsIDs.LUTDescriptor );
			if (leafChild == null)
				return;
			if ( !(leafChild.Data is ushort[]) )
				return;
			ushort[] data = (ushort[])leafChild.Data;
			LutDescriptor descriptor = new LutDescriptor ( data );
			//DICOM Standard, Section 8.4.1.1.1:
			if (descriptor.OutputDepth < 9)
				ImGearException.ThrowError(ImGearErrorCodes.InvalidValue, ResMan.GetLocalizedString(ImGearFormatsLocKeys.Dcom_InvalidOD));
			// The input depth comes from the entry count. For example, 4096 entries give a 12-bit
			// table whose Table.Length the data must match.
			this.PresentationLUT = new ImGearFullLUT(descriptor.BitDepth, false, descriptor.OutputDepth, false);

			leafChild = tree.Children.LookUpLeaf( (int)ImGearDICOMTagsIDs.LUTData );
			if (leafChild == null)
				return;
			if ( !(leafChild.Data is ushort[]) )
				return;
			ushort[] dataLut = (ushort[])leafChild.Data;
			if (dataLut.Length != PresentationLUT.Table.Length)
			{
				//DICOM Standard, Section 8.4.1.1.3
				//Data should contain as many elements as there are entries in the LUT as defined
				//by the LUT Descriptor
				ImGearException.ThrowError(ImGearErrorCodes.InvalidValue, ResMan.GetLocalizedString(ImGearFormatsLocKeys.Dcom_InvalidOD));
			}

			for (int i = 0; i < dataLut.Length; i++) PresentationLUT[i] = (int)dataLut[i];
		}

		private ImGearMetadataTree GetTree(ImGearMetadataHead metadata)
		{
			// The tree for rendering settings is looked up within the first data set tree.
			if (metadata.Child == null) return null;
			// The first child is cast directly, so a head whose first child is not a tree throws
			// here.
			ImGearMetadataTree dataSet = (ImGearMetadataTree)metadata.Child;
			return ((ImGearMetadataTree)dataSet.Children.LookUp(BitmapTreeTag));
		}

		#endregion

		#region Public Methods

		/// <summary>Updates the state of the DICOM display settings, based on presence of
		/// the appropriate objects in the DICOM file.</summary>
		/// <param name="metadata">Metadata tree head.</param>
		public void UpdateFromMetadata(ImGearMetadataHead metadata)
		{
			// Fetch the right tree
			ImGearMetadataTree tree = GetTree(metadata);
			if (tree == null) return;

			ApplyMetadataTree(tree);
		}

		/// <summary>Fetches the display LUT transforms from the tree.</summary>
		/// <param name="tree">The tree containing VOI, modality and inversion.</param>
		internal void ApplyMetadataTree(ImGearMetadataTree tree)
		{
			// Fresh values
			SetNonPresenting();

			if (tree.Format != ImGearMetadataFormats.dicom) return;

			// Modality is read before VOI, matching the order in which the stages are applied.
			FetchModality(tree);
			FetchVOI(tree);
			FetchInversion(tree);
		}

		/// <summary>Puts the display transforms out to the tree.</summary>
		internal void SaveToTree(ImGearMetadataTree tree)
		{
			if (tree.Format != ImGearMetadataFormats.dicom) return;

			SetModality(tree);
			SetVOI(tree);
			SetInversion(tree);
		}

		/// <summary>Fetches the display LUT transforms from presentation state metadata.</summary>
		/// <param name="metadata">Metadata tree head.</param>
		public void UpdateFromPresStateMetadata(ImGearMetadataHead metadata)
		{
			ImGearMetadataTree tree;
			while (null != (tree = GetTree(metadata)) )
			{
				LoadPresentationState(tree);
				break;
			}
		}


		//update the current settings from a tree containing the presentation state structures
		internal void LoadPresentationState(ImGearMetadataTree tree)
		{
			if (tree.Format != ImGearMetadataFormats.dicom) return;

			// The modality is read without clearing it first, so values from an earlier load
			// remain unless the tree replaces them.
			FetchModality(tree);

			ImGearMetadataTree itemTree = null;

			ImGearMetadataTree arrayTree = (ImGearMetadataTree)tree.Children.LookUp(SoftcopyVOILUTSequenceTag);
			if (arrayTree != null)
			{
				itemTree = (ImGearMetadataTree)arrayTree.Children.LookUp((int)ImGearDICOMTagsIDs.Item);
				if (itemTree != null)
					FetchVOI(itemTree);
			}
			// The top-level window is used only when the softcopy item gave no VOI.
			if (VOI == null)
				FetchVOI(tree);

			// There may well be nothing to fetch
			ImGearMetadataLeaf leafChild = (ImGearMetadataLeaf)tree.Children.LookUp((int)ImGearDICOMTagsIDs.PresentationLutShape);
			if (leafChild != null && leafChild.Data is string)
			{
				//DICOM Standard, Section C.11.6.1.2
				string strChild = (string)leafChild.Data;
				// A shape leaf ends loading, so any presentation sequence is ignored. Identity
				// clears the table, while other shapes keep the current one.
				if (strChild == _convert.Identity)
					PresentationLUT = null;
				return;
			}
			arrayTree = (ImGearMetadataTree)tree.Children.LookUp(PresentationLUTSequenceTag);
			if (arrayTree != null)
			{
				itemTree = (ImGearMetadataTree)arrayTree.Children.LookUp((int)ImGearDICOMTagsIDs.Item);
				if (itemTree != null)
					FetchPresentationLUT(itemTree);
			}
		}

		/// <summary>This function sets the state of the DICOM display settings in the presentation
		/// state structures of a tree.</summary>
		/// <param name="tree">Tree to fill</param>
		internal void SavePresentationState(ImGearMetadataTree tree)
		{
			if (tree.Format != ImGearMetadataFormats.dicom) return;

			ImGearMetadataTree osTree = null;
			ImGearMetadataTree itemTree = null;

			//Modality LUT Sequence
			tree.Children.Remove((int)ImGearDICOMTagsIDs.ModalityLUTSequence);
			if (Modality != null)
			{
				if (Modality.LUT != null)
				{
					DicomCodec.RemoveLeaf(tree, ImGearDICOMTagsIDs.RescaleSlope);
					DicomCodec.RemoveLeaf(tree, ImGearDICOMTagsIDs.RescaleIntercept);
					osTree = new ImGearMetadataTree(ImGearMetadataFormats.dicom, ((int)ImGearDICOMTagsIDs.ModalityLUTSequence));
					itemTree = new ImGearMetadataTree(ImGearMetadataFormats.dicom, ((int)ImGearDICOMTagsIDs.Item));
					WriteLUT(itemTree, Modality.LUT);
					osTree.Children.Add(itemTree);
					tree.Children.Add(osTree);
				}
				else
				{
					DicomCodec.AddLeafWithDictionaryVR(tree, ImGearDICOMTagsIDs.RescaleSlope, Modality.Rescale.Slope);
					DicomCodec.AddLeafWithDictionaryVR(tree, ImGearDICOMTagsIDs.RescaleIntercept, Modality.Rescale.Intercept);
				}
			}

			//Softcopy VOI LUT Sequence
			tree.Children.Remove(SoftcopyVOILUTSequenceTag);
            if (VOI != null)
            {
                // A new softcopy sequence always holds exactly one item, carrying the table if any
                // and the window.
                osTree = new ImGearMetadataTree(ImGearMetadataFormats.dicom, SoftcopyVOILUTSequenceTag);

                itemTree = new ImGearMetadataTree(ImGearMetadataFormats.dicom, ((int)ImGearDICOMTagsIDs.Item));
                if (VOI.LUT != null) WriteLUT(itemTree, VOI.LUT);

                DicomCodec.AddLeafWithDictionaryVR(itemTree, ImGearDICOMTagsIDs.WindowCenter, VOI.Window.Center64);
                DicomCodec.AddLeafWithDictionaryVR(itemTree, ImGearDICOMTagsIDs.WindowWidth, VOI.Window.Width64);

                osTree.Children.Add(itemTree);
                tree.Children.Add(osTree);
            }

			//Presentation LUT Shape/Sequence
			tree.Children.Remove((int)ImGearDICOMTagsIDs.PresentationLutShape);
			tree.Children.Remove(PresentationLUTSequenceTag);
			if (PresentationLUT != null)
			{
				osTree = new ImGearMetadataTree(ImGearMetadataFormats.dicom, PresentationLUTSequenceTag);
				itemTree = new ImGearMetadataTree(ImGearMetadataFormats.dicom, ((int)ImGearDICOMTagsIDs.Item));
				WriteLUT(itemTree, PresentationLUT);
				osTree.Children.Add(itemTree);
				tree.Children.Add(osTree);
			}
			else
			{
				//DICOM Standard, Section C.11.6.1.2
				DicomCodec.AddLeafWithDictionaryVR(tree, ImGearDICOMTagsIDs.PresentationLutShape, _convert.Identity);
			}
		}

		public void SetAutoVOITransform(ImGearRasterPage page)
		{
			if (page.DIB == null) ImGearException.ThrowError(ImGearErrorCodes.InvalidRasterPage);

			// Setup the new VOI
			ImGearChannelStatistics[] stats = ImGearRasterProcessing.CalculateStatistics(page);
			if (VOI == null) VOI = new ImGearVOITransform();
			// The automatic window replaces any VOI table, since the window alone must describe
			// the display.
			VOI.LUT = null;
			// Above 16 bits, the 64-bit statistics are used so large values are not truncated.
			if (page.DIB.BitsPerChannel > 16)
			{
				// Cannot use int min/max: take the modality transformation into account with 64-bit values
				long max = stats[0].Max64;
				long min = stats[0].Min64;
				if (Modality != null)
				{
					if (Modality.LUT != null)
					{
						ImGearFullLUT LUT = Modality.LUT as ImGearFullLUT;
						// Flags - 1 wraps the statistic into the modality table. For 4096 entries
						// the mask is 0xFFF.
						long LUTmask = Modality.Flags - 1;
						min = ConvertFromUShort(LUT.Table.GetValue((int)(min & LUTmask & 0xFFFFFFFF)));
						max = ConvertFromUShort(LUT.Table.GetValue((int)(max & LUTmask & 0xFFFFFFFF)));
					}
					else
					{
						// The rescale is applied to the extremes, so the window spans the output
						// values rather than the raw pixels. Rounding is by adding 0.5.
						min = (long)(Modality.Rescale.Slope * min + Modality.Rescale.Intercept + 0.5);
						max = (long)(Modality.Rescale.Slope * max + Modality.Rescale.Intercept + 0.5);
					}
				}
				// The 64-bit window is built from the transformed extremes.
				VOI.Window = ImGearVOIWindow.CreateFromMinMax64(min, max);
			}
			else
			{
				// Up to 16 bits, integer min/max are sufficient.

				int Min = stats[0].Min;
				int Max = stats[0].Max;

				// Take modality transformation into account if present
				if (Modality != null)
				{
					if (Modality.LUT != null)
					{
						ImGearFullLUT LUT = Modality.LUT as ImGearFullLUT;
						// The same mask is applied for depths up to 16 bits, for example 0xFFF for
						// 4096 entries.
						int mask = (int)(Modality.Flags - 1);
						Min = ConvertFromUShort(LUT.Table.GetValue(Min & mask));
						Max = ConvertFromUShort(LUT.Table.GetValue(Max & mask));
					}
					else
					{
						Min = (int)(Modality.Rescale.Slope * Min + Modality.Rescale.Intercept + 0.5);
						Max = (int)(Modality.Rescale.Slope * Max + Modality.Rescale.Intercept + 0.5);
					}
				}
				// The window spans the full range of values after modality. For example, min 0 and
				// max 4095 cover every level.
				VOI.Window = ImGearVOIWindow.CreateFromMinMax(Min, Max);

			}
		}

		#endregion

    }
}
