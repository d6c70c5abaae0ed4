#pragma warning disable 1591

namespace Landmark.Infrastructure.Data.MainModule.FisPayDirect {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReversalEligibility", Namespace="http://schemas.datacontract.org/2004/07/PayDirect.Api.ServiceInterface.Enumerations")]
    public enum ReversalEligibility {
        
        [System.Runtime.Serialization.EnumMember()]
        NotEligible = 0,
        
        [System.Runtime.Serialization.EnumMember()]
        EligibleForFullReversal = 1,
        
        [System.Runtime.Serialization.EnumMember()]
        EligibleForPartialReversal = 2,
        
        [System.Runtime.Serialization.EnumMember()]
        EligibleForFullAndPartialReversal = 3,
    }
}

#pragma warning restore 1591
