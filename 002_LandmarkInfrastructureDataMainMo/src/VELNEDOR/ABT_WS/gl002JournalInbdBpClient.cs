namespace VELNEDOR.ABT_WS
{
    using System.ServiceModel;
    using System.Xml.Serialization;

    /// <summary>
    /// The message gl002JournalInbdBp.process takes: the journal as a header, one body per line and a footer.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public class processRequest
    {
        [MessageBodyMember(Namespace = gl002JournalInbdBpClient.ServiceNamespace, Order = 0)]
        [XmlArrayItem("HEADER", typeof(processHEADER))]
        [XmlArrayItem("BODY", typeof(processBODY))]
        [XmlArrayItem("FOOTER", typeof(processFOOTER))]
        public object[] process;
    }

    /// <summary>
    /// The reply of gl002JournalInbdBp.process: a header and a body with the service's message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public class processResponse
    {
        [MessageBodyMember(Namespace = gl002JournalInbdBpClient.ServiceNamespace, Order = 0)]
        [XmlArrayItem("HEADER", typeof(processResponseHEADER))]
        [XmlArrayItem("BODY", typeof(processResponseBODY))]
        public object[] processResponse1;
    }

    [XmlType(AnonymousType = true, Namespace = gl002JournalInbdBpClient.ServiceNamespace)]
    public class processResponseHEADER
    {
        public string head { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = gl002JournalInbdBpClient.ServiceNamespace)]
    public class processResponseBODY
    {
        public string status { get; set; }
        public string message { get; set; }
    }

    /// <summary>
    /// Client of the gl002 journal interface: sends a journal payload, returns the reply's parts.
    /// </summary>
    public class gl002JournalInbdBpClient : ClientBase<gl002JournalInbdBp>, gl002JournalInbdBp
    {
        internal const string ServiceNamespace = "http://xmlns.oracle.com/gl002JournalIntfInbdApp/gl002JournalIntfInbdPr/gl002JournalInbdBp";

        public gl002JournalInbdBpClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        processResponse gl002JournalInbdBp.process(processRequest request)
        {
            return Channel.process(request);
        }

        public object[] process(object[] process)
        {
            return ((gl002JournalInbdBp)this).process(new processRequest { process = process }).processResponse1;
        }
    }
}
