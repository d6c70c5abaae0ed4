/*
 * Declares the SOAP contract for a document notification endpoint. Its single putDocument
 * operation sends four strings and reads back a string result, using RPC-style encoded XML
 * serialization.
 */
using System;
using System.ServiceModel;
using System.Xml.Serialization;

namespace Landmark.Application.Services.Assessor.KCAssessor
{
	[ServiceContractAttribute(Namespace = "urn:DocumentNotificationService", Name = "DocumentNotificationServicePortType")]
	public interface IDocumentNotificationService
	{
		[OperationContractAttribute(Action = "", Name = "putDocument", ReplyAction = "")]
		[System.ServiceModel.XmlSerializerFormatAttribute(Style = System.ServiceModel.OperationFormatStyle.Rpc, Use = System.ServiceModel.OperationFormatUse.Encoded)]
		[return: System.Xml.Serialization.SoapElementAttribute("result")]
		string putDocument(string in1, string in2, string in3, string in4);
	}
}
