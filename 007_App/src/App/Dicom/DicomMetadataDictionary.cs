/*
 * Builds a DICOM metadata dictionary as one flat array. The caller's records come first, followed
 * by records generated from small template tables whose tags are repeated across ranges of
 * elements or groups. Each generated tag combines a template tag with a loop counter, either ORed
 * into the element half or added in steps of 0x10000 to move through groups; the name, value
 * representation and maximum multiplicity are copied from the template. The base class reads the
 * array through GetCount and GetRecordAt, and GetRecord wraps the base Lookup with a fallback
 * record for tags it cannot resolve. All filling happens in the constructor, so the array is
 * complete before any lookup.
 */
using System;
using ImageGear.Core;
using ImageGear.Formats;
using ImageGear.Formats.DICOM;
using App.Text;

namespace App.Dicom
{
	internal class DicomMetadataDictionary : ႳႭႥ.MetadataDictionaryBase
	{
		/// <summary>
		/// Flat record store. It is filled once in the constructor and read by index through
		/// GetRecordAt, so its length is the dictionary's count.
		/// </summary>
		private ImGearDICOMMetadataDictRecord[] _Records;

		/// <summary>
		/// Dict must not be null, because its Length is read when sizing the array. Its records
		/// keep their order at indices 0 to Dict.Length-1, and generated records follow in the
		/// order the loops below run.
		/// </summary>
		public DicomMetadataDictionary(ImGearMetadataFormats Index, string Name, ImGearDICOMMetadataDictRecord[] Dict) : base(Index, Name)
		{
			// Single template expanded 256 times by ORing 0 to 255 into the low byte, giving tags
			// 0x00203100 through 0x002031FF with one shared name.
			ImGearDICOMMetadataDictRecord[] BRElementRecords = 
				{
					new ImGearDICOMMetadataDictRecord(0x00203100, StringCache.GetString(148705973), ImGearDICOMValueRepresentations.CodeString, 0)
				};

			// Templates for group 0x0028 elements 0x0400 to 0x0403. The loop below ORs a value
			// from 1 to 15 into bits 4 to 7, so 0x00280402 with counter 3 becomes 0x00280432. A
			// counter of 0 is never used, so the template tags themselves are not added.
			ImGearDICOMMetadataDictRecord[] CGElementRecords = 
				{
					new ImGearDICOMMetadataDictRecord(0x00280400, "CGRetired0002", ImGearDICOMValueRepresentations.UnsignedShort, 1),
					new ImGearDICOMMetadataDictRecord(0x00280401, "CGRetired0003", ImGearDICOMValueRepresentations.UnsignedShort, 1),
					new ImGearDICOMMetadataDictRecord(0x00280402, "CGRetired0005", ImGearDICOMValueRepresentations.LongString, 0),
					new ImGearDICOMMetadataDictRecord(0x00280403, "CGRetired0013", ImGearDICOMValueRepresentations.AttributeTag, 0)
				}; 

			// Templates for group 0x0028 elements 0x0800 to 0x0808. Bits 4 to 7 are clear in each
			// of them, so ORing the counter 0 to 15 there acts like adding it. Counter 0 keeps the
			// template tags themselves.
			ImGearDICOMMetadataDictRecord[] ARElementRecords = 
				{
					new ImGearDICOMMetadataDictRecord(0x00280800, "ARRetired0002", ImGearDICOMValueRepresentations.CodeString, 0),
					new ImGearDICOMMetadataDictRecord(0x00280802, "ARRetired0005", ImGearDICOMValueRepresentations.UnsignedShort, 1),
					new ImGearDICOMMetadataDictRecord(0x00280803, "AcquisitionModality", ImGearDICOMValueRepresentations.AttributeTag, 0),
					new ImGearDICOMMetadataDictRecord(0x00280804, "ARRetired0018", ImGearDICOMValueRepresentations.UnsignedShort, 1),
					new ImGearDICOMMetadataDictRecord(0x00280808, "ARRetired0019", ImGearDICOMValueRepresentations.AttributeTag, 0)
				};

			// Templates for group 0x1000. The counter from 0 to 4095 is shifted left by 4, so the
			// element runs from 0x0000 up to 0xFFF5. For example, counter 2 turns 0x10000003 into
			// 0x10000023.
			ImGearDICOMMetadataDictRecord[] PDElementRecords =
				{
					new ImGearDICOMMetadataDictRecord(0x10000000, DelimiterTable.GetString(148705971), ImGearDICOMValueRepresentations.UnsignedShort, 3),
					new ImGearDICOMMetadataDictRecord(0x10000001, StringCache.GetString(148705974), ImGearDICOMValueRepresentations.UnsignedShort, 3),
					new ImGearDICOMMetadataDictRecord(0x10000002, KeyMaterial.GetString(148705974), ImGearDICOMValueRepresentations.UnsignedShort, 1),
					new ImGearDICOMMetadataDictRecord(0x10000003, DelimiterTable.GetString(148705970), ImGearDICOMValueRepresentations.UnsignedShort, 3),
					new ImGearDICOMMetadataDictRecord(0x10000004, StringCache.GetString(148705969), ImGearDICOMValueRepresentations.UnsignedShort, 1),
					new ImGearDICOMMetadataDictRecord(0x10000005, KeyMaterial.GetString(148705969), ImGearDICOMValueRepresentations.UnsignedShort, 3)
				};

			// Single template for group 0x1010. Only tags 0x10100001 through 0x1010FFFF are
			// generated; 0x10100000 itself is never added.
			ImGearDICOMMetadataDictRecord[] UEElementRecords =
				{
					new ImGearDICOMMetadataDictRecord(0x10100000, KeyMaterial.GetString(148705968), ImGearDICOMValueRepresentations.UnsignedShort, 0)
				};

			// Templates repeated by UpdateArray across groups 0x5000 to 0x50FF. The element half
			// stays fixed and only the group changes.
			ImGearDICOMMetadataDictRecord[] Group5000ElementRecords =
				{
					new ImGearDICOMMetadataDictRecord(0x50000000, StringCache.GetString(148705968), ImGearDICOMValueRepresentations.UnsignedLong, 1),
					new ImGearDICOMMetadataDictRecord(0x50000005, KeyMaterial.GetString(148705971), ImGearDICOMValueRepresentations.UnsignedShort, 1),
					new ImGearDICOMMetadataDictRecord(0x50000010, DelimiterTable.GetString(148705981), ImGearDICOMValueRepresentations.UnsignedShort, 1),
					new ImGearDICOMMetadataDictRecord(0x50000020, StringCache.GetString(148705971), ImGearDICOMValueRepresentations.CodeString, 1),
					new ImGearDICOMMetadataDictRecord(0x50000022, StringCache.GetString(148705970), ImGearDICOMValueRepresentations.LongString, 1),
					new ImGearDICOMMetadataDictRecord(0x50000030, KeyMaterial.GetString(148705970), ImGearDICOMValueRepresentations.ShortString, 0),
					new ImGearDICOMMetadataDictRecord(0x50000040, DelimiterTable.GetString(148705980), ImGearDICOMValueRepresentations.ShortString, 0),
					new ImGearDICOMMetadataDictRecord(0x50000103, StringCache.GetString(148705981), ImGearDICOMValueRepresentations.UnsignedShort, 1),
					new ImGearDICOMMetadataDictRecord(0x50000104, KeyMaterial.GetString(148705981), ImGearDICOMValueRepresentations.UnsignedShort, 0),
					new ImGearDICOMMetadataDictRecord(0x50000105, StringCache.GetString(148705980), ImGearDICOMValueRepresentations.UnsignedShort, 0),
					new ImGearDICOMMetadataDictRecord(0x50000106, DelimiterTable.GetString(148705983), ImGearDICOMValueRepresentations.ShortString, 0),
					new ImGearDICOMMetadataDictRecord(0x50000110, KeyMaterial.GetString(148705980), ImGearDICOMValueRepresentations.UnsignedShort, 0),
					new ImGearDICOMMetadataDictRecord(0x50000112, StringCache.GetString(148705983), ImGearDICOMValueRepresentations.UnsignedShort, 0),
					new ImGearDICOMMetadataDictRecord(0x50000114, DelimiterTable.GetString(148705982), ImGearDICOMValueRepresentations.UnsignedShort, 0),
					new ImGearDICOMMetadataDictRecord(0x50000F01, KeyMaterial.GetString(148705983), ImGearDICOMValueRepresentations.CodeString, 1),
					new ImGearDICOMMetadataDictRecord(0x50002000, DelimiterTable.GetString(148705977), ImGearDICOMValueRepresentations.UnsignedShort, 1),
					new ImGearDICOMMetadataDictRecord(0x50002002, KeyMaterial.GetString(148705982), ImGearDICOMValueRepresentations.UnsignedShort, 1),
					new ImGearDICOMMetadataDictRecord(0x50002004, StringCache.GetString(148705982), ImGearDICOMValueRepresentations.UnsignedShort, 1),
					new ImGearDICOMMetadataDictRecord(0x50002006, DelimiterTable.GetString(148705976), ImGearDICOMValueRepresentations.UnsignedLong, 1),
					new ImGearDICOMMetadataDictRecord(0x50002008, KeyMaterial.GetString(148705977), ImGearDICOMValueRepresentations.UnsignedLong, 1),
					new ImGearDICOMMetadataDictRecord(0x5000200A, StringCache.GetString(148705977), ImGearDICOMValueRepresentations.UnsignedLong, 1),
					new ImGearDICOMMetadataDictRecord(0x5000200C, DelimiterTable.GetString(148705979), ImGearDICOMValueRepresentations.OtherWordString, 1),
					new ImGearDICOMMetadataDictRecord(0x5000200E, KeyMaterial.GetString(148705976), ImGearDICOMValueRepresentations.LongText, 1),
					new ImGearDICOMMetadataDictRecord(0x50002500, StringCache.GetString(148705976), ImGearDICOMValueRepresentations.LongString, 1),
					new ImGearDICOMMetadataDictRecord(0x50002600, DelimiterTable.GetString(148705978), ImGearDICOMValueRepresentations.SequenceOfItems, 1),
					new ImGearDICOMMetadataDictRecord(0x50002610, KeyMaterial.GetString(148705979), ImGearDICOMValueRepresentations.UnsignedShort, 1),
					new ImGearDICOMMetadataDictRecord(0x50003000, StringCache.GetString(148705979), ImGearDICOMValueRepresentations.OtherWordString, 1)
				};

			// Templates repeated by UpdateArray across groups 0x6000 to 0x60FF, in the same way as
			// the group 0x5000 set.
			ImGearDICOMMetadataDictRecord[] Group6000ElementRecords =
				{
					new ImGearDICOMMetadataDictRecord(0x60000000, DelimiterTable.GetString(148705957), ImGearDICOMValueRepresentations.UnsignedLong, 1),
					new ImGearDICOMMetadataDictRecord(0x60000010, StringCache.GetString(148705978), ImGearDICOMValueRepresentations.UnsignedShort, 1),
					new ImGearDICOMMetadataDictRecord(0x60000011, KeyMaterial.GetString(148705978), ImGearDICOMValueRepresentations.UnsignedShort, 1),
					new ImGearDICOMMetadataDictRecord(0x60000012, DelimiterTable.GetString(148705956), ImGearDICOMValueRepresentations.UnsignedShort, 1),
					new ImGearDICOMMetadataDictRecord(0x60000015, StringCache.GetString(148705957), ImGearDICOMValueRepresentations.IntegerString, 1),
					new ImGearDICOMMetadataDictRecord(0x60000022, KeyMaterial.GetString(148705957), ImGearDICOMValueRepresentations.LongString, 1),
					new ImGearDICOMMetadataDictRecord(0x60000040, DelimiterTable.GetString(148705959), ImGearDICOMValueRepresentations.CodeString, 1),
					new ImGearDICOMMetadataDictRecord(0x60000045, DelimiterTable.GetString(148705958), ImGearDICOMValueRepresentations.LongString, 1),
					new ImGearDICOMMetadataDictRecord(0x60000050, StringCache.GetString(148705956), ImGearDICOMValueRepresentations.SignedShort, 2),
					new ImGearDICOMMetadataDictRecord(0x60000051, DelimiterTable.GetString(148705953), ImGearDICOMValueRepresentations.UnsignedShort, 1),
					new ImGearDICOMMetadataDictRecord(0x60000052, KeyMaterial.GetString(148705956), ImGearDICOMValueRepresentations.UnsignedShort, 1),
					new ImGearDICOMMetadataDictRecord(0x60000060, StringCache.GetString(148705959), ImGearDICOMValueRepresentations.CodeString, 1),
					new ImGearDICOMMetadataDictRecord(0x60000061, KeyMaterial.GetString(148705959), ImGearDICOMValueRepresentations.ShortString, 1),
					new ImGearDICOMMetadataDictRecord(0x60000062, StringCache.GetString(148705958), ImGearDICOMValueRepresentations.ShortString, 1),
					new ImGearDICOMMetadataDictRecord(0x60000063, DelimiterTable.GetString(148705952), ImGearDICOMValueRepresentations.CodeString, 1),
					new ImGearDICOMMetadataDictRecord(0x60000066, StringCache.GetString(148705953), ImGearDICOMValueRepresentations.AttributeTag, 0),
					new ImGearDICOMMetadataDictRecord(0x60000068, KeyMaterial.GetString(148705958), ImGearDICOMValueRepresentations.UnsignedShort, 1),
					new ImGearDICOMMetadataDictRecord(0x60000069, StringCache.GetString(148705952), ImGearDICOMValueRepresentations.UnsignedShort, 1),
					new ImGearDICOMMetadataDictRecord(0x60000100, DelimiterTable.GetString(148705955), ImGearDICOMValueRepresentations.UnsignedShort, 1),
					new ImGearDICOMMetadataDictRecord(0x60000102, KeyMaterial.GetString(148705953), ImGearDICOMValueRepresentations.UnsignedShort, 1),
					new ImGearDICOMMetadataDictRecord(0x60000110, StringCache.GetString(148705955), ImGearDICOMValueRepresentations.CodeString, 1),
					new ImGearDICOMMetadataDictRecord(0x60000200, KeyMaterial.GetString(148705952), ImGearDICOMValueRepresentations.UnsignedShort, 1),
					new ImGearDICOMMetadataDictRecord(0x60000800, StringCache.GetString(148705954), ImGearDICOMValueRepresentations.CodeString, 0),
					new ImGearDICOMMetadataDictRecord(0x60000802, KeyMaterial.GetString(148705955), ImGearDICOMValueRepresentations.UnsignedShort, 1),
					new ImGearDICOMMetadataDictRecord(0x60000803, StringCache.GetString(148705965), ImGearDICOMValueRepresentations.AttributeTag, 0),
					new ImGearDICOMMetadataDictRecord(0x60000804, KeyMaterial.GetString(148705954), ImGearDICOMValueRepresentations.UnsignedShort, 1),
					new ImGearDICOMMetadataDictRecord(0x60001001, StringCache.GetString(148705964), ImGearDICOMValueRepresentations.CodeString, 1),
					new ImGearDICOMMetadataDictRecord(0x60001100, KeyMaterial.GetString(148705965), ImGearDICOMValueRepresentations.UnsignedShort, 1),
					new ImGearDICOMMetadataDictRecord(0x60001101, StringCache.GetString(148705967), ImGearDICOMValueRepresentations.UnsignedShort, 1),
					new ImGearDICOMMetadataDictRecord(0x60001102, DelimiterTable.GetString(148705954), ImGearDICOMValueRepresentations.UnsignedShort, 1),
					new ImGearDICOMMetadataDictRecord(0x60001103, KeyMaterial.GetString(148705964), ImGearDICOMValueRepresentations.UnsignedShort, 1),
					new ImGearDICOMMetadataDictRecord(0x60001200, StringCache.GetString(148705966), ImGearDICOMValueRepresentations.UnsignedShort, 0),
					new ImGearDICOMMetadataDictRecord(0x60001201, DelimiterTable.GetString(148705965), ImGearDICOMValueRepresentations.UnsignedShort, 0),
					new ImGearDICOMMetadataDictRecord(0x60001202, KeyMaterial.GetString(148705967), ImGearDICOMValueRepresentations.UnsignedShort, 0),
					new ImGearDICOMMetadataDictRecord(0x60001203, StringCache.GetString(148705961), ImGearDICOMValueRepresentations.UnsignedShort, 0),
					new ImGearDICOMMetadataDictRecord(0x60001301, DelimiterTable.GetString(148705964), ImGearDICOMValueRepresentations.IntegerString, 1),
					new ImGearDICOMMetadataDictRecord(0x60001302, KeyMaterial.GetString(148705966), ImGearDICOMValueRepresentations.DecimalString, 1),
					new ImGearDICOMMetadataDictRecord(0x60001303, DelimiterTable.GetString(148705967), ImGearDICOMValueRepresentations.DecimalString, 1),
					new ImGearDICOMMetadataDictRecord(0x60001500, StringCache.GetString(148705960), ImGearDICOMValueRepresentations.LongString, 1),
					new ImGearDICOMMetadataDictRecord(0x60003000, DelimiterTable.GetString(148705966), ImGearDICOMValueRepresentations.OtherWordString, 1),
					new ImGearDICOMMetadataDictRecord(0x60004000, KeyMaterial.GetString(148705961), ImGearDICOMValueRepresentations.LongText, 1)
				};

			// Templates repeated by UpdateArray across groups 0x7F00 to 0x7FFF.
			ImGearDICOMMetadataDictRecord[] OLElementRecords =
				{
					new ImGearDICOMMetadataDictRecord(0x7f000000, "OL Group Length", ImGearDICOMValueRepresentations.UnsignedLong, 1),
					new ImGearDICOMMetadataDictRecord(0x7f000010, "Retired16", ImGearDICOMValueRepresentations.OtherWordString, 1),
					new ImGearDICOMMetadataDictRecord(0x7f000011, "Retired17", ImGearDICOMValueRepresentations.UnsignedShort, 1),
					new ImGearDICOMMetadataDictRecord(0x7f000020, "Retired32", ImGearDICOMValueRepresentations.OtherWordString, 1),
					new ImGearDICOMMetadataDictRecord(0x7f000030, "Retired48", ImGearDICOMValueRepresentations.OtherWordString, 1),
					new ImGearDICOMMetadataDictRecord(0x7f000040, "Retired64", ImGearDICOMValueRepresentations.OtherWordString, 1)
				}; 

			// The size must equal exactly what the loops below write. There are 256 single-tag
			// records, 15 and 16 passes over their templates, 4096 passes over six templates minus
			// the one skipped entry, 0xFFFF single-tag records, and 256 passes over each
			// UpdateArray table. If a loop bound or a template table changes without this sum,
			// writes throw IndexOutOfRangeException or leave null slots at the end that
			// GetRecordAt would return.
			_Records = new ImGearDICOMMetadataDictRecord[Dict.Length + 256 + ((CGElementRecords.Length) * 15) + ((ARElementRecords.Length) * 16) + ((PDElementRecords.Length) * 4096 - 1) + 0xFFFF + (Group5000ElementRecords.Length + 
				Group6000ElementRecords.Length + OLElementRecords.Length) * 256];
			// The caller's records are copied first so they keep the lowest indices, ahead of
			// every generated record.
			System.Array.Copy(Dict, _Records, Dict.Length);
			// Shared write cursor. Every loop advances it by one per record, and it is passed by
			// ref to UpdateArray so the group tables continue where the element loops stopped.
			int j = Dict.Length;

			for(int i=0; i < (256); i++)
			{
				// ORing i into the low byte works because the template's low byte is zero. For
				// example, i = 0x2A gives 0x0020312A.
				ImGearDICOMMetadataDictRecord record = new ImGearDICOMMetadataDictRecord(BRElementRecords[0].Tag | i, BRElementRecords[0].Name, 
					BRElementRecords[0].ValueRepresentation, BRElementRecords[0].MaxMultiplicity);

				_Records[j] = record;
				j++;
			}

			// Counter starts at 1, so no record is generated with bits 4 to 7 equal to zero for
			// these templates.
			for (int nCGGroup = 1; nCGGroup <= (15); nCGGroup++)
			{
				for (int nCGElement = 0; nCGElement < (CGElementRecords.Length); nCGElement++)
				{
					ImGearDICOMMetadataDictRecord record;

					// The counter is shifted into bits 4 to 7 of the element, so the template's
					// low nibble (0 to 3) is kept.
					record = new ImGearDICOMMetadataDictRecord(CGElementRecords[nCGElement].Tag | (nCGGroup << 4), 
						CGElementRecords[nCGElement].Name, CGElementRecords[nCGElement].ValueRepresentation, CGElementRecords[nCGElement].MaxMultiplicity);
					_Records[j] = record; 
					j++;
				}				
			}

			// Unlike the loop above, counter 0 is included here, so the unshifted template tags
			// are added too.
			for (int nARGroup = 0; nARGroup < (16); nARGroup++)
			{
				for (int nARElement = 0; nARElement < (ARElementRecords.Length); nARElement++)
				{
					ImGearDICOMMetadataDictRecord ARRecord;

					ARRecord = new ImGearDICOMMetadataDictRecord(ARElementRecords[nARElement].Tag | (nARGroup << 4), 
						ARElementRecords[nARElement].Name, ARElementRecords[nARElement].ValueRepresentation, 
						ARElementRecords[nARElement].MaxMultiplicity);
					_Records[j] = ARRecord; 
					j++;
				}		
			}

			// 4096 counters shifted by 4 cover element values up to 0xFFF0 in bits 4 to 15, above
			// the templates' low nibble of 0 to 5.
			for (int nPDGroup = 0; nPDGroup < (4096); nPDGroup++)
			{
				for (int nPDElement = 0; nPDElement < (PDElementRecords.Length); nPDElement++)
				{
					// The combination of counter 0 and the first template would produce tag
					// 0x10000000 unchanged; it is skipped, which is why the sizing subtracts one.
					if (nPDGroup == 0 && nPDElement == 0)
						continue;

					ImGearDICOMMetadataDictRecord PDRecord;

					// With nPDGroup = 0x123 and template 0x10000005, the tag becomes 0x10001235.
					PDRecord = new ImGearDICOMMetadataDictRecord(PDElementRecords[nPDElement].Tag | (nPDGroup << 4), 
						PDElementRecords[nPDElement].Name, PDElementRecords[nPDElement].ValueRepresentation, 
						PDElementRecords[nPDElement].MaxMultiplicity);
					_Records[j] = PDRecord; 
					j++;
				}		
			}

			// Starts at 1 and runs through 0xFFFF inclusive, matching the 0xFFFF term in the
			// sizing and filling every nonzero element of the group.
			for(int i=1; i <= 0xFFFF; i++)
			{
				ImGearDICOMMetadataDictRecord record;

				// OR into the zero element half of 0x10100000, so i is the element number
				// directly.
				record = new ImGearDICOMMetadataDictRecord(UEElementRecords[0].Tag | i, UEElementRecords[0].Name, 
					UEElementRecords[0].ValueRepresentation, UEElementRecords[0].MaxMultiplicity);
				_Records[j] = record; 
				j++;
			}

			// The three calls run in this order after the element loops, and together they consume
			// the final 256-times-length blocks of the array, ending exactly at its length.
			UpdateArray(Group5000ElementRecords, 256, ref j);
			UpdateArray(Group6000ElementRecords, 256, ref j);
			UpdateArray(OLElementRecords, 256, ref j);

			return;
		}

