using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.CodeDom.Compiler;

namespace Landmark.Wpf.Client.Helper.ServiceHelper.CcisServiceReference
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CCISStandardDocketCode", Namespace="http://schemas.datacontract.org/2004/07/")]
    public enum CCISStandardDocketCode : int {
        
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
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item57 = 56,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item58 = 57,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item59 = 58,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item60 = 59,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item61 = 60,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item62 = 61,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item63 = 62,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item64 = 63,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item65 = 64,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item66 = 65,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item67 = 66,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item68 = 67,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item69 = 68,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item70 = 69,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item71 = 70,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item72 = 71,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item73 = 72,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item74 = 73,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item75 = 74,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item76 = 75,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item77 = 76,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item78 = 77,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item79 = 78,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item80 = 79,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item81 = 80,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item82 = 81,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item83 = 82,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item84 = 83,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item85 = 84,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item86 = 85,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item87 = 86,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item88 = 87,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item89 = 88,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item90 = 89,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item91 = 90,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item92 = 91,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item93 = 92,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item94 = 93,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item95 = 94,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item96 = 95,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item97 = 96,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item98 = 97,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item99 = 98,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item100 = 99,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item101 = 100,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item102 = 101,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item103 = 102,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item104 = 103,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item105 = 104,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item106 = 105,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item107 = 106,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item108 = 107,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item109 = 108,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item110 = 109,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item111 = 110,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item112 = 111,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item113 = 112,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item114 = 113,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item115 = 114,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item116 = 115,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item117 = 116,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item118 = 117,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item119 = 118,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item120 = 119,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item121 = 120,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item122 = 121,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item123 = 122,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item124 = 123,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item125 = 124,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item126 = 125,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item127 = 126,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item128 = 127,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item129 = 128,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item130 = 129,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item131 = 130,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item132 = 131,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item133 = 132,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item134 = 133,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item135 = 134,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item136 = 135,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item137 = 136,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item138 = 137,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item139 = 138,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item140 = 139,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item141 = 140,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item142 = 141,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item143 = 142,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item144 = 143,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item145 = 144,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item146 = 145,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item147 = 146,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item148 = 147,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item149 = 148,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item150 = 149,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item151 = 150,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item152 = 151,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item153 = 152,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item154 = 153,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item155 = 154,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item156 = 155,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item157 = 156,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item158 = 157,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item159 = 158,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item160 = 159,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item161 = 160,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item162 = 161,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item163 = 162,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item164 = 163,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item165 = 164,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item166 = 165,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item167 = 166,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item168 = 167,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item169 = 168,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item170 = 169,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item171 = 170,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item172 = 171,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item173 = 172,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item174 = 173,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item175 = 174,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item176 = 175,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item177 = 176,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item178 = 177,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item179 = 178,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item180 = 179,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item181 = 180,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item182 = 181,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item183 = 182,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item184 = 183,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item185 = 184,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item186 = 185,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item187 = 186,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item188 = 187,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item189 = 188,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item190 = 189,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item191 = 190,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item192 = 191,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item193 = 192,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item194 = 193,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item195 = 194,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item196 = 195,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item197 = 196,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item198 = 197,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item199 = 198,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item200 = 199,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item201 = 200,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item202 = 201,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Item203 = 202,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CaseMatrixCode", Namespace="http://schemas.datacontract.org/2004/07/")]
    public enum CaseMatrixCode : int {
        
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CasePrivacyCode", Namespace="http://schemas.datacontract.org/2004/07/")]
    public enum CasePrivacyCode : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        A = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        C = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        E = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        P = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        S = 4,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CaseStatusCode", Namespace="http://schemas.datacontract.org/2004/07/")]
    public enum CaseStatusCode : int {
        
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ConfinementTypeCode", Namespace="http://schemas.datacontract.org/2004/07/")]
    public enum ConfinementTypeCode : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        C = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        P = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        H = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        I = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        J = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        O = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        N = 7,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CourtActionCode", Namespace="http://schemas.datacontract.org/2004/07/")]
    public enum CourtActionCode : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        A = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        B = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        D = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        E = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        G = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        H = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        I = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        K = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        M = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Q = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        T = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        V = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        W = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        X = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Y = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Z = 15,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CourtTypeCode", Namespace="http://schemas.datacontract.org/2004/07/")]
    public enum CourtTypeCode : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CJ = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DP = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MH = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AP = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CA = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CC = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CF = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CO = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CP = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CT = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DR = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GA = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IN = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MM = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MO = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SC = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TR = 16,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DegreeCode", Namespace="http://schemas.datacontract.org/2004/07/")]
    public enum DegreeCode : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        C = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        L = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        P = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        F = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        S = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        T = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        N = 6,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DocketPrivacyCode", Namespace="http://schemas.datacontract.org/2004/07/")]
    public enum DocketPrivacyCode : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        P = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        C = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        S = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DomesticViolenceStalkerCode", Namespace="http://schemas.datacontract.org/2004/07/")]
    public enum DomesticViolenceStalkerCode : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        D = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        S = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ExecutionStatusCode", Namespace="http://schemas.datacontract.org/2004/07/")]
    public enum ExecutionStatusCode : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        E = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Q = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        R = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        W = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        S = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        O = 5,
    }
}
