/*
 * Declares the SOAP contract for the parcel lookup endpoint that KCAssessor calls through a WCF
 * channel. Each operation takes a key, an identifier and an assessment year, and returns a
 * DataSet.
 */
using System;
using System.Data;
using System.ServiceModel;
using System.Xml.Serialization;

namespace Landmark.Application.Services.Assessor.KCAssessor
{
	[ServiceContractAttribute(Namespace = "http://NORSAREL/Assessor/REET/", Name = "ParcelSoap")]
	public interface IParcelSoap
	{
		[System.ServiceModel.OperationContractAttribute(Action = "http://NORSAREL/Assessor/REET/PersonalPropertyAcct", Name = "PersonalPropertyAcct")]
		[return: SoapElement("result")]
		DataSet PersonalPropertyAcct(string sKey, string sTaxAcctNbr, int iAssmtYr);

		[System.ServiceModel.OperationContractAttribute(Action = "http://NORSAREL/Assessor/REET/ParcelInfo", Name = "ParcelInfo")]
		DataSet ParcelInfo(string sKey, string sParcel, int iAssmtYr);

	}
}
