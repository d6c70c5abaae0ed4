namespace Landmark.Wpf.Client.Helper.ServiceHelper.CcisServiceReference {
    using System.Runtime.Serialization;
    
    
    [System.Runtime.Serialization.DataContractAttribute(Name="CCISPartyTypeCode", Namespace="http://schemas.datacontract.org/2004/07/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum CCISPartyTypeCode : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        A = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AA = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AAL = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AALT = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AD = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ADPT = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AF = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AG = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AGCA = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AM = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AO = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        APP = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        APPE = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        APPT = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AROF = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AS = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ATTY = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BAIL = 17,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BD = 18,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BEN = 19,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BON = 20,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        B = 21,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BUY = 22,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CARE = 23,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CAV = 24,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CER = 25,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CGR = 26,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CH = 27,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CHDI = 28,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CHDP = 29,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CLAT = 30,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CLI = 31,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CN = 32,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CO = 33,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        COFC = 34,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        COMP = 35,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CON = 36,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        COUN = 37,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CPR = 38,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CRED = 39,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CTR = 40,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CUR = 41,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CUS = 42,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        D = 43,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DB = 44,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DCDT = 45,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DCF = 46,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DCW = 47,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DEP = 48,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DF = 49,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DIR = 50,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DOC = 51,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DOCT = 52,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DP = 53,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ESTA = 54,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EX = 55,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EXC = 56,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        F = 57,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FD = 58,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FH = 59,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FHU = 60,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FILE = 61,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FK = 62,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FM = 63,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FMD = 64,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FMR = 65,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FP = 66,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FU = 67,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FV = 68,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FW = 69,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GAL = 70,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GANG = 71,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GE = 72,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GF = 73,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GH = 74,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GM = 75,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GMST = 76,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GP = 77,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GRD = 78,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        H = 79,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HEIR = 80,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HO = 81,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ID = 82,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        INCA = 83,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        INP = 84,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        INRE = 85,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        INST = 86,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        INTE = 87,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        INV = 88,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IV = 89,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        J = 90,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        JPO = 91,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LE = 92,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LF = 93,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LM = 94,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LNEE = 95,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LNOR = 96,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        M = 97,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MAN = 98,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MB = 99,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MG = 100,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MGST = 101,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MHF = 102,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MM = 103,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MN = 104,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MNGR = 105,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NF = 106,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NICK = 107,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NK = 108,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NM = 109,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NO = 110,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NOM = 111,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        O = 112,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OBO = 113,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OWN = 114,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        P = 115,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PA = 116,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PAC = 117,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PAR = 118,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PARA = 119,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PART = 120,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PAY = 121,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PER = 122,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PET = 123,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PF = 124,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PI = 125,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PLC = 126,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PNT = 127,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        POA = 128,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PP = 129,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PR = 130,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PRI = 131,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PRO = 132,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PROB = 133,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PRPT = 134,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PRSU = 135,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PSD = 136,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PT = 137,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PURC = 138,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PWF = 139,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R = 140,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RAGT = 141,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        REP = 142,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RESP = 143,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SALV = 144,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SF = 145,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SGAL = 146,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SM = 147,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SMST = 148,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SOCL = 149,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SOFC = 150,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SP = 151,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SPVR = 152,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SRTY = 153,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        STAF = 154,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SU = 155,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SUBJ = 156,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SUC = 157,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SUPV = 158,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SURD = 159,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TA = 160,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TP = 161,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TRST = 162,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TRUS = 163,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        U = 164,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UN = 165,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VI = 166,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        W = 167,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WA = 168,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WI = 169,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="CCISStandardCourtEventCode", Namespace="http://schemas.datacontract.org/2004/07/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum CCISStandardCourtEventCode : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item1 = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item2 = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item3 = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item4 = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item5 = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item6 = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item7 = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item8 = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item9 = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item10 = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item11 = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item12 = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item13 = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item14 = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item15 = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item16 = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item17 = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item18 = 17,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item19 = 18,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item20 = 19,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item21 = 20,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item22 = 21,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item23 = 22,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item24 = 23,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item25 = 24,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item26 = 25,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item27 = 26,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item28 = 27,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item29 = 28,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item30 = 29,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item31 = 30,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item32 = 31,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item33 = 32,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item34 = 33,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item35 = 34,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item36 = 35,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item37 = 36,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item38 = 37,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item39 = 38,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item40 = 39,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item41 = 40,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item42 = 41,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item43 = 42,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item44 = 43,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item45 = 44,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item46 = 45,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item47 = 46,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item48 = 47,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item49 = 48,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item50 = 49,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item51 = 50,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item52 = 51,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item53 = 52,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item54 = 53,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item55 = 54,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item56 = 55,
    }
}
