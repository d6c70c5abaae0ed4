namespace Landmark.Wpf.Client.Helper.ServiceHelper.CcisServiceReference
{
    /// <summary>
    /// Traffic disposition codes exchanged with the service.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "TrafficDispositionCode", Namespace = "http://schemas.datacontract.org/2004/07/")]
    public enum TrafficDispositionCode : int
    {
        [System.Runtime.Serialization.EnumMember]
        Item1 = 0,
        [System.Runtime.Serialization.EnumMember]
        Item2 = 1,
        [System.Runtime.Serialization.EnumMember]
        Item3 = 2,
        [System.Runtime.Serialization.EnumMember]
        Item4 = 3,
        [System.Runtime.Serialization.EnumMember]
        Item6 = 4,
        [System.Runtime.Serialization.EnumMember]
        Item7 = 5,
        [System.Runtime.Serialization.EnumMember]
        Item8 = 6,
        [System.Runtime.Serialization.EnumMember]
        Item9 = 7,
        [System.Runtime.Serialization.EnumMember]
        A = 8,
        [System.Runtime.Serialization.EnumMember]
        AJN = 9,
        [System.Runtime.Serialization.EnumMember]
        AJT = 10,
        [System.Runtime.Serialization.EnumMember]
        B = 11,
        [System.Runtime.Serialization.EnumMember]
        C = 12,
        [System.Runtime.Serialization.EnumMember]
        CJD = 13,
        [System.Runtime.Serialization.EnumMember]
        CJT = 14,
        [System.Runtime.Serialization.EnumMember]
        CPC = 15,
        [System.Runtime.Serialization.EnumMember]
        CPL = 16,
        [System.Runtime.Serialization.EnumMember]
        CPN = 17,
        [System.Runtime.Serialization.EnumMember]
        D = 18,
        [System.Runtime.Serialization.EnumMember]
        DCH = 19,
        [System.Runtime.Serialization.EnumMember]
        DCN = 20,
        [System.Runtime.Serialization.EnumMember]
        DIS = 21,
        [System.Runtime.Serialization.EnumMember]
        DLP = 22,
        [System.Runtime.Serialization.EnumMember]
        DSM = 23,
        [System.Runtime.Serialization.EnumMember]
        DSN = 24,
        [System.Runtime.Serialization.EnumMember]
        DST = 25,
        [System.Runtime.Serialization.EnumMember]
        NDN = 26,
        [System.Runtime.Serialization.EnumMember]
        NPD = 27,
        [System.Runtime.Serialization.EnumMember]
        NPN = 28,
        [System.Runtime.Serialization.EnumMember]
        NPR = 29,
        [System.Runtime.Serialization.EnumMember]
        PCP = 30,
        [System.Runtime.Serialization.EnumMember]
        STD = 31,
    }

    /// <summary>
    /// Trial type codes exchanged with the service.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "TrialTypeCode", Namespace = "http://schemas.datacontract.org/2004/07/")]
    public enum TrialTypeCode : int
    {
        [System.Runtime.Serialization.EnumMember]
        Item1 = 0,
        [System.Runtime.Serialization.EnumMember]
        Item2 = 1,
        [System.Runtime.Serialization.EnumMember]
        Item3 = 2,
    }
}
