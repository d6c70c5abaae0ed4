// Stand-in for the filing model of GSCCCA.RealEstate, the client library of the Georgia clerks'
// (GSCCCA) eFiling service: packages of filings with parties, images, fees and the recording
// endorsement; only the members the Landmark code uses.
using System;
using System.Collections.Generic;
using PRIALibraryV24;

namespace GSCCCA.RealEstate
{
    public enum IMAGE_FILE_TYPE { TIFF, PDF }

    public enum DOCKET_TYPES { NON_ASSIGNED, DEED, PLAT, LIEN }

    public class Package
    {
        public Guid GSCCCAID { get; set; }
        public List<Filing> Filings { get; set; } = new List<Filing>();
    }

    public class Filing
    {
        public Guid GSCCCAID { get; set; }
        public string DocumentTypeName { get; set; }
        public bool Recordable { get; set; } = true;
        public List<FilingParty> Grantors { get; set; } = new List<FilingParty>();
        public List<FilingParty> Grantees { get; set; } = new List<FilingParty>();
        public DocumentImages Images { get; set; } = new DocumentImages();
        public List<FilingFee> Fees { get; set; } = new List<FilingFee>();
        public FilingEndorsement Endorsement { get; set; } = new FilingEndorsement();
        public double TotalFeeAmount { get; set; }
        public PRIA_PARTIES_Type Parties { get; private set; }

        /// <summary>Keeps the PRIA parties (return-to, prepared-by) of the document.</summary>
        public void SetParties(PRIA_PARTIES_Type parties)
        {
            Parties = parties;
        }
    }

    public class FilingEndorsement
    {
        public DOCKET_TYPES DocketType { get; set; }
        public string Book { get; set; }
        public string Page { get; set; }
        public string InstrumentNumber { get; set; }
        public DateTime? FileDate { get; set; }
    }

    public class FilingParty
    {
        public string Name { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string PostalCode { get; set; }
        public string Identifier { get; set; }
        public bool NonPersonEntity { get; set; }
    }

    public class FilingFee
    {
        public FilingFee(double feeAmount, string feeDescription)
        {
            FeeAmount = feeAmount;
            FeeDescription = feeDescription;
        }

        public double FeeAmount { get; set; }
        public string FeeDescription { get; set; }
    }

    public class DocumentImage
    {
        public DocumentImage(IMAGE_FILE_TYPE fileType, byte[] data)
        {
            FileType = fileType;
            Data = data;
        }

        public IMAGE_FILE_TYPE FileType { get; set; }
        public byte[] Data { get; set; }
        public bool Recordable { get; set; } = true;
    }

    public class DocumentImages : List<DocumentImage>
    {
    }
}
