/*
 * Builds a new order with one document and walks it through fee recalculation by hand. It prints
 * the document's fee descriptions to the console after each step: after fee data is loaded, after
 * the type changes to "DEED", after the "FILL IN" fee is added, and after the type changes to
 * "AFFIDAVIT". Lookup helpers match document types and fees by exact description through the main
 * service object, and every change to the document goes through the static FeeCalculation methods.
 * The old-tests region runs the same sequence inline and assigns FeeCalculation.DocTypeFees and
 * Fees directly instead of calling the init method.
 */
using Landmark.Domain.MainModule.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Landmark.Wpf.Client.Tests
{
	public static class FeeCalculationTests
	{
		public static void TestDocTypeChangeWithFeeCalculations()
		{
			Order order = GetNewOrder();
			Document doc = AddNewDocumentToOrder(order);

			// This init call comes before the first fee check and before any type change. It takes
			// the place of the old test's direct assignment of FeeCalculation.DocTypeFees and
			// Fees, which also happens before its first DocumentTypeChanged call.
			InitFeeCalculationClass();
			CheckDocumentFees(doc);

			// Change Test
			DocumentType deed = GetDeed();
			ChangeDocumentType(order, doc, deed);
			CheckDocumentFees(doc);

			// Add FILL IN Fee Test
			AddFillInFeeToDocument(doc);
			CheckDocumentFees(doc);

			// Change Test 2
			DocumentType aaf = GetAFF();
			ChangeDocumentType(order, doc, aaf);
			CheckDocumentFees(doc);
		}

		public static void InitFeeCalculationClass(bool reload = false)
		{
			Main.DomainServiceCalls.InitFeeCalculationClass(reload);
		}

		public static void CheckDocumentFees(Document doc)
		{
			foreach (DocumentFee docFee in doc.DocumentFees)
			{
				Console.WriteLine(docFee.Description);
			}
		}

		/// <summary>
		/// The previous id is read before it is overwritten, so DocumentTypeChanged receives both
		/// the old and the new type id. For a fresh document, the old id is whatever
		/// Document.CreateNew left. docType must not be null, because docType.Id is read without a
		/// check, and the description lookups below return null when nothing matches.
		/// </summary>
		public static void ChangeDocumentType(Order order, Document doc, DocumentType docType)
		{
			long docTypePreviousId = 0;

			docTypePreviousId = doc.DocumentTypeId;
			doc.DocumentTypeId = docType.Id;

			FeeCalculation.DocumentTypeChanged(order, doc, docTypePreviousId, doc.DocumentTypeId);
		}

		public static void AddFeeToDocument(Fee fee, Document doc)
		{
			FeeCalculation.AddAndCalculateFeeToDocument(fee, doc);
		}

		public static void AddFillInFeeToDocument(Document doc)
		{
			// Test Add FILL IN to document
			Fee fillInFee = GetFillInFee();
			AddFeeToDocument(fillInFee, doc);
		}

		public static Order GetNewOrder()
		{
			return Main.Instance().OrderService.GetNewOrder();
		}

		public static Document AddNewDocumentToOrder(Order order)
		{
			Document doc = Document.CreateNew();

			// The sequence number is taken before the document is added to order.Documents.
			doc.DocumentSequence = order.GetNextDocumentSequenceNumber();
			order.Documents.Add(doc);

			return doc;
		}

		public static DocumentType GetDocumentTypeByDescription(string description)
		{
			// The description match is exact and case-sensitive with ==. The first match wins, and
			// null is returned when no type has that description.
			return Main.Instance().DocTypeService.GetDocumentTypes().Where(t => t.Description == description).FirstOrDefault();
		}

		public static DocumentType GetDeed()
		{
			return GetDocumentTypeByDescription("DEED"); 
		}

		public static DocumentType GetAFF()
		{
			return GetDocumentTypeByDescription("AFFIDAVIT");
		}

		public static List<Fee> GetFees()
		{
			return Main.Instance().FeeService.GetAllFees();
		}

		public static Fee GetFeeByDescription(string description)
		{
			// GetFees fetches the whole fee list again on every call.
			return GetFees().Where(t => t.Description == description).FirstOrDefault();
		}

		public static Fee GetFillInFee()
		{
			return GetFeeByDescription("FILL IN");
		}

		public static List<DocumentTypeFee> GetDocumentTypeFees()
		{
			return Main<DocumentTypeFee>.GetAll();
		}

		#region Old Tests

		/// <summary>
		/// These tests were done with service calls: Main<Entity>.GetAll()
		/// </summary>
		public static void OLD_TestDocTypeChangeWithFeeCalculations()
		{
			Order order = Main.Instance().OrderService.GetNewOrder();
			Document doc = Document.CreateNew();
			long docTypePreviousId = 0;
			long docTypeCurrentId = 0;

			doc.DocumentSequence = order.GetNextDocumentSequenceNumber();
			order.Documents.Add(doc);

			foreach (DocumentFee docFee in doc.DocumentFees)
			{
				Console.WriteLine(docFee.Description);
			}

			DocumentType deed = Main.Instance().DocTypeService.GetDocumentTypes().Where(t => t.Description == "DEED").FirstOrDefault();
			DocumentType aaf = Main.Instance().DocTypeService.GetDocumentTypes().Where(t => t.Description == "AFFIDAVIT").FirstOrDefault();

			docTypePreviousId = doc.DocumentTypeId;

			// The id only changes when the lookup found the type. Otherwise docTypeCurrentId keeps
			// its value; on this first pass that is 0.
			if (deed != null && deed.Description == "DEED")
			{
				doc.DocumentTypeId = deed.Id;
				docTypeCurrentId = doc.DocumentTypeId;
			}

			List<DocumentTypeFee> docTypeFees = Main<DocumentTypeFee>.GetAll();
			List<Fee> fees = Main.Instance().FeeService.GetAllFees();
			Fee fillInFee = fees.Where(t => t.Description == "FILL IN").FirstOrDefault();

			FeeCalculation.DocTypeFees = docTypeFees;
			FeeCalculation.Fees = fees;

			FeeCalculation.DocumentTypeChanged(order, doc, docTypePreviousId, docTypeCurrentId);

			foreach (DocumentFee docFee in doc.DocumentFees)
			{
				Console.WriteLine(docFee.Description);
			}

			// Test Add FILL IN to document
			FeeCalculation.AddAndCalculateFeeToDocument(fillInFee, doc);

			foreach (DocumentFee docFee in doc.DocumentFees)
			{
				Console.WriteLine(docFee.Description);
			}

			// The previous id is read again here, so the second change reports the DEED id as the
			// old type.
			docTypePreviousId = doc.DocumentTypeId;

			if (aaf != null && aaf.Description == "AFFIDAVIT")
			{
				doc.DocumentTypeId = aaf.Id;
				docTypeCurrentId = doc.DocumentTypeId;
			}

			FeeCalculation.DocumentTypeChanged(order, doc, docTypePreviousId, docTypeCurrentId);

			foreach (DocumentFee docFee in doc.DocumentFees)
			{
				Console.WriteLine(docFee.Description);
			}
		}

		#endregion
	}
}
