/*
 * Talks to a remote recording service through the svcBelmetro proxy, turning the PRIA text
 * produced by Transaction into request envelopes, submitting and retrieving packages, and fetching
 * the version, county certificate, document types and required fields. Each service call opens a
 * fresh proxy at URL with the same timeout and copies fields and base properties into locals so
 * they can travel by ref. The returned values are then written back into Errors, Status, Reference
 * and the private fields. _packageNode, _status and _transactionNumber carry state between calls:
 * ToString and Submit() rebuild the package node, Retrieve sends it and replaces it, and
 * Submit(bool) changes _wait for later submits. When the service reports Recorded,
 * CreateEndorsement reads the returned envelope into a BelmeTroEndorsement.
 */
namespace Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.Business
{
	using Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.PriaClasses.Pria;
	using Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.Proxies.OnCore;
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Linq;
	using System.Net;
	using System.Text;
	using System.Xml;

	/// <summary>
	/// Client for the OnCore e-recording web service, which wraps PRIA 1.2 packages in an
	/// ONCORE_BELMETRO envelope.
	/// </summary>
	public class OnCore : BelmeTroPackage
	{
		/// <summary>
		/// Package element of the last built or retrieved PRIA text. ToString and Submit()
		/// overwrite it, and Retrieve sends it and stores what comes back, so its value depends on
		/// which of these ran last.
		/// </summary>
		private XmlNode _packageNode;
		/// <summary>
		/// Passed as the wait argument of every Submit_PRIA_Package call; it stays true until
		/// Submit(bool) changes it, and the change sticks for later submits.
		/// </summary>
		private bool _wait = true;
		/// <summary>
		/// Starts at 0, is sent with each submit and replaced by the number the service returns,
		/// which also becomes Reference.
		/// </summary>
		private int _transactionNumber;
		/// <summary>
		/// Starts as NotRecorded; submits and Retrieve overwrite it with the service's status, and
		/// Recorded is the only value that leads to an endorsement.
		/// </summary>
		private enTransactionStatus _status = enTransactionStatus.NotRecorded;
		private bool _signed;
		public override XmlNode PackageNode { get => _packageNode; set => _packageNode = value; }
        #region <<Constructor>>
        /// <summary>
        /// Only stores the agent credentials in the base Username and Password and the address in
        /// URL; no request is made here, so bad values surface on the first service call.
        /// </summary>
        public OnCore(string endpoint, string agentKey, string agentPassword, SaveFormat saveFormat) : base(saveFormat)
		{
			Username = agentKey;
			Password = agentPassword;
			URL = endpoint;
		}
		#endregion
		public override string ToString()
		{
			// Taking ChildNodes[0] assumes the transaction's PRIA text starts directly with its
			// package element, because an XML declaration would occupy child 0.
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(Transaction.ToPriaString_Version_1_2());
			_packageNode = doc.ChildNodes[0];
			XmlDocument xDocument = new XmlDocument();
			XmlDeclaration xmlDeclaration = xDocument.CreateXmlDeclaration("1.0", "utf-8", null);
			XmlElement documentElement = xDocument.DocumentElement;
			// DocumentElement is null on the new document, and InsertBefore with a null reference
			// node appends, so the declaration becomes child 0 and the envelope appended next is
			// child 1, which every later ChildNodes[1] relies on.
			xDocument.InsertBefore(xmlDeclaration, documentElement);
			XmlNode xmlNode = xDocument.CreateNode(XmlNodeType.Element, "ONCORE_BELMETRO", "http://aptitudesolutions.com");
			xDocument.AppendChild(xmlNode);
			xDocument.ChildNodes[1].AppendChild(xDocument.ImportNode(_packageNode, true));
			// The append order matters: CreateEndorsement reads the second-to-last envelope child
			// as payment and the last as transaction info.
			XmlNode element = xDocument.CreateNode(XmlNodeType.Element, "PAYMENT", "belmeTro");
			XmlAttribute node = xDocument.CreateAttribute("PaymentType");
			node.Value = "ESCROW";
			XmlAttribute min = xDocument.CreateAttribute("MinAmount");
			min.Value = "0";
			XmlAttribute max = xDocument.CreateAttribute("MaxAmount");
			max.Value = "10000.00";
			XmlAttribute refNum = xDocument.CreateAttribute("ReferenceNum");
			refNum.Value = string.Empty;
			element.Attributes.Append(node);
			element.Attributes.Append(min);
			element.Attributes.Append(max);
			xDocument.ChildNodes[1].AppendChild(xDocument.ImportNode(element, true));
			XmlNode nodeInfo = xDocument.CreateNode(XmlNodeType.Element, "TRANSACTION_INFO", "belmeTro");
			XmlAttribute appendChild = xDocument.CreateAttribute("_AgentKey");
			appendChild.Value = Username;
			XmlAttribute transId = xDocument.CreateAttribute("_AgentPassword");
			transId.Value = Password;
			XmlAttribute caseNum = xDocument.CreateAttribute("_CourtDocCaseNumber");
			caseNum.Value = CaseNumber;
			nodeInfo.Attributes.Append(appendChild);
			nodeInfo.Attributes.Append(transId);
			// The case number attribute is written only when CaseNumber is non-empty; a null
			// CaseNumber throws NullReferenceException here.
			if (CaseNumber.Length > 0)
			{
				nodeInfo.Attributes.Append(caseNum);
			}
			xDocument.ChildNodes[1].AppendChild(xDocument.ImportNode(nodeInfo, true));
			// The returned text includes the agent key and password as plain attribute values.
			return xDocument.OuterXml;
		}