		/// <summary>
		/// Copies every template once per group offset from 0 to maxGroup-1. It writes through the
		/// shared cursor, so the caller must have sized _Records to leave PDRecords.Length times
		/// maxGroup free slots from index.
		/// </summary>
		private void UpdateArray(ImGearDICOMMetadataDictRecord[] PDRecords, int maxGroup, ref int index) 
		{ 
			ImGearDICOMMetadataDictRecord record;
			string PDRecordName;
			int i, j;
		
			// Outer loop is the group offset, so all templates for one group are written together
			// before the next group starts.
			for (j=0; j < maxGroup; j++)
			{
				for (i=0; i < PDRecords.Length; i++)
				{
					// Build new name
					if (j != 0xFF)
						PDRecordName = PDRecords[i].Name + j.ToString(DelimiterTable.GetString(148705973));
					else
						PDRecordName = PDRecords[i].Name;
			
					// Adding 0x10000 times j moves only the group half. For example, j = 2 turns
					// 0x50000010 into 0x50020010, and j = 255 turns 0x60000000 into 0x60FF0000.
					// Offset 255 keeps the template name without a numeric suffix, while every
					// other offset appends j formatted with the shown format string.
					record = new ImGearDICOMMetadataDictRecord(PDRecords[i].Tag + (0x10000 * j), PDRecordName, 
						PDRecords[i].ValueRepresentation, PDRecords[i].MaxMultiplicity);
					// Post-increment stores at the current cursor and advances it, so the caller
					// sees the final position through the ref parameter.
					_Records[index++] = record; 
				}
			}
		}

