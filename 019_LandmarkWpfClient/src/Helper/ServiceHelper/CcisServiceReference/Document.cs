using System.CodeDom.Compiler;
using System.Runtime.Serialization;

namespace Landmark.Wpf.Client.Helper.ServiceHelper.CcisServiceReference
{
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "FLCountyCode", Namespace = "http://schemas.datacontract.org/2004/07/")]
    public enum FLCountyCode
    {
        [EnumMember]Item01,
        [EnumMember]Item02,
        [EnumMember]Item03,
        [EnumMember]Item04,
        [EnumMember]Item05,
        [EnumMember]Item06,
        [EnumMember]Item07,
        [EnumMember]Item08,
        [EnumMember]Item09,
        [EnumMember]Item10,
        [EnumMember]Item11,
        [EnumMember]Item12,
        [EnumMember]Item13,
        [EnumMember]Item14,
        [EnumMember]Item15,
        [EnumMember]Item16,
        [EnumMember]Item17,
        [EnumMember]Item18,
        [EnumMember]Item19,
        [EnumMember]Item20,
        [EnumMember]Item21,
        [EnumMember]Item22,
        [EnumMember]Item23,
        [EnumMember]Item24,
        [EnumMember]Item25,
        [EnumMember]Item26,
        [EnumMember]Item27,
        [EnumMember]Item28,
        [EnumMember]Item29,
        [EnumMember]Item30,
        [EnumMember]Item31,
        [EnumMember]Item32,
        [EnumMember]Item33,
        [EnumMember]Item34,
        [EnumMember]Item35,
        [EnumMember]Item36,
        [EnumMember]Item37,
        [EnumMember]Item38,
        [EnumMember]Item39,
        [EnumMember]Item40,
        [EnumMember]Item41,
        [EnumMember]Item42,
        [EnumMember]Item43,
        [EnumMember]Item44,
        [EnumMember]Item45,
        [EnumMember]Item46,
        [EnumMember]Item47,
        [EnumMember]Item48,
        [EnumMember]Item49,
        [EnumMember]Item50,
        [EnumMember]Item51,
        [EnumMember]Item52,
        [EnumMember]Item53,
        [EnumMember]Item54,
        [EnumMember]Item55,
        [EnumMember]Item56,
        [EnumMember]Item57,
        [EnumMember]Item58,
        [EnumMember]Item59,
        [EnumMember]Item60,
        [EnumMember]Item61,
        [EnumMember]Item62,
        [EnumMember]Item63,
        [EnumMember]Item64,
        [EnumMember]Item65,
        [EnumMember]Item66,
        [EnumMember]Item67,
        [EnumMember]Item68,
        [EnumMember]Item69,
        [EnumMember]Item70,
        [EnumMember]Item71,
        [EnumMember]Item72,
        [EnumMember]Item73,
        [EnumMember]Item74,
        [EnumMember]Item75,
        [EnumMember]Item76,
        [EnumMember]Item77,
        [EnumMember]Item78,
        [EnumMember]Item79,
        [EnumMember]Item80,
        [EnumMember]Item81,
        [EnumMember]Item82,
        [EnumMember]Item83,
        [EnumMember]Item84,
        [EnumMember]Item85,
        [EnumMember]Item86,
        [EnumMember]Item87,
        [EnumMember]Item88,
        [EnumMember]Item89,
        [EnumMember]Item90,
        [EnumMember]Item91,
        [EnumMember]Item92,
        [EnumMember]Item93,
        [EnumMember]Item94,
        [EnumMember]Item95,
        [EnumMember]Item96,
        [EnumMember]Item97,
        [EnumMember]Item98,
        [EnumMember]Item99,
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "FinalPleaCode", Namespace = "http://schemas.datacontract.org/2004/07/")]
    public enum FinalPleaCode
    {
        [EnumMember]Item1,
        [EnumMember]Item2,
        [EnumMember]Item3,
        [EnumMember]Item4,
        [EnumMember]Item5,
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "GenderCode", Namespace = "http://schemas.datacontract.org/2004/07/")]
    public enum GenderCode
    {
        [EnumMember]M,
        [EnumMember]F,
        [EnumMember]N,
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ImagePrivacyCode", Namespace = "http://schemas.datacontract.org/2004/07/")]
    public enum ImagePrivacyCode
    {
        [EnumMember]P,
        [EnumMember]V,
        [EnumMember]W,
        [EnumMember]C,
        [EnumMember]N,
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ImageTypeCode", Namespace = "http://schemas.datacontract.org/2004/07/")]
    public enum ImageTypeCode
    {
        [EnumMember]USE_NATIVE,
        [EnumMember]TIFF,
        [EnumMember]PDF,
        [EnumMember]JPEG,
        [EnumMember]RTF,
        [EnumMember]UNKNOWN,
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "JudgeTypeCode", Namespace = "http://schemas.datacontract.org/2004/07/")]
    public enum JudgeTypeCode
    {
        [EnumMember]JU,
        [EnumMember]MA,
        [EnumMember]HO,
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "LevelCode", Namespace = "http://schemas.datacontract.org/2004/07/")]
    public enum LevelCode
    {
        [EnumMember]C,
        [EnumMember]F,
        [EnumMember]I,
        [EnumMember]L,
        [EnumMember]M,
        [EnumMember]N,
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "NameSuffixCode", Namespace = "http://schemas.datacontract.org/2004/07/")]
    public enum NameSuffixCode
    {
        [EnumMember]Item1,
        [EnumMember]Item2,
        [EnumMember]Item3,
        [EnumMember]Item4,
        [EnumMember]Item5,
        [EnumMember]Item6,
        [EnumMember]Item7,
        [EnumMember]Item8,
        [EnumMember]Item9,
        [EnumMember]J,
        [EnumMember]S,
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "PartyPrivacyCode", Namespace = "http://schemas.datacontract.org/2004/07/")]
    public enum PartyPrivacyCode
    {
        [EnumMember]FV,
        [EnumMember]NP,
        [EnumMember]Y,
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ProsecutorActionCode", Namespace = "http://schemas.datacontract.org/2004/07/")]
    public enum ProsecutorActionCode
    {
        [EnumMember]C,
        [EnumMember]F,
        [EnumMember]J,
        [EnumMember]L,
        [EnumMember]N,
        [EnumMember]O,
        [EnumMember]P,
        [EnumMember]Q,
        [EnumMember]R,
        [EnumMember]S,
        [EnumMember]Z,
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "RaceCode", Namespace = "http://schemas.datacontract.org/2004/07/")]
    public enum RaceCode
    {
        [EnumMember]A,
        [EnumMember]B,
        [EnumMember]H,
        [EnumMember]I,
        [EnumMember]N,
        [EnumMember]U,
        [EnumMember]W,
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ReopenReasonCode", Namespace = "http://schemas.datacontract.org/2004/07/")]
    public enum ReopenReasonCode
    {
        [EnumMember]C,
        [EnumMember]E,
        [EnumMember]M,
        [EnumMember]O,
        [EnumMember]P,
        [EnumMember]V,
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ResultStatusCode", Namespace = "http://schemas.datacontract.org/2004/07/")]
    public enum ResultStatusCode
    {
        [EnumMember]OK,
        [EnumMember]UCN_REQUIRED,
        [EnumMember]ERROR,
        [EnumMember]WARNING,
        [EnumMember]NOTIMPLEMENTED,
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "SRSCategoryCode", Namespace = "http://schemas.datacontract.org/2004/07/")]
    public enum SRSCategoryCode
    {
        [EnumMember]Item0,
        [EnumMember]Item1,
        [EnumMember]Item2,
        [EnumMember]Item3,
        [EnumMember]Item4,
        [EnumMember]Item5,
        [EnumMember]Item6,
        [EnumMember]Item7,
        [EnumMember]Item8,
        [EnumMember]Item9,
        [EnumMember]Item10,
        [EnumMember]Item11,
        [EnumMember]Item12,
        [EnumMember]Item13,
        [EnumMember]Item14,
        [EnumMember]Item17,
        [EnumMember]Item20,
        [EnumMember]Item21,
        [EnumMember]Item28,
        [EnumMember]Item29,
        [EnumMember]Item30,
        [EnumMember]Item31,
        [EnumMember]Item32,
        [EnumMember]Item33,
        [EnumMember]Item34,
        [EnumMember]Item35,
        [EnumMember]Item36,
        [EnumMember]Item37,
        [EnumMember]Item38,
        [EnumMember]Item39,
        [EnumMember]Item46,
        [EnumMember]Item47,
        [EnumMember]Item48,
        [EnumMember]Item49,
        [EnumMember]Item50,
        [EnumMember]Item51,
        [EnumMember]Item52,
        [EnumMember]Item53,
        [EnumMember]Item54,
        [EnumMember]Item55,
        [EnumMember]Item56,
        [EnumMember]Item60,
        [EnumMember]Item61,
        [EnumMember]Item62,
        [EnumMember]Item63,
        [EnumMember]Item64,
        [EnumMember]Item65,
        [EnumMember]Item66,
        [EnumMember]Item67,
        [EnumMember]Item68,
        [EnumMember]Item69,
        [EnumMember]Item70,
        [EnumMember]Item71,
        [EnumMember]Item75,
        [EnumMember]Item76,
        [EnumMember]Item77,
        [EnumMember]Item78,
        [EnumMember]Item79,
        [EnumMember]Item80,
        [EnumMember]Item81,
        [EnumMember]Item82,
        [EnumMember]Item83,
        [EnumMember]Item84,
        [EnumMember]Item85,
        [EnumMember]Item86,
        [EnumMember]Item87,
        [EnumMember]Item88,
        [EnumMember]Item90,
        [EnumMember]Item91,
        [EnumMember]Item92,
        [EnumMember]Item93,
        [EnumMember]Item94,
        [EnumMember]Item95,
        [EnumMember]Item100,
        [EnumMember]Item101,
        [EnumMember]Item102,
        [EnumMember]Item103,
        [EnumMember]Item104,
        [EnumMember]Item105,
        [EnumMember]Item106,
        [EnumMember]Item107,
        [EnumMember]Item108,
        [EnumMember]Item109,
        [EnumMember]Item110,
        [EnumMember]Item111,
        [EnumMember]Item112,
        [EnumMember]Item113,
        [EnumMember]Item114,
        [EnumMember]Item115,
        [EnumMember]Item116,
        [EnumMember]Item117,
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "SRSDispositionCode", Namespace = "http://schemas.datacontract.org/2004/07/")]
    public enum SRSDispositionCode
    {
        [EnumMember]Item1,
        [EnumMember]Item2,
        [EnumMember]Item3,
        [EnumMember]Item4,
        [EnumMember]Item5,
        [EnumMember]Item6,
        [EnumMember]Item7,
        [EnumMember]Item8,
        [EnumMember]Item11,
        [EnumMember]Item12,
        [EnumMember]Item13,
        [EnumMember]Item14,
        [EnumMember]Item15,
        [EnumMember]Item16,
        [EnumMember]Item20,
        [EnumMember]Item21,
        [EnumMember]Item22,
        [EnumMember]Item25,
        [EnumMember]Item26,
        [EnumMember]Item27,
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "SRSSpecialReportCategoryCode", Namespace = "http://schemas.datacontract.org/2004/07/")]
    public enum SRSSpecialReportCategoryCode
    {
        [EnumMember]Item30,
        [EnumMember]Item31,
        [EnumMember]Item32,
        [EnumMember]Item33,
        [EnumMember]Item34,
        [EnumMember]Item39,
        [EnumMember]Item50,
        [EnumMember]Item51,
        [EnumMember]Item52,
        [EnumMember]Item53,
        [EnumMember]Item54,
        [EnumMember]Item55,
        [EnumMember]Item56,
        [EnumMember]Item57,
        [EnumMember]Item58,
        [EnumMember]Item59,
        [EnumMember]Item60,
        [EnumMember]Item61,
        [EnumMember]Item62,
        [EnumMember]Item63,
        [EnumMember]Item64,
        [EnumMember]Item65,
        [EnumMember]Item66,
        [EnumMember]Item67,
        [EnumMember]Item68,
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "SentenceCode", Namespace = "http://schemas.datacontract.org/2004/07/")]
    public enum SentenceCode
    {
        [EnumMember]Item1,
        [EnumMember]Item2,
        [EnumMember]Item3,
        [EnumMember]Item4,
        [EnumMember]Item5,
        [EnumMember]Item6,
        [EnumMember]Item7,
        [EnumMember]Item21,
        [EnumMember]Item22,
        [EnumMember]Item23,
        [EnumMember]Item24,
        [EnumMember]Item25,
        [EnumMember]Item26,
        [EnumMember]Item27,
        [EnumMember]Item28,
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "SentenceStatusCode", Namespace = "http://schemas.datacontract.org/2004/07/")]
    public enum SentenceStatusCode
    {
        [EnumMember]Item1,
        [EnumMember]Item2,
        [EnumMember]Item3,
        [EnumMember]Item4,
        [EnumMember]Item8,
    }
}