		public override bool CountyCertificate(ref byte[] certificate)
		{
			bool result = false;
			try
			{
				// The certificate buffer goes out and comes back by ref. Any exception,
				// WebException included, ends up only as its message in Errors and does not reach
				// the caller.
				using (svcBelmetro svcBelmetro = new svcBelmetro(URL))
				{
					{
						// 300000 milliseconds, five minutes; every service call in this class uses
						// the same value.
						svcBelmetro.Timeout = 300000;
						byte[] certificates = certificate;
						string errorsChain = Errors;
						svcBelmetro.Get_County_Certificate(Username, Password, ref certificates, ref errorsChain);
						certificate = certificates;
						Errors = errorsChain;
					}
				}
			}
			catch (WebException webException)
			{
				Errors = webException.Message;
			}
			catch (Exception exception)
			{
				Errors = exception.Message;
			}
			return result;
		}

		public override string Version()
		{
			string version = string.Empty;
			try
			{
				using (svcBelmetro svcBelmetro = new svcBelmetro(URL))
				{
					{
						svcBelmetro.Timeout = 300000;
						// On failure, the empty string is returned and the exception message is
						// left in Errors.
						version = svcBelmetro.Version().ToString();
					}
				}
			}
			catch (WebException webException)
			{
				Errors = webException.Message;
			}
			catch (Exception exception)
			{
				Errors = exception.Message;
			}
			return version;
		}

		public override bool Retrieve(object referenceNumber)
		{
			bool result = false;
			try
			{
				using (svcBelmetro svcBelmetro = new svcBelmetro(URL))
				{
					{
						svcBelmetro.Timeout = 300000;
						bool transactionSigned = false;
						string errorsChain = Errors;
						enTransactionStatus transactionStatus = _status;
						// Convert.ToInt32 accepts an int or a numeric string; a non-numeric
						// reference throws FormatException, which is not caught here.
						int reference = Convert.ToInt32(referenceNumber);
						XmlNode xmlNode = _packageNode;
						svcBelmetro.Get_PRIA_Package(Username, Password, reference, ref xmlNode, ref transactionSigned, ref transactionStatus, ref errorsChain);
						Errors = errorsChain;
						_status = transactionStatus;
						_packageNode = xmlNode;
					}
				}
			}
			catch (WebException)
			{
				// Rethrown unchanged, so unlike in Version and CountyCertificate, network failures
				// reach the caller and leave Status and Reference untouched.
				throw;
			}
			// Enum.GetName gives the member name, e.g. "Recorded"; a value outside the enum gives
			// null.
			Status = Enum.GetName(typeof(enTransactionStatus), _status);
			Reference = referenceNumber.ToString();
			// True only for a recorded status with a package node. The endorsement is built from
			// that node, so it must have the payment and transaction children that
			// CreateEndorsement expects.
			if (_status == enTransactionStatus.Recorded && _packageNode != null)
			{
				result = true;
				Transaction.Endorsement = CreateEndorsement(_packageNode, _packageNode.OuterXml);
			}
			return result;
		}

