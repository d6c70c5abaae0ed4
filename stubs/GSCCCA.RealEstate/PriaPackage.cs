// Stand-in for the PRIA side of GSCCCA.RealEstate (the Georgia clerks' eFiling client): a package read
// from a PRIA 2.4 reply, mapped as part 003's own PriaPackageToGSCCCAPackage maps one, and a package
// written back as a PRIA request group for the accept call, as 003's PackageToPriaRequestGroupString writes one.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using PRIALibraryV24;

namespace GSCCCA.RealEstate
{
    internal static class PriaPackage
    {
        /// <summary>The package of a PRIA response group (RESPONSE / RESPONSE_DATA / PACKAGE); null when it can't be read.</summary>
        public static Package FromResponseGroup(string priaXml)
        {
            try
            {
                return ToPackage(ReadResponseGroup(priaXml).RESPONSE[0].RESPONSE_DATA[0].PACKAGE);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>A PRIA response group; whitespace is skipped, as the serializer can stumble on it.</summary>
        public static PRIA_RESPONSE_GROUP_Type ReadResponseGroup(string priaXml)
        {
            using (var reader = XmlReader.Create(new StringReader(priaXml), new XmlReaderSettings { IgnoreWhitespace = true }))
                return (PRIA_RESPONSE_GROUP_Type)new XmlSerializer(typeof(PRIA_RESPONSE_GROUP_Type)).Deserialize(reader);
        }

        /// <summary>One filing per PRIA document, each keeping its parties; a document that can't be read drops the package.</summary>
        private static Package ToPackage(PRIA_PACKAGE_Type pria)
        {
            var package = new Package { GSCCCAID = Guid.Parse(pria._Identifier) };
            foreach (var doc in pria.PRIA_DOCUMENT ?? Enumerable.Empty<PRIA_DOCUMENT_Type>())
            {
                var filing = ToFiling(doc);
                filing.SetParties(doc.PARTIES);
                package.Filings.Add(filing);
            }
            return package;
        }

        private static Filing ToFiling(PRIA_DOCUMENT_Type doc)
        {
            var filing = new Filing
            {
                Recordable = !new[] { "Y", "YES", "1", "T", "TRUE" }.Contains(doc.DocumentNonRecordableIndicator?.ToUpper().Trim()),
                DocumentTypeName = doc.RecordableDocumentTypeCode.ToString(),
                GSCCCAID = Guid.Parse(doc._UniqueIdentifier),
            };
            foreach (var file in (doc.EMBEDDED_FILE ?? new PRIA_EMBEDDED_FILE_Type[0]).Where(f => f.DOCUMENT?.DATA != null))
                filing.Images.Add(new DocumentImage(file.MIMEType.ToUpper().Contains("PDF") ? IMAGE_FILE_TYPE.PDF : IMAGE_FILE_TYPE.TIFF, file.DOCUMENT.DATA)
                {
                    Recordable = file.DOCUMENT.DocumentNonRecordableIndicator != "Y"
                });
            filing.Grantees.AddRange((doc.GRANTEE ?? new PRIA_GRANTEE_Type[0]).Select(ToParty));
            filing.Grantors.AddRange((doc.GRANTOR ?? new PRIA_GRANTOR_Type[0]).Select(ToParty));

            var endorsement = doc.RECORDING_ENDORSEMENT;
            if (endorsement != null)
            {
                // Mortgage and Maps volumes leave the docket unassigned
                filing.Endorsement.DocketType =
                    endorsement._VolumeTypeValue == PRIA_RecordingEndorsementVolumeTypeEnumerated.Deed ? DOCKET_TYPES.DEED :
                    endorsement._VolumeTypeValue == PRIA_RecordingEndorsementVolumeTypeEnumerated.Plat ? DOCKET_TYPES.PLAT :
                    endorsement._VolumeTypeValue == PRIA_RecordingEndorsementVolumeTypeEnumerated.Other ? DOCKET_TYPES.LIEN : DOCKET_TYPES.NON_ASSIGNED;
                filing.Endorsement.Book = endorsement._Volume;
                filing.Endorsement.Page = endorsement._VOLUME_PAGE?.FirstOrDefault()?._NumberIdentifier;
                if (!string.IsNullOrEmpty(endorsement._RecordedDateTime))
                    filing.Endorsement.FileDate = Convert.ToDateTime(endorsement._RecordedDateTime);
                foreach (var fee in endorsement._FEES?._RECORDING_FEE ?? Enumerable.Empty<PRIA_RECORDING_ENDORSEMENT_FEES_RECORDING_FEE_Type>())
                    filing.Fees.Add(new FilingFee(Convert.ToDouble(fee.RecordingEndorsementFeeAmount), fee.RecordingEndorsementFeeDescription));
            }
            return filing;
        }

        private static FilingParty ToParty(PRIA_PARTY_Type party)
        {
            return new FilingParty
            {
                Name = party._UnparsedName,
                Address1 = party._StreetAddress,
                Address2 = party._StreetAddress2,
                City = party._City,
                State = party._State,
                PostalCode = party._PostalCode,
                Identifier = party._ID,
                NonPersonEntity = party.NonPersonEntityIndicator?.ToUpper() == "Y",
            };
        }

        /// <summary>
        /// The package as the accept call sends it, written as part 003's own PackageToPriaPackage /
        /// FilingToPriaDocument / GetPriaRequestGroupFromPackage write it: GSCCCA as submitting party, the
        /// first filing's file date as request date, each document with its sequence number, its type
        /// (a name that is no PRIA type goes as Other with the name as other-description), its grantors
        /// and grantees (an empty element when there are none), the recording endorsement (book, page,
        /// instrument number, file date, fees) and the recorded images.
        /// </summary>
        public static string ToRequestGroup(Package package)
        {
            var pria = new PRIA_PACKAGE_Type
            {
                _Identifier = package.GSCCCAID.ToString(),
                PRIA_DOCUMENT = package.Filings.Select((filing, sequence) => new PRIA_DOCUMENT_Type
                {
                    _UniqueIdentifier = filing.GSCCCAID.ToString(),
                    _Code = filing.DocumentTypeName,
                    PRIAVersionIdentifier = "2.4.2",
                    DocumentNonRecordableIndicator = filing.Recordable ? "N" : "Y",
                    RecordableDocumentSequenceIdentifier = (sequence + 1).ToString(),
                    RecordableDocumentType = filing.DocumentTypeName,
                    RecordableDocumentTypeOtherDescription = Enum.TryParse(filing.DocumentTypeName, out PRIA_RecordableDocumentTypeEnumerated type) &&
                        type != PRIA_RecordableDocumentTypeEnumerated.Other ? null : filing.DocumentTypeName,
                    GRANTOR = ToPriaParties<PRIA_GRANTOR_Type>(filing.Grantors),
                    GRANTEE = ToPriaParties<PRIA_GRANTEE_Type>(filing.Grantees),
                    RECORDING_ENDORSEMENT = new PRIA_RECORDING_ENDORSEMENT_Type
                    {
                        _Volume = filing.Endorsement.Book,
                        _VOLUME_PAGE = new[] { new PRIA_VOLUME_PAGE_Type { _NumberIdentifier = filing.Endorsement.Page } },
                        _VolumeTypeValue = filing.Endorsement.DocketType == DOCKET_TYPES.PLAT ? PRIA_RecordingEndorsementVolumeTypeEnumerated.Plat :
                            filing.Endorsement.DocketType == DOCKET_TYPES.LIEN ? PRIA_RecordingEndorsementVolumeTypeEnumerated.Other : PRIA_RecordingEndorsementVolumeTypeEnumerated.Deed,
                        _InstrumentNumberIdentifier = filing.Endorsement.InstrumentNumber,
                        _RecordedDateTime = filing.Endorsement.FileDate?.ToString("s"),
                        _FEES = new PRIA_RECORDING_ENDORSEMENT_FEES_Type
                        {
                            _TotalAmount = filing.Fees.Sum(f => f.FeeAmount).ToString(CultureInfo.InvariantCulture),
                            _RECORDING_FEE = filing.Fees.Select((f, i) => new PRIA_RECORDING_ENDORSEMENT_FEES_RECORDING_FEE_Type
                            {
                                RecordingEndorsementFeeSequenceIdentifier = (i + 1).ToString(),
                                RecordingEndorsementFeeDescription = f.FeeDescription,
                                RecordingEndorsementFeeAmount = f.FeeAmount.ToString(CultureInfo.InvariantCulture),
                            }).ToList(),
                        },
                    },
                    EMBEDDED_FILE = filing.Images.Select((image, i) => new PRIA_EMBEDDED_FILE_Type
                    {
                        ID = (i + 1).ToString(),
                        EmbeddedFileType = image.FileType == IMAGE_FILE_TYPE.PDF ? "PDF" : "TIF",
                        MIMEType = image.FileType == IMAGE_FILE_TYPE.PDF ? "application/pdf" : "image/tiff",
                        FileEncodingType = "Base64",
                        DOCUMENT = new PRIA_DOCUMENT_DATA_TYPE { DATA = image.Data, DocumentNonRecordableIndicator = image.Recordable ? null : "Y" },
                    }).ToArray(),
                }).ToList(),
            };
            var request = new REQUEST_Type
            {
                RequestDateTime = package.Filings.FirstOrDefault()?.Endorsement.FileDate.GetValueOrDefault().ToString("s"),
                PRIA_REQUEST = new[] { new PRIA_REQUEST_Type { _SequenceIdentifier = "1", _Type = PRIA_PRIARequestType_Enumerated.RecordDocuments, PACKAGE = new[] { pria }.ToList() } }.ToList(),
            };
            return new PRIA_REQUEST_GROUP_Type
            {
                PRIAVersionIdentifier = "2.4.2",
                SUBMITTING_PARTY = new[] { new PRIA_SUBMITTING_PARTY_Type { LoginAccountIdentifier = "GSCCCA" } }.ToList(),
                REQUEST = new[] { request }.ToList(),
            }.ToXmlString();
        }

        /// <summary>The filing's parties as grantors or grantees; PRIA needs one (empty) element when there are none.</summary>
        private static T[] ToPriaParties<T>(List<FilingParty> parties) where T : PRIA_PARTY_Type, new()
        {
            return parties.Count == 0 ? new[] { new T() } : parties.Select(party => new T
            {
                _UnparsedName = party.Name,
                _StreetAddress = party.Address1,
                _StreetAddress2 = party.Address2,
                _City = party.City,
                _State = party.State,
                _PostalCode = party.PostalCode,
                _ID = party.Identifier,
                NonPersonEntityIndicator = party.NonPersonEntity ? "Y" : "N",
            }).ToArray();
        }
    }
}
