/*
 * Builds an order from a PRIA-style XML package and offers general XML and Base64 helpers.
 * CreateNewFromXML loads the XML and first creates the name and payment lists. It then runs the
 * Process* helpers in a fixed order: names, then payments, then TRANSACTION_INFO into a shared
 * legal, then the document type, then the embedded files. ProcessDocuments runs last because it
 * reads the grantors, grantees, DocumentType and the legal that the earlier steps filled. Any
 * exception is caught and recorded in Errors, so the caller always gets an object back and has to
 * check Errors to see whether parsing finished.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro;
using System.Windows;
using Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation;
using System.Resources;
using System.Collections.Concurrent;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp.Scripting;
using Microsoft.CodeAnalysis.Scripting;
using Newtonsoft;
using Newtonsoft.Json;
using System.Drawing.Imaging;

namespace Landmark.Domain.MainModule.Entities
{
    public class BenchmarkBelmeTro : IBelmeTroOrder
    {
        public bool AddPrePaymentSuspense { get;set; }
        public long belmeTroId { get; set; }
        public long OrderId { get; set; }
        public long AgentId { get; set; }
        private string _agentCode;
        public string AgentCode { get { return _agentCode; }set { _agentCode = value; } }
        private string _agentName;
        public string AgentName {get { return _agentName; } set { _agentName = value; } }
        private string _agentAddress1;
        public string AgentAddress1 { get { return _agentAddress1; } set { _agentAddress1 = value; } }
        private string _agentAddress2;
        public string AgentAddress2 { get { return _agentAddress2; } set { _agentAddress2 = value; } }
        private string _agentCity;
        public string AgentCity { get { return _agentCity; } set { _agentCity = value; } }
        private string _agentState;
        public string AgentState { get { return _agentState; } set { _agentState = value; } }
        private string _agentZip;
        public string AgentZip { get { return _agentZip; } set { _agentZip = value; } }
        private string _crossRef;
        public string CrossRef { get { return _crossRef; } set { _crossRef = value; } }
        private string _source;
        public string Source { get { return _source; } set { _source = value; } }
        private string _documentType;
        public string DocumentType { get { return _documentType; } set { _documentType = value; } }
        private List<IBelmeTroDocument> _documents;
        /// <summary>
        /// CreateNewFromXML first creates this list and then replaces it inside ProcessDocuments,
        /// which always adds a single document.
        /// </summary>
        public List<IBelmeTroDocument> Documents { get { return _documents; } set { _documents = value; } }
        private List<IBelmeTroPayment> _payments;
        /// <summary>
        /// One entry per PAYMENT node, in document order; Payment points at the last one built.
        /// </summary>
        public List<IBelmeTroPayment> Payments { get { return _payments; } set { _payments = value; } }
        private List<IBelmeTroName> _grantors;
        private List<IBelmeTroName> _grantees;
        private List<IBelmeTroName> _returnParties;
        private List<IBelmeTroName> _preparedParties;
        private List<IBelmeTroImagePage> _imagePage;
        private IBelmeTroPayment _payment;
        private List<IBelmeTroLegal> _legal;
        private List<IBelmeTroDocLink> _docLink;
        private string _caseNumber;
        private List<IBelmeTroError> _errors;
        private string _maxAmount;
        private string _minAmount;
        private System.Xml.XmlNode _packageNode;
        private string _password;
        private string _paymentReferenceNumber;
        private string _paymentType;
        private string _reference;
        private string _status;
        private BelmeTroPackage _transaction;
        private string _url;
        private string _userName;

        private byte[] _image;
        private string _reverseName;
        private string _fullName;
        private string _parcelId;
        private string _legalDescription;
        private DateTime? _submitDate;

        public string CaseNumber { get { return _caseNumber; } set { _caseNumber = value; } }
        /// <summary>
        /// Stays null unless CreateNewFromXML catches an exception, so a null value means the parse
        /// finished.
        /// </summary>
        public List<IBelmeTroError> Errors { get { return _errors; } set { _errors = value; } }
        public string MaxAmount { get { return _maxAmount; } set { _maxAmount = value; } }
        public string MinAmount { get { return _minAmount; } set { _minAmount = value; } }
        public System.Xml.XmlNode PackageNode { get { return _packageNode; } set { _packageNode = value; } }
        public string Password { get { return _password; } set { _password = value; } }
        public string PaymentReferenceNumber { get { return _paymentReferenceNumber; } set { _paymentReferenceNumber = value; } }
        public string PaymentType { get { return _paymentType; } set { _paymentType = value; } }
        public string Reference { get { return _reference; } set { _reference = value; } }
        public string Status { get { return _status; } set { _status = value; } }
        public BelmeTroPackage Transaction { get { return _transaction; } set { _transaction = value; } }
        public string URL { get { return _url; } set { _url = value; } }
        public string Username { get { return _userName; } set { _userName = value; } }
        public byte[] Image { get { return _image; } set { _image = value; } }
        public string FullName { get { return _fullName; } set { _fullName = value; } }
        public string ReverseName { get { return _reverseName; } set { _reverseName = value; } }
        public List<IBelmeTroName> Grantors { get { return _grantors; } set { _grantors = value; } }
        public List<IBelmeTroName> Grantees { get { return _grantees; } set { _grantees = value; } }
        public List<IBelmeTroName> ReturnParties { get { return _returnParties; } set { _returnParties = value; } }
        public List<IBelmeTroName> PreparedParties { get { return _preparedParties; } set { _preparedParties = value; } }
        public DateTime? SubmitDate { get { return _submitDate; } set { _submitDate = value; } }
        public IBelmeTroPayment Payment { get { return _payment; } set { _payment = value; } }
        public List<IBelmeTroImagePage> ImagePage { get { return _imagePage; } set { _imagePage = value; } }
        public List<IBelmeTroDocLink> DocLinks { get { return _docLink; } set { _docLink = value; } }

        /// <summary>
        /// Adds a name for each node whose _UnparsedName attribute is present and not empty.
        /// nameType 0 sends it to Grantors and 1 to Grantees; any other value drops it. Both lists
        /// must already exist, because Add is called on them directly.
        /// </summary>
        private static void ProcessNames(BenchmarkBelmeTro item, XmlNodeList nameNodes, int nameType)
        {
            if (nameNodes != null)
            {
                for (int i = 0; i < nameNodes.Count; i++)
                {
                    // A node with no _UnparsedName attribute, or with an empty one, is skipped, so
                    // Grantors can hold fewer entries than there are GRANTOR nodes.
                    if (nameNodes[i].Attributes["_UnparsedName"] != null &&
                        !string.IsNullOrEmpty(nameNodes[i].Attributes["_UnparsedName"].Value))
                    {
                        var name = new BelmeTroName();
                        name.FullName = nameNodes[i].Attributes["_UnparsedName"].Value;
                           
                        switch(nameType)
                        {
                            case 0:
                                item.Grantors.Add(name);
                                break;
                            case 1:
                                item.Grantees.Add(name);
                                break;
                        }

                    }

                }
            }
        }
        private static void ProcessGrantorNames(BenchmarkBelmeTro item, XmlNodeList grantorNodes)
        {
            ProcessNames(item, grantorNodes, 0);
        }
        private static void ProcessGranteeNames(BenchmarkBelmeTro item, XmlNodeList granteeNodes)
        {
            ProcessNames(item, granteeNodes, 1);
        }
        /// <summary>
        /// Uses the same skip rule as ProcessNames, but always adds to ReturnParties, which must
        /// not be null.
        /// </summary>
        private static void ProcessReturnParty(BenchmarkBelmeTro item, XmlNodeList returnPartyNode)
        {
            if (returnPartyNode != null)
            {
                for (int i = 0; i < returnPartyNode.Count; i++)
                {
                    if (returnPartyNode[i].Attributes["_UnparsedName"] != null &&
                        !string.IsNullOrEmpty(returnPartyNode[i].Attributes["_UnparsedName"].Value))
                    {
                        var name = new BelmeTroName();
                        name.FullName = returnPartyNode[i].Attributes["_UnparsedName"].Value;
                        item.ReturnParties.Add(name);
                    }

                }
            }
        }
        /// <summary>
        /// Uses the same skip rule as ProcessNames and adds to PreparedParties. These names are not
        /// copied into the document.
        /// </summary>
        private static void ProcessPrepareParty(BenchmarkBelmeTro item, XmlNodeList preparePartyNode)
        {
            if (preparePartyNode != null)
            {
                for (int i = 0; i < preparePartyNode.Count; i++)
                {
                    if (preparePartyNode[i].Attributes["_UnparsedName"] != null &&
                        !string.IsNullOrEmpty(preparePartyNode[i].Attributes["_UnparsedName"].Value))
                    {
                        var name = new BelmeTroName();
                        name.FullName = preparePartyNode[i].Attributes["_UnparsedName"].Value;
                        item.PreparedParties.Add(name);
                    }

                }
            }
        }
        /// <summary>
        /// Builds one payment per PAYMENT node from MinAmount and PaymentType and adds it to
        /// Payments; Payment holds the last one built.
        /// </summary>
        private static void ProcessPayment(BenchmarkBelmeTro item, XmlNodeList paymentNode)
        {
            if (paymentNode != null)
            {
                for (int i = 0; i < paymentNode.Count; i++)
                {
                    var payment = new BelmeTroPayment();
                    // If MinAmount is missing or empty this yields an empty string, which TryParse
                    // turns into 0.
                    var minAmount = paymentNode[i].Attributes["MinAmount"] != null &&
                                 !string.IsNullOrEmpty(paymentNode[i].Attributes["MinAmount"].Value)
                        ? paymentNode[i].Attributes["MinAmount"].Value
                        : string.Empty;

                    decimal temp;
                    // The return value is ignored, so text that will not parse, such as "abc",
                    // leaves temp at 0 rather than throwing. "12.50" gives 12.50 under a culture
                    // that uses a dot as its decimal separator.
                    Decimal.TryParse(minAmount, out temp);
                    payment.Amount = temp;
                    payment.PaymentType = paymentNode[i].Attributes["PaymentType"] != null
                        ? paymentNode[i].Attributes["PaymentType"].Value
                        : string.Empty;
                    item.Payments.Add(payment);
                    item.Payment = payment;
                }
            }
        }
        /// <summary>
        /// Each TRANSACTION_INFO node overwrites the last one's values, so with two nodes the
        /// values come from the second. A missing attribute sets an empty string rather than null.
        /// </summary>
        private static void ProcessLegal(BenchmarkBelmeTro item, XmlNodeList legalNode, BelmeTroLegal legal)
        {
            if (legalNode != null)
            {
                for (int i = 0; i < legalNode.Count; i++)
                {
                    legal.CaseNumber = legalNode[i].Attributes["_CourtDocCaseNumber"] != null
                        ? legalNode[i].Attributes["_CourtDocCaseNumber"].Value
                        : string.Empty;
                    // AgentCode on the order comes from this step, not from any agent element.
                    item.AgentCode = legalNode[i].Attributes["_AgentKey"] != null
                        ? legalNode[i].Attributes["_AgentKey"].Value
                        : string.Empty;
                }
            }
        }
        /// <summary>
        /// The last PRIA_DOCUMENT node decides DocumentType. It must have a _Code attribute,
        /// otherwise reading Value throws and the whole parse lands in CreateNewFromXML's catch.
        /// </summary>
        private static void ProcessDocumentType(BenchmarkBelmeTro item, XmlNodeList docTypeNode)
        {
            if (docTypeNode != null)
            {
                for (int i = 0; i < docTypeNode.Count; i++)
                {
                    item.DocumentType = docTypeNode[i].Attributes["_Code"].Value;
                }
            }
        }
        /// <summary>
        /// Always builds exactly one document, even when no EMBEDDED_FILE node exists, because
        /// GetElementsByTagName returns an empty list rather than null. That document holds the
        /// pages of every embedded file, the shared legal, the grantors as direct names and the
        /// grantees as reverse names.
        /// </summary>
        private static void ProcessDocuments(BenchmarkBelmeTro item, XmlNodeList documentsNode, BelmeTroLegal legal)
        {
            if (documentsNode != null)
            {
                var documentTemp = new BelmeTroDocument();
                var docLink = new BelmeTroDocLink();
                // Documents is replaced before any decoding. If a Base64 or TIFF error is thrown
                // in the loop, the order is left with this empty list and the exception is
                // recorded by the caller.
                item.Documents = new List<IBelmeTroDocument>();
                documentTemp.Images = new List<IBelmeTroImagePage>();
                documentTemp.Legals = new List<IBelmeTroLegal>();
                // The legal is added by reference, so the values ProcessLegal wrote into it are
                // the ones the document carries.
                documentTemp.Legals.Add(legal);
                // Nodes whose text is empty or only whitespace are skipped. Otherwise each node's
                // Base64 text is decoded and split into pages, so two files of 3 and 2 pages give
                // 5 images in node order and a PageCount of 5.
                for (int i = 0; i < documentsNode.Count; i++)
                {
                    var imageRaw = documentsNode[i].InnerText;
                    if (!string.IsNullOrWhiteSpace(imageRaw))
                    {
                        var images = Tiff.ToSinglePages(Convert.FromBase64String(imageRaw), 0);
                        for (int j = 0; j < images.Count; j++)
                        {
                            var imagePage = new BelmeTroImagePage();
                            imagePage.Image = images[j];
                            imagePage.ImageType = DocumentImageType.normal;
                            documentTemp.PageCount++;
                            documentTemp.Images.Add(imagePage);
                        }
                    }

                }
                documentTemp.DirectNames = new List<IBelmeTroName>();
                documentTemp.ReverseNames = new List<IBelmeTroName>();
                documentTemp.DocLinks = new List<IBelmeTroDocLink>();
                // Reads DocumentType, so ProcessDocumentType has to run first; otherwise DocType
                // is null.
                documentTemp.DocType = item.DocumentType;
                // Grantors and Grantees must be filled before this point, because only the names
                // present now are copied.
                foreach (var grant in item.Grantors)
                {
                    documentTemp.DirectNames.Add(grant);
                    documentTemp.NameCount++;
                }
                foreach (var grant in item.Grantees)
                {
                    documentTemp.ReverseNames.Add(grant);
                    documentTemp.NameCount++;
                }

                item.Documents.Add(documentTemp);
            }
        }

        /// <summary>
        /// Parses the XML string into a new order. The process argument is not read here. If
        /// LoadXml throws, none of the lists are created, so Grantors, Documents and the rest stay
        /// null and Errors holds a single entry. An exception later on leaves the lists filled up
        /// to the step that failed.
        /// </summary>
        public static BenchmarkBelmeTro CreateNewFromXML(string xml, BelmeTroProcess process)
        {
            BenchmarkBelmeTro result = new BenchmarkBelmeTro();
            try
            {

                XmlDocument document = new XmlDocument();
                document.LoadXml(xml);
                XmlNamespaceManager ns = new XmlNamespaceManager(document.NameTable);
                ns.AddNamespace("pria", "http://pria.org");

                

                var root = document.DocumentElement;
                // These lists must exist before the Process* calls, because those call Add on them
                // without checking for null.
                result.Grantors = new List<IBelmeTroName>();
                result.Grantees = new List<IBelmeTroName>();
                result.Documents = new List<IBelmeTroDocument>();
                result.ReturnParties = new List<IBelmeTroName>();
                result.PreparedParties = new List<IBelmeTroName>();
                result.Payments = new List<IBelmeTroPayment>();

                // GetElementsByTagName is case-sensitive, searches the whole document at any depth
                // and matches the qualified name. Nodes with a namespace prefix in their name are
                // therefore not matched by the bare tag.
                XmlNodeList nameGrantorNodes = document.GetElementsByTagName("GRANTOR");
                ProcessGrantorNames(result, nameGrantorNodes);

                XmlNodeList nameGranteeNodes = document.GetElementsByTagName("GRANTEE");
                ProcessGranteeNames(result, nameGranteeNodes);

                XmlNodeList returnPartyNodes = document.GetElementsByTagName("_RETURN_TO_PARTY");
                ProcessReturnParty(result, returnPartyNodes);

                XmlNodeList preparePartyNodes = document.GetElementsByTagName("_PREPARED_BY_PARTY");
                ProcessPrepareParty(result, preparePartyNodes);
                XmlNodeList paymentNodes = document.GetElementsByTagName("PAYMENT");
                // Runs after the name steps. Payments are independent of them, but all of these
                // steps must run before ProcessDocuments.
                ProcessPayment(result, paymentNodes);

                // A single legal object is shared between ProcessLegal, which fills it, and
                // ProcessDocuments, which attaches it.
                BelmeTroLegal legal = new BelmeTroLegal();
                XmlNodeList legalNodes = document.GetElementsByTagName("TRANSACTION_INFO");
                ProcessLegal(result, legalNodes, legal);

                XmlNodeList docTypeNodes = document.GetElementsByTagName("PRIA_DOCUMENT");
                ProcessDocumentType(result, docTypeNodes);

                XmlNodeList documentsNode = document.GetElementsByTagName("EMBEDDED_FILE");
                // Must stay the last step; it depends on everything filled above.
                ProcessDocuments(result, documentsNode, legal);
            

            }
            catch (Exception ex)
            {
                // The text joins the message and the stack trace, so Errors can grow long; it only
                // ever gets one entry per call.
                var err = new BelmeTroErrors();
                err.ErrorDescription = "Exception = " + ex.Message + " Stack Trace = " + ex.StackTrace;
                if (result.Errors == null)
                {
                    result.Errors = new List<IBelmeTroError>();
                }
                result.Errors.Add(err);
            }
            return result;
        }

        /// <summary>
        /// Creates a fragment-level reader that skips whitespace and comments, and advances it one
        /// node before returning. The caller therefore starts from the node after the first one
        /// read.
        /// </summary>
        private static XmlReader ToXmlReader(string value)
        {
            XmlReaderSettings settings = new XmlReaderSettings
            {
                ConformanceLevel = ConformanceLevel.Fragment,
                IgnoreWhitespace = true,
                IgnoreComments = true
            };

            XmlReader reader = XmlReader.Create(new StringReader(value), settings);

            reader.Read(); // Skips past the xml declaration

            return reader;
        }



        private static string pria12Grantor(string grantor)
        {
            string output = "";


            return output;
        }
        /// <summary>
        /// Deserializes XML bytes into T. An empty array returns default(T), which is null for
        /// reference types, instead of throwing.
        /// </summary>
        public static T FromByteArray<T>(byte[] bytes)
        {
            if (bytes.Length == 0)
            {
                return default(T);
            }
            XmlSerializer ser = new XmlSerializer(typeof(T));

            using (MemoryStream ms = new MemoryStream(bytes))
            using (XmlTextReader reader = new XmlTextReader(ms))
            {
                // With no resolver set, the reader does not fetch external DTDs or entities that
                // the XML refers to.
                reader.XmlResolver = null;
                return (T)ser.Deserialize(reader);
            }
        }
        /// <summary>
        /// Returns default(T) for an empty string. The text is read directly as characters, so no
        /// encoding step alters it before parsing.
        /// </summary>
        public static T FromString<T>(string contents)
        {
            if (contents.Length == 0)
            {
                return default(T);
            }
            XmlSerializer ser = new XmlSerializer(typeof(T));

            using (var sr = new StringReader(contents))
            using (XmlTextReader reader = new XmlTextReader(sr))
            {
                // As in FromByteArray, the reader is left without a resolver, so external
                // references in the text are not loaded.
                reader.XmlResolver = null;
                return (T)ser.Deserialize(reader);
            }
        }
        /// <summary>
        /// Parses the input and writes it back with indentation, so the result has the same nodes
        /// with new whitespace. Input that is not well-formed throws from Load.
        /// </summary>
        public static string FormatXml(string inputXml)
        {
            XmlDocument document = new XmlDocument();
            document.Load(new StringReader(inputXml));

            StringBuilder builder = new StringBuilder();
            using (XmlTextWriter writer = new XmlTextWriter(new StringWriter(builder)))
            {
                writer.Formatting = System.Xml.Formatting.Indented;
                document.Save(writer);
            }

            return builder.ToString();
        }
        /// <summary>
        /// The serializer is built from typeof(T), the static type, unlike AsByteArray and
        /// AsString, which use the runtime type. A derived object passed as its base type may fail
        /// to serialize here unless the serializer knows about the derived type.
        /// </summary>
        public static string AsUTF8String<T>(T document)
        {
            XmlSerializer ser = new XmlSerializer(typeof(T));
            using (MemoryStream ms = new MemoryStream())
            {
                ser.Serialize(ms, document);
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }
        /// <summary>
        /// Serializes the object's runtime type as indented XML bytes. A null document throws at
        /// GetType.
        /// </summary>
        public static byte[] AsByteArray<T>(T document)
        {
            // Because the null encoding argument makes XmlTextWriter write UTF-8 and leave the
            // encoding attribute out, the bytes can be decoded as UTF-8.
            XmlSerializer ser = new XmlSerializer(document.GetType());
            using (MemoryStream ms = new MemoryStream())
            using (XmlTextWriter wr = new XmlTextWriter(ms, null))
            {
                wr.Formatting = System.Xml.Formatting.Indented;
                ser.Serialize(wr, document);
                return ms.ToArray();
            }
        }
        /// <summary>
        /// Like AsByteArray but without indentation, and decoded from UTF-8 into a string.
        /// </summary>
        public static string AsString<T>(T document)
        {
            XmlSerializer ser = new XmlSerializer(document.GetType());
            using (MemoryStream ms = new MemoryStream())
            using (XmlTextWriter wr = new XmlTextWriter(ms, null))
            {
                ser.Serialize(wr, document);
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }
        /// <summary>
        /// Passes ns to the serializer so the caller controls which namespace prefixes are
        /// declared. For example, an XmlSerializerNamespaces holding only an empty prefix and
        /// namespace stops the xsi and xsd declarations from being written.
        /// </summary>
        public static string AsString<T>(T document, XmlSerializerNamespaces ns)
        {
            XmlSerializer ser = new XmlSerializer(document.GetType());
            using (MemoryStream ms = new MemoryStream())
            using (XmlTextWriter wr = new XmlTextWriter(ms, null))
            {
                ser.Serialize(wr, document, ns);
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }
        /// <summary>
        /// Reads a file and returns its Base64 text as ASCII bytes with no line breaks. A 7-byte
        /// file reads as 3, 3 and then 1 byte, giving 4, 4 and a padded final 4 characters, 12
        /// bytes in all.
        /// </summary>
        public static byte[] PackFile(string filePath)
        {
            MemoryStream memoryStream = new MemoryStream();
            // Starts at 1 only so the loop runs the first time; after that it holds the byte count
            // of the latest read.
            int blocksize = 1;

            using (BinaryReader reader = new BinaryReader(new FileInfo(filePath).OpenRead()))
            {
                ToBase64Transform toBase64Transform = new ToBase64Transform();

                // ToBase64Transform works on 3-byte input blocks and 4-character output blocks.
                byte[] input = new byte[toBase64Transform.InputBlockSize];
                byte[] output = new byte[toBase64Transform.OutputBlockSize];

                while (blocksize > 0)
                {
                    blocksize = reader.Read(input, 0, input.Length);

                    // A full 3-byte read is encoded with no padding. A short read of 1 or 2 bytes,
                    // or 0 at end of file, goes through TransformFinalBlock, which pads the output
                    // with '='.
                    if (blocksize == input.Length)
                    {
                        toBase64Transform.TransformBlock(input, 0, blocksize, output, 0);
                    }
                    else
                    {
                        // On the final read of 0 bytes this returns an empty array, so the Write
                        // below adds nothing and the loop then ends. A file whose length is a
                        // multiple of 3 finishes this way.
                        output = toBase64Transform.TransformFinalBlock(input, 0, blocksize);
                    }

                    // Writes the whole output buffer. For a full block that is the 4 characters
                    // just encoded.
                    memoryStream.Write(output, 0, output.Length);
                }

                return memoryStream.ToArray();
            }
        }

        /// <summary>
        /// Decodes Base64 bytes such as those from PackFile back into the original bytes, skipping
        /// any whitespace. Empty input skips the loop and returns an empty array.
        /// </summary>
        public static byte[] UnPackFile(byte[] packedFile)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                // In IgnoreWhiteSpaces mode, spaces and line breaks between Base64 characters are
                // dropped instead of causing an error, and partial groups are carried over to the
                // next block.
                using (FromBase64Transform fromBase64Transform = new FromBase64Transform(FromBase64TransformMode.IgnoreWhiteSpaces))
                {
                    byte[] output = new byte[fromBase64Transform.OutputBlockSize];
                    int offset = 0;

                    // Stops while more than 4 bytes remain, so the last 1 to 4 bytes always go to
                    // TransformFinalBlock. For 12 input bytes the loop handles offsets 0 and 4,
                    // and the final block takes 8 to 12.
                    while (packedFile.Length - offset > 4)
                    {
                        int written = fromBase64Transform.TransformBlock(packedFile, offset, 4, output, 0);
                        offset += 4;

                        // Writes only the bytes TransformBlock returned, which is fewer than 3
                        // when the chunk holds whitespace.
                        memoryStream.Write(output, 0, written);
                    }

                    // The final block handles the '=' padding, so "QQ==" at the end yields the
                    // single byte 0x41. Malformed Base64 throws here or inside the loop.
                    output = fromBase64Transform.TransformFinalBlock(packedFile, offset, packedFile.Length - offset);

                    memoryStream.Write(output, 0, output.Length);

                    // Clear releases the transform's resources. The enclosing using disposes it
                    // again, which does no harm.
                    fromBase64Transform.Clear();
                }

                memoryStream.Flush();

                return memoryStream.ToArray();
            }
        }
    }
}
