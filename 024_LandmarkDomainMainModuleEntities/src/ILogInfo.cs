namespace Landmark.Domain.MainModule.Entities
{
    #region Namespaces

    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;

    #endregion Namespaces

    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface ILogInfo
    {
        [DataMember]
        long Id { get; set; }

        [DataMember]
        DateTime? LogTime { get; set; }

        [DataMember]
        string LogCategory { get; set; }

        [DataMember]
        string LogMessage { get; set; }

        [DataMember]
        string LogType { get; set; }

        [DataMember]
        string LogStack { get; set; }

        [DataMember]
        string LogSource { get; set; }

        [DataMember]
        long CreateByUserId { get; set; }

        [DataMember]
        DateTime CreateDate { get; set; }

        [DataMember]
        long? ModifyByUserId { get; set; }

        [DataMember]
        DateTime? ModifyDate { get; set; }
    }
}
