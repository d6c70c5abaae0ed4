namespace Landmark.Wpf.Client.Helper.ServiceHelper
{
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;


    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name="AsmRole", Namespace="https://30prod.vellelorccis.org/ccis")]
    public enum AsmRole
    {
        [EnumMember()]
        ASM_1_JUDGE = 0,
        [EnumMember()]
        ASM_1_JA = 1,
        [EnumMember()]
        ASM_1_COURT = 2,
        [EnumMember()]
        ASM_1_CLERK = 3,
        [EnumMember()]
        ASM_2_SAO = 4,
        [EnumMember()]
        ASM_3_AOR = 5,
        [EnumMember()]
        ASM_4_PARTY = 6,
        [EnumMember()]
        ASM_5_SUBSCRIBER_PUBLIC_STATION = 7,
        [EnumMember()]
        ASM_6_GOVERNMENT = 8,
        [EnumMember()]
        ASM_7_PUBLIC = 9,
        [EnumMember()]
        ASM_8_LEO = 10,
        [EnumMember()]
        ASM_9_ATT_GEN_DCF = 11,
        [EnumMember()]
        ASM_10_SCHOOL_BOARD_TRUANCY = 12,
        [EnumMember()]
        ASM_11_BULK_RECORDS = 13,
    }
}
