using System;
using System.Collections.Generic;

namespace Landmark.Domain.MainModule.Entities
{
    public class BelmeTroOrder : IBelmeTroOrder
    {
        public bool AddPrePaymentSuspense { get; set; }
        public long belmeTroId { get; set; }
        public long OrderId { get; set; }
        public long AgentId { get; set; }
        public string AgentCode { get; set; }
        public string AgentName { get; set; }
        public string AgentAddress1 { get; set; }
        public string AgentAddress2 { get; set; }
        public string AgentCity { get; set; }
        public string AgentState { get; set; }
        public string AgentZip { get; set; }
        public string CrossRef { get; set; }
        public byte[] Image { get; set; }
        public string Source { get; set; }
        public Nullable<DateTime> SubmitDate { get; set; }
        public List<IBelmeTroDocument> Documents { get; set; }
        public List<IBelmeTroPayment> Payments { get; set; }
        public List<IBelmeTroError> Errors { get; set; }
        public List<IBelmeTroName> PreparedParties { get; set; }
        public List<IBelmeTroName> ReturnParties { get; set; }
    }
}