		/// <summary>
		/// Index is passed straight to the array, so an index outside 0 to Count-1 throws
		/// IndexOutOfRangeException.
		/// </summary>
		protected override IImGearMetadataDictRecord GetRecordAt(int Index)
		{
			return _Records[Index];
		}

		/// <summary>
		/// The array is allocated to its exact final size, so the length counts every slot filled
		/// by the constructor.
		/// </summary>
		protected override int GetCount()
		{
			return _Records.Length;
		}

		// IImGearMetadataDictRecord lookup in the DICOM dictionary
		public ImGearDICOMMetadataDictRecord GetRecord(int Tag)
		{
			// Resolution of the tag is left to the base class, which reads records through
			// GetCount and GetRecordAt.
			IImGearMetadataDictRecord RecPointer = base.Lookup(Tag);

			// The as-cast yields null both when Lookup returns null and when it returns a record
			// of another type. Either way, the caller receives a new "Unknown" record that carries
			// the requested tag, an ApplicationEntity value representation and multiplicity 0, so
			// the method never returns null. The fallback record is not stored in _Records.
			if (RecPointer as ImGearDICOMMetadataDictRecord != null)
				return (ImGearDICOMMetadataDictRecord)RecPointer;
			else
				return new ImGearDICOMMetadataDictRecord(Tag, "Unknown", ImGearDICOMValueRepresentations.ApplicationEntity, 0);
		}
	}
}