		public override string GetStatus(object referenceNumber)
		{
			return string.Empty;
		}
		public override BelmeTroEndorsement CreateEndorsement(object obj, string rawData)
		{
			// Expects an envelope laid out with the package first, payment second-to-last and
			// transaction info last. A node of another type makes the cast throw, and a node with
			// too few children makes the indexing fail.
			XmlNode rootNode = (XmlNode)obj;
			XmlNode documentNode = rootNode.ChildNodes[0];
			XmlNode paymentNode = rootNode.ChildNodes.Item(rootNode.ChildNodes.Count - 2);
			XmlNode transactionNode = rootNode.ChildNodes[rootNode.ChildNodes.Count - 1];
			// Transaction turns the package XML into the typed PRIA 1.2 classes, and only the
			// first endorsement of the first document is read.
			RECORDING_ENDORSEMENT recordingEndorsement = Transaction.ToClass_Version_1_2(documentNode.OuterXml).PRIA_DOCUMENT[0].RECORDING_ENDORSEMENT[0];
			int _NumberOfPages = Convert.ToInt32(Convert.ToInt32(recordingEndorsement._NumberOfPages));
			// Date and time are joined with one space and parsed by Convert.ToDateTime under the
			// current culture, so the accepted date format depends on that culture.
			DateTime dateTime = Convert.ToDateTime(string.Format("{0} {1}", recordingEndorsement._RecordedDate, recordingEndorsement._RecordedTime));
			string countyName = recordingEndorsement._RecordedCounty;
			string stateName = recordingEndorsement._RecordedState;
			string _Number = recordingEndorsement._Number;
			string _VolumeType = recordingEndorsement._VolumeType;
			string _Volume = recordingEndorsement._Volume;
			string volPage = string.Empty;
			if (recordingEndorsement._VOLUME_PAGE == null)
			{
				// Fallback when the typed volume page is missing: the raw text is scanned for the
				// attribute and cut at the next "/>". For `_VOLUME_PAGE _Number="0042" ` this
				// leaves 0042 once the prefix, quotes and spaces are removed. If the attribute
				// text is absent, IndexOf returns -1 and the second IndexOf throws
				// ArgumentOutOfRangeException.
				int start = rawData.IndexOf("_VOLUME_PAGE _Number=");
				int end = rawData.IndexOf("/>", start);
				volPage = rawData.Substring(start, end - start).Replace("_VOLUME_PAGE _Number=", "").Replace("\"", "").Replace(" ", "");
			}
			else
			{
				volPage = recordingEndorsement._VOLUME_PAGE[0]._Number;
			}
			// Attributes are looked up by exact name; a missing one yields null, and the InnerText
			// access then throws NullReferenceException.
			string paymentType = paymentNode.Attributes["PaymentType"].InnerText;
			// ToString does not write _ClerksTransactionID, _ClerksReceiptNumber or _TotalFees, so
			// the node passed in must carry them from elsewhere, such as a node returned by the
			// service.
			string clerksTransactionId = transactionNode.Attributes["_ClerksTransactionID"].InnerText;
			string clerksReceiptNumber = transactionNode.Attributes["_ClerksReceiptNumber"].InnerText;
			// Parsed under the current culture, so "25.50" gives 25.50 only where the decimal
			// separator is a period.
			decimal totalFees = Convert.ToDecimal(Convert.ToDecimal(transactionNode.Attributes["_TotalFees"].InnerText));
			// Embedded files are looked for among the children of the package's first child.
			XmlNode filesNode = rootNode.ChildNodes[0].ChildNodes[0];
			List<BelmeTroFile> belmeTroFiles = new List<BelmeTroFile>();
			string _Name = string.Empty;
			for (int i = 0; i <= filesNode.ChildNodes.Count - 1; i++)
			{
				// The comparison ignores case, so EMBEDDED_FILE matches too; all other children
				// are skipped.
				if (string.Compare(filesNode.ChildNodes[i].Name, "embedded_file", true) == 0)
				{
					XmlNode fileNode = filesNode.ChildNodes[i];
					BelmeTroEnums.eFileType fileType = BelmeTroPackage.MIMEStringToFileType(fileNode.Attributes["_MIMEType"].InnerText);
					string fileExtension = BelmeTroPackage.eFileTypeToFileExtension(fileType);
					_Name = fileNode.Attributes["_Name"].InnerText;
					// The file element's first child holds Base64 content; invalid Base64 throws
					// FormatException.
					BelmeTroFile belmeTroFile = new BelmeTroFile(Convert.FromBase64String(fileNode.ChildNodes[0].InnerText), fileType, _Name);
					belmeTroFiles.Add(belmeTroFile);
				}
			}
			// RawData keeps the full text the endorsement was parsed from.
			BelmeTroEndorsement belmeTroEndorsement = new BelmeTroEndorsement(_NumberOfPages, dateTime, countyName, stateName, _Number, _VolumeType, _Volume, volPage, totalFees, belmeTroFiles.ToArray(), paymentType, clerksTransactionId, clerksReceiptNumber)
			{
				RawData = rawData
			};
			return belmeTroEndorsement;
		}

