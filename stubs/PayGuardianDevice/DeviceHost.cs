// Stand-in for the PayGuardian card-payment device: the HTTPS host that PayGuardian.PaymentPage
// posts its form and JSON payload to. It listens on this machine only, on a free port, and answers
// each post with the transactionResponseDTO reply the library reads. Being a payment service it
// declines every transaction unless its caller sets Approve.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace PayGuardianDevice
{
    public sealed class DeviceHost : IDisposable
    {
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly X509Certificate2 certificate = LoadCertificate();
        private int refNum = 1000;

        /// <summary>Approve the transactions that follow; false (the default) declines them.</summary>
        public bool Approve { get; set; }

        /// <summary>The form fields of the last post, with the JSON payload as "jsonData".</summary>
        public NameValueCollection LastRequest { get; private set; }

        /// <summary>The host name to give the library (its PaylinkHostName).</summary>
        public string HostName { get; }

        public DeviceHost()
        {
            listener.Start();
            HostName = "https://localhost:" + ((IPEndPoint)listener.LocalEndpoint).Port;
            // The machine trusts this device's own certificate, as a till has its device's installed:
            // .NET Framework checks it through ServicePointManager, Mono through its TLS settings.
            ServicePointManager.ServerCertificateValidationCallback = (sender, cert, chain, errors) =>
                errors == SslPolicyErrors.None || cert.GetCertHashString() == certificate.GetCertHashString();
            Type monoTls = Type.GetType("Mono.Security.Interface.MonoTlsSettings, Mono.Security");
            if (monoTls != null)
                monoTls.GetProperty("TrustAnchors").SetValue(monoTls.GetProperty("DefaultSettings").GetValue(null),
                    new X509CertificateCollection { new X509Certificate2(certificate.RawData) });
            Task.Run(AcceptLoop);
        }

        private async Task AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try { client = await listener.AcceptTcpClientAsync(); }
                catch (ObjectDisposedException) { return; }
                catch (SocketException) { return; }
                var ignored = Task.Run(() => Serve(client));
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            using (var ssl = new SslStream(client.GetStream()))
            {
                ssl.AuthenticateAsServer(certificate, false, SslProtocols.Tls12, false);
                var reader = new StreamReader(ssl, Encoding.UTF8);
                int length = 0;
                string line;
                while (!string.IsNullOrEmpty(line = reader.ReadLine()))
                {
                    if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                        length = int.Parse(line.Substring(15).Trim());
                }
                var body = new char[length];
                for (int read = 0; read < length;)
                    read += reader.Read(body, read, length - read);
                byte[] reply = Encoding.UTF8.GetBytes(Answer(HttpUtility.ParseQueryString(new string(body))));
                byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: application/json\r\nContent-Length: "
                    + reply.Length + "\r\nConnection: close\r\n\r\n");
                ssl.Write(head, 0, head.Length);
                ssl.Write(reply, 0, reply.Length);
            }
        }

        private string Answer(NameValueCollection form)
        {
            LastRequest = form;
            bool approved = Approve;
            string amount = form["amount"] ?? "0";
            return "{\"transactionResponseDTO\":{"
                + Field("resultCode", approved ? "0" : "1")
                + Field("resultTxt", approved ? "APPROVED" : "DECLINED")
                + Field("authCode", approved ? (100000 + refNum).ToString() : "")
                + Field("refNum", Interlocked.Increment(ref refNum).ToString())
                + Field("submittedAmount", amount)
                + Field("approvedAmount", approved ? amount : "0.00")
                + Field("InvNum", form["invNum"])
                + Field("tenderType", form["tenderType"])
                + "\"isoRequestDate\":\"" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\"}}";
        }

        private static string Field(string name, string value)
        {
            return "\"" + name + "\":\"" + HttpUtility.JavaScriptStringEncode(value ?? "") + "\",";
        }

        /// <summary>The device's own certificate (CN=localhost), shipped beside this file as device.pfx.</summary>
        private static X509Certificate2 LoadCertificate()
        {
            using (Stream pfx = typeof(DeviceHost).Assembly.GetManifestResourceStream("PayGuardianDevice.device.pfx"))
            {
                var bytes = new byte[pfx.Length];
                pfx.Read(bytes, 0, bytes.Length);
                return new X509Certificate2(bytes, "");
            }
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
