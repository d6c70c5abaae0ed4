// Stand-in for the service client under GSCCCA.RealEstate, the client library of the Georgia clerks'
// (GSCCCA) eFiling service. The wire format is written from the callers, not from GSCCCA's WSDL (which
// is not in this repository): they name ASMX services (REService.asmx, QueryService.asmx: the EndPoint
// values of the call log) with the operations GetPendingPackages, GetPendingPackage, AcceptPackage,
// RejectPackage, ValidatePT61Status and QueryParticipantID, carrying PRIA 2.4 XML. Each call is posted
// as SOAP 1.1 to Endpoint (namespace http://tempuri.org/, the ASMX default; username and password in
// the body) within TimeoutInSeconds, and one GSCCCALog per call goes to the logger.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using Landmark.Domain.MainModule.BelmeTroProvider;
using Landmark.Domain.MainModule.Entities;

namespace GSCCCA.RealEstate
{
    public abstract class GSCCCAServiceClient
    {
        const string ServiceNamespace = "http://tempuri.org/";
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace Service = ServiceNamespace;

        protected GSCCCAServiceClient(string username, string password, string endpoint, GSCCCALogger logger)
        {
            Username = username;
            Password = password;
            Endpoint = endpoint;
            Logger = logger;
        }

        string Username { get; }
        string Password { get; }
        string Endpoint { get; }
        GSCCCALogger Logger { get; }
        public int TimeoutInSeconds { get; set; }

        /// <summary>A parameter of a call: one element of the operation's body.</summary>
        protected static XElement Parameter(string name, object value)
        {
            return new XElement(Service + name, value);
        }

        /// <summary>
        /// Posts the operation of the ASMX service to Endpoint and hands the reply's result element to
        /// read. The call is logged (its time, EndPoint "service.operation", the request and reply, ResponseStatus
        /// "RECEIVED" unless read or a failure sets it: a SOAP fault's text, else the error's) whether it
        /// succeeds or not; log.Id is then the logged row's id.
        /// </summary>
        protected T Call<T>(string service, string operation, GSCCCALog log, Func<XElement, T> read, params XElement[] parameters)
        {
            var body = new XElement(Service + operation);
            if (Username != null)
                body.Add(Parameter("username", Username), Parameter("password", Password));
            body.Add(parameters);
            var envelope = new XDocument(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(Soap + "Body", body)));

            log.APICallDate = DateTime.Now;
            log.EndPoint = service + "." + operation;
            log.XMLRequest = envelope.ToString();
            try
            {
                log.XMLResponse = Post(operation, log.XMLRequest);
                T value = read(ResultOf(XDocument.Parse(log.XMLResponse), operation));
                if (log.ResponseStatus == null)
                    log.ResponseStatus = "RECEIVED";
                return value;
            }
            catch (WebException ex)
            {
                if (ex.Response != null)
                    using (var reader = new StreamReader(ex.Response.GetResponseStream()))
                        log.XMLResponse = reader.ReadToEnd();
                log.ResponseStatus = FaultOf(log.XMLResponse) ?? ex.Message;
                throw;
            }
            catch (Exception ex)
            {
                log.ResponseStatus = ex.Message;
                throw;
            }
            finally
            {
                Logger?.Invoke(log);
            }
        }

        private string Post(string operation, string envelope)
        {
            var request = (HttpWebRequest)WebRequest.Create(Endpoint);
            request.Method = "POST";
            request.ContentType = "text/xml; charset=utf-8";
            request.Headers["SOAPAction"] = "\"" + ServiceNamespace + operation + "\"";
            if (TimeoutInSeconds > 0)
                request.Timeout = request.ReadWriteTimeout = TimeoutInSeconds * 1000;
            var bytes = Encoding.UTF8.GetBytes(envelope);
            using (var stream = request.GetRequestStream())
                stream.Write(bytes, 0, bytes.Length);
            using (var response = request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
                return reader.ReadToEnd();
        }

        /// <summary>
        /// The result element of a reply (Body / operationResponse / operationResult); a SOAP fault
        /// throws with its faultstring.
        /// </summary>
        protected static XElement ResultOf(XDocument reply, string operation)
        {
            var content = reply.Root.Element(Soap + "Body")?.Elements().FirstOrDefault();
            if (content == null || content.Name == Soap + "Fault")
                throw new InvalidOperationException($"GSCCCA {operation}: {(string)content?.Element("faultstring") ?? "no reply"}");
            return content.Element(Service + operation + "Result") ?? new XElement(Service + operation + "Result");
        }

        /// <summary>The faultstring of a SOAP fault reply (an ASMX service answers one with HTTP 500); null for any other reply.</summary>
        private static string FaultOf(string reply)
        {
            try
            {
                return (string)XDocument.Parse(reply).Root.Element(Soap + "Body")?.Element(Soap + "Fault")?.Element("faultstring");
            }
            catch
            {
                return null;
            }
        }

        protected static GSCCCALog NewLog(string packageGuid, BelmeTro belmeTro)
        {
            var log = GSCCCALog.CreateNew();
            log.PackageGUID = packageGuid;
            log.BelmeTroId = belmeTro?.Id;
            log.OrderId = belmeTro?.OrderId;
            return log;
        }
    }
}