		public override bool Submit(XmlDocument document, string Guid)
		{
			return false;
		}

		public override bool Submit(XmlDocument document, string Guid, string sUrl)
		{
			return false;
		}
		public override bool Submit(XmlDocument document)
		{
			bool result = false;
			// The document's first child is sent as it is, so the caller must put the complete
			// envelope there, with no declaration ahead of it.
			XmlNode firstChild = document.ChildNodes[0];
			try
			{
				using (svcBelmetro svcBelmetro = new svcBelmetro(URL))
				{
					{
						svcBelmetro.Timeout = 300000;
						XmlNode xmlNode = firstChild;
						int transactionNumber = _transactionNumber;
						bool signed = _signed;
						enTransactionStatus transactionStatus = _status;
						string errors = Errors;
						// _wait, _transactionNumber, _signed and _status go in with their current
						// values. Transaction number, status and errors come back and are stored,
						// and Status and Reference are refreshed from them.
						svcBelmetro.Submit_PRIA_Package(ref xmlNode, Username, Password, _wait, ref transactionNumber, ref signed, ref transactionStatus, ref errors);
						_status = transactionStatus;
						_transactionNumber = transactionNumber;
						firstChild = xmlNode;
						Errors = errors;
						Status = Enum.GetName(typeof(enTransactionStatus), _status);
						Reference = _transactionNumber.ToString();
					}
				}
				// The endorsement is built only for a recorded status; any parsing exception from
				// CreateEndorsement propagates to the caller.
				if (_status == enTransactionStatus.Recorded)
				{
					CreateEndorsement(firstChild, firstChild.OuterXml);
					result = true;
				}
			}
			catch (WebException)
			{
				throw;
			}
			return result;
		}
		public override bool Submit()
		{
			bool result = false;
			// Builds the same envelope as ToString but without PAYMENT and TRANSACTION_INFO. The
			// envelope is child 1 because the declaration is child 0.
			XmlDocument xDocument = new XmlDocument();
			xDocument.LoadXml(Transaction.ToPriaString_Version_1_2());
			_packageNode = xDocument.ChildNodes[0];
			XmlDocument xmlDocument = new XmlDocument();
			XmlDeclaration xmlDeclaration = xmlDocument.CreateXmlDeclaration("1.0", "utf-8", null);
			XmlElement documentElement = xmlDocument.DocumentElement;
			xmlDocument.InsertBefore(xmlDeclaration, documentElement);
			XmlNode xmlNode = xmlDocument.CreateNode(XmlNodeType.Element, "ONCORE_BELMETRO", "http://aptitudesolutions.com");
			xmlDocument.AppendChild(xmlNode);
			xmlDocument.ChildNodes[1].AppendChild(xmlDocument.ImportNode(_packageNode, true));
			XmlNode firstChild = xmlDocument.ChildNodes[1];
			try
			{
				using (svcBelmetro svcBelmetro = new svcBelmetro(URL))
				{
					{
						svcBelmetro.Timeout = 300000;
						XmlNode requestNode = firstChild;
						int transactionNumber = _transactionNumber;
						bool signed = _signed;
						enTransactionStatus transactionStatus = _status;
						string errors = Errors;
						svcBelmetro.Submit_PRIA_Package(ref requestNode, Username, Password, _wait, ref transactionNumber, ref signed, ref transactionStatus, ref errors);
						_status = transactionStatus;
						firstChild = requestNode;
						_transactionNumber = transactionNumber;
						Errors = errors;
						Status = Enum.GetName(typeof(enTransactionStatus), _status);
						Reference = _transactionNumber.ToString();
					}
				}
				if (_status == enTransactionStatus.Recorded)
				{
					CreateEndorsement(firstChild, firstChild.OuterXml);
					result = true;
				}
			}
			catch (WebException)
			{
				throw;
			}
			return result;
		}

