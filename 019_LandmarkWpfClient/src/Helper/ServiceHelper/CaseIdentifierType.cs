namespace Landmark.Wpf.Client.Helper.ServiceHelper
{
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;


    /// <summary>
    /// 	<para>
    /// Identifier for type of Case
    /// </para>
    /// 	</summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name="CaseIdentifierType", Namespace="https://30prod.vellelorccis.org/ccis")]
    public enum CaseIdentifierType
    {
        [EnumMember()]
        CaseTrackingID = 0,
        [EnumMember()]
        UniformCaseNumber = 1,
        [EnumMember()]
        LocalCaseNumber = 2,
    }
}
