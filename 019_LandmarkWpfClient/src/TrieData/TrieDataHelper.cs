/*
 * Decides which documents of a posted order carry a certify fee, fetches certified images for them
 * from the SmartWebClient service, and shows them or reports errors. DocumentContainsCertifyFee is
 * the shared filter: order-level checks, processing, and the redaction and verification reports
 * all use it. The two certify fee ids are looked up once from Main.Fees and cached in static
 * fields. Progress text goes out through the static OrderMessage event, which
 * ProcessOrderForTrieData rebinds to its hook on each call. Collected errors are written to a temp
 * text file and opened.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModels;
using Landmark.Wpf.Client.ViewModels.Orders;
using SmartWebWebRole.Contracts;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.ServiceModel;
using System.Windows;

namespace Landmark.Wpf.Client.TrieData
{

	public class TrieDataHelper
	{
		/// <summary>
		/// A null cache means the fee has not been looked up yet, and 0 means it was looked up and
		/// not found. Once set, the value is never reset for the life of the process.
		/// </summary>
		private static long? _certifyFeeId = null;
		private static long? _certify2FeeId = null;

		public delegate void OrderHandler(string message);

		/// <summary>
		/// This is a single static event. ProcessOrderForTrieData assigns it rather than adding to
		/// it, so earlier handlers are dropped.
		/// </summary>
		public static event OrderHandler OrderMessage;

		public static void RaiseMessage(string message)
		{
			OrderMessage?.Invoke(message);
		}

		public static void Test()
		{
			string url = "https://securetest.triedata.com/SmartWeb.svc/soapssl";
			string subscriberCode = "SUBSCRIBER-CODE";
			string token = "YOUR-TRIEDATA-TOKEN";
			string publisherId = "PUBLISHER-ID";
			string prefix = "OR";
			string clerkFileNumber = "20220228543";

			string transactio = "123456";
			string email = "tester@mail.example";

			// The prefix and number are joined with a dot, for example "OR" and "123" give
			// "OR.123".
			if (!prefix.IsEmpty())
			{
				clerkFileNumber = prefix + "." + clerkFileNumber;
			}

			try
			{
				using (SmartWebClient service = GetTrieDataService(url))
				{
					ORCertifiedImageByReferenceResponseSync result = service.GetCertifiedImageByReferenceNoAndSendEmail(subscriberCode, token, publisherId, clerkFileNumber, transactio, email);

					// The random base name is deleted if it exists, then ".pdf" is appended and
					// that name is checked and deleted too, so the download always goes to a path
					// that is not in use.
					string tempFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
					if (File.Exists(tempFile))
					{
						File.Delete(tempFile);
					}

					tempFile = tempFile + ".pdf";
					if (File.Exists(tempFile))
					{
						File.Delete(tempFile);
					}

					string downloadUrl = "";
					downloadUrl = result.FileName;

					downloadUrl = "https://test.clerkecertify.com/DownloadCertifiedCourtImage/GetECertORImage?UniqueReferenceCode=UNIQUE-REFERENCE-CODE";

					using (WebClient client = new WebClient())
					{
						client.DownloadFile(downloadUrl, tempFile);
					}

					System.Diagnostics.Process.Start(tempFile);
				}
			}
			catch (Exception)
			{
			}
		}

		public static void ProcessOrderForTrieData(Order order, OrderHandler hook)
		{
			OrderMessage = hook;

			// There are three gates in this order: the feature setting must be on, the order must
			// be posted, and at least one document must have a positive certify total.
			if (!Main.Instance().GetSettingValue.TrieDataOverTheCounterActive)
			{
				return;
			}

			if (!order.IsPosted() || !OrderContainsCertifyFee(order))
			{
				return;
			}

			TraceLogging.LogInfo($"TrieData: ProcessOrderForTrieData - Start");

			string msg = "";

			string info = "Transaction ID: " + order.Id.ToString() + "  Email = " + order.Email.NullSafeTrim();
			TraceLogging.LogInfo($"TrieData: ProcessOrderForTrieData - Transaction Info = " + info);

			// The first pass only counts qualifying documents so the progress text can show a
			// total. With three documents, two of them qualifying, the messages read "Doc # 1 of
			// 2" and then "Doc # 2 of 2".
			int totalDocs = 0;
			foreach (Document doc in order.Documents)
			{
				if (DocumentContainsCertifyFee(doc))
				{
					totalDocs++;
				}
			}

			int docCount = 0;

			// Documents are handled in DocumentSequence order, and a null sequence sorts as 0.
			foreach (Document doc in order.Documents.OrderBy(y => y.DocumentSequence ?? 0))
			{
				if (DocumentContainsCertifyFee(doc))
				{
					docCount++;

					RaiseMessage("TrieData - SendDoc: Doc # " + docCount.ToString() + " of " + totalDocs.ToString());

					string docInfo = "Doc # " + doc.DocumentSequence.GetValueOrDefault().ToString();
					docInfo += "\nCFN = " + doc.MainProps().ClerkFileNumber;
					docInfo += "\nBook/Page = " + doc.MainProps().BookType + " " + doc.MainProps().BookNumber + "/" + doc.MainProps().BookNumber + "\n";
					TraceLogging.LogInfo($"TrieData: ProcessOrderForTrieData - Doc Info = " + docInfo);

					// The order id is sent as the transaction id, along with the trimmed email,
					// CFN and book type.
					TrieDataFENRIZAResult result = GetTrieDataImage(order.Id.ToString(), order.Email.NullSafeTrim(), doc.MainProps().ClerkFileNumber.NullSafeTrim(), doc.MainProps().BookType.NullSafeTrim());
					// GotImage needs a response with a non-empty FileName. Otherwise the result's
					// Error text is added to the report.
					if (result.GotImage)
					{
						try
						{
							RaiseMessage("TrieData - GetImage: Doc # " + docCount.ToString() + " of " + totalDocs.ToString());

							ShowImage(result.Response.FileName);
						}
						catch (Exception ex)
						{
							TraceLogging.LogInfo($"TrieData: ProcessOrderForTrieData - ShowImage Exception = " + ex.ToString());

							// A display failure is recorded for this document and the loop moves
							// on to the next one, so one bad image does not stop the others.
							msg += docInfo + "\nError = " + ex.Message + "\n\n\n";
						}
					}
					else
					{
						msg += docInfo + "\n" + result.Error + "\n\n\n";
					}

				}
			}

			// Nothing is shown when every document succeeded. Otherwise the report is headed with
			// the order info and opened as a temp .txt file.
			if (!msg.IsEmpty())
			{
				msg = "TrieData Errors Occurred\n" + info + "\n\n" + msg;

				TraceLogging.LogInfo($"TrieData: ProcessOrderForTrieData - Error");
				TraceLogging.LogInfo(msg);

				string tempFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + ".txt";
				File.WriteAllText(tempFile, msg);
				System.Diagnostics.Process.Start(tempFile);
			}

			TraceLogging.LogInfo($"TrieData: ProcessOrderForTrieData - End");

		}

		public static void ShowImage(string url)
		{
			TraceLogging.LogInfo("TrieDataHelper.ShowImage url = " + url);
			// The URL is only rewritten when both the search and the replace settings are
			// non-empty.
			if (!Main.Instance().GetSettingValue.TrieDataOverTheCounterImageURLSearch.IsEmpty() && !Main.Instance().GetSettingValue.TrieDataOverTheCounterImageURLReplace.IsEmpty())
			{
				url = url.Replace(Main.Instance().GetSettingValue.TrieDataOverTheCounterImageURLSearch, Main.Instance().GetSettingValue.TrieDataOverTheCounterImageURLReplace);
				TraceLogging.LogInfo("TrieDataHelper.ShowImage url replaced = " + url);
			}

			// Method 1 opens the URL directly after a scheme check. Value 0 and any unknown value
			// download the file to a temp PDF and open it.
			switch (Main.Instance().GetSettingValue.TrieDataOverTheCounterShowImageMethod)
			{
				case 0:
				default:
					string tempFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
					if (File.Exists(tempFile))
					{
						File.Delete(tempFile);
					}

					tempFile = tempFile + ".pdf";
					if (File.Exists(tempFile))
					{
						File.Delete(tempFile);
					}

					using (WebClient client = new WebClient())
					{
						client.DownloadFile(url, tempFile);
					}

					System.Diagnostics.Process.Start(tempFile);

					// DoEvents runs right after the viewer is started, before the method returns
					// to the document loop.
					ViewModelOrder.DoEvents();
					break;

				case 1:
					if (!IsWebUrl(url))
					{
						throw new InvalidOperationException("Image URL is not an http or https address: " + url);
					}

					System.Diagnostics.Process.Start(url);
					break;
			}
		}

		/// <summary>
		/// Only absolute URIs with an http or https scheme pass; relative paths and other schemes
		/// return false.
		/// </summary>
		private static bool IsWebUrl(string url)
		{
			Uri uri;
			return Uri.TryCreate(url, UriKind.Absolute, out uri)
				&& (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
		}

		public static bool OrderContainsCertifyFee(Order order)
		{
			if (order == null || order.Documents == null)
			{
				return false;
			}

			foreach (Document doc in order.Documents)
			{
				if (DocumentContainsCertifyFee(doc))
				{
					return true;
				}
			}

			return false;
		}

		public static bool DocumentContainsCertifyFee(Document doc)
		{
			// Search or marriage documents with no CFN never count.
			if (doc.MainProps().ClerkFileNumber.IsEmpty() && (doc.IsSearchDoc() || doc.IsMarriageDoc()))
			{
				return false;
			}

			// Copies that use a page range are excluded. Missing copy info counts as no page
			// range.
			if (doc.GetCopyInfo()?.UsePageRange ?? false)
			{
				return false;
			}


			// The amounts of both certify fees are summed, and only a positive total counts. For
			// example, 5.00 and -5.00 sum to 0 and return false. When a code has no fee, its
			// cached id is 0, so only document fees with FeeId 0 would match it.
			if (doc.DocumentFees.Any(y => y.FeeId == CertifyFeeId) || doc.DocumentFees.Any(y => y.FeeId == Certify2FeeId))
			{
				decimal totalAmount = 0;
				foreach (DocumentFee docFee in doc.DocumentFees)
				{
					if (docFee.FeeId == CertifyFeeId || docFee.FeeId == Certify2FeeId)
					{
						totalAmount = totalAmount + docFee.TotalAmount;
					}
				}

				return totalAmount > 0;
			}

			return false;
		}

		static long CertifyFeeId
		{
			get
			{
				if (_certifyFeeId == null)
				{
					// The code is trimmed and lowercased before it is compared. Only a fee with a
					// positive Id is kept, and fee list changes after the first lookup are not
					// seen.
					Fee fee = Main.Fees.FirstOrDefault(t => t.Code.NullSafeTrim().ToLower() == "certify");
					if (fee != null && fee.Id > 0)
					{
						_certifyFeeId = fee.Id;
					}
					else
					{
						_certifyFeeId = 0;
					}
				}

				return _certifyFeeId.Value;
			}
		}

		static long Certify2FeeId
		{
			get
			{
				if (_certify2FeeId == null)
				{
					Fee fee = Main.Fees.FirstOrDefault(t => t.Code.NullSafeTrim().ToLower() == "certify2");
					if (fee != null && fee.Id > 0)
					{
						_certify2FeeId = fee.Id;
					}
					else
					{
						_certify2FeeId = 0;
					}
				}

				return _certify2FeeId.Value;
			}
		}

		public static bool IsValidEmail(string email)
		{
			try
			{
				var addr = new System.Net.Mail.MailAddress(email);
				return addr.Address == email;
			}
			catch
			{
				return false;
			}
		}

		private static string GetDocTypeDesc(Document doc)
		{
			// An empty string is returned when the type id is not found.
			DocumentType docType = Main.GetDocumentTypeByID(doc.MainProps().DocumentTypeId);
			if (docType != null)
			{
				return docType.Description;
			}

			return "";
		}

		/// <summary>
		/// The result is one line per qualifying document, in sequence order, separated by
		/// newlines, such as "# 1 DEED" then "# 3 AFFIDAVIT". It is an empty string when no
		/// document qualifies.
		/// </summary>
		public static string DocsRequiringRedaction(Order order)
		{
			string ret = "";

			foreach (Document doc in order.Documents.OrderBy(y => y.DocumentSequence ?? 0))
			{
				if (DocumentContainsCertifyFee(doc))
				{
					if (RequiresRedaction(doc))
					{
						if (!ret.IsEmpty())
						{
							ret = ret + "\n";
						}

						ret = ret + "# " + doc.DocumentSequence.GetValueOrDefault().ToString() + " " + GetDocTypeDesc(doc);
					}
				}
			}

			return ret;
		}

		public static bool RequiresRedaction(Order order)
		{
			// Only documents with a positive certify total are checked, and the first match
			// returns true.
			foreach (Document doc in order.Documents)
			{
				if (DocumentContainsCertifyFee(doc))
				{
					if (RequiresRedaction(doc))
					{
						return true;
					}
				}
			}

			return false;
		}

		public static bool RequiresRedaction(Document doc)
		{
			// If it's already flagged as redacted then it does not need redaction
			if (doc.MainProps().IsRedacted)
			{
				return false;
			}

			// Redaction is required only when the type is found, has a positive Id, and has
			// Redaction set to true. An unknown type returns false.
			DocumentType docTypeToCheck = Main.DocumentTypes.FirstOrDefault(x => x.Id == doc.MainProps().DocumentTypeId);
			if (docTypeToCheck != null && docTypeToCheck.Id > 0)
			{
				if (docTypeToCheck.Redaction == true)
				{
					return true;
				}
			}

			return false;
		}


		public static string DocsRequiringVerify(Order order)
		{
			string ret = "";

			foreach (Document doc in order.Documents.OrderBy(y => y.DocumentSequence ?? 0))	
			{
				if (DocumentContainsCertifyFee(doc))
				{
					if (RequiresVerification(doc))
					{
						if (!ret.IsEmpty())
						{
							ret = ret + "\n";
						}

						ret = ret + "# " + doc.DocumentSequence.GetValueOrDefault().ToString() + " " + GetDocTypeDesc(doc);
					}
				}
			}

			return ret;
		}

		public static bool RequiresVerification(Order order)
		{
			foreach (Document doc in order.Documents)
			{
				if (DocumentContainsCertifyFee(doc))
				{
					if (RequiresVerification(doc))
					{
						return true;
					}
				}
			}

			return false;
		}

		public static bool RequiresVerification(Document doc)
		{
			// If it is already verified then it does not need verification
			if (doc.MainProps().IsVerified())
			{
				return false;
			}

			// DocumentQ's static type list must be set before its indexing and verification checks
			// run.
			InitDocumentQ();

			// If it is not indexed yet, check whether it would pass indexing
			if (doc.MainProps().IsIndexed() == false)
			{
				if (DocumentQ.ShouldMarkDocumentIndexed(doc.MainProps()) == false)
				{
					return true;
				}
			}

			// Check if the document would pass in the verification state
			if (DocumentQ.ShouldMarkDocumentVerify(doc.MainProps()) == false)
			{
				return true;
			}

			return false;
		}

		private static void InitDocumentQ()
		{
			// DocumentQ is filled only while its type list is empty. IgnoreNameCountCheck is read
			// from settings only at that moment, so later setting changes are not picked up.
			if (DocumentQ.DocumentTypes == null || DocumentQ.DocumentTypes.Count == 0)
			{
				DocumentQ.DocumentTypes = Main.DocumentTypes;
				DocumentQ.IgnoreNameCountCheck = Main.Instance().GetSettingValue.GetIgnoreNameCountCheckDuringIndexVerify();
			}
		}

		static public TrieDataFENRIZAResult GetTrieDataImage(string orderID, string email, string cfn, string booktype)
		{
			TrieDataFENRIZAResult result = new TrieDataFENRIZAResult();

			string url = Main.Instance().GetSettingValue.TrieDataOverTheCounterURL;
			string subscriberCode = Main.Instance().GetSettingValue.TrieDataOverTheCounterSubscriberCode;
			string token = Main.Instance().GetSettingValue.TrieDataOverTheCounterToken;
			string publisherId = Main.Instance().GetSettingValue.TrieDataOverTheCounterPublisherId;

			string clerkFileNumber = cfn;
			// With the setting on and a book type present, "OR" and "123" are sent as "OR.123".
			// Otherwise the CFN is sent alone.
			if (Main.Instance().GetSettingValue.TrieDataOverTheCounterPassBookTypeWithCFN && !booktype.IsEmpty())
			{
				clerkFileNumber = booktype + "." + cfn;
			}

			try
			{
				// Any exception from building the client or from the call is stored in Exc and
				// never reaches the caller.
				using (SmartWebClient service = GetTrieDataService(url))
				{
					ORCertifiedImageByReferenceResponseSync temp = service.GetCertifiedImageByReferenceNoAndSendEmail(subscriberCode, token, publisherId, clerkFileNumber, orderID, email);
					result.Response = temp;
				}
			}
			catch (Exception ex)
			{
				result.Exc = ex;
			}

			return result;
		}

		/// <summary>
		/// The caller owns the returned client and must dispose it; both callers do so with using.
		/// </summary>
		public static SmartWebClient GetTrieDataService(string url)
		{
			BasicHttpBinding binding = new BasicHttpBinding();

			// All four timeouts are five minutes.
			binding.OpenTimeout = new TimeSpan(0, 5, 0);
			binding.ReceiveTimeout = new TimeSpan(0, 5, 0);
			binding.SendTimeout = new TimeSpan(0, 5, 0);
			binding.CloseTimeout = new TimeSpan(0, 5, 0);

			// Message and reader size limits are raised to Int32.MaxValue so large image responses
			// are not rejected by quota checks.
			binding.MaxBufferPoolSize = System.Int32.MaxValue;
			binding.MaxBufferSize = System.Int32.MaxValue;
			binding.MaxReceivedMessageSize = System.Int32.MaxValue;

			binding.ReaderQuotas.MaxArrayLength = System.Int32.MaxValue;
			binding.ReaderQuotas.MaxBytesPerRead = System.Int32.MaxValue;
			binding.ReaderQuotas.MaxDepth = System.Int32.MaxValue;
			binding.ReaderQuotas.MaxNameTableCharCount = System.Int32.MaxValue;
			binding.ReaderQuotas.MaxStringContentLength = System.Int32.MaxValue;

			// The prefix test is case-sensitive; any other URL keeps the binding's default
			// security mode.
			if (url.StartsWith("https"))
			{
				binding.Security.Mode = BasicHttpSecurityMode.Transport;
			}

			// Need to enable additional security layers for SSL service connections
			ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12 | SecurityProtocolType.Tls11;

			// A malformed URL throws UriFormatException here.
			var uri = new Uri(url);
			var endpoint = new EndpointAddress(uri);
			var client = new SmartWebClient(binding, endpoint);

			return client;
		}
	}

	/// <summary>
	/// Holds either the service response or the exception from a single image request.
	/// </summary>
	public class TrieDataFENRIZAResult
	{
		public ORCertifiedImageByReferenceResponseSync Response { get; set; }

		public Exception Exc { get; set; }

		public bool GotImage
		{
			get
			{
				// A null response or an empty FileName both mean no image.
				if (Response != null && !Response.FileName.IsEmpty())
				{
					return true;
				}

				return false;
			}
		}

		public string Error
		{
			get
			{
				string ret = "";
				if (Response != null)
				{
					// A response takes precedence over an exception, and the text is empty when
					// neither is set.
					ret = "Response Code = " + Response.websvcresponse.ResponseCode.ToString() + "\nResponse Detail = " + Response.websvcresponse.ResponseDetails;
				}
				else if (Exc != null)
				{
					ret = "Exception = " + Exc.ToString();
				}

				return ret;
			}
		}

		/// <summary>
		/// Response must be non-null. The returned temp PDF path belongs to the caller, and nothing
		/// here deletes the file.
		/// </summary>
		public string GetFile()
		{
			string tempFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			if (File.Exists(tempFile))
			{
				File.Delete(tempFile);
			}

			tempFile = tempFile + ".pdf";
			if (File.Exists(tempFile))
			{
				File.Delete(tempFile);
			}

			using (WebClient client = new WebClient())
			{
				client.DownloadFile(this.Response.FileName, tempFile);
			}

			return tempFile;
		}
	}
}
