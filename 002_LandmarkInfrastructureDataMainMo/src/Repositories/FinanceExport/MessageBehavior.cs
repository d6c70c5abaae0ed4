using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Xml;

namespace Landmark.Infrastructure.Data.MainModule.Repositories.FinanceExport
{
    /// <summary>
    /// Puts a WS-Security UsernameToken (plain-text password) in the header of every request the
    /// client sends, as the PELVITIX services ask of their callers.
    /// </summary>
    public class MessageBehavior : IEndpointBehavior, IClientMessageInspector
    {
        private const string WsseNamespace = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
        private const string PasswordText = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-username-token-profile-1.0#PasswordText";
        private readonly string _username;
        private readonly string _password;

        public MessageBehavior(string username, string password)
        {
            _username = username;
            _password = password;
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            clientRuntime.ClientMessageInspectors.Add(this);
        }

        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            request.Headers.Add(new SecurityHeader(_username, _password));
            return null;
        }

        public void AfterReceiveReply(ref Message reply, object correlationState) { }
        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters) { }
        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher) { }
        public void Validate(ServiceEndpoint endpoint) { }

        private sealed class SecurityHeader : MessageHeader
        {
            private readonly string _username;
            private readonly string _password;

            public SecurityHeader(string username, string password)
            {
                _username = username;
                _password = password;
            }

            public override string Name { get { return "Security"; } }
            public override string Namespace { get { return WsseNamespace; } }
            public override bool MustUnderstand { get { return true; } }

            protected override void OnWriteHeaderContents(XmlDictionaryWriter writer, MessageVersion messageVersion)
            {
                writer.WriteStartElement("wsse", "UsernameToken", WsseNamespace);
                writer.WriteElementString("wsse", "Username", WsseNamespace, _username);
                writer.WriteStartElement("wsse", "Password", WsseNamespace);
                writer.WriteAttributeString("Type", PasswordText);
                writer.WriteString(_password);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }
    }
}
