namespace Landmark.Wpf.Client.Helper.ServiceHelper.CcisServiceReference
{
    using System.Runtime.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name="AttorneyTypeCode", Namespace="http://schemas.datacontract.org/2004/07/")]
    public enum AttorneyTypeCode
    {
        
        [EnumMember()]
        CA = 0,
        
        [EnumMember()]
        RC = 1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name="ApplicationCode", Namespace="http://schemas.datacontract.org/2004/07/")]
    public enum ApplicationCode
    {
        
        [EnumMember()]
        OB = 0,
        
        [EnumMember()]
        CV = 1,
        
        [EnumMember()]
        TR = 2,
        
        [EnumMember()]
        PR = 3,
    }
}
