/*
 * Looks up a parcel on a remote SOAP assessor service and maps the first returned row into a
 * ParcelLookupResponse. Init stores the settings that supply the endpoint and the key, so it must
 * run before GetParcelInfo; without it, the null settings throw inside the try block and come back
 * as a response error. GetParcelInfo opens a channel, calls ParcelInfo, copies the columns through
 * GetParcelValue and picks the jurisdiction with UseNewJurisdiction; Submit is not offered.
 */
using System;
using System.Data;
using System.ServiceModel;
using Landmark.Domain.MainModule.Assessor;
using Landmark.Domain.MainModule.Entities.Business.Services.Assessor;
using Landmark.Infrastructure.Services;

namespace Landmark.Application.Services.Assessor.KCAssessor
{
	public class KCAssessor : IAssessorProviderRepository
	{
		private AssessorRepositorySetting _settings;

		public KCAssessor()
		{ }

		public AssessorRepositorySetting Settings { get { return _settings; } }

		public void Init(AssessorRepositorySetting settings)
		{
			_settings = settings;
		}

		/// <summary>
		/// Returns true when the effective date is unset (MinValue or 1/1/1900) or the sale falls
		/// on or after it, and false when the sale date is unset or earlier. For example, effective
		/// 2020-07-01 with sale 2020-06-15 gives false, so the old jurisdiction is used.
		/// </summary>
		private bool UseNewJurisdiction(DateTime saleDate, DateTime effectiveDate)
		{
			var retVal = false; //  0 OR null OR 1/1/1900 
			if (effectiveDate != DateTime.MinValue && effectiveDate != new DateTime(1900, 1, 1))
			{
				if (saleDate != DateTime.MinValue)
				{
					// if saleDate - effectiveDate | < 0
					if (DateTime.Compare(saleDate, effectiveDate) < 0)
					{
						retVal = false;
					}
					else
					{
						retVal = true;
					}
				}
			}
			else
			{
				retVal = true;
			}
			return retVal;
		}

		public ParcelLookupResponse GetParcelInfo(ParcelLookupRequest request)
		{
			var response = new ParcelLookupResponse();
			ChannelFactory<IParcelSoap> factory = null;
			IParcelSoap service = null;
			try
			{
				factory = GetChannelFactory();
				service = factory.CreateChannel();
				// A missing sale date is sent as year 0 rather than DateTime.MinValue's year 1.
				var saleYear = 0;
				if (request.SaleDate > DateTime.MinValue)
					saleYear = request.SaleDate.Year;
				var ds = service.ParcelInfo(_settings.Password, request.ParcelId, saleYear);
				((ICommunicationObject)service).Close();

				// Only the first row of the first table is read; an empty or null result sets
				// ParcelNotFound instead.
				if (ds?.Tables?.Count > 0 && ds?.Tables[0].Rows?.Count > 0)
				{
					var dtParcel = ds.Tables[0];
					response.Subdivision = GetParcelValue(dtParcel, "PlatName");
					response.Range = GetParcelValue(dtParcel, "Range");
					response.Section = GetParcelValue(dtParcel, "Section");
					response.Township = GetParcelValue(dtParcel, "Township");
					response.Quarter = GetParcelValue(dtParcel, "QuarterSection");
					response.OldJurisdiction = GetParcelValue(dtParcel, "FromJurisdiction");
					response.NewJurisdiction = GetParcelValue(dtParcel, "ToJurisdiction");
					var effectiveDate = GetParcelValue(dtParcel, "EffectiveDate");
					response.EffectiveDate = string.IsNullOrWhiteSpace(effectiveDate) ? DateTime.MinValue : Convert.ToDateTime(effectiveDate);
					response.Jurisdiction = UseNewJurisdiction(request.SaleDate, response.EffectiveDate) ? response.NewJurisdiction : response.OldJurisdiction;
					response.ApprLandVal = GetParcelValue(dtParcel, "ApprLandVal");					
					response.ApprImpsVal = GetParcelValue(dtParcel, "ApprImpsVal");								
				}
				else
				{
					response.ParcelNotFound = true;

					response.AddError("The Assessor lookup for parcel: " + request.ParcelId + " did not return any results.");

				}

			}
			catch (Exception ex)
			{
				if (service != null)
				{
					((ICommunicationObject)service).Abort();
				}

				var error = "The Assessor lookup for parcel: " + request.ParcelId + " resulted in the following error: " + ex.Message;
				if (!error.EndsWith(".")) error += ".";
				response.AddError(error);
			}
			return response;
		}

		/// <summary>
		/// Returns null when the column is absent, and an empty string when the cell is DBNull,
		/// because Convert.ToString maps DBNull to empty.
		/// </summary>
		private string GetParcelValue(DataTable parcelTable, string columnName)
		{
			string retVal = null;
			if (parcelTable.Columns.Contains(columnName))
			{
				retVal = Convert.ToString(parcelTable.Rows[0][columnName]);
			}

			return retVal;
		}

		/// <summary>
		/// This provider only looks parcels up; submitting to it is not offered.
		/// </summary>
		public SubmitResponse Submit(SubmitRequest request)
		{
			throw new NotSupportedException();
		}

		private ChannelFactory<IParcelSoap> GetChannelFactory()
		{
			return ServiceUtilities.GetChannelFactory<IParcelSoap>(_settings.Endpoint, 5);
		}
	}
}