		public override bool Submit(bool wait)
		{
			// Sets _wait for this submit and for every later submit on this instance.
			_wait = wait;
			return Submit();
		}
		public override string DocumentTypes(ref string dateStamp)
		{
			string doctypes = string.Empty;
			try
			{
				using (svcBelmetro svcBelmetro = new svcBelmetro(URL))
				{
					{
						svcBelmetro.Timeout = 300000;
						// dateStamp is sent and then replaced by the value the service returns, so
						// the caller sees the service's stamp.
						string dateTimeStamp = dateStamp;
						string types = doctypes;
						string errorsChain = Errors;
						svcBelmetro.Get_Doctypes(Username, Password, ref dateTimeStamp, ref types, ref errorsChain);
						dateStamp = dateTimeStamp;
						doctypes = types;
						Errors = errorsChain;
					}
				}
			}
			catch (WebException)
			{
				throw;
			}
			string lineBreak = "\r\n";
			StringBuilder stringBuilder = new StringBuilder();
			// A null list means the service returned none, and the text then reports Errors
			// instead. Otherwise "A\r\nB" becomes "Document Types:", a newline, "A", a newline,
			// "B", a newline, with each CRLF replaced by Environment.NewLine.
			if (doctypes == null)
			{
				stringBuilder.Append(string.Concat("Errors: ", Errors));
			}
			else
			{
				stringBuilder.Append(string.Format("Document Types:{2}{0}{1}", doctypes.Replace(lineBreak, Environment.NewLine), Environment.NewLine, Environment.NewLine));
			}
			return stringBuilder.ToString();
		}
		public override DataSet RequiredFields(string documentType)
		{
			DataSet rData;
			try
			{
				using (svcBelmetro svcBelmetro = new svcBelmetro(URL))
				{
					{
						svcBelmetro.Timeout = 300000;
						string errorsChain = Errors;
						// The DataSet from the service is returned as it is; any exception reaches
						// the caller unchanged.
						rData = svcBelmetro.Get_RequiredRecordableFields(Username, Password, documentType, ref errorsChain);
					}
				}
			}
			catch (Exception)
			{
				throw;
			}
			return rData;
		}
    }
}
